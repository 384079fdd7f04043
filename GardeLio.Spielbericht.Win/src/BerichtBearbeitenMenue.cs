/*
 * Provides a menu dialog for editing one game report, handing the same report object to three
 * modal editor dialogs. Init must run before the form closes, because every close path (the close
 * button, Esc through CancelButton, or the title bar) raises Closing, which writes the report to
 * file. Each editor button turns yellow while its dialog is open and returns to the default colour
 * afterwards. On Load the captions from the designer are replaced with entries from the language
 * file.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GardeLio.Spielbericht.Win
{
	/// <summary>
	/// Summary description for BerichtBearbeitenMenue.
	/// </summary>
	public class BerichtBearbeitenMenue : System.Windows.Forms.Form
	{
		private GardeLio.VELTEVIK.Klassen.somSettings mySettings=new GardeLio.VELTEVIK.Klassen.somSettings();
		private GardeLio.VELTEVIK.Klassen.veltevikLanguageTools myLang=new GardeLio.VELTEVIK.Klassen.veltevikLanguageTools();
		/// <summary>
		/// Shared with every sub-dialog; if Init was never called this stays null and the save on
		/// closing throws.
		/// </summary>
		private GardeLio.Spielbericht.Tools.Spiel myBericht;
		private System.Windows.Forms.Button SpielklasseBearbeitenButton;
		private System.Windows.Forms.Button KontrollenVorSpielButton;
		private System.Windows.Forms.Button FahrtKostenButton;
		private System.Windows.Forms.Button SchliessenButton;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.GroupBox groupBox1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public BerichtBearbeitenMenue()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Always returns an empty string; it only keeps the report for the sub-dialogs and for the
		/// save on closing.
		/// </summary>
		public string Init(GardeLio.Spielbericht.Tools.Spiel Bericht)
		{
			string strTemp="";
			myBericht=Bericht;
			return strTemp;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form Designer generierter Code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BerichtBearbeitenMenue));
			this.SpielklasseBearbeitenButton = new System.Windows.Forms.Button();
			this.KontrollenVorSpielButton = new System.Windows.Forms.Button();
			this.FahrtKostenButton = new System.Windows.Forms.Button();
			this.SchliessenButton = new System.Windows.Forms.Button();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// SpielklasseBearbeitenButton
			// 
			this.SpielklasseBearbeitenButton.Location = new System.Drawing.Point(7, 14);
			this.SpielklasseBearbeitenButton.Name = "SpielklasseBearbeitenButton";
			this.SpielklasseBearbeitenButton.Size = new System.Drawing.Size(333, 48);
			this.SpielklasseBearbeitenButton.TabIndex = 2;
			this.SpielklasseBearbeitenButton.Text = "Spielklasse Spielnummer Spielort Heimverein Gastverein Spielleitung Zeitnehmer Sek" +
				"retär";
			this.SpielklasseBearbeitenButton.Click += new System.EventHandler(this.SpielklasseBearbeitenButton_Click);
			// 
			// KontrollenVorSpielButton
			// 
			this.KontrollenVorSpielButton.Location = new System.Drawing.Point(7, 69);
			this.KontrollenVorSpielButton.Name = "KontrollenVorSpielButton";
			this.KontrollenVorSpielButton.Size = new System.Drawing.Size(333, 49);
			this.KontrollenVorSpielButton.TabIndex = 3;
			this.KontrollenVorSpielButton.Text = "Kontrollen vor Spielbeginn und Schiedsrichterbericht";
			this.KontrollenVorSpielButton.Click += new System.EventHandler(this.KontrollenVorSpielButton_Click);
			// 
			// FahrtKostenButton
			// 
			this.FahrtKostenButton.Location = new System.Drawing.Point(7, 125);
			this.FahrtKostenButton.Name = "FahrtKostenButton";
			this.FahrtKostenButton.Size = new System.Drawing.Size(333, 47);
			this.FahrtKostenButton.TabIndex = 4;
			this.FahrtKostenButton.Text = "Schiedsrichter und Fahrtkosten";
			this.FahrtKostenButton.Click += new System.EventHandler(this.FahrtKostenButton_Click);
			// 
			// SchliessenButton
			// 
			this.SchliessenButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.SchliessenButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.SchliessenButton.Location = new System.Drawing.Point(7, 180);
			this.SchliessenButton.Name = "SchliessenButton";
			this.SchliessenButton.Size = new System.Drawing.Size(333, 49);
			this.SchliessenButton.TabIndex = 1;
			this.SchliessenButton.Text = "schließen";
			this.SchliessenButton.Click += new System.EventHandler(this.SchliessenButton_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(128, 236);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 13;
			this.pictureBox1.TabStop = false;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.KontrollenVorSpielButton);
			this.groupBox1.Controls.Add(this.SpielklasseBearbeitenButton);
			this.groupBox1.Controls.Add(this.SchliessenButton);
			this.groupBox1.Controls.Add(this.FahrtKostenButton);
			this.groupBox1.Location = new System.Drawing.Point(133, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(347, 236);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			// 
			// BerichtBearbeitenMenue
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.SchliessenButton;
			this.ClientSize = new System.Drawing.Size(481, 236);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.pictureBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BerichtBearbeitenMenue";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "VELTEVIK-Spielbericht - Bericht Bearbeiten";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.BerichtBearbeitenMenue_Closing);
			this.Load += new System.EventHandler(this.BerichtBearbeitenMenue_Load);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private void SpielklasseBearbeitenButton_Click(object sender, System.EventArgs e)
		{
			// Refresh repaints at once, so the yellow shows before the modal dialog takes over the
			// message loop.
			SpielklasseBearbeitenButton.BackColor=Color.Yellow;
			SpielklasseBearbeitenButton.Refresh();

			SpielBearbeiten SBearbeiten=new SpielBearbeiten();
			SBearbeiten.Init(myBericht);
			SBearbeiten.ShowDialog();
			// A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
			SBearbeiten.Dispose();
			
            // SchliessenButton is used as the source of the default colour, because it only turns
            // yellow while the form is closing.
            SpielklasseBearbeitenButton.BackColor=SchliessenButton.BackColor;
			SpielklasseBearbeitenButton.Refresh();
		}

		private void KontrollenVorSpielButton_Click(object sender, System.EventArgs e)
		{
			KontrollenVorSpielButton.BackColor=Color.Yellow;
			KontrollenVorSpielButton.Refresh();

			Bericht mybericht=new Bericht();
			mybericht.Init(myBericht);
			mybericht.ShowDialog();
			mybericht.Dispose();

			KontrollenVorSpielButton.BackColor=SchliessenButton.BackColor;
			KontrollenVorSpielButton.Refresh();
		}

		private void FahrtKostenButton_Click(object sender, System.EventArgs e)
		{
			FahrtKostenButton.BackColor=Color.Yellow;
			FahrtKostenButton.Refresh();

			Fahrtkosten mybericht=new Fahrtkosten();
			mybericht.Init(myBericht);
			mybericht.ShowDialog();
			mybericht.Dispose();

			FahrtKostenButton.BackColor=SchliessenButton.BackColor;
			FahrtKostenButton.Refresh();
		}

		private void SchliessenButton_Click(object sender, System.EventArgs e)
		{
			SchliessenButton.BackColor=Color.Yellow;
			SchliessenButton.Refresh();
			// Close raises Closing, which saves the report.
			Close();
		}

		private void BerichtBearbeitenMenue_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Runs for every way of closing, so the report is saved each time the menu is left.
			myBericht.writeToFile();
		}

		private void BerichtBearbeitenMenue_Load(object sender, System.EventArgs e)
		{
			ladeSprache();

		}

		private void ladeSprache()
		// Sprache aus Sprachdatei laden
		{
			// The path is fixed to the German file, and the keys read here overwrite the designer
			// captions.
			myLang.loadSprachdatei(Application.StartupPath+"\\lang\\spielbericht\\Deutsch.lang");
			this.Text = myLang.getEintrag("titelStartForm")+" - "+myLang.getEintrag("titelBerichtMenue");
			SpielklasseBearbeitenButton.Text = myLang.getEintrag("SpielklasseBearbeitenButton");
			KontrollenVorSpielButton.Text = myLang.getEintrag("KontrollenVorSpielButton");
			FahrtKostenButton.Text = myLang.getEintrag("FahrtKostenButton");
			SchliessenButton.Text = myLang.getEintrag("SchliessenButton");
		}

	}
}
