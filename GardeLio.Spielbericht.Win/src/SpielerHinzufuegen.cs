/*
 * Edits one row of the home or away team table of a game report: the team row 0, player rows 1 to
 * 20, or official rows from 21 up. Init stores the report, row and team, loads the language
 * strings, fills the input boxes through readData and binds the grid to the chosen team table.
 * Picking another grid row reloads the boxes for that row. Edits go through somethingchanged,
 * which writes the row back with writeData, saves the report file and reloads via readData once
 * the name is not empty. Player data can also come from a pass lookup (ladeSpieler) or a bulk
 * import dialog, and closing is cancelled while too many players of the edited team are active.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;


using GardeLio.Spielbericht.Win.rmSpielbericht;

namespace GardeLio.Spielbericht.Win
{
	/// <summary>
	/// Summary description for SpielerHinzufuegen.
	/// </summary>
	public class SpielerHinzufuegen : System.Windows.Forms.Form
	{
		#region private Variablen
		/// <summary>
		/// Report being edited; its team tables are changed in place and saved with writeToFile by
		/// writeData and the import button.
		/// </summary>
		private GardeLio.Spielbericht.Tools.Spiel	myBericht;
		/// <summary>
		/// Index of the edited row in the team table: 0 is the team row, 1 to 20 are players, 21
		/// and above are officials.
		/// </summary>
		private int									myNr;
		/// <summary>
		/// False while readData or ladeSpieler fill the boxes, so the TextChanged and
		/// CheckedChanged handlers do not treat those fills as user edits.
		/// </summary>
		private bool								bIsGeladen;
		/// <summary>
		/// When true, readData locks the name and birth-date boxes; readData and
		/// myTextBox_TextChanged set it to false.
		/// </summary>
		private bool								bPassGeladen = true;
		/// <summary>
		/// "H" selects the home table (myHeimMannschaft); any other value selects the away table
		/// (myGastMannschaft).
		/// </summary>
		private string								myHG = "";

		private System.Windows.Forms.Button StornoButton;
		private System.Windows.Forms.Button SchliessenButton;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button AendernButton;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label TrikotNrLabel;
		private System.Windows.Forms.Label GeburtsdatumLabel;
		private System.Windows.Forms.Button KarteEinlesenButton;
		private System.Windows.Forms.TextBox PassNrTextBox;
		private System.Windows.Forms.Label NameLabel;
		private System.Windows.Forms.TextBox TrikotNrTextBox;
		private System.Windows.Forms.TextBox NameTextBox;
		private System.Windows.Forms.TextBox GeburtsDatumTextBox;
		private System.Windows.Forms.Label PassNrLabel;
		
		
        /// <summary>
        /// Read-only list of the team table; its current row decides which row the boxes show.
        /// </summary>
        private System.Windows.Forms.DataGrid VDataGrid;
		/// <summary>
		/// Mirrors column 9 of the row (the active flag); its CheckedChanged handler counts as an
		/// edit.
		/// </summary>
		private System.Windows.Forms.CheckBox chk_status;
		private System.Windows.Forms.Label AktivLabel;
		/// <summary>
		/// Mirrors column 10 of the row; it shares chk_status_CheckedChanged, so toggling it is
		/// also an edit.
		/// </summary>
		private System.Windows.Forms.CheckBox chkTorwart;
		private System.Windows.Forms.Label label1;
        private Button btnSpielerLoeschen;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
		private GardeLio.VELTEVIK.Klassen.somSettings		mySettings = new GardeLio.VELTEVIK.Klassen.somSettings();
		private GardeLio.VELTEVIK.Klassen.veltevikLanguageTools	myLang = new GardeLio.VELTEVIK.Klassen.veltevikLanguageTools();
		/// <summary>
		/// Service object for the pass lookup in ladeSpieler; the constructor gives it credentials.
		/// </summary>
		private veltevikSpielbericht rmSpielbericht = new veltevikSpielbericht();
		System.Runtime.Remoting.Channels.Tcp.TcpChannel channel = new System.Runtime.Remoting.Channels.Tcp.TcpChannel();
		
		#endregion

		#region SpielerHinzufuegen.cs-Methoden

		#region public SpielerHinzufuegen
		public SpielerHinzufuegen()
		{
			InitializeComponent();

            // User name and password are read from the ServiceBenutzer and ServicePasswort app
            // settings; a missing key gives a null credential part.
            rmSpielbericht.Credentials = new System.Net.NetworkCredential(System.Configuration.ConfigurationSettings.AppSettings["ServiceBenutzer"], System.Configuration.ConfigurationSettings.AppSettings["ServicePasswort"]);
		}
		#endregion
       
		#region public Init(GardeLio.Spielbericht.Tools.Spiel Bericht,int Nr,string HG)
		/// <summary>
		/// Must run before the form is shown, because the fields it sets are read by readData, Load
		/// and every handler. It always returns an empty string.
		/// </summary>
		public string Init(GardeLio.Spielbericht.Tools.Spiel Bericht,int Nr,string HG)
		{
            string sReturn = "";
            myBericht	= Bericht;
			myNr		= Nr;
			myHG        = HG;

			// Language strings are loaded first because readData then overwrites the title and the
			// pass label for the chosen row kind.
			ladeSprache();

			this.readData();

            DataGridTableStyle myGridTableStyle = new DataGridTableStyle();
            // Clearing first keeps a single style, so TableStyles[0] below is the one just added.
            VDataGrid.TableStyles.Clear();

            // The style's MappingName must equal the bound table's name, otherwise the grid
            // ignores the style.
            if (myHG == "H")
			{
                myGridTableStyle.MappingName = myBericht.myHeimMannschaft.TableName;
                VDataGrid.TableStyles.Add(myGridTableStyle);
				VDataGrid.DataSource = myBericht.myHeimMannschaft;
			}
			else
			{
                myGridTableStyle.MappingName = myBericht.myGastMannschaft.TableName;
                VDataGrid.TableStyles.Add(myGridTableStyle);
				VDataGrid.DataSource = myBericht.myGastMannschaft;
			}
						
			// set the width of the columns
			VDataGrid.TableStyles[0].GridColumnStyles[0].Width = 40;	//Trikotnummer
			// The indexes 0 to 8 assume the bound table produces at least nine column styles; a
			// shorter table would make these lines throw.
			VDataGrid.TableStyles[0].GridColumnStyles[1].Width = 150;	//Name
			VDataGrid.TableStyles[0].GridColumnStyles[2].Width = 50;	//Geburtstag
			VDataGrid.TableStyles[0].GridColumnStyles[3].Width = 50;	//PassNr.
            // Width 0 hides columns 4 to 8. Column 4 is still the cell that CurrentCellChanged and
            // Load put the cursor on.
            VDataGrid.TableStyles[0].GridColumnStyles[4].Width = 0;		//Aktiv
            VDataGrid.TableStyles[0].GridColumnStyles[5].Width = 0;	//Toreanzahl
            VDataGrid.TableStyles[0].GridColumnStyles[6].Width = 0;		//gelb
            VDataGrid.TableStyles[0].GridColumnStyles[7].Width = 0;		//2min
            VDataGrid.TableStyles[0].GridColumnStyles[8].Width = 0;		//rot

            VDataGrid.TableStyles[0].RowHeadersVisible = false;
            VDataGrid.TableStyles[0].AllowSorting = false;
			// Overrides the designer's PreferredRowHeight of 40 for this style.
			VDataGrid.TableStyles[0].PreferredRowHeight = 8;
			// Only the exact lower-case value "handball" keeps the goalkeeper box; for example
			// "HandballAT" becomes "handballat", which differs, so the box and its label are
			// hidden.
			if(myBericht.mySportArt.ToLower() != "handball")
			{
				label1.Visible = false;
				chkTorwart.Visible = false;
			}

            return sReturn;
		}
		#endregion

		#region protected override void Dispose(bool disposing)
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Some Windows Form Designer Stuff
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpielerHinzufuegen));
			this.AendernButton = new System.Windows.Forms.Button();
			this.StornoButton = new System.Windows.Forms.Button();
			this.SchliessenButton = new System.Windows.Forms.Button();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnSpielerLoeschen = new System.Windows.Forms.Button();
			this.chkTorwart = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.chk_status = new System.Windows.Forms.CheckBox();
			this.AktivLabel = new System.Windows.Forms.Label();
			this.TrikotNrLabel = new System.Windows.Forms.Label();
			this.GeburtsdatumLabel = new System.Windows.Forms.Label();
			this.KarteEinlesenButton = new System.Windows.Forms.Button();
			this.PassNrTextBox = new System.Windows.Forms.TextBox();
			this.NameLabel = new System.Windows.Forms.Label();
			this.TrikotNrTextBox = new System.Windows.Forms.TextBox();
			this.NameTextBox = new System.Windows.Forms.TextBox();
			this.GeburtsDatumTextBox = new System.Windows.Forms.TextBox();
			this.PassNrLabel = new System.Windows.Forms.Label();
			this.VDataGrid = new System.Windows.Forms.DataGrid();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.VDataGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// AendernButton
			// 
			this.AendernButton.Location = new System.Drawing.Point(7, 14);
			this.AendernButton.Name = "AendernButton";
			this.AendernButton.Size = new System.Drawing.Size(120, 31);
			this.AendernButton.TabIndex = 12;
			this.AendernButton.Text = "ändern";
			this.AendernButton.Visible = false;
			this.AendernButton.Click += new System.EventHandler(this.AenderButton_Click);
			// 
			// StornoButton
			// 
			this.StornoButton.Location = new System.Drawing.Point(133, 14);
			this.StornoButton.Name = "StornoButton";
			this.StornoButton.Size = new System.Drawing.Size(120, 32);
			this.StornoButton.TabIndex = 13;
			this.StornoButton.Text = "Storno";
			this.StornoButton.Click += new System.EventHandler(this.StornoButton_Click);
			// 
			// SchliessenButton
			// 
			this.SchliessenButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.SchliessenButton.Location = new System.Drawing.Point(260, 14);
			this.SchliessenButton.Name = "SchliessenButton";
			this.SchliessenButton.Size = new System.Drawing.Size(120, 32);
			this.SchliessenButton.TabIndex = 14;
			this.SchliessenButton.Text = "schließen";
			this.SchliessenButton.Click += new System.EventHandler(this.SchliessenButton_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(128, 560);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 34;
			this.pictureBox1.TabStop = false;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.AendernButton);
			this.groupBox2.Controls.Add(this.StornoButton);
			this.groupBox2.Controls.Add(this.SchliessenButton);
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupBox2.Location = new System.Drawing.Point(128, 508);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(396, 52);
			this.groupBox2.TabIndex = 53;
			this.groupBox2.TabStop = false;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.btnSpielerLoeschen);
			this.groupBox1.Controls.Add(this.chkTorwart);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.chk_status);
			this.groupBox1.Controls.Add(this.AktivLabel);
			this.groupBox1.Controls.Add(this.TrikotNrLabel);
			this.groupBox1.Controls.Add(this.GeburtsdatumLabel);
			this.groupBox1.Controls.Add(this.KarteEinlesenButton);
			this.groupBox1.Controls.Add(this.PassNrTextBox);
			this.groupBox1.Controls.Add(this.NameLabel);
			this.groupBox1.Controls.Add(this.TrikotNrTextBox);
			this.groupBox1.Controls.Add(this.NameTextBox);
			this.groupBox1.Controls.Add(this.GeburtsDatumTextBox);
			this.groupBox1.Controls.Add(this.PassNrLabel);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupBox1.Location = new System.Drawing.Point(128, 363);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(396, 145);
			this.groupBox1.TabIndex = 54;
			this.groupBox1.TabStop = false;
			this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
			// 
			// btnSpielerLoeschen
			// 
			this.btnSpielerLoeschen.Location = new System.Drawing.Point(280, 55);
			this.btnSpielerLoeschen.Name = "btnSpielerLoeschen";
			this.btnSpielerLoeschen.Size = new System.Drawing.Size(104, 23);
			this.btnSpielerLoeschen.TabIndex = 14;
			this.btnSpielerLoeschen.Text = "Spieler löschen";
			this.btnSpielerLoeschen.Click += new System.EventHandler(this.btnSpielerLoeschen_Click);
			// 
			// chkTorwart
			// 
			this.chkTorwart.Location = new System.Drawing.Point(144, 120);
			this.chkTorwart.Name = "chkTorwart";
			this.chkTorwart.Size = new System.Drawing.Size(16, 16);
			this.chkTorwart.TabIndex = 13;
			this.chkTorwart.CheckedChanged += new System.EventHandler(this.chk_status_CheckedChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 118);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.TabIndex = 12;
			this.label1.Text = "Torwart";
			// 
			// chk_status
			// 
			this.chk_status.Location = new System.Drawing.Point(144, 98);
			this.chk_status.Name = "chk_status";
			this.chk_status.Size = new System.Drawing.Size(16, 16);
			this.chk_status.TabIndex = 11;
			this.chk_status.CheckedChanged += new System.EventHandler(this.chk_status_CheckedChanged);
			// 
			// AktivLabel
			// 
			this.AktivLabel.Location = new System.Drawing.Point(16, 96);
			this.AktivLabel.Name = "AktivLabel";
			this.AktivLabel.Size = new System.Drawing.Size(100, 16);
			this.AktivLabel.TabIndex = 10;
			this.AktivLabel.Text = "Aktiv";
			// 
			// TrikotNrLabel
			// 
			this.TrikotNrLabel.Location = new System.Drawing.Point(13, 35);
			this.TrikotNrLabel.Name = "TrikotNrLabel";
			this.TrikotNrLabel.Size = new System.Drawing.Size(100, 22);
			this.TrikotNrLabel.TabIndex = 5;
			this.TrikotNrLabel.Text = "Trikotnr.";
			// 
			// GeburtsdatumLabel
			// 
			this.GeburtsdatumLabel.Location = new System.Drawing.Point(13, 76);
			this.GeburtsdatumLabel.Name = "GeburtsdatumLabel";
			this.GeburtsdatumLabel.Size = new System.Drawing.Size(100, 16);
			this.GeburtsdatumLabel.TabIndex = 8;
			this.GeburtsdatumLabel.Text = "Geburtsdatum";
			// 
			// KarteEinlesenButton
			// 
			this.KarteEinlesenButton.Location = new System.Drawing.Point(280, 14);
			this.KarteEinlesenButton.Name = "KarteEinlesenButton";
			this.KarteEinlesenButton.Size = new System.Drawing.Size(104, 23);
			this.KarteEinlesenButton.TabIndex = 9;
			this.KarteEinlesenButton.Text = "Spieler laden";
			this.KarteEinlesenButton.Click += new System.EventHandler(this.KarteEinlesenButton_Click);
			// 
			// PassNrTextBox
			// 
			this.PassNrTextBox.Location = new System.Drawing.Point(140, 14);
			this.PassNrTextBox.MaxLength = 15;
			this.PassNrTextBox.Name = "PassNrTextBox";
			this.PassNrTextBox.Size = new System.Drawing.Size(140, 20);
			this.PassNrTextBox.TabIndex = 0;
			this.PassNrTextBox.TextChanged += new System.EventHandler(this.myTextBox_TextChanged);
			// 
			// NameLabel
			// 
			this.NameLabel.Location = new System.Drawing.Point(13, 55);
			this.NameLabel.Name = "NameLabel";
			this.NameLabel.Size = new System.Drawing.Size(100, 23);
			this.NameLabel.TabIndex = 6;
			this.NameLabel.Text = "Name";
			// 
			// TrikotNrTextBox
			// 
			this.TrikotNrTextBox.Location = new System.Drawing.Point(140, 35);
			this.TrikotNrTextBox.MaxLength = 3;
			this.TrikotNrTextBox.Name = "TrikotNrTextBox";
			this.TrikotNrTextBox.Size = new System.Drawing.Size(140, 20);
			this.TrikotNrTextBox.TabIndex = 1;
			this.TrikotNrTextBox.TextChanged += new System.EventHandler(this.TrikotNrTextBox_TextChanged);
			this.TrikotNrTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TrikotNrTextBox_KeyPress);
			// 
			// NameTextBox
			// 
			this.NameTextBox.Location = new System.Drawing.Point(140, 55);
			this.NameTextBox.MaxLength = 30;
			this.NameTextBox.Name = "NameTextBox";
			this.NameTextBox.Size = new System.Drawing.Size(140, 20);
			this.NameTextBox.TabIndex = 2;
			this.NameTextBox.TextChanged += new System.EventHandler(this.myTextBox_TextChanged);
			// 
			// GeburtsDatumTextBox
			// 
			this.GeburtsDatumTextBox.Location = new System.Drawing.Point(140, 76);
			this.GeburtsDatumTextBox.MaxLength = 12;
			this.GeburtsDatumTextBox.Name = "GeburtsDatumTextBox";
			this.GeburtsDatumTextBox.Size = new System.Drawing.Size(140, 20);
			this.GeburtsDatumTextBox.TabIndex = 3;
			this.GeburtsDatumTextBox.TextChanged += new System.EventHandler(this.myTextBox_TextChanged);
			this.GeburtsDatumTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.GeburtsDatumTextBox_Validating);
			// 
			// PassNrLabel
			// 
			this.PassNrLabel.Location = new System.Drawing.Point(13, 14);
			this.PassNrLabel.Name = "PassNrLabel";
			this.PassNrLabel.Size = new System.Drawing.Size(100, 15);
			this.PassNrLabel.TabIndex = 4;
			this.PassNrLabel.Text = "Passnr.";
			// 
			// VDataGrid
			// 
			this.VDataGrid.AllowNavigation = false;
			this.VDataGrid.AllowSorting = false;
			this.VDataGrid.CaptionVisible = false;
			this.VDataGrid.DataMember = "";
			this.VDataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.VDataGrid.Font = new System.Drawing.Font("Courier New", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.VDataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.VDataGrid.Location = new System.Drawing.Point(128, 0);
			this.VDataGrid.Name = "VDataGrid";
			this.VDataGrid.PreferredColumnWidth = 25;
			this.VDataGrid.PreferredRowHeight = 40;
			this.VDataGrid.ReadOnly = true;
			this.VDataGrid.RowHeadersVisible = false;
			this.VDataGrid.Size = new System.Drawing.Size(396, 363);
			this.VDataGrid.TabIndex = 55;
			this.VDataGrid.CurrentCellChanged += new System.EventHandler(this.VDataGrid_CurrentCellChanged);
			this.VDataGrid.Navigate += new System.Windows.Forms.NavigateEventHandler(this.VDataGrid_Navigate);
			// 
			// SpielerHinzufuegen
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(524, 560);
			this.Controls.Add(this.VDataGrid);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.pictureBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SpielerHinzufuegen";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "VELTEVIK-Spielbericht - Person bearbeiten";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.SpielerHinzufuegen_Closing);
			this.Load += new System.EventHandler(this.SpielerHinzufuegen_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.VDataGrid)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Private Methoden

		#region private void readData()
		/// <summary>Stellt die Informationen aus der Datei dar.</summary>
		private void readData()
		{
			// Cleared first so the text and check assignments below do not reach somethingchanged
			// and write the row back.
			bIsGeladen = false;
			// Row 0 is the team row: the pass box is relabelled for the club number and all
			// player-only inputs are disabled.
			if(myNr == 0)
			{
				if (myHG == "H")
					this.Text = myLang.getEintrag("titelStartForm") +" - "+myLang.getEintrag("titelHeimEdit");
				else
					this.Text = myLang.getEintrag("titelStartForm") +" - "+myLang.getEintrag("titelGastEdit");

				// kein Mannschaftsname
				if(myBericht.myLigaNr.Length == 39)
				{
					// keine Änderung möglich
					PassNrTextBox.Enabled = false;
					NameTextBox.Enabled = false;
				}
				else
				{
					// name änderbar
					PassNrTextBox.Enabled = true;
					NameTextBox.Enabled = true;
				}
				// The label is enabled for the team row even when the length test above has
				// disabled the box itself.
				PassNrLabel.Enabled = true;
				PassNrLabel.Text = "Vereinsnr.";
				TrikotNrLabel.Enabled = false;
				TrikotNrTextBox.Enabled = false;
				GeburtsdatumLabel.Enabled = false;
				GeburtsDatumTextBox.Enabled = false;
				chk_status.Enabled = false;
				chkTorwart.Enabled = false;
				bPassGeladen = false;
			}
			else
		if(myNr < 21)
			{
				// Rows 1 to 20 are players, so every input is enabled.
				this.Text = myLang.getEintrag("titelStartForm") +" - "+myLang.getEintrag("titelSpielerEdit");
				PassNrLabel.Enabled = true;
				PassNrLabel.Text = "Passnr.";
				PassNrTextBox.Enabled = true;
				TrikotNrLabel.Enabled = true;
				TrikotNrTextBox.Enabled = true;
				GeburtsdatumLabel.Enabled = true;
				GeburtsDatumTextBox.Enabled = true;
				chk_status.Enabled = true;
				chkTorwart.Enabled = true;
				bPassGeladen = false;
			}
			else
			{
				// Rows 21 and up are officials: only the name stays editable.
				this.Text = myLang.getEintrag("titelStartForm") +" - "+myLang.getEintrag("titelOffizEdit");
				PassNrLabel.Enabled = false;
				PassNrTextBox.Enabled = false;
				TrikotNrLabel.Enabled = false;
				TrikotNrTextBox.Enabled = false;
				GeburtsdatumLabel.Enabled = false;
				GeburtsDatumTextBox.Enabled = false;
				chk_status.Enabled = false;
				chkTorwart.Enabled = false;
				bPassGeladen = false;
			}

			// Column layout shared with writeData: 0 jersey, 1 name, 2 birth date, 3 pass number,
			// 9 active, 10 goalkeeper.
			if(myHG == "H")
			{
				TrikotNrTextBox.Text		= myBericht.myHeimMannschaft.Rows[myNr][0].ToString();
				NameTextBox.Text			= myBericht.myHeimMannschaft.Rows[myNr][1].ToString();
				GeburtsDatumTextBox.Text	= myBericht.myHeimMannschaft.Rows[myNr][2].ToString();
				PassNrTextBox.Text			= myBericht.myHeimMannschaft.Rows[myNr][3].ToString();
				// Comparing the lowered text with "true" accepts both a Boolean True and the
				// string "true", which writeData stores in column 10.
				if(myBericht.myHeimMannschaft.Rows[myNr][9].ToString().ToLower() == "true")
					chk_status.Checked = true;
				else
					chk_status.Checked = false;

				if(myBericht.myHeimMannschaft.Rows[myNr][10].ToString().ToLower() == "true")
					chkTorwart.Checked = true;
				else
					chkTorwart.Checked = false;
			}
			else
			{
				TrikotNrTextBox.Text		= myBericht.myGastMannschaft.Rows[myNr][0].ToString();
				NameTextBox.Text			= myBericht.myGastMannschaft.Rows[myNr][1].ToString();
				GeburtsDatumTextBox.Text	= myBericht.myGastMannschaft.Rows[myNr][2].ToString();
				PassNrTextBox.Text			= myBericht.myGastMannschaft.Rows[myNr][3].ToString();
				if(myBericht.myGastMannschaft.Rows[myNr][9].ToString().ToLower() == "true")
					chk_status.Checked = true;
				else
					chk_status.Checked = false;
				if(myBericht.myGastMannschaft.Rows[myNr][10].ToString().ToLower() == "true")
					chkTorwart.Checked = true;
				else
					chkTorwart.Checked = false;
			}

			// This runs after the row-kind branches, so it re-enables the name and birth-date
			// boxes even for the team and official rows.
			if(bPassGeladen)
			{
				// wenn Passdaten geladen, dann keine Änderung der Geburtsdaten möglich
				GeburtsDatumTextBox.Enabled = false;
				NameTextBox.Enabled			= false;
			}
			else
			{
				GeburtsDatumTextBox.Enabled = true;
				NameTextBox.Enabled			= true;
			}

			// A freshly loaded row has no pending edit: saving and undo are off and the grid can
			// be used to change rows.
			AendernButton.Enabled		= false;
			StornoButton.Enabled		= false;
			VDataGrid.Enabled			= true;

			// trikotnrfarbanpassung
			int cnt = 0;
			// Counts rows 1 to 16 whose jersey equals the box, the edited row included when it
			// lies in that range.
			for(int i=1;i<=16;i++)
			{
				if(myHG == "H")
				{
					if(myBericht.myHeimMannschaft.Rows[i][0].ToString() == TrikotNrTextBox.Text.ToString())
						cnt++;
				}
				else
				{
					if(myBericht.myGastMannschaft.Rows[i][0].ToString() == TrikotNrTextBox.Text.ToString())
						cnt++;
				}
			}
			// For example, jersey "7" in rows 3 and 9 gives cnt 2 and a red box. Empty jerseys
			// also match, so two empty rows in 1 to 16 colour an empty box red too.
			if(cnt > 1)
				TrikotNrTextBox.BackColor = Color.Red;
			else
				TrikotNrTextBox.BackColor = NameTextBox.BackColor;


			// From here user edits count again.
			bIsGeladen = true;
		}
		#endregion

		#region private void writeData()
		/// <summary>Schreibt der Trikotnummernwechsel</summary>
		private void writeData()
		{
			// Copies the boxes into row myNr of the chosen team table and saves the whole report;
			// readData is called afterwards by the callers to reset the form state.
			if(myHG == "H")
			{
				try
				{
					// Runs before column 0 is overwritten, since it needs the old jersey number
					// from the row; any exception it raises is ignored.
					TrikotNrVerlaufAnpassen(myBericht.myHeimMannschaft.Rows[myNr][0].ToString(),TrikotNrTextBox.Text.ToString(),myHG);
				}
				catch{}

				// er will den Spieler löschen
				if(NameTextBox.Text.ToString().Trim() == "" && myNr>0 && myNr <=20)
				{
					// An empty name on a player row clears the row: texts become empty and both
					// flags false.
					myBericht.myHeimMannschaft.Rows[myNr][0] = "";
					myBericht.myHeimMannschaft.Rows[myNr][1] = "";
					myBericht.myHeimMannschaft.Rows[myNr][2] = "";
					myBericht.myHeimMannschaft.Rows[myNr][3] = "";
					myBericht.myHeimMannschaft.Rows[myNr][9] = false;
					myBericht.myHeimMannschaft.Rows[myNr][10] = false;

				}
				else
				{
					// Team and official rows are written even when the name is empty.
					myBericht.myHeimMannschaft.Rows[myNr][0] = TrikotNrTextBox.Text.ToString();
					myBericht.myHeimMannschaft.Rows[myNr][1] = NameTextBox.Text.ToString();
					myBericht.myHeimMannschaft.Rows[myNr][2] = GeburtsDatumTextBox.Text.ToString();
					myBericht.myHeimMannschaft.Rows[myNr][3] = PassNrTextBox.Text.ToString();
					// Status
					if(myNr > 0 && myNr <= 20)
					{
						// Column 9 gets a Boolean, column 10 the lowered text "true" or "false";
						// readData accepts both forms.
						if(chk_status.Checked)
							myBericht.myHeimMannschaft.Rows[myNr][9] = true;
						else
							myBericht.myHeimMannschaft.Rows[myNr][9] = false;
						// torwart
						myBericht.myHeimMannschaft.Rows[myNr][10] = chkTorwart.Checked.ToString().ToLower();
					}
					else
						myBericht.myHeimMannschaft.Rows[myNr][9] = false;
				}

			}
			else
			{
				try
				{
					TrikotNrVerlaufAnpassen(myBericht.myGastMannschaft.Rows[myNr][0].ToString(),TrikotNrTextBox.Text.ToString(),myHG);
				}
				catch{}

				// er will den Spieler löschen
				if(NameTextBox.Text.ToString().Trim() == ""  && myNr>0 && myNr <=20)
				{
					myBericht.myGastMannschaft.Rows[myNr][0] = "";
					myBericht.myGastMannschaft.Rows[myNr][1] = "";
					myBericht.myGastMannschaft.Rows[myNr][2] = "";
					myBericht.myGastMannschaft.Rows[myNr][3] = "";
					myBericht.myGastMannschaft.Rows[myNr][9] = false;
					myBericht.myGastMannschaft.Rows[myNr][10] = false;

				}
				else
				{
					myBericht.myGastMannschaft.Rows[myNr][0] = TrikotNrTextBox.Text.ToString();
					myBericht.myGastMannschaft.Rows[myNr][1] = NameTextBox.Text.ToString();
					myBericht.myGastMannschaft.Rows[myNr][2] = GeburtsDatumTextBox.Text.ToString();
					myBericht.myGastMannschaft.Rows[myNr][3] = PassNrTextBox.Text.ToString();
					// Status
					if(myNr > 0 && myNr <= 20)
					{
						if(chk_status.Checked)
							myBericht.myGastMannschaft.Rows[myNr][9] = true;
						else
							myBericht.myGastMannschaft.Rows[myNr][9] = false;
						// torwart
						myBericht.myGastMannschaft.Rows[myNr][10] = chkTorwart.Checked.ToString().ToLower();
					}
					else
						myBericht.myGastMannschaft.Rows[myNr][9] = false;
				}

			}
			// Every change, including a cleared row, is saved to the report file right away.
			myBericht.writeToFile();
		}
		#endregion

		#region private void TrikotNrVerlaufAnpassen(string sTrikotNrAlt,string sTrikotNrNeu,string sMannschaft)
		/// <summary>Passt die TrikotNr im Verlauf an</summary>
		private void TrikotNrVerlaufAnpassen(string sTrikotNrAlt,string sTrikotNrNeu,string sMannschaft)
		{
			// Only events of this team's player with the old number ("H 7") are touched.
			for(int i=0;i<myBericht.myEreignis.Rows.Count;i++)
			{
				// Column 3 of the event table holds team letter, space and jersey; for example old
				// "7" and new "12" turn "H 7" into "H 12", and equal values leave the rows as they
				// are.
				if(myBericht.myEreignis.Rows[i][3].ToString() == sMannschaft + " " + sTrikotNrAlt)
				{
					myBericht.myEreignis.Rows[i][3] = sMannschaft + " " + sTrikotNrNeu;
				}
			}
		}
		#endregion

		#region private void myTextBox_TextChanged(object sender, System.EventArgs e)
		/// <summary>Wenn ein Textfeld geändert wird</summary>
		private void myTextBox_TextChanged(object sender, System.EventArgs e)
		{
			// wenn in liste vorhanden
			if(bIsGeladen && myNr != 0 && ((TextBox)sender).Name == "PassNrTextBox" && TrikotNrTextBox.Enabled && PassNrTextBox.Text.Length == 4 && myBericht.mySportArt.ToLower() == "handballat")
			{
				// Reached only for a loaded player row in the sport "handballat" once exactly four
				// characters are in the pass box. The name and birth date are unlocked before the
				// lookup.
				GeburtsDatumTextBox.Enabled = true;
				NameTextBox.Enabled			= true;
                bPassGeladen                = false;
                                
                // On a match the looked-up name and birth date are locked against editing;
                // otherwise the lookup runs a second time.
                if (ladeSpieler(true) == true)
                {
					GeburtsDatumTextBox.Enabled = false;
					NameTextBox.Enabled			= false;
                    bPassGeladen                = false;
                }
                else
                {
                    ladeSpieler(false);
                }
			}

			// Called for every box change, also while the form is loading, where bIsGeladen stops
			// it.
			somethingchanged();
		}

        /// <summary>
        /// Looks the pass number up through rmSpielbericht and copies the first-to-last matching
        /// rows into the boxes; the last match wins. Returns true when at least one row matched.
        /// </summary>
        private bool ladeSpieler(bool bLigaEinstellungenBeachten)
        {
            bool spielerNeuInDatei = false;
            // A result with no rows or a single column counts as no match.
            System.Data.DataTable dt = rmSpielbericht.getPassATbyPassNrAT(PassNrTextBox.Text);
            if (dt.Rows.Count > 0 && dt.Columns.Count > 1)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    try
                    {
                        // Both sides are compared as integers, so "0042" matches 42; a value that
                        // does not convert throws and that result row is skipped.
                        if (System.Convert.ToInt32(dt.Rows[i]["PassNrAT"]) == System.Convert.ToInt32(PassNrTextBox.Text))
                        {
                            // Turned off before the boxes change, because writing PassNrTextBox
                            // re-enters myTextBox_TextChanged and the other writes reach
                            // somethingchanged.
                            bIsGeladen = false;
                            // Pads to four digits, for example "42" becomes "0042".
                            PassNrTextBox.Text = System.Convert.ToInt32(PassNrTextBox.Text).ToString("0000");
                            // Stored as surname, comma and space, then first name, with both parts
                            // trimmed.
                            NameTextBox.Text = dt.Rows[i]["NachName"].ToString().Trim() + ", " + dt.Rows[i]["VorName"].ToString().Trim();

                            TrikotNrTextBox.Text = dt.Rows[i]["TrikotNr"].ToString().Trim();
                            string sGb = "";
                            if (dt.Rows[i]["Geburtsdatum"].ToString().Trim() != "")
                            {
                                // Keeps the text before the first space and shortens a four-digit
                                // year: "dd.mm.yyyy hh:mm:ss" becomes "dd.mm.yyyy", whose length
                                // 10 is over 8, so it turns into "dd.mm." plus the last two year
                                // digits.
                                sGb = dt.Rows[i]["Geburtsdatum"].ToString().Trim().Substring(0, dt.Rows[i]["Geburtsdatum"].ToString().Trim().IndexOf(" "));
                                if (sGb.Length > 8)
                                    sGb = sGb.Substring(0, sGb.Length - 4) + sGb.Substring(sGb.Length - 2, 2);
                            }

                            GeburtsDatumTextBox.Text = sGb;
                            // A player found by pass number is set active.
                            chk_status.Checked = true;
                            spielerNeuInDatei = true;
                            bIsGeladen = true;
                        }
                    }
                    catch
                    { 

                    }
                }
            }
            return spielerNeuInDatei;
        }
 
		#endregion

		#region private void SchliessenButton_Click(object sender, System.EventArgs e)
		/// <summary>Schließt das Formular</summary>
		private void SchliessenButton_Click(object sender, System.EventArgs e)
		{
			// Yellow marks the button while the handler works; Refresh paints it at once because
			// the handler blocks the message loop.
			SchliessenButton.BackColor = Color.Yellow;
			SchliessenButton.Refresh();
			if(AendernButton.Enabled)
			{
				// An enabled Aendern button means unsaved edits, so the user is asked whether to
				// write them.
				if(MessageBox.Show(myLang.getEintrag("SaveMsg"),myLang.getEintrag("UsSaveMsgTitle"),MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					this.writeData();
					this.readData();
				}
			}
			// Close raises Closing, which can cancel and keep the form open when too many players
			// are active.
			this.Close();
			SchliessenButton.BackColor = AendernButton.BackColor;
			SchliessenButton.Refresh();
		}
		#endregion

		#region private void StornoButton_Click(object sender, System.EventArgs e)
		/// <summary>Storno der Änderungen</summary>
		private void StornoButton_Click(object sender, System.EventArgs e)
		{
			StornoButton.BackColor = Color.Yellow;
			StornoButton.Refresh();

			// Discards box edits by reloading the stored row; readData also turns saving and undo
			// off again.
			readData();

			StornoButton.BackColor = SchliessenButton.BackColor;
			StornoButton.Refresh();
        }
		#endregion

		#region private void AenderButton_Click(object sender, System.EventArgs e)
		/// <summary>Änderungen übernehmen</summary>
		private void AenderButton_Click(object sender, System.EventArgs e)
		{
			AendernButton.BackColor = Color.Yellow;
			AendernButton.Refresh();
            
			// Writes and reloads, so the boxes show what was stored and the buttons return to
			// their loaded state.
			writeData();
			readData();

			AendernButton.BackColor = SchliessenButton.BackColor;
			AendernButton.Refresh();
		}
		#endregion

		#region private void VDataGrid_CurrentCellChanged(object sender, System.EventArgs e)
		/// <summary>Wenn im Datagrid eine neue Zeile gewählt wird</summary>
		private void VDataGrid_CurrentCellChanged(object sender, System.EventArgs e)
		{
			// Whatever cell was clicked, the cursor is moved to column 4 of that row and the whole
			// row is selected.
			int nr = VDataGrid.CurrentCell.RowNumber; 
			VDataGrid.CurrentCell = new DataGridCell(nr,4);
			VDataGrid.Select(nr);

			// The boxes are reloaded only when the row actually changes.
			if(nr != myNr)
			{
				myNr = nr;
				readData();
			}
		}
		#endregion
		private void SpielerHinzufuegen_Load(object sender, System.EventArgs e)
		{
			// Puts the grid on the row passed to Init and only then enables edit tracking.
			VDataGrid.CurrentCell = new DataGridCell(myNr,4);
			bIsGeladen = true;
		}

		private void KarteEinlesenButton_Click(object sender, System.EventArgs e)
		{
            frm_Login Login = new frm_Login();
            // Pre-fills the login name from grid row 0, column 3, the team row's number column.
            Login.sUserName = this.VDataGrid[0, 3].ToString();
            if (Login.ShowDialog() == DialogResult.OK)
            {
                // The dialog's user name must have exactly 10 characters; otherwise only an error
                // is shown.
                if (Login.sUserName.Length != 10)
                    MessageBox.Show(myLang.getEintrag("ErrorUserName"));
                else
                {
                    try
                    {
                        // The import dialog gets the login, sport, league number and team side;
                        // the lines it leaves in dt_Zeilen are read afterwards.
                        frm_paesseladen paesseladen = new frm_paesseladen(Login.sUserName, Login.sPasswort, myBericht.mySportArt, myBericht.myLigaNr,myHG,false,true,null);
                        paesseladen.ShowDialog();
                        
                        for (int i = 0; i < paesseladen.dt_Zeilen.Rows.Count; i++)
                        {
                            // Each line is semicolon separated: 0 and 1 build the pass number, 2
                            // surname, 3 first name, 4 birth date, 5 jersey.
                            string[] sWerte = paesseladen.dt_Zeilen.Rows[i][0].ToString().Split(';');
                            string sGb		= "";
                            if (sWerte[4].Trim() != "")
                            {
                                // Same birth-date shortening as in ladeSpieler.
                                sGb = sWerte[4].Trim().Substring(0, sWerte[4].Trim().IndexOf(" "));
                                if (sGb.Length > 8)
                                    sGb = sGb.Substring(0, sGb.Length - 4) + sGb.Substring(sGb.Length - 2, 2);
                            }
                            
                            if (myHG == "H")
                            {
                                // Import line i fills player row i+1, so the first line lands in
                                // row 1.
                                myBericht.myHeimMannschaft.Rows[i+1][0] = sWerte[5].Trim();
                                myBericht.myHeimMannschaft.Rows[i+1][1] = sWerte[2].Trim()+", "+sWerte[3].Trim();
                                myBericht.myHeimMannschaft.Rows[i+1][2] = sGb;
                                if (myBericht.mySportArt.ToUpper() == "HANDBALL")
                                {
                                    // For "HANDBALL" with characters 7 to 9 of the league number
                                    // equal to "000", the pass number is field 0 without its first
                                    // three characters plus field 1 padded to three digits:
                                    // "ABC12" and "7" give "12007". Other sports pad field 1 to
                                    // four digits.
                                    if (myBericht.myLigaNr.Substring(6, 3) == "000")
                                        myBericht.myHeimMannschaft.Rows[i + 1][3] = sWerte[0].Trim().Substring(3, sWerte[0].Trim().Length - 3) + Convert.ToInt32(sWerte[1].Trim()).ToString("000");
                                    else
                                        myBericht.myHeimMannschaft.Rows[i + 1][3] = sWerte[1].Trim();
                                }
                                else
                                    myBericht.myHeimMannschaft.Rows[i + 1][3] = Convert.ToInt32(sWerte[1].Trim()).ToString("0000");
                                // Imported players start inactive.
                                myBericht.myHeimMannschaft.Rows[i+1][9] = false;
                            }
                            else
                            {
                                myBericht.myGastMannschaft.Rows[i + 1][0] = sWerte[5].Trim();
                                myBericht.myGastMannschaft.Rows[i + 1][1] = sWerte[2].Trim() + ", " + sWerte[3].Trim();
                                myBericht.myGastMannschaft.Rows[i + 1][2] = sGb;
                                if (myBericht.mySportArt.ToUpper() == "HANDBALL")
                                {
                                    if (myBericht.myLigaNr.Substring(6, 3) == "000")
                                        myBericht.myGastMannschaft.Rows[i + 1][3] = sWerte[0].Trim().Substring(3, sWerte[0].Trim().Length - 3) + Convert.ToInt32(sWerte[1].Trim()).ToString("000");
                                    else
                                        myBericht.myGastMannschaft.Rows[i + 1][3] = sWerte[1].Trim();
                                }
                                else
                                    myBericht.myGastMannschaft.Rows[i + 1][3] = Convert.ToInt32(sWerte[1].Trim()).ToString("0000");
                                myBericht.myGastMannschaft.Rows[i + 1][9] = false;
                            }
                            if (i == 19)
                                break;
                        }


                    }
                    catch (Exception ex)
                    {
                        // Rows written before the failing line stay in the table and are saved
                        // below.
                        MessageBox.Show(ex.Message);
                    }

                    // Saves the imported players to the report file, as writeData does.
                    myBericht.writeToFile();
                    // Reload shows the imported data for the current row.
                    readData();
                }
            }
            // Set on every path, so a later close asks whether to save.
            AendernButton.Enabled = true;
            return;

        }


		private void groupBox1_Enter(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Shared by the active and goalkeeper check boxes.
		/// </summary>
		private void chk_status_CheckedChanged(object sender, System.EventArgs e)
		{
			somethingchanged();
		}
		/// <summary>
		/// Handles every user edit: it switches the form into edit mode and, when a name is
		/// present, writes the row at once.
		/// </summary>
		private void somethingchanged()
		{
			// Values that readData fills in (bIsGeladen false) are no edits.
			if(!bIsGeladen) return;
			// While edits are pending, the grid is disabled so the row cannot change under them.
			if(!AendernButton.Enabled)
			{
				AendernButton.Enabled	= true;
				StornoButton.Enabled	= true;
				VDataGrid.Enabled		= false;
			}
			// Every edit is applied at once. This writes the row, saves the report file and
			// reloads the fields. While the name is empty (a new row, e.g. while its pass number
			// is typed) it waits for the Aendern button, which would clear the row.
			if(NameTextBox.Text.Trim() != "") this.AenderButton_Click(null, null);
		}

        #region private void SpielerHinzufuegen_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        /// <summary>
        /// Validates the active count of the edited team before the form may close; e.Cancel keeps
        /// it open.
        /// </summary>
        private void SpielerHinzufuegen_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//zählen, ob in der gültigen Range zu viele Spieler aktiv sind
			int iMannschaftHeim = 0;
			int iMannschaftGast = 0;

			// Only player rows 1 to 20 are counted.
			for(int i=1;i<=20;i++)
			{
				if(myHG == "H")
				{
					// Column 9 is Boolean. Only the team being edited is counted and the other
					// counter stays 0.
					if(myBericht.myHeimMannschaft.Rows[i]["Aktiv"].ToString().ToLower() == "true")
						iMannschaftHeim++;
				}
				else
				{
					if(myBericht.myGastMannschaft.Rows[i]["Aktiv"].ToString().ToLower() == "true")
						iMannschaftGast++;
				}
			}


			// Women's leagues allow up to 16 active players; for example 17 cancels the close.
			if(myBericht.myIsFrauenLiga && (iMannschaftHeim > 16 || iMannschaftGast > 16))
			{
                MessageBox.Show("Sie können nur max. 16 Spieler auf Aktiv setzen.",myLang.getEintrag("ErrorSpAktivTitle"),MessageBoxButtons.OK,MessageBoxIcon.Information);
				e.Cancel = true;
				return;
			}
			// Other leagues allow 14; 15 active cancels the close unless myIsFreundschaftsSpiel2
			// is set.
			if(!myBericht.myIsFrauenLiga && (iMannschaftHeim > 14 || iMannschaftGast > 14))
			{
                if(myBericht.myIsFreundschaftsSpiel2 == false)  //Freundschaftsturnier darf mehr als 14 Spieler rein
                {
                    MessageBox.Show(myLang.getEintrag("ErrorSpAktiv"),myLang.getEintrag("ErrorSpAktivTitle"),MessageBoxButtons.OK,MessageBoxIcon.Information);
					e.Cancel = true;
				}
			}
		}
		#endregion

		#region private void GeburtsDatumTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		/// <summary>
		/// An empty or blank box is accepted; otherwise the text must be dd.mm.yy style, and a
		/// failing check keeps the focus in the box.
		/// </summary>
		private void GeburtsDatumTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(GeburtsDatumTextBox.Text.Trim().Length > 0)
			{
				try
				{
					// "dd.mm.yy" gives three two-character parts; "d.m.yy" fails the length test,
					// and a text with fewer than three parts throws and reaches the catch.
					string[] dummy = GeburtsDatumTextBox.Text.Split(new char[]{'.'});
					if(dummy[0].Length != 2 || dummy[1].Length != 2 || dummy[2].Length != 2)
					{
						e.Cancel = true;
						System.Windows.Forms.MessageBox.Show(myLang.getEintrag("ErrorGbFormat"),myLang.getEintrag("ErrorGbFormatTitle"));
					}
				}
				catch
				{
					e.Cancel = true;
					System.Windows.Forms.MessageBox.Show(myLang.getEintrag("ErrorGbFormat"),myLang.getEintrag("ErrorGbFormatTitle"));
				}
			}
		}
		#endregion

		#region private void ladeSprache()
		private void ladeSprache()
		{
			// The German file under lang\spielbericht below the start folder is loaded on every
			// Init.
			myLang.loadSprachdatei(Application.StartupPath+"\\lang\\spielbericht\\Deutsch.lang");

			// Only a first value; readData sets the title for the actual row kind.
			this.Text					= myLang.getEintrag("titelStartForm")+" - "+myLang.getEintrag("titelSpielerEdit");
			PassNrLabel.Text			= myLang.getEintrag("PassNrLabel");
			TrikotNrLabel.Text			= myLang.getEintrag("TrikotNrLabel");
			NameLabel.Text				= myLang.getEintrag("NameLabel");
			GeburtsdatumLabel.Text		= myLang.getEintrag("GeburtsdatumLabel");
			AktivLabel.Text				= myLang.getEintrag("AktivLabel");

			KarteEinlesenButton.Text	= myLang.getEintrag("SpielerLadenButton");
			AendernButton.Text			= myLang.getEintrag("AendernButton");
			StornoButton.Text			= myLang.getEintrag("StornoButton");
			SchliessenButton.Text		= myLang.getEintrag("SchliessenButton");
		}
		#endregion

		/// <summary>
		/// Marks the jersey red when another player row from 1 to 20 already holds the same text;
		/// the edited row is skipped.
		/// </summary>
		private void TrikotNrTextBox_TextChanged(object sender, System.EventArgs e)
		{
			//prüfen ob die Trikotnr mehrfach vorkommt
			int cnt = 0;
			for(int i=1;i<=20;i++)
			{
				if(i != myNr)
				{
					if(myHG == "H")
					{
						if(TrikotNrTextBox.Text.ToString() == myBericht.myHeimMannschaft.Rows[i][0].ToString())
						{
							cnt++;
							// One match is enough, so cnt is only ever 0 or 1.
							break;
						}
					}
					else
					{
						if(TrikotNrTextBox.Text.ToString() == myBericht.myGastMannschaft.Rows[i][0].ToString())
						{
							cnt++;
							break;
						}
					}
				}
			
			}
			// Unlike readData, which checks rows 1 to 16 and counts the own row, this compares
			// rows 1 to 20 against the other rows only.
			if(cnt > 0)
				TrikotNrTextBox.BackColor = Color.Red;
			else
				TrikotNrTextBox.BackColor = NameTextBox.BackColor;


			somethingchanged();
		}

		private void TrikotNrTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
		
		}

		/// <summary>
		/// Clears the name and applies the change; for a player row writeData then empties the
		/// whole row, for rows 0 and 21 up an empty name is stored.
		/// </summary>
		private void btnSpielerLoeschen_Click(object sender, EventArgs e)
		{
			NameTextBox.Text = "";
			// Called directly because somethingchanged does not write while the name is empty.
			AenderButton_Click(null,null);
		}

		private void VDataGrid_Navigate(object sender, NavigateEventArgs ne)
		{
		
		}
		#endregion
		#endregion
    }
}
