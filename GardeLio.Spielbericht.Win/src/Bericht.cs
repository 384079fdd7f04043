/*
 * A modal WinForms dialog for editing the referee part of a match report held in a Spiel object:
 * spectators, stewards, pitch setup, kit, balls, player ID check, free report text, protest text
 * and which team announced a protest. Init must run before the form is shown, because it stores
 * the Spiel and calls readData, which copies its values into the controls. Any edit enables the
 * Ändern and Storno buttons. Ändern copies the controls back with writeData and then reloads,
 * Storno only reloads, and Schließen offers to save pending edits before closing. On Load,
 * captions are replaced from a language file.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using GardeLio.VELTEVIK.Klassen;

using GardeLio.Spielbericht.Tools;

namespace GardeLio.Spielbericht.Win
{
	/// <summary>
	/// Zusammenfassung für Bericht.
	/// </summary>
	public class Bericht : System.Windows.Forms.Form
	{
		/// <summary>
		/// Report being edited; set by Init and read and written in place by readData and
		/// writeData.
		/// </summary>
		Spiel myBericht;  //Klasse des Spielberichts
		somSettings mySettings = new somSettings();
		private System.Windows.Forms.Label SpielFeldAufBauLabel;
        private System.Windows.Forms.Label AnzahlOrdnerLabel;
		private System.Windows.Forms.Label SpielKleidungLabel;
		private System.Windows.Forms.Label BaelleLabel;
		private System.Windows.Forms.Label ZuschauerLabel;
		private System.Windows.Forms.Label SpielerAusweisKontrolleLabel;
		private System.Windows.Forms.Label SchiedrichterBerichtLabel;
		private System.Windows.Forms.Label EinspruchLabel;
		private System.Windows.Forms.CheckBox EinspruchHeimCheckBox;
		private System.Windows.Forms.CheckBox EinspruchGastCheckBox;
		private System.Windows.Forms.Button StornoButton;
		private System.Windows.Forms.Button SchliessenButton;
		private System.Windows.Forms.Button AendernButton;
		private System.Windows.Forms.TextBox EinspruchTextBox;
		private System.Windows.Forms.TextBox BerichtTextBox;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
        private NumericUpDown ZuschauerTextBox;
        private ComboBox BaelleTextBox;
        private ComboBox SpielKleidungTextBox;
        private ComboBox SpielFeldAufBauTextBox;
        private NumericUpDown AnzahlOrdnerTextBox;
        private System.Windows.Forms.ComboBox SpielerAusweisKontrolleTextBox;
		/// <summary>
		/// Text source for captions; filled in ladeSprache when the form loads.
		/// </summary>
		GardeLio.VELTEVIK.Klassen.veltevikLanguageTools myLang = new veltevikLanguageTools();
        private System.ComponentModel.Container components = null;

		public Bericht()
		{
			//
			// Erforderlich für Windows Form-Designer-Unterstützung
			//
			InitializeComponent();
		}

		// anzeigen des Berichtes im angegebenen Modus
		public String Init (Tools.Spiel Bericht)
		{
			// Nothing ever sets this value, so callers always get an empty string back.
			String xReturn = "";
			myBericht = Bericht;
			readData();
			return xReturn;
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf mit dem Code-Editor nicht geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Bericht));
			this.SpielFeldAufBauLabel = new System.Windows.Forms.Label();
			this.AnzahlOrdnerLabel = new System.Windows.Forms.Label();
			this.SpielKleidungLabel = new System.Windows.Forms.Label();
			this.BaelleLabel = new System.Windows.Forms.Label();
			this.ZuschauerLabel = new System.Windows.Forms.Label();
			this.SpielerAusweisKontrolleLabel = new System.Windows.Forms.Label();
			this.SchiedrichterBerichtLabel = new System.Windows.Forms.Label();
			this.EinspruchLabel = new System.Windows.Forms.Label();
			this.EinspruchHeimCheckBox = new System.Windows.Forms.CheckBox();
			this.EinspruchGastCheckBox = new System.Windows.Forms.CheckBox();
			this.EinspruchTextBox = new System.Windows.Forms.TextBox();
			this.StornoButton = new System.Windows.Forms.Button();
			this.SchliessenButton = new System.Windows.Forms.Button();
			this.AendernButton = new System.Windows.Forms.Button();
			this.BerichtTextBox = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.SpielerAusweisKontrolleTextBox = new System.Windows.Forms.ComboBox();
            this.AnzahlOrdnerTextBox = new System.Windows.Forms.NumericUpDown();
            this.ZuschauerTextBox = new System.Windows.Forms.NumericUpDown();
            this.BaelleTextBox = new System.Windows.Forms.ComboBox();
            this.SpielKleidungTextBox = new System.Windows.Forms.ComboBox();
            this.SpielFeldAufBauTextBox = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AnzahlOrdnerTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZuschauerTextBox)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // SpielFeldAufBauLabel
            // 
            this.SpielFeldAufBauLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.SpielFeldAufBauLabel.Location = new System.Drawing.Point(639, 59);
            this.SpielFeldAufBauLabel.Name = "SpielFeldAufBauLabel";
            this.SpielFeldAufBauLabel.Size = new System.Drawing.Size(86, 29);
            this.SpielFeldAufBauLabel.TabIndex = 3;
            this.SpielFeldAufBauLabel.Text = "Spielfeldaufbau";
            this.SpielFeldAufBauLabel.Click += new System.EventHandler(this.SpielFeldAufBauLabel_Click);
            // 
            // AnzahlOrdnerLabel
            // 
            this.AnzahlOrdnerLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.AnzahlOrdnerLabel.Location = new System.Drawing.Point(12, 19);
            this.AnzahlOrdnerLabel.Name = "AnzahlOrdnerLabel";
            this.AnzahlOrdnerLabel.Size = new System.Drawing.Size(80, 21);
            this.AnzahlOrdnerLabel.TabIndex = 5;
            this.AnzahlOrdnerLabel.Text = "Ordner";
            this.AnzahlOrdnerLabel.Click += new System.EventHandler(this.AnzahlOrdnerLabel_Click);
            // 
            // SpielKleidungLabel
            // 
            this.SpielKleidungLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.SpielKleidungLabel.Location = new System.Drawing.Point(159, 15);
            this.SpielKleidungLabel.Name = "SpielKleidungLabel";
            this.SpielKleidungLabel.Size = new System.Drawing.Size(130, 29);
            this.SpielKleidungLabel.TabIndex = 7;
            this.SpielKleidungLabel.Text = "Spielkleidung";
            // 
            // BaelleLabel
            // 
            this.BaelleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.BaelleLabel.Location = new System.Drawing.Point(454, 19);
            this.BaelleLabel.Name = "BaelleLabel";
            this.BaelleLabel.Size = new System.Drawing.Size(55, 25);
            this.BaelleLabel.TabIndex = 9;
            this.BaelleLabel.Text = "Bälle";
            this.BaelleLabel.Click += new System.EventHandler(this.BaelleLabel_Click);
            // 
            // ZuschauerLabel
            // 
            this.ZuschauerLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.ZuschauerLabel.Location = new System.Drawing.Point(673, 19);
            this.ZuschauerLabel.Name = "ZuschauerLabel";
            this.ZuschauerLabel.Size = new System.Drawing.Size(123, 27);
            this.ZuschauerLabel.TabIndex = 11;
            this.ZuschauerLabel.Text = "Zuschauer";
            // 
            // SpielerAusweisKontrolleLabel
            // 
            this.SpielerAusweisKontrolleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.SpielerAusweisKontrolleLabel.Location = new System.Drawing.Point(12, 59);
            this.SpielerAusweisKontrolleLabel.Name = "SpielerAusweisKontrolleLabel";
            this.SpielerAusweisKontrolleLabel.Size = new System.Drawing.Size(229, 29);
            this.SpielerAusweisKontrolleLabel.TabIndex = 16;
            this.SpielerAusweisKontrolleLabel.Text = "Spielausweiskontrolle";
            this.SpielerAusweisKontrolleLabel.Click += new System.EventHandler(this.SpielerAusweisKontrolleLabel_Click);
            // 
            // SchiedrichterBerichtLabel
            // 
            this.SchiedrichterBerichtLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.SchiedrichterBerichtLabel.Location = new System.Drawing.Point(12, 124);
            this.SchiedrichterBerichtLabel.Name = "SchiedrichterBerichtLabel";
            this.SchiedrichterBerichtLabel.Size = new System.Drawing.Size(215, 28);
            this.SchiedrichterBerichtLabel.TabIndex = 18;
            this.SchiedrichterBerichtLabel.Text = "Schiedrichterbericht";
            // 
            // EinspruchLabel
            // 
            this.EinspruchLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.EinspruchLabel.Location = new System.Drawing.Point(12, 286);
            this.EinspruchLabel.Name = "EinspruchLabel";
            this.EinspruchLabel.Size = new System.Drawing.Size(129, 26);
            this.EinspruchLabel.TabIndex = 20;
            this.EinspruchLabel.Text = "Einspruch angekündigt";
            // 
            // EinspruchHeimCheckBox
            // 
            this.EinspruchHeimCheckBox.FlatAppearance.BorderSize = 3;
            this.EinspruchHeimCheckBox.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.EinspruchHeimCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.EinspruchHeimCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.EinspruchHeimCheckBox.Location = new System.Drawing.Point(159, 283);
            this.EinspruchHeimCheckBox.MinimumSize = new System.Drawing.Size(30, 30);
            this.EinspruchHeimCheckBox.Name = "EinspruchHeimCheckBox";
            this.EinspruchHeimCheckBox.Size = new System.Drawing.Size(315, 30);
            this.EinspruchHeimCheckBox.TabIndex = 21;
            this.EinspruchHeimCheckBox.CheckedChanged += new System.EventHandler(this.EinspruchHeimCheckBox_CheckedChanged);
            // 
            // EinspruchGastCheckBox
            // 
            this.EinspruchGastCheckBox.FlatAppearance.BorderSize = 3;
            this.EinspruchGastCheckBox.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.EinspruchGastCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.EinspruchGastCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.EinspruchGastCheckBox.Location = new System.Drawing.Point(528, 282);
            this.EinspruchGastCheckBox.MinimumSize = new System.Drawing.Size(30, 30);
            this.EinspruchGastCheckBox.Name = "EinspruchGastCheckBox";
            this.EinspruchGastCheckBox.Size = new System.Drawing.Size(365, 30);
            this.EinspruchGastCheckBox.TabIndex = 23;
            this.EinspruchGastCheckBox.CheckedChanged += new System.EventHandler(this.EinspruchGastCheckBox_CheckedChanged);
            // 
            // EinspruchTextBox
            // 
            this.EinspruchTextBox.AcceptsReturn = true;
            this.EinspruchTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.EinspruchTextBox.Location = new System.Drawing.Point(16, 319);
            this.EinspruchTextBox.Multiline = true;
            this.EinspruchTextBox.Name = "EinspruchTextBox";
            this.EinspruchTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.EinspruchTextBox.Size = new System.Drawing.Size(876, 139);
            this.EinspruchTextBox.TabIndex = 25;
            this.EinspruchTextBox.TextChanged += new System.EventHandler(this.myTextBox_TextChanged);
            // 
            // StornoButton
            // 
            this.StornoButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.StornoButton.Location = new System.Drawing.Point(147, 14);
            this.StornoButton.Name = "StornoButton";
            this.StornoButton.Size = new System.Drawing.Size(135, 40);
            this.StornoButton.TabIndex = 27;
            this.StornoButton.Text = "Storno";
            this.StornoButton.Click += new System.EventHandler(this.StornoButton_Click);
            // 
            // SchliessenButton
            // 
            this.SchliessenButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SchliessenButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.SchliessenButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.SchliessenButton.Location = new System.Drawing.Point(751, 16);
            this.SchliessenButton.Name = "SchliessenButton";
            this.SchliessenButton.Size = new System.Drawing.Size(136, 40);
            this.SchliessenButton.TabIndex = 1;
            this.SchliessenButton.Text = "schließen";
            this.SchliessenButton.Click += new System.EventHandler(this.SchliessenButton_Click);
            // 
            // AendernButton
            // 
            this.AendernButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.AendernButton.Location = new System.Drawing.Point(7, 14);
            this.AendernButton.Name = "AendernButton";
            this.AendernButton.Size = new System.Drawing.Size(135, 40);
            this.AendernButton.TabIndex = 26;
            this.AendernButton.Text = "ändern";
            this.AendernButton.Click += new System.EventHandler(this.AendernButton_Click);
            // 
            // BerichtTextBox
            // 
            this.BerichtTextBox.AcceptsReturn = true;
            this.BerichtTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.BerichtTextBox.Location = new System.Drawing.Point(16, 155);
            this.BerichtTextBox.Multiline = true;
            this.BerichtTextBox.Name = "BerichtTextBox";
            this.BerichtTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.BerichtTextBox.Size = new System.Drawing.Size(877, 127);
            this.BerichtTextBox.TabIndex = 19;
            this.BerichtTextBox.TextChanged += new System.EventHandler(this.myTextBox_TextChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.SpielerAusweisKontrolleTextBox);
            this.groupBox1.Controls.Add(this.AnzahlOrdnerTextBox);
            this.groupBox1.Controls.Add(this.ZuschauerTextBox);
            this.groupBox1.Controls.Add(this.BaelleTextBox);
            this.groupBox1.Controls.Add(this.SpielKleidungTextBox);
            this.groupBox1.Controls.Add(this.SpielFeldAufBauTextBox);
            this.groupBox1.Controls.Add(this.EinspruchHeimCheckBox);
            this.groupBox1.Controls.Add(this.EinspruchGastCheckBox);
            this.groupBox1.Controls.Add(this.EinspruchTextBox);
            this.groupBox1.Controls.Add(this.BerichtTextBox);
            this.groupBox1.Controls.Add(this.ZuschauerLabel);
            this.groupBox1.Controls.Add(this.BaelleLabel);
            this.groupBox1.Controls.Add(this.SpielKleidungLabel);
            this.groupBox1.Controls.Add(this.AnzahlOrdnerLabel);
            this.groupBox1.Controls.Add(this.SpielFeldAufBauLabel);
            this.groupBox1.Controls.Add(this.SpielerAusweisKontrolleLabel);
            this.groupBox1.Controls.Add(this.SchiedrichterBerichtLabel);
            this.groupBox1.Controls.Add(this.EinspruchLabel);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(899, 522);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            // 
            // SpielerAusweisKontrolleTextBox
            // 
            this.SpielerAusweisKontrolleTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.SpielerAusweisKontrolleTextBox.FormattingEnabled = true;
            this.SpielerAusweisKontrolleTextBox.Items.AddRange(new object[] {
            "Kontrolle durch Schiedsrichter - ohne Anmerkung",
            "Kontrolle durch Schiedsrichter - Anmerkung sh. Schiedsrichterbericht"});
            this.SpielerAusweisKontrolleTextBox.Location = new System.Drawing.Point(211, 56);
            this.SpielerAusweisKontrolleTextBox.Name = "SpielerAusweisKontrolleTextBox";
            this.SpielerAusweisKontrolleTextBox.Size = new System.Drawing.Size(422, 32);
            this.SpielerAusweisKontrolleTextBox.TabIndex = 32;
            this.SpielerAusweisKontrolleTextBox.Text = "keine Angabe";
            this.SpielerAusweisKontrolleTextBox.TextChanged += new System.EventHandler(this.myTextBox_TextChanged);
            // 
            // AnzahlOrdnerTextBox
            // 
            this.AnzahlOrdnerTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.AnzahlOrdnerTextBox.Location = new System.Drawing.Point(86, 15);
            this.AnzahlOrdnerTextBox.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.AnzahlOrdnerTextBox.Name = "AnzahlOrdnerTextBox";
            this.AnzahlOrdnerTextBox.Size = new System.Drawing.Size(65, 29);
            this.AnzahlOrdnerTextBox.TabIndex = 31;
            this.AnzahlOrdnerTextBox.ValueChanged += new System.EventHandler(this.myTextBox_TextChanged);
            // 
            // ZuschauerTextBox
            // 
            this.ZuschauerTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.ZuschauerTextBox.Location = new System.Drawing.Point(788, 19);
            this.ZuschauerTextBox.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.ZuschauerTextBox.Name = "ZuschauerTextBox";
            this.ZuschauerTextBox.Size = new System.Drawing.Size(85, 29);
            this.ZuschauerTextBox.TabIndex = 30;
            this.ZuschauerTextBox.ValueChanged += new System.EventHandler(this.myTextBox_TextChanged);
            // 
            // BaelleTextBox
            // 
            this.BaelleTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.BaelleTextBox.FormattingEnabled = true;
            this.BaelleTextBox.Items.AddRange(new object[] {
            "OK",
            "nicht OK"});
            this.BaelleTextBox.Location = new System.Drawing.Point(509, 16);
            this.BaelleTextBox.Name = "BaelleTextBox";
            this.BaelleTextBox.Size = new System.Drawing.Size(158, 32);
            this.BaelleTextBox.TabIndex = 29;
            this.BaelleTextBox.Text = "keine Angabe";
            this.BaelleTextBox.TextChanged += new System.EventHandler(this.myTextBox_TextChanged);
            // 
            // SpielKleidungTextBox
            // 
            this.SpielKleidungTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.SpielKleidungTextBox.FormattingEnabled = true;
            this.SpielKleidungTextBox.Items.AddRange(new object[] {
            "OK",
            "nicht OK"});
            this.SpielKleidungTextBox.Location = new System.Drawing.Point(295, 14);
            this.SpielKleidungTextBox.Name = "SpielKleidungTextBox";
            this.SpielKleidungTextBox.Size = new System.Drawing.Size(153, 32);
            this.SpielKleidungTextBox.TabIndex = 28;
            this.SpielKleidungTextBox.Text = "keine Angabe";
            this.SpielKleidungTextBox.SelectedIndexChanged += new System.EventHandler(this.myTextBox_TextChanged);
            this.SpielKleidungTextBox.TextChanged += new System.EventHandler(this.myTextBox_TextChanged);
            // 
            // SpielFeldAufBauTextBox
            // 
            this.SpielFeldAufBauTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.SpielFeldAufBauTextBox.FormattingEnabled = true;
            this.SpielFeldAufBauTextBox.Items.AddRange(new object[] {
            "OK",
            "nicht OK"});
            this.SpielFeldAufBauTextBox.Location = new System.Drawing.Point(731, 54);
            this.SpielFeldAufBauTextBox.Name = "SpielFeldAufBauTextBox";
            this.SpielFeldAufBauTextBox.Size = new System.Drawing.Size(142, 32);
            this.SpielFeldAufBauTextBox.TabIndex = 27;
            this.SpielFeldAufBauTextBox.Text = "keine Angabe";
            this.SpielFeldAufBauTextBox.SelectedIndexChanged += new System.EventHandler(this.myTextBox_TextChanged);
            this.SpielFeldAufBauTextBox.TextChanged += new System.EventHandler(this.myTextBox_TextChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.AendernButton);
            this.groupBox2.Controls.Add(this.StornoButton);
            this.groupBox2.Controls.Add(this.SchliessenButton);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.groupBox2.Location = new System.Drawing.Point(0, 460);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(899, 62);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            // 
            // Bericht
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.SchliessenButton;
            this.ClientSize = new System.Drawing.Size(899, 522);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Bericht";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "VELTEVIK-Spielbericht - Schiedsrichterbericht bearbeiten";
            this.Load += new System.EventHandler(this.Bericht_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AnzahlOrdnerTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZuschauerTextBox)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Fills every control from myBericht, so a null myBericht means Init has not been called
		/// yet.
		/// </summary>
		private void readData()
		{
			SpielFeldAufBauTextBox.Text=myBericht.mySpielfeldaufbau;
			AnzahlOrdnerTextBox.Text=myBericht.myAnzahlOrdner;
			SpielKleidungTextBox.Text=myBericht.mySpielkleidung;
			BaelleTextBox.Text=myBericht.myBaelle;
			ZuschauerTextBox.Text=myBericht.myZuschauer;
			SpielerAusweisKontrolleTextBox.Text=myBericht.mySpielausweiskontrolle;
			BerichtTextBox.Text=myBericht.myBericht;
			// Each checkbox caption is the team name taken from the first row, second column of
			// that team's table, so both tables need at least one row.
			EinspruchHeimCheckBox.Text=myBericht.myHeimMannschaft.Rows[0][1].ToString();
			EinspruchGastCheckBox.Text=myBericht.myGastMannschaft.Rows[0][1].ToString();
			// Maps the stored code onto the two checkboxes: "" clears both, "H" checks home only,
			// "G" checks guest only, and any other value, such as "HG" from writeData, checks
			// both. Each box is changed only when it differs from the target.
			switch (myBericht.myEinspruchDurch)
			{
				case "" : if (EinspruchHeimCheckBox.Checked) EinspruchHeimCheckBox.Checked=false;
							if (EinspruchGastCheckBox.Checked) EinspruchGastCheckBox.Checked=false;
					break;
				case "H" : if (!EinspruchHeimCheckBox.Checked) EinspruchHeimCheckBox.Checked=true;
							if (EinspruchGastCheckBox.Checked) EinspruchGastCheckBox.Checked=false;
					break;
				case "G" : if (EinspruchHeimCheckBox.Checked) EinspruchHeimCheckBox.Checked=false;
							if (!EinspruchGastCheckBox.Checked) EinspruchGastCheckBox.Checked=true;
					break;
				default : if (!EinspruchHeimCheckBox.Checked) EinspruchHeimCheckBox.Checked=true;
							if (!EinspruchGastCheckBox.Checked) EinspruchGastCheckBox.Checked=true;
					break;
			}
			// The protest text is editable only while at least one team is marked as protesting.
			if (!EinspruchHeimCheckBox.Checked & !EinspruchGastCheckBox.Checked)
			{
				EinspruchTextBox.ReadOnly=true;
			}
			else
			{
				EinspruchTextBox.ReadOnly=false;
			}
			EinspruchTextBox.Text=myBericht.myEinspruch;
			if (myBericht.myAnzeige.Rows[0][2].ToString() == "schließen")
			{
			}
			// Setting control texts above fires the change handlers, which enable these buttons;
			// disabling them last marks the freshly loaded state as unchanged.
			AendernButton.Enabled=false;
			StornoButton.Enabled=false;
		}

		/// <summary>
		/// Copies every control back into myBericht, the inverse of readData.
		/// </summary>
		private void writeData()
		{
			string xEinspruchDurch="";
			myBericht.mySpielfeldaufbau=SpielFeldAufBauTextBox.Text.ToString();
			myBericht.myAnzahlOrdner=AnzahlOrdnerTextBox.Text.ToString();
			myBericht.mySpielkleidung=SpielKleidungTextBox.Text.ToString();
			myBericht.myBaelle=BaelleTextBox.Text.ToString();
			myBericht.myZuschauer=ZuschauerTextBox.Text.ToString();
			myBericht.mySpielausweiskontrolle=SpielerAusweisKontrolleTextBox.Text.ToString();
			myBericht.myBericht=BerichtTextBox.Text.ToString();
			// Encodes the two checkboxes as "", "H", "G" or "HG"; readData reads "HG" back through
			// its default branch as both checked.
			if (EinspruchHeimCheckBox.Checked)
			{
				if (EinspruchGastCheckBox.Checked)
				{
					xEinspruchDurch="HG";
				}
				else
				{
					xEinspruchDurch="H";
				}
			}
			else
			{
				if (EinspruchGastCheckBox.Checked)
				{
					xEinspruchDurch="G";
				}
				else
				{
					xEinspruchDurch="";
				}
			}
			if (xEinspruchDurch!=myBericht.myEinspruchDurch)
			{
				myBericht.myEinspruchDurch=xEinspruchDurch;
			}
			myBericht.myEinspruch=EinspruchTextBox.Text.ToString();
		}

		/// <summary>
		/// Shared by both checkbox handlers: it applies the same read-only rule as readData and
		/// marks the form as changed.
		/// </summary>
		private void checkedChange()
		{
			if (!EinspruchHeimCheckBox.Checked & !EinspruchGastCheckBox.Checked)
			{
				EinspruchTextBox.ReadOnly=true;
			}
			else
			{
				EinspruchTextBox.ReadOnly=false;
			}
			if (!AendernButton.Enabled)
			{
				AendernButton.Enabled=true;
				StornoButton.Enabled=true;
			}
		}

		/// <summary>
		/// Handles text, value and selection changes of all editable controls; an enabled Ändern
		/// button is the form's only "unsaved changes" flag.
		/// </summary>
		private void myTextBox_TextChanged(object sender, System.EventArgs e)
		{
			if (!AendernButton.Enabled)
			{
				AendernButton.Enabled=true;
				StornoButton.Enabled=true;
			}
		}

		private void AendernButton_Click(object sender, System.EventArgs e)
		{
			// Refresh repaints the yellow highlight right away, so it stays visible while the
			// synchronous save runs.
			AendernButton.BackColor = System.Drawing.Color.Yellow;
			AendernButton.Refresh();
			writeData();
			// Reloading after the save shows the stored values and disables Ändern and Storno
			// again.
			readData();
			AendernButton.BackColor = SchliessenButton.BackColor;
			AendernButton.Refresh();
		}

		private void StornoButton_Click(object sender, System.EventArgs e)
		{
			StornoButton.BackColor = System.Drawing.Color.Yellow;
			StornoButton.Refresh();
			// Discards edits by reloading the unchanged values from myBericht.
			readData();
			StornoButton.BackColor = SchliessenButton.BackColor;
			StornoButton.Refresh();
		}

		/// <summary>
		/// This button is also the form's CancelButton, so pressing Escape runs this handler too.
		/// </summary>
		private void SchliessenButton_Click(object sender, System.EventArgs e)
		{
			SchliessenButton.BackColor = System.Drawing.Color.Yellow;
			SchliessenButton.Refresh();
			// Asks about saving only when edits are pending; answering No closes the form without
			// writing anything back.
			if (AendernButton.Enabled == true) 
			{
				if (MessageBox.Show("Anderungen speichern ?", "VELTEVIK-Spielbericht", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
				{
					writeData();
					readData();
				}
			}
			this.Close();
		}

		private void EinspruchHeimCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			checkedChange();
		}

		private void EinspruchGastCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			checkedChange();
		}

		private void Bericht_Load(object sender, System.EventArgs e)
		{
			ladeSprache();
		}

		private void vdPTextBox1_Load(object sender, System.EventArgs e)
		{
		
		}

		private void ladeSprache()
		{
			// Always loads Deutsch.lang from lang\spielbericht below the startup folder.
			myLang.loadSprachdatei(Application.StartupPath+"\\lang\\spielbericht\\"+"Deutsch.lang");
			// The window title is two entries joined with " - ". The Ordner and player ID check
			// labels are not set here and keep their designer text.
			this.Text=myLang.getEintrag("titelStartForm")+" - "+myLang.getEintrag("titelSrEdit");
			SpielFeldAufBauLabel.Text=myLang.getEintrag("SpielFeldAufBauLabel");
			SpielKleidungLabel.Text=myLang.getEintrag("SpielKleidungLabel");
			BaelleLabel.Text=myLang.getEintrag("BaelleLabel");
			ZuschauerLabel.Text=myLang.getEintrag("ZuschauerLabel");
			SchiedrichterBerichtLabel.Text=myLang.getEintrag("SchiedrichterBerichtLabel");
			EinspruchLabel.Text=myLang.getEintrag("EinspruchLabel");
			AendernButton.Text=myLang.getEintrag("AendernButton");
			StornoButton.Text=myLang.getEintrag("StornoButton");
			SchliessenButton.Text=myLang.getEintrag("SchliessenButton");
		}

		/// <summary>
		/// Allows a key when its KeyCode name contains a digit, or when its code cast to char is a
		/// control character. Example: D5 gives "D5", which matches; Back has code 8 and passes the
		/// control check; A matches neither, so SuppressKeyPress keeps it out of the box.
		/// </summary>
		private void ZuschauerTextBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			Regex reDigit = new Regex(@"([0-9])+");
			if(reDigit.IsMatch(e.KeyCode.ToString()) || char.IsControl((char)e.KeyCode))
			{
				e.SuppressKeyPress = false; // zulassen an Textfeld zu geben
				return;
			}
			else
			{
				e.SuppressKeyPress = true; // verhindern, dass Daten an Textfeld gegeben werden
			}
		}

		private void BaelleLabel_Click(object sender, System.EventArgs e)
		{
		
		}

		private void SpielFeldAufBauLabel_Click(object sender, System.EventArgs e)
		{
		
		}
		
		private void SpielerAusweisKontrolleLabel_Click(object sender, System.EventArgs e)
		{
		
		}

		private void AnzahlOrdnerLabel_Click(object sender, System.EventArgs e)
		{
		
		}
	}
}
