/*
 * Edits the travel and expense details of two referees held on a Spiel object, showing them in
 * paired text boxes and writing them back when the user confirms. Init stores the object and fills
 * the boxes through readData. Typing into a box enables the change and undo buttons, and the
 * dialog uses that enabled state as its "unsaved changes" flag. Saving runs writeData and then
 * readData, so the boxes show what was actually stored. Each amount box recomputes a read-only sum
 * for its referee. When the form loads, the designer texts are replaced with entries from a
 * language file.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using GardeLio.VELTEVIK.Klassen;
using GardeLio.Spielbericht.Tools ;


namespace GardeLio.Spielbericht.Win
{
	/// <summary>
	/// Summary description for Fahrtkosten.
	/// </summary>
	public class Fahrtkosten : System.Windows.Forms.Form
	{
		// defintionen Komponenten
		somSettings mySettings = new somSettings();
		/// <summary>
		/// The report being edited, changed in place. It is set only by Init, so Init must run
		/// before any button that reads or writes data is used.
		/// </summary>
		Spiel myBericht ;
        veltevikLanguageTools myLang = new veltevikLanguageTools();

		private System.Windows.Forms.GroupBox SchiedrichterEinsGroupBox;
		private System.Windows.Forms.GroupBox SchiedrichterZweiGroupBox;
		private System.Windows.Forms.Label NameStrasseOrtSchiri1Label;
		private System.Windows.Forms.Label VereinTelefonSchiri1Label;
		private System.Windows.Forms.Label FahrtkostenLabel1;
		private System.Windows.Forms.Label AbfahrtLabel1;
		private System.Windows.Forms.Label NameStrasseOrtSchiri2Label;
		private System.Windows.Forms.Label VereinTelefonSchiri2Label;
		private System.Windows.Forms.TextBox NameStrasseOrtTextBox1;
		private System.Windows.Forms.TextBox VereinTelefonTextBox1;
		private System.Windows.Forms.TextBox FahrtkostenTextBox1;
		private System.Windows.Forms.Label KmLabel1;
		private System.Windows.Forms.TextBox FahrtKostenBetragTextBox1;
		private System.Windows.Forms.Label EuroLabel1;
		private System.Windows.Forms.TextBox AbfahrtTextBox1;
		private System.Windows.Forms.Label UhrLabel1;
		private System.Windows.Forms.Label AuslagenLabel1;
		private System.Windows.Forms.TextBox AuslagenTextBox1;
		private System.Windows.Forms.Label EuroLabel2;
		private System.Windows.Forms.Label SummeLabel1;
		private System.Windows.Forms.TextBox SummeTextBox1;
		private System.Windows.Forms.Label HeimkehrLabel1;
		private System.Windows.Forms.TextBox HeimkehrTextBox1;
		private System.Windows.Forms.Label UhrLabel2;
		private System.Windows.Forms.Label UhrLabel4;
		private System.Windows.Forms.TextBox HeimkehrTextBox2;
		private System.Windows.Forms.Label HeimkehrLabel2;
		private System.Windows.Forms.TextBox SummeTextBox2;
		private System.Windows.Forms.Label SummeLabel2;
		private System.Windows.Forms.Label EuroLabel4;
		private System.Windows.Forms.TextBox AuslagenTextBox2;
		private System.Windows.Forms.Label AuslagenLabel2;
		private System.Windows.Forms.Label UhrLabel3;
		private System.Windows.Forms.TextBox AbfahrtTextBox2;
		private System.Windows.Forms.Label EuroLabel3;
		private System.Windows.Forms.TextBox FahrtKostenBetragTextBox2;
		private System.Windows.Forms.Label KmLabel2;
		private System.Windows.Forms.TextBox FahrtkostenTextBox2;
		private System.Windows.Forms.TextBox VereinTelefonTextBox2;
		private System.Windows.Forms.TextBox NameStrasseOrtTextBox2;
		private System.Windows.Forms.Label AbfahrtLabel2;
		private System.Windows.Forms.Label FahrtkostenLabel2;
		private System.Windows.Forms.Button StornoButton;
		private System.Windows.Forms.Button SchliessenButton;
		private System.Windows.Forms.Button AendernButton;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.GroupBox groupBox1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Fahrtkosten()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public string Init(Spiel Bericht)
		{
			// No path in this method changes this value, so callers always receive an empty
			// string.
			string sError = "";
			myBericht = Bericht ;
            // Filling the boxes fires their TextChanged handlers, but readData resets the button
            // state at its end, so a freshly loaded dialog starts with no pending changes.
            readData() ;
			return sError;
		}

		/// <summary>
		/// Clean up any resources being used.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Fahrtkosten));
            this.SchiedrichterEinsGroupBox = new System.Windows.Forms.GroupBox();
            this.UhrLabel2 = new System.Windows.Forms.Label();
            this.HeimkehrTextBox1 = new System.Windows.Forms.TextBox();
            this.HeimkehrLabel1 = new System.Windows.Forms.Label();
            this.SummeTextBox1 = new System.Windows.Forms.TextBox();
            this.AuslagenTextBox1 = new System.Windows.Forms.TextBox();
            this.AuslagenLabel1 = new System.Windows.Forms.Label();
            this.UhrLabel1 = new System.Windows.Forms.Label();
            this.AbfahrtTextBox1 = new System.Windows.Forms.TextBox();
            this.EuroLabel1 = new System.Windows.Forms.Label();
            this.FahrtKostenBetragTextBox1 = new System.Windows.Forms.TextBox();
            this.KmLabel1 = new System.Windows.Forms.Label();
            this.FahrtkostenTextBox1 = new System.Windows.Forms.TextBox();
            this.VereinTelefonTextBox1 = new System.Windows.Forms.TextBox();
            this.NameStrasseOrtTextBox1 = new System.Windows.Forms.TextBox();
            this.AbfahrtLabel1 = new System.Windows.Forms.Label();
            this.FahrtkostenLabel1 = new System.Windows.Forms.Label();
            this.VereinTelefonSchiri1Label = new System.Windows.Forms.Label();
            this.NameStrasseOrtSchiri1Label = new System.Windows.Forms.Label();
            this.SummeLabel1 = new System.Windows.Forms.Label();
            this.EuroLabel2 = new System.Windows.Forms.Label();
            this.SchiedrichterZweiGroupBox = new System.Windows.Forms.GroupBox();
            this.UhrLabel4 = new System.Windows.Forms.Label();
            this.HeimkehrTextBox2 = new System.Windows.Forms.TextBox();
            this.HeimkehrLabel2 = new System.Windows.Forms.Label();
            this.SummeTextBox2 = new System.Windows.Forms.TextBox();
            this.AuslagenTextBox2 = new System.Windows.Forms.TextBox();
            this.AuslagenLabel2 = new System.Windows.Forms.Label();
            this.UhrLabel3 = new System.Windows.Forms.Label();
            this.AbfahrtTextBox2 = new System.Windows.Forms.TextBox();
            this.EuroLabel3 = new System.Windows.Forms.Label();
            this.FahrtKostenBetragTextBox2 = new System.Windows.Forms.TextBox();
            this.KmLabel2 = new System.Windows.Forms.Label();
            this.FahrtkostenTextBox2 = new System.Windows.Forms.TextBox();
            this.VereinTelefonTextBox2 = new System.Windows.Forms.TextBox();
            this.NameStrasseOrtTextBox2 = new System.Windows.Forms.TextBox();
            this.AbfahrtLabel2 = new System.Windows.Forms.Label();
            this.FahrtkostenLabel2 = new System.Windows.Forms.Label();
            this.VereinTelefonSchiri2Label = new System.Windows.Forms.Label();
            this.NameStrasseOrtSchiri2Label = new System.Windows.Forms.Label();
            this.SummeLabel2 = new System.Windows.Forms.Label();
            this.EuroLabel4 = new System.Windows.Forms.Label();
            this.StornoButton = new System.Windows.Forms.Button();
            this.SchliessenButton = new System.Windows.Forms.Button();
            this.AendernButton = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.SchiedrichterEinsGroupBox.SuspendLayout();
            this.SchiedrichterZweiGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // SchiedrichterEinsGroupBox
            // 
            this.SchiedrichterEinsGroupBox.Controls.Add(this.UhrLabel2);
            this.SchiedrichterEinsGroupBox.Controls.Add(this.HeimkehrTextBox1);
            this.SchiedrichterEinsGroupBox.Controls.Add(this.HeimkehrLabel1);
            this.SchiedrichterEinsGroupBox.Controls.Add(this.SummeTextBox1);
            this.SchiedrichterEinsGroupBox.Controls.Add(this.AuslagenTextBox1);
            this.SchiedrichterEinsGroupBox.Controls.Add(this.AuslagenLabel1);
            this.SchiedrichterEinsGroupBox.Controls.Add(this.UhrLabel1);
            this.SchiedrichterEinsGroupBox.Controls.Add(this.AbfahrtTextBox1);
            this.SchiedrichterEinsGroupBox.Controls.Add(this.EuroLabel1);
            this.SchiedrichterEinsGroupBox.Controls.Add(this.FahrtKostenBetragTextBox1);
            this.SchiedrichterEinsGroupBox.Controls.Add(this.KmLabel1);
            this.SchiedrichterEinsGroupBox.Controls.Add(this.FahrtkostenTextBox1);
            this.SchiedrichterEinsGroupBox.Controls.Add(this.VereinTelefonTextBox1);
            this.SchiedrichterEinsGroupBox.Controls.Add(this.NameStrasseOrtTextBox1);
            this.SchiedrichterEinsGroupBox.Controls.Add(this.AbfahrtLabel1);
            this.SchiedrichterEinsGroupBox.Controls.Add(this.FahrtkostenLabel1);
            this.SchiedrichterEinsGroupBox.Controls.Add(this.VereinTelefonSchiri1Label);
            this.SchiedrichterEinsGroupBox.Controls.Add(this.NameStrasseOrtSchiri1Label);
            this.SchiedrichterEinsGroupBox.Controls.Add(this.SummeLabel1);
            this.SchiedrichterEinsGroupBox.Controls.Add(this.EuroLabel2);
            this.SchiedrichterEinsGroupBox.Location = new System.Drawing.Point(133, 7);
            this.SchiedrichterEinsGroupBox.Name = "SchiedrichterEinsGroupBox";
            this.SchiedrichterEinsGroupBox.Size = new System.Drawing.Size(580, 152);
            this.SchiedrichterEinsGroupBox.TabIndex = 2;
            this.SchiedrichterEinsGroupBox.TabStop = false;
            this.SchiedrichterEinsGroupBox.Text = "Eigenschaften Schiedsrichter 1";
            // 
            // UhrLabel2
            // 
            this.UhrLabel2.Location = new System.Drawing.Point(427, 118);
            this.UhrLabel2.Name = "UhrLabel2";
            this.UhrLabel2.Size = new System.Drawing.Size(32, 15);
            this.UhrLabel2.TabIndex = 21;
            this.UhrLabel2.Text = "Uhr";
            // 
            // HeimkehrTextBox1
            // 
            this.HeimkehrTextBox1.Location = new System.Drawing.Point(373, 118);
            this.HeimkehrTextBox1.Name = "HeimkehrTextBox1";
            this.HeimkehrTextBox1.Size = new System.Drawing.Size(40, 20);
            this.HeimkehrTextBox1.TabIndex = 20;
            this.HeimkehrTextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.HeimkehrTextBox1.TextChanged += new System.EventHandler(this.myTextBox_TextChanged);
            // 
            // HeimkehrLabel1
            // 
            this.HeimkehrLabel1.Location = new System.Drawing.Point(227, 118);
            this.HeimkehrLabel1.Name = "HeimkehrLabel1";
            this.HeimkehrLabel1.Size = new System.Drawing.Size(144, 15);
            this.HeimkehrLabel1.TabIndex = 19;
            this.HeimkehrLabel1.Text = "voraussichtliche Heimkehr";
            // 
            // SummeTextBox1
            // 
            this.SummeTextBox1.Location = new System.Drawing.Point(513, 90);
            this.SummeTextBox1.Name = "SummeTextBox1";
            this.SummeTextBox1.ReadOnly = true;
            this.SummeTextBox1.Size = new System.Drawing.Size(60, 20);
            this.SummeTextBox1.TabIndex = 15;
            this.SummeTextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.SummeTextBox1.TextChanged += new System.EventHandler(this.myTextBox_TextChanged);
            // 
            // AuslagenTextBox1
            // 
            this.AuslagenTextBox1.Location = new System.Drawing.Point(373, 90);
            this.AuslagenTextBox1.Name = "AuslagenTextBox1";
            this.AuslagenTextBox1.Size = new System.Drawing.Size(40, 20);
            this.AuslagenTextBox1.TabIndex = 12;
            this.AuslagenTextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.AuslagenTextBox1.TextChanged += new System.EventHandler(this.AuslagenTextBox1_TextChanged);
            // 
            // AuslagenLabel1
            // 
            this.AuslagenLabel1.Location = new System.Drawing.Point(273, 90);
            this.AuslagenLabel1.Name = "AuslagenLabel1";
            this.AuslagenLabel1.Size = new System.Drawing.Size(100, 16);
            this.AuslagenLabel1.TabIndex = 11;
            this.AuslagenLabel1.Text = "sonstige Auslagen";
            // 
            // UhrLabel1
            // 
            this.UhrLabel1.Location = new System.Drawing.Point(173, 118);
            this.UhrLabel1.Name = "UhrLabel1";
            this.UhrLabel1.Size = new System.Drawing.Size(33, 15);
            this.UhrLabel1.TabIndex = 18;
            this.UhrLabel1.Text = "Uhr";
            // 
            // AbfahrtTextBox1
            // 
            this.AbfahrtTextBox1.Location = new System.Drawing.Point(120, 118);
            this.AbfahrtTextBox1.Name = "AbfahrtTextBox1";
            this.AbfahrtTextBox1.Size = new System.Drawing.Size(48, 20);
            this.AbfahrtTextBox1.TabIndex = 17;
            this.AbfahrtTextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.AbfahrtTextBox1.TextChanged += new System.EventHandler(this.myTextBox_TextChanged);
            // 
            // EuroLabel1
            // 
            this.EuroLabel1.Location = new System.Drawing.Point(260, 90);
            this.EuroLabel1.Name = "EuroLabel1";
            this.EuroLabel1.Size = new System.Drawing.Size(16, 23);
            this.EuroLabel1.TabIndex = 9;
            this.EuroLabel1.Text = "€";
            // 
            // FahrtKostenBetragTextBox1
            // 
            this.FahrtKostenBetragTextBox1.Location = new System.Drawing.Point(213, 90);
            this.FahrtKostenBetragTextBox1.Name = "FahrtKostenBetragTextBox1";
            this.FahrtKostenBetragTextBox1.Size = new System.Drawing.Size(40, 20);
            this.FahrtKostenBetragTextBox1.TabIndex = 10;
            this.FahrtKostenBetragTextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.FahrtKostenBetragTextBox1.TextChanged += new System.EventHandler(this.FahrtKostenBetragTextBox1_TextChanged);
            // 
            // KmLabel1
            // 
            this.KmLabel1.Location = new System.Drawing.Point(173, 90);
            this.KmLabel1.Name = "KmLabel1";
            this.KmLabel1.Size = new System.Drawing.Size(33, 16);
            this.KmLabel1.TabIndex = 9;
            this.KmLabel1.Text = "km";
            // 
            // FahrtkostenTextBox1
            // 
            this.FahrtkostenTextBox1.Location = new System.Drawing.Point(120, 90);
            this.FahrtkostenTextBox1.Name = "FahrtkostenTextBox1";
            this.FahrtkostenTextBox1.Size = new System.Drawing.Size(48, 20);
            this.FahrtkostenTextBox1.TabIndex = 8;
            this.FahrtkostenTextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.FahrtkostenTextBox1.TextChanged += new System.EventHandler(this.myTextBox_TextChanged);
            // 
            // VereinTelefonTextBox1
            // 
            this.VereinTelefonTextBox1.Location = new System.Drawing.Point(120, 55);
            this.VereinTelefonTextBox1.Name = "VereinTelefonTextBox1";
            this.VereinTelefonTextBox1.Size = new System.Drawing.Size(453, 20);
            this.VereinTelefonTextBox1.TabIndex = 6;
            this.VereinTelefonTextBox1.TextChanged += new System.EventHandler(this.myTextBox_TextChanged);
            // 
            // NameStrasseOrtTextBox1
            // 
            this.NameStrasseOrtTextBox1.Location = new System.Drawing.Point(120, 28);
            this.NameStrasseOrtTextBox1.Name = "NameStrasseOrtTextBox1";
            this.NameStrasseOrtTextBox1.Size = new System.Drawing.Size(453, 20);
            this.NameStrasseOrtTextBox1.TabIndex = 4;
            this.NameStrasseOrtTextBox1.TextChanged += new System.EventHandler(this.myTextBox_TextChanged);
            // 
            // AbfahrtLabel1
            // 
            this.AbfahrtLabel1.Location = new System.Drawing.Point(7, 118);
            this.AbfahrtLabel1.Name = "AbfahrtLabel1";
            this.AbfahrtLabel1.Size = new System.Drawing.Size(111, 16);
            this.AbfahrtLabel1.TabIndex = 16;
            this.AbfahrtLabel1.Text = "Abfahrt vom Wohnort";
            // 
            // FahrtkostenLabel1
            // 
            this.FahrtkostenLabel1.Location = new System.Drawing.Point(7, 90);
            this.FahrtkostenLabel1.Name = "FahrtkostenLabel1";
            this.FahrtkostenLabel1.Size = new System.Drawing.Size(89, 16);
            this.FahrtkostenLabel1.TabIndex = 7;
            this.FahrtkostenLabel1.Text = "Fahrtkosten";
            // 
            // VereinTelefonSchiri1Label
            // 
            this.VereinTelefonSchiri1Label.Location = new System.Drawing.Point(7, 55);
            this.VereinTelefonSchiri1Label.Name = "VereinTelefonSchiri1Label";
            this.VereinTelefonSchiri1Label.Size = new System.Drawing.Size(100, 16);
            this.VereinTelefonSchiri1Label.TabIndex = 5;
            this.VereinTelefonSchiri1Label.Text = "Verein, Telefon";
            // 
            // NameStrasseOrtSchiri1Label
            // 
            this.NameStrasseOrtSchiri1Label.Location = new System.Drawing.Point(7, 28);
            this.NameStrasseOrtSchiri1Label.Name = "NameStrasseOrtSchiri1Label";
            this.NameStrasseOrtSchiri1Label.Size = new System.Drawing.Size(100, 15);
            this.NameStrasseOrtSchiri1Label.TabIndex = 3;
            this.NameStrasseOrtSchiri1Label.Text = "Name,Strasse,Ort";
            // 
            // SummeLabel1
            // 
            this.SummeLabel1.Location = new System.Drawing.Point(427, 90);
            this.SummeLabel1.Name = "SummeLabel1";
            this.SummeLabel1.Size = new System.Drawing.Size(81, 16);
            this.SummeLabel1.TabIndex = 14;
            this.SummeLabel1.Text = "Summe Kosten";
            // 
            // EuroLabel2
            // 
            this.EuroLabel2.Location = new System.Drawing.Point(413, 90);
            this.EuroLabel2.Name = "EuroLabel2";
            this.EuroLabel2.Size = new System.Drawing.Size(16, 23);
            this.EuroLabel2.TabIndex = 13;
            this.EuroLabel2.Text = "€";
            // 
            // SchiedrichterZweiGroupBox
            // 
            this.SchiedrichterZweiGroupBox.Controls.Add(this.UhrLabel4);
            this.SchiedrichterZweiGroupBox.Controls.Add(this.HeimkehrTextBox2);
            this.SchiedrichterZweiGroupBox.Controls.Add(this.HeimkehrLabel2);
            this.SchiedrichterZweiGroupBox.Controls.Add(this.SummeTextBox2);
            this.SchiedrichterZweiGroupBox.Controls.Add(this.AuslagenTextBox2);
            this.SchiedrichterZweiGroupBox.Controls.Add(this.AuslagenLabel2);
            this.SchiedrichterZweiGroupBox.Controls.Add(this.UhrLabel3);
            this.SchiedrichterZweiGroupBox.Controls.Add(this.AbfahrtTextBox2);
            this.SchiedrichterZweiGroupBox.Controls.Add(this.EuroLabel3);
            this.SchiedrichterZweiGroupBox.Controls.Add(this.FahrtKostenBetragTextBox2);
            this.SchiedrichterZweiGroupBox.Controls.Add(this.KmLabel2);
            this.SchiedrichterZweiGroupBox.Controls.Add(this.FahrtkostenTextBox2);
            this.SchiedrichterZweiGroupBox.Controls.Add(this.VereinTelefonTextBox2);
            this.SchiedrichterZweiGroupBox.Controls.Add(this.NameStrasseOrtTextBox2);
            this.SchiedrichterZweiGroupBox.Controls.Add(this.AbfahrtLabel2);
            this.SchiedrichterZweiGroupBox.Controls.Add(this.FahrtkostenLabel2);
            this.SchiedrichterZweiGroupBox.Controls.Add(this.VereinTelefonSchiri2Label);
            this.SchiedrichterZweiGroupBox.Controls.Add(this.NameStrasseOrtSchiri2Label);
            this.SchiedrichterZweiGroupBox.Controls.Add(this.SummeLabel2);
            this.SchiedrichterZweiGroupBox.Controls.Add(this.EuroLabel4);
            this.SchiedrichterZweiGroupBox.Location = new System.Drawing.Point(133, 159);
            this.SchiedrichterZweiGroupBox.Name = "SchiedrichterZweiGroupBox";
            this.SchiedrichterZweiGroupBox.Size = new System.Drawing.Size(580, 153);
            this.SchiedrichterZweiGroupBox.TabIndex = 23;
            this.SchiedrichterZweiGroupBox.TabStop = false;
            this.SchiedrichterZweiGroupBox.Text = "Eigenschaften Schiedsrichter 2";
            // 
            // UhrLabel4
            // 
            this.UhrLabel4.Location = new System.Drawing.Point(420, 118);
            this.UhrLabel4.Name = "UhrLabel4";
            this.UhrLabel4.Size = new System.Drawing.Size(32, 15);
            this.UhrLabel4.TabIndex = 43;
            this.UhrLabel4.Text = "Uhr";
            // 
            // HeimkehrTextBox2
            // 
            this.HeimkehrTextBox2.Location = new System.Drawing.Point(373, 118);
            this.HeimkehrTextBox2.Name = "HeimkehrTextBox2";
            this.HeimkehrTextBox2.Size = new System.Drawing.Size(40, 20);
            this.HeimkehrTextBox2.TabIndex = 42;
            this.HeimkehrTextBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.HeimkehrTextBox2.TextChanged += new System.EventHandler(this.myTextBox_TextChanged);
            // 
            // HeimkehrLabel2
            // 
            this.HeimkehrLabel2.Location = new System.Drawing.Point(220, 118);
            this.HeimkehrLabel2.Name = "HeimkehrLabel2";
            this.HeimkehrLabel2.Size = new System.Drawing.Size(144, 15);
            this.HeimkehrLabel2.TabIndex = 41;
            this.HeimkehrLabel2.Text = "voraussichtliche Heimkehr";
            // 
            // SummeTextBox2
            // 
            this.SummeTextBox2.Location = new System.Drawing.Point(513, 90);
            this.SummeTextBox2.Name = "SummeTextBox2";
            this.SummeTextBox2.ReadOnly = true;
            this.SummeTextBox2.Size = new System.Drawing.Size(60, 20);
            this.SummeTextBox2.TabIndex = 37;
            this.SummeTextBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // AuslagenTextBox2
            // 
            this.AuslagenTextBox2.Location = new System.Drawing.Point(373, 90);
            this.AuslagenTextBox2.Name = "AuslagenTextBox2";
            this.AuslagenTextBox2.Size = new System.Drawing.Size(40, 20);
            this.AuslagenTextBox2.TabIndex = 34;
            this.AuslagenTextBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.AuslagenTextBox2.TextChanged += new System.EventHandler(this.AuslagenTextBox2_TextChanged);
            // 
            // AuslagenLabel2
            // 
            this.AuslagenLabel2.Location = new System.Drawing.Point(273, 90);
            this.AuslagenLabel2.Name = "AuslagenLabel2";
            this.AuslagenLabel2.Size = new System.Drawing.Size(100, 17);
            this.AuslagenLabel2.TabIndex = 33;
            this.AuslagenLabel2.Text = "sonstige Auslagen";
            // 
            // UhrLabel3
            // 
            this.UhrLabel3.Location = new System.Drawing.Point(173, 118);
            this.UhrLabel3.Name = "UhrLabel3";
            this.UhrLabel3.Size = new System.Drawing.Size(33, 15);
            this.UhrLabel3.TabIndex = 40;
            this.UhrLabel3.Text = "Uhr";
            // 
            // AbfahrtTextBox2
            // 
            this.AbfahrtTextBox2.Location = new System.Drawing.Point(120, 118);
            this.AbfahrtTextBox2.Name = "AbfahrtTextBox2";
            this.AbfahrtTextBox2.Size = new System.Drawing.Size(48, 20);
            this.AbfahrtTextBox2.TabIndex = 39;
            this.AbfahrtTextBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.AbfahrtTextBox2.TextChanged += new System.EventHandler(this.myTextBox_TextChanged);
            // 
            // EuroLabel3
            // 
            this.EuroLabel3.Location = new System.Drawing.Point(260, 90);
            this.EuroLabel3.Name = "EuroLabel3";
            this.EuroLabel3.Size = new System.Drawing.Size(16, 24);
            this.EuroLabel3.TabIndex = 32;
            this.EuroLabel3.Text = "€";
            // 
            // FahrtKostenBetragTextBox2
            // 
            this.FahrtKostenBetragTextBox2.Location = new System.Drawing.Point(213, 90);
            this.FahrtKostenBetragTextBox2.Name = "FahrtKostenBetragTextBox2";
            this.FahrtKostenBetragTextBox2.Size = new System.Drawing.Size(40, 20);
            this.FahrtKostenBetragTextBox2.TabIndex = 31;
            this.FahrtKostenBetragTextBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.FahrtKostenBetragTextBox2.TextChanged += new System.EventHandler(this.FahrtKostenBetragTextBox2_TextChanged);
            // 
            // KmLabel2
            // 
            this.KmLabel2.Location = new System.Drawing.Point(173, 90);
            this.KmLabel2.Name = "KmLabel2";
            this.KmLabel2.Size = new System.Drawing.Size(33, 17);
            this.KmLabel2.TabIndex = 30;
            this.KmLabel2.Text = "km";
            // 
            // FahrtkostenTextBox2
            // 
            this.FahrtkostenTextBox2.Location = new System.Drawing.Point(120, 90);
            this.FahrtkostenTextBox2.Name = "FahrtkostenTextBox2";
            this.FahrtkostenTextBox2.Size = new System.Drawing.Size(48, 20);
            this.FahrtkostenTextBox2.TabIndex = 29;
            this.FahrtkostenTextBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.FahrtkostenTextBox2.TextChanged += new System.EventHandler(this.myTextBox_TextChanged);
            // 
            // VereinTelefonTextBox2
            // 
            this.VereinTelefonTextBox2.Location = new System.Drawing.Point(120, 55);
            this.VereinTelefonTextBox2.Name = "VereinTelefonTextBox2";
            this.VereinTelefonTextBox2.Size = new System.Drawing.Size(453, 20);
            this.VereinTelefonTextBox2.TabIndex = 27;
            this.VereinTelefonTextBox2.TextChanged += new System.EventHandler(this.myTextBox_TextChanged);
            // 
            // NameStrasseOrtTextBox2
            // 
            this.NameStrasseOrtTextBox2.Location = new System.Drawing.Point(120, 28);
            this.NameStrasseOrtTextBox2.Name = "NameStrasseOrtTextBox2";
            this.NameStrasseOrtTextBox2.Size = new System.Drawing.Size(453, 20);
            this.NameStrasseOrtTextBox2.TabIndex = 25;
            this.NameStrasseOrtTextBox2.TextChanged += new System.EventHandler(this.myTextBox_TextChanged);
            // 
            // AbfahrtLabel2
            // 
            this.AbfahrtLabel2.Location = new System.Drawing.Point(7, 118);
            this.AbfahrtLabel2.Name = "AbfahrtLabel2";
            this.AbfahrtLabel2.Size = new System.Drawing.Size(111, 15);
            this.AbfahrtLabel2.TabIndex = 38;
            this.AbfahrtLabel2.Text = "Abfahrt vom Wohnort";
            // 
            // FahrtkostenLabel2
            // 
            this.FahrtkostenLabel2.Location = new System.Drawing.Point(7, 90);
            this.FahrtkostenLabel2.Name = "FahrtkostenLabel2";
            this.FahrtkostenLabel2.Size = new System.Drawing.Size(81, 16);
            this.FahrtkostenLabel2.TabIndex = 28;
            this.FahrtkostenLabel2.Text = "Fahrtkosten";
            // 
            // VereinTelefonSchiri2Label
            // 
            this.VereinTelefonSchiri2Label.Location = new System.Drawing.Point(7, 55);
            this.VereinTelefonSchiri2Label.Name = "VereinTelefonSchiri2Label";
            this.VereinTelefonSchiri2Label.Size = new System.Drawing.Size(100, 16);
            this.VereinTelefonSchiri2Label.TabIndex = 26;
            this.VereinTelefonSchiri2Label.Text = "Verein, Telefon";
            // 
            // NameStrasseOrtSchiri2Label
            // 
            this.NameStrasseOrtSchiri2Label.Location = new System.Drawing.Point(7, 28);
            this.NameStrasseOrtSchiri2Label.Name = "NameStrasseOrtSchiri2Label";
            this.NameStrasseOrtSchiri2Label.Size = new System.Drawing.Size(100, 15);
            this.NameStrasseOrtSchiri2Label.TabIndex = 24;
            this.NameStrasseOrtSchiri2Label.Text = "Name,Strasse,Ort";
            // 
            // SummeLabel2
            // 
            this.SummeLabel2.Location = new System.Drawing.Point(427, 90);
            this.SummeLabel2.Name = "SummeLabel2";
            this.SummeLabel2.Size = new System.Drawing.Size(86, 17);
            this.SummeLabel2.TabIndex = 36;
            this.SummeLabel2.Text = "Summe Kosten";
            // 
            // EuroLabel4
            // 
            this.EuroLabel4.Location = new System.Drawing.Point(413, 90);
            this.EuroLabel4.Name = "EuroLabel4";
            this.EuroLabel4.Size = new System.Drawing.Size(16, 24);
            this.EuroLabel4.TabIndex = 35;
            this.EuroLabel4.Text = "€";
            // 
            // StornoButton
            // 
            this.StornoButton.Location = new System.Drawing.Point(147, 14);
            this.StornoButton.Name = "StornoButton";
            this.StornoButton.Size = new System.Drawing.Size(135, 40);
            this.StornoButton.TabIndex = 46;
            this.StornoButton.Text = "Storno";
            this.StornoButton.Click += new System.EventHandler(this.StornoButton_Click);
            // 
            // SchliessenButton
            // 
            this.SchliessenButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.SchliessenButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.SchliessenButton.Location = new System.Drawing.Point(433, 14);
            this.SchliessenButton.Name = "SchliessenButton";
            this.SchliessenButton.Size = new System.Drawing.Size(140, 40);
            this.SchliessenButton.TabIndex = 1;
            this.SchliessenButton.Text = "schließen";
            this.SchliessenButton.Click += new System.EventHandler(this.SchliessenButton_Click);
            // 
            // AendernButton
            // 
            this.AendernButton.Location = new System.Drawing.Point(7, 14);
            this.AendernButton.Name = "AendernButton";
            this.AendernButton.Size = new System.Drawing.Size(135, 40);
            this.AendernButton.TabIndex = 45;
            this.AendernButton.Text = "ändern";
            this.AendernButton.Click += new System.EventHandler(this.AendernButton_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(128, 375);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 36;
            this.pictureBox1.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.StornoButton);
            this.groupBox1.Controls.Add(this.AendernButton);
            this.groupBox1.Controls.Add(this.SchliessenButton);
            this.groupBox1.Location = new System.Drawing.Point(133, 312);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(580, 62);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // Fahrtkosten
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.SchliessenButton;
            this.ClientSize = new System.Drawing.Size(714, 375);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.SchiedrichterEinsGroupBox);
            this.Controls.Add(this.SchiedrichterZweiGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Fahrtkosten";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "VELTEVIK-Spielbericht - Schiedsrichter und Fahrtkosten bearbeiten";
            this.Load += new System.EventHandler(this.Fahrtkosten_Load);
            this.SchiedrichterEinsGroupBox.ResumeLayout(false);
            this.SchiedrichterEinsGroupBox.PerformLayout();
            this.SchiedrichterZweiGroupBox.ResumeLayout(false);
            this.SchiedrichterZweiGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        private void readData()
        {
            // Copies each stored value into its box. Kilometres are shown as plain integers, and
            // money goes through myCurrencyNumber, so it appears in the current culture's number
            // format without the currency symbol.
            NameStrasseOrtTextBox1.Text = myBericht.mySchiriTxt11;
            VereinTelefonTextBox1.Text = myBericht.mySchiriTxt12;
            FahrtkostenTextBox1.Text = myBericht.mySchiri1KM.ToString();
            FahrtKostenBetragTextBox1.Text = myCurrencyNumber(myBericht.mySchiri1FK);
            AuslagenTextBox1.Text = myCurrencyNumber(myBericht.mySchiri1AUS);
            AbfahrtTextBox1.Text = myBericht.mySchiriAbfahrt1;
            HeimkehrTextBox1.Text = myBericht.mySchiriHeimkehr1;
            NameStrasseOrtTextBox2.Text = myBericht.mySchiriTxt21;
            VereinTelefonTextBox2.Text = myBericht.mySchiriTxt22;
            FahrtkostenTextBox2.Text = myBericht.mySchiri2KM.ToString();
            FahrtKostenBetragTextBox2.Text = myCurrencyNumber(myBericht.mySchiri2FK);
            AuslagenTextBox2.Text = myCurrencyNumber(myBericht.mySchiri2AUS);
            AbfahrtTextBox2.Text = myBericht.mySchiriAbfahrt2;
            HeimkehrTextBox2.Text = myBericht.mySchiriHeimkehr2;
            // This has to stay after all the Text assignments above. Each of them raised a
            // TextChanged event that enabled these buttons, and disabling them last clears that
            // flag.
            AendernButton.Enabled = false;
            StornoButton.Enabled = false;
        }
        private void writeData()
        {
            myBericht.mySchiriTxt11 = NameStrasseOrtTextBox1.Text.ToString();
            myBericht.mySchiriTxt12 = VereinTelefonTextBox1.Text.ToString();
            // Each numeric field has its own try/catch. A bad entry shows a message and leaves
            // that one stored value unchanged, and the remaining fields are still saved.
            try
            {
                // The "0" prefix turns an empty box into "0", so it becomes 0 instead of throwing.
                // "12" becomes "012", which is 12. Letters or a leading minus ("0-5") make the
                // conversion throw.
                myBericht.mySchiri1KM = Convert.ToInt32("0" + FahrtkostenTextBox1.Text.Trim());
            }
            catch
            {
                MessageBox.Show("Der Wert für Fahrtkosten KM Schiedrichter 1 war ungültig und wurde nicht geändert !", "VELTEVIK-Spielbericht");
            }
            try
            {
                // myCurrencyDouble rounds to the culture's currency precision. With a two-decimal
                // currency, 3.456 is stored as 3.46.
                myBericht.mySchiri1FK = myCurrencyDouble(FahrtKostenBetragTextBox1.Text);
            }
            catch
            {
                MessageBox.Show("Der Wert für Fahrtkosten € Schiedrichter 1 war ungültig und wurde nicht geändert !", "VELTEVIK-Spielbericht");
            }
            try
            {
                myBericht.mySchiri1AUS = myCurrencyDouble(AuslagenTextBox1.Text);
            }
            catch
            {
                MessageBox.Show("Der Wert für Auslagen € Schiedrichter 1 war ungültig und wurde nicht geändert !", "VELTEVIK-Spielbericht");
            }
            myBericht.mySchiriAbfahrt1 = AbfahrtTextBox1.Text.ToString();
            myBericht.mySchiriHeimkehr1 = HeimkehrTextBox1.Text.ToString();


            myBericht.mySchiriTxt21 = NameStrasseOrtTextBox2.Text.ToString();
            myBericht.mySchiriTxt22 = VereinTelefonTextBox2.Text.ToString();
            try
            {
                myBericht.mySchiri2KM = Convert.ToInt32("0" + FahrtkostenTextBox2.Text.Trim());
            }
            catch
            {
                MessageBox.Show("Der Wert für Fahrtkosten KM Schiedrichter 2 war ungültig und wurde nicht geändert !", "VELTEVIK-Spielbericht");
            }
            try
            {
                myBericht.mySchiri2FK = myCurrencyDouble(FahrtKostenBetragTextBox2.Text);
            }
            catch
            {
                MessageBox.Show("Der Wert für Fahrtkosten € Schiedrichter 2 war ungültig und wurde nicht geändert !", "VELTEVIK-Spielbericht");
            }
            try
            {
                myBericht.mySchiri2AUS = myCurrencyDouble(AuslagenTextBox2.Text.Trim());
            }
            catch
            {
                MessageBox.Show("Der Wert für Auslagen € Schiedrichter 2 war ungültig und wurde nicht geändert !", "VELTEVIK-Spielbericht");
            }
            myBericht.mySchiriAbfahrt2 = AbfahrtTextBox2.Text.ToString();
            myBericht.mySchiriHeimkehr2 = HeimkehrTextBox2.Text.ToString();

        }

        /// <summary>
        /// Shared TextChanged handler that marks the dialog as changed by enabling ändern and
        /// Storno. Both buttons are disabled again only by readData.
        /// </summary>
        private void myTextBox_TextChanged(object sender, System.EventArgs e)
        {
            if (!AendernButton.Enabled)
            {
                AendernButton.Enabled = true;
                StornoButton.Enabled = true;
            }
        }

        private void AendernButton_Click(object sender, System.EventArgs e)
        {
            // The yellow highlight marks the work in progress. Refresh repaints the button at
            // once, because the UI thread is busy until the handler returns.
            AendernButton.BackColor = Color.Yellow;
            AendernButton.Refresh();
            writeData();
            // Rereading after the write shows the normalised stored values. Any invalid entry that
            // writeData rejected goes back to its old value, and the change flag is cleared.
            readData();
            // Restores the default look by borrowing the colour of the close button, which is only
            // highlighted while the dialog is closing.
            AendernButton.BackColor = SchliessenButton.BackColor;
            AendernButton.Refresh();
        }

        private void StornoButton_Click(object sender, System.EventArgs e)
        {
            StornoButton.BackColor = Color.Yellow;
            StornoButton.Refresh();
            // Discards the edits by reloading every box from the report, which also disables both
            // buttons again.
            readData();
            StornoButton.BackColor = SchliessenButton.BackColor;
            StornoButton.Refresh();
         }

        /// <summary>
        /// This button is also the form's CancelButton with DialogResult.Cancel, so pressing Escape
        /// runs this handler too.
        /// </summary>
        private void SchliessenButton_Click(object sender, System.EventArgs e)
        {
            SchliessenButton.BackColor = Color.Yellow;
            SchliessenButton.Refresh();
            // An enabled ändern button means there are unsaved edits. Only in that case does the
            // user get asked whether to save them.
            if (AendernButton.Enabled)
            {
                if (MessageBox.Show("Anderungen speichern ?", "VELTEVIK-Spielbericht", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    writeData();
                    readData();
                }
            }
            this.Close();
        }

        private void FahrtKostenBetragTextBox1_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Adds expenses and travel amount and shows the total with the currency symbol,
                // for example 12,50 + 3 giving "15,50 €" under a German culture. If either box
                // cannot be parsed, the exception is ignored and the sum keeps its last value.
                SummeTextBox1.Text = (myCurrencyDouble(AuslagenTextBox1.Text) + myCurrencyDouble(FahrtKostenBetragTextBox1.Text)).ToString("C");
            }
            catch { }
            // These amount boxes are not wired to the shared handler in the designer, so they
            // raise the change flag by calling it directly.
            this.myTextBox_TextChanged(sender, e);
        }
        private void AuslagenTextBox1_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Same calculation as for the travel amount, so whichever of the two boxes
                // changes, the total stays current.
                SummeTextBox1.Text = (myCurrencyDouble(AuslagenTextBox1.Text) + myCurrencyDouble(FahrtKostenBetragTextBox1.Text)).ToString("C");
            }
            catch { }
            this.myTextBox_TextChanged(sender, e);
        }
        private void FahrtKostenBetragTextBox2_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Second referee's total, built the same way from that referee's own two boxes.
                SummeTextBox2.Text = (myCurrencyDouble(AuslagenTextBox2.Text) + myCurrencyDouble(FahrtKostenBetragTextBox2.Text)).ToString("C");
            }
            catch { }
            this.myTextBox_TextChanged(sender, e);
        }
        private void AuslagenTextBox2_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Mirrors the handler above for the second referee's expense box.
                SummeTextBox2.Text = (myCurrencyDouble(AuslagenTextBox2.Text) + myCurrencyDouble(FahrtKostenBetragTextBox2.Text)).ToString("C");
            }
            catch { }
            this.myTextBox_TextChanged(sender, e);
        }

 		/// <summary>
 		/// Formats a value as currency and strips the last two characters, which is meant to cut a
 		/// trailing symbol such as " €". For example, 12.5 under a German culture becomes "12,50 €"
 		/// and then "12,50". The result depends on the current culture.
 		/// </summary>
 		private string myCurrencyNumber(double d)
		{
			string s = d.ToString("C");
			return s.Substring(0,s.Length-2).Trim();
		}
		private double myCurrencyDouble(string s)
		{
			// Parses the text, formats it with myCurrencyNumber and parses it again. The round
			// trip rounds the value to the currency's decimal places. An empty string becomes "0",
			// which is 0, and any unparsable text throws to the caller.
			return Convert.ToDouble(myCurrencyNumber(Convert.ToDouble("0" + s.Trim())));
		}

        private void Fahrtkosten_Load(object sender, System.EventArgs e)
        {
            // Texts are replaced on Load, after InitializeComponent, so they override the designer
            // captions.
            ladeSprache();
        }

        void ladeSprache()
        {
            // Always loads the German file from a lang folder under the application's start
            // directory. No other language is chosen here.
            myLang.loadSprachdatei(Application.StartupPath + @"\lang\spielbericht\Deutsch.lang");

            // The window title is built from two entries joined by " - ".
            this.Text = myLang.getEintrag("titelStartForm") + " - " + myLang.getEintrag("titelFahrlosten");

            
            SchiedrichterEinsGroupBox.Text = myLang.getEintrag("SchiedrichterEinsGroupBox");
            // Both referee groups use the same label keys, so each translated label text appears
            // in both groups.
            NameStrasseOrtSchiri1Label.Text = myLang.getEintrag("NameStrasseOrtSchiriLabel");
            VereinTelefonSchiri1Label.Text = myLang.getEintrag("VereinTelefonSchiriLabel");                
            FahrtkostenLabel1.Text = myLang.getEintrag("FahrtkostenLabel");
            AbfahrtLabel1.Text = myLang.getEintrag("AbfahrtLabel");
            UhrLabel1.Text = myLang.getEintrag("UhrLabel");
            AuslagenLabel1.Text = myLang.getEintrag("AuslagenLabel");
            HeimkehrLabel1.Text = myLang.getEintrag("HeimkehrLabel");
            SummeLabel1.Text = myLang.getEintrag("SummeLabel");
            // The arrival-time "Uhr" label reuses the same key as the departure-time label.
            UhrLabel2.Text = myLang.getEintrag("UhrLabel");

            SchiedrichterZweiGroupBox.Text = myLang.getEintrag("SchiedrichterZweiGroupBox");
            NameStrasseOrtSchiri2Label.Text = myLang.getEintrag("NameStrasseOrtSchiriLabel");
            VereinTelefonSchiri2Label.Text = myLang.getEintrag("VereinTelefonSchiriLabel");
            FahrtkostenLabel2.Text = myLang.getEintrag("FahrtkostenLabel");
            AbfahrtLabel2.Text = myLang.getEintrag("AbfahrtLabel");
            UhrLabel3.Text = myLang.getEintrag("UhrLabel");
            AuslagenLabel2.Text = myLang.getEintrag("AuslagenLabel");
            HeimkehrLabel2.Text = myLang.getEintrag("HeimkehrLabel");
            SummeLabel2.Text = myLang.getEintrag("SummeLabel");
            UhrLabel4.Text = myLang.getEintrag("UhrLabel");

            // The button captions are translated as well. SchliessenButton still keeps the bold
            // font set in the designer.
            AendernButton.Text = myLang.getEintrag("AendernButton");
            StornoButton.Text = myLang.getEintrag("StornoButton");
            SchliessenButton.Text = myLang.getEintrag("SchliessenButton");
                        
        }




	}
}
