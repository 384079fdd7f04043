/*
 * Collects the header data for a new game report into the Spiel object myBericht and derives a
 * file name for it. Every edit in the five text boxes runs textBox5_TextChanged, which rebuilds
 * the proposed name in lblDateiname. "Spieldaten Laden" runs LadeDaten, which opens
 * frm_spieldatenladen, copies the chosen game into myBericht and the boxes, and then locks the
 * boxes. "Anlegen" copies the box values into myBericht and stores the cleaned name in Dateiname
 * before closing, so callers read Dateiname and myBericht after the form has closed.
 */
namespace GardeLio.Spielbericht.Win
{
    using GardeLio.Spielbericht.Tools;
    using System;
    using System.ComponentModel;
    using System.Configuration;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class frmNeu : Form
    {
        /// <summary>
        /// Stays empty unless "Anlegen" succeeds, which lets a caller tell a confirmed dialog from
        /// a cancelled one.
        /// </summary>
        public string Dateiname = "";
        private Button btnSpieldatenLaden;
        private System.ComponentModel.IContainer components;
        private Button button1;
        private Button button2;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label lblDateiname;
        /// <summary>
        /// Always created with "handballat", whatever sport LadeDaten picks; LadeDaten and
        /// button1_Click both fill this same instance in place.
        /// </summary>
        public Spiel myBericht = new Spiel("handballat");
        private TextBox txtGast;
        private TextBox txtHeim;
        private TextBox txtLigaKurz;
        private TextBox txtLigaName;
        private TextBox txtSpielnummer;

        public frmNeu()
        {
            this.InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (this.lblDateiname.Text == "")
            {
                MessageBox.Show("Geben Sie bitte einen Dateinamen ein.");
            }
            else
            {
                // The typed league, game number and teams become the report's header; after
                // "Spieldaten Laden" the boxes hold the loaded values.
                this.myBericht.myLigaName = this.txtLigaName.Text;
                this.myBericht.mySpielnummer = this.txtSpielnummer.Text;
                // Assumes each team table already has row 0; column 1 holds the team name, and
                // LadeDaten also writes the team number into column 3.
                this.myBericht.myHeimMannschaft.Rows[0][1] = this.txtHeim.Text;
                this.myBericht.myGastMannschaft.Rows[0][1] = this.txtGast.Text;
                this.Dateiname = this.GetSafeFilename(this.lblDateiname.Text);
                base.Close();
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void button3_Click(object sender, EventArgs e)
        {
            this.LadeDaten();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        public string GetSafeFilename(string filename)
        {
            // Splitting on every invalid file-name character and joining with "_" replaces each
            // such character with one underscore, so "A/B:C.sim" becomes "A_B_C.sim"; empty input
            // returns empty.
            return string.Join("_", filename.Split(Path.GetInvalidFileNameChars()));
        }

        private void frmNeu_Load(object sender, EventArgs e)
        {
            this.txtSpielnummer.Focus();
            // The load button is disabled only when both the VELTEVIK user name and number are empty.
            if ((Config.VELTEVIKBenutzername == "") && (Config.VELTEVIKNr == ""))
            {
                this.btnSpieldatenLaden.Enabled = false;
            }
        }

        private void InitializeComponent()
        {
            this.label2 = new Label();
            this.button1 = new Button();
            this.button2 = new Button();
            this.btnSpieldatenLaden = new Button();
            this.txtLigaName = new TextBox();
            this.label1 = new Label();
            this.txtHeim = new TextBox();
            this.label3 = new Label();
            this.txtGast = new TextBox();
            this.label4 = new Label();
            this.txtSpielnummer = new TextBox();
            this.label5 = new Label();
            this.lblDateiname = new Label();
            this.label6 = new Label();
            this.txtLigaKurz = new TextBox();
            base.SuspendLayout();
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.Transparent;
            this.label2.Cursor = Cursors.Hand;
            this.label2.Font = new Font("Microsoft Sans Serif", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label2.ForeColor = Color.FromArgb(0xe0, 0xe0, 0xe0);
            this.label2.Location = new Point(0x15, 0x1a);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x83, 0x19);
            this.label2.TabIndex = 14;
            this.label2.Text = "Dateiname:";
            this.button1.Location = new Point(0x156, 0x109);
            this.button1.Name = "button1";
            this.button1.Size = new Size(0xa1, 0x27);
            this.button1.TabIndex = 6;
            this.button1.Text = "Anlegen";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            this.button2.Location = new Point(0xaf, 0x109);
            this.button2.Name = "button2";
            this.button2.Size = new Size(0xa1, 0x27);
            this.button2.TabIndex = 7;
            this.button2.Text = "Abbruch";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            this.btnSpieldatenLaden.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnSpieldatenLaden.Location = new Point(12, 0x109);
            this.btnSpieldatenLaden.Name = "btnSpieldatenLaden";
            this.btnSpieldatenLaden.Size = new Size(0xa1, 0x27);
            this.btnSpieldatenLaden.TabIndex = 8;
            this.btnSpieldatenLaden.Text = "Spieldaten Laden";
            this.btnSpieldatenLaden.UseVisualStyleBackColor = true;
            this.btnSpieldatenLaden.Click += new EventHandler(this.button3_Click);
            this.txtLigaName.Font = new Font("Microsoft Sans Serif", 15.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtLigaName.Location = new Point(0xaf, 0x89);
            this.txtLigaName.Name = "txtLigaName";
            this.txtLigaName.Size = new Size(0x148, 0x1f);
            this.txtLigaName.TabIndex = 3;
            this.txtLigaName.TextChanged += new EventHandler(this.textBox5_TextChanged);
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Cursor = Cursors.Hand;
            this.label1.Font = new Font("Microsoft Sans Serif", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label1.ForeColor = Color.FromArgb(0xe0, 0xe0, 0xe0);
            this.label1.Location = new Point(0x15, 140);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x39, 0x19);
            this.label1.TabIndex = 0x13;
            this.label1.Text = "Liga";
            this.txtHeim.Font = new Font("Microsoft Sans Serif", 15.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtHeim.Location = new Point(0xaf, 0xae);
            this.txtHeim.Name = "txtHeim";
            this.txtHeim.Size = new Size(0x148, 0x1f);
            this.txtHeim.TabIndex = 4;
            this.txtHeim.TextChanged += new EventHandler(this.textBox5_TextChanged);
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.Transparent;
            this.label3.Cursor = Cursors.Hand;
            this.label3.Font = new Font("Microsoft Sans Serif", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label3.ForeColor = Color.FromArgb(0xe0, 0xe0, 0xe0);
            this.label3.Location = new Point(0x15, 0xb1);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x41, 0x19);
            this.label3.TabIndex = 0x15;
            this.label3.Text = "Heim";
            this.txtGast.Font = new Font("Microsoft Sans Serif", 15.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtGast.Location = new Point(0xaf, 0xd3);
            this.txtGast.Name = "txtGast";
            this.txtGast.Size = new Size(0x148, 0x1f);
            this.txtGast.TabIndex = 5;
            this.txtGast.TextChanged += new EventHandler(this.textBox5_TextChanged);
            this.label4.AutoSize = true;
            this.label4.BackColor = Color.Transparent;
            this.label4.Cursor = Cursors.Hand;
            this.label4.Font = new Font("Microsoft Sans Serif", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label4.ForeColor = Color.FromArgb(0xe0, 0xe0, 0xe0);
            this.label4.Location = new Point(0x15, 0xd6);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x3d, 0x19);
            this.label4.TabIndex = 0x17;
            this.label4.Text = "Gast";
            this.txtSpielnummer.Font = new Font("Microsoft Sans Serif", 15.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtSpielnummer.Location = new Point(0xaf, 60);
            this.txtSpielnummer.Name = "txtSpielnummer";
            this.txtSpielnummer.Size = new Size(0x48, 0x1f);
            this.txtSpielnummer.TabIndex = 1;
            this.txtSpielnummer.TextChanged += new EventHandler(this.textBox5_TextChanged);
            this.label5.AutoSize = true;
            this.label5.BackColor = Color.Transparent;
            this.label5.Cursor = Cursors.Hand;
            this.label5.Font = new Font("Microsoft Sans Serif", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label5.ForeColor = Color.FromArgb(0xe0, 0xe0, 0xe0);
            this.label5.Location = new Point(0x15, 0x3f);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x5d, 0x19);
            this.label5.TabIndex = 0x19;
            this.label5.Text = "Spielnr.";
            this.lblDateiname.AutoSize = true;
            this.lblDateiname.ForeColor = Color.White;
            this.lblDateiname.Location = new Point(0xac, 0x23);
            this.lblDateiname.Name = "lblDateiname";
            this.lblDateiname.Size = new Size(0x4c, 13);
            this.lblDateiname.TabIndex = 0x1b;
            this.lblDateiname.Text = "unbenannt.sim";
            this.label6.AutoSize = true;
            this.label6.BackColor = Color.Transparent;
            this.label6.Cursor = Cursors.Hand;
            this.label6.Font = new Font("Microsoft Sans Serif", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label6.ForeColor = Color.FromArgb(0xe0, 0xe0, 0xe0);
            this.label6.Location = new Point(0x15, 0x61);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0x6d, 0x19);
            this.label6.TabIndex = 0x1c;
            this.label6.Text = "Liga kurz";
            this.txtLigaKurz.Font = new Font("Microsoft Sans Serif", 15.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtLigaKurz.Location = new Point(0xb0, 100);
            this.txtLigaKurz.Name = "txtLigaKurz";
            this.txtLigaKurz.Size = new Size(0x79, 0x1f);
            this.txtLigaKurz.TabIndex = 2;
            this.txtLigaKurz.TextChanged += new EventHandler(this.textBox5_TextChanged);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.MidnightBlue;
            base.ClientSize = new Size(0x203, 0x13c);
            base.Controls.Add(this.txtLigaKurz);
            base.Controls.Add(this.label6);
            base.Controls.Add(this.lblDateiname);
            base.Controls.Add(this.txtSpielnummer);
            base.Controls.Add(this.label5);
            base.Controls.Add(this.txtGast);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.txtHeim);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.txtLigaName);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.btnSpieldatenLaden);
            base.Controls.Add(this.button2);
            base.Controls.Add(this.button1);
            base.Controls.Add(this.label2);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.Name = "frmNeu";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "VELTEVIK-Spielbericht -> Neues Spiel anlegen";
            base.Load += new EventHandler(this.frmNeu_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void LadeDaten()
        {
            DataTable spieldaten = new DataTable("Spieldaten");
            string sportart = "handball";
            try
            {
                // The "Sportart" app setting overrides the default "handball", and any error while
                // reading the configuration keeps the default.
                if (ConfigurationSettings.AppSettings["Sportart"] != null)
                {
                    sportart = ConfigurationSettings.AppSettings["Sportart"];
                }
            }
            catch
            {
            }
            // A startup path containing "handballat" takes precedence over both the default and
            // the setting.
            if (Application.StartupPath.Contains("handballat"))
            {
                sportart = "handballat";
            }
            frm_spieldatenladen laden = new frm_spieldatenladen(sportart);
            laden.ShowDialog();
            // Only a confirmed game selection is copied; if the dialog is cancelled, the form and
            // the report stay unchanged.
            if (laden.isSpiel && (laden.DialogResult == DialogResult.OK))
            {
                this.myBericht.myLigaName = laden.sSpielklasse;
                // Setting a box's text fires textBox5_TextChanged, so the file name label is
                // rebuilt from the loaded values.
                this.txtLigaName.Text = laden.sSpielklasse;
                this.txtLigaKurz.Text = laden.sLigaKurzname;
                this.myBericht.mySpielnummer = laden.sSpielNr;
                this.txtSpielnummer.Text = laden.sSpielNr;
                this.myBericht.myLigaNr = laden.sLiga;
                // The flag is only ever set to true here, when the league number contains any of
                // the three substrings; it is never reset to false.
                if (this.myBericht.myLigaNr.Contains("412501") || (this.myBericht.myLigaNr.Contains("000000000000000000000000000004000") || this.myBericht.myLigaNr.Contains("000000000000000000000000000011000")))
                {
                    this.myBericht.myIsFrauenLiga = true;
                }
                // Both values are parsed from sSpielDatum and formatted with the current culture's
                // short date ("d") and short time ("t") patterns; an unparseable string makes
                // Convert.ToDateTime throw.
                this.myBericht.myAm = Convert.ToDateTime(laden.sSpielDatum).ToString("d");
                this.myBericht.myUm = Convert.ToDateTime(laden.sSpielDatum).ToString("t");
                this.myBericht.myHalle = laden.sSpielort;
                this.myBericht.myZeitNehmer1 = laden.sZeit1;
                this.myBericht.mySekretaer1 = laden.sSek1;
                this.myBericht.myHeimMannschaft.Rows[0][1] = laden.sHeim;
                this.txtHeim.Text = laden.sHeim;
                this.myBericht.myGastMannschaft.Rows[0][1] = laden.sGast;
                this.txtGast.Text = laden.sGast;
                this.myBericht.myHeimMannschaft.Rows[0][3] = laden.sHeimNr;
                this.myBericht.myGastMannschaft.Rows[0][3] = laden.sGastNr;
                this.myBericht.mySpielLeitung = laden.sSpielaufsicht;
                this.myBericht.mySchiriTxt11 = laden.sShiri1_1;
                this.myBericht.mySchiriTxt12 = laden.sShiri1_2;
                this.myBericht.mySchiriTxt21 = laden.sShiri2_1;
                this.myBericht.mySchiriTxt22 = laden.sShiri2_2;
                this.myBericht.myIsFreundschaftsSpiel2 = laden.Freundschaftsspiel;
                this.myBericht.myHalb = laden.Halbzeit;
                this.myBericht.myMitVerlaengerung = laden.isVerlaengerung;
                this.myBericht.myUnterschriftHeimMD5 = laden.sErgHeim;
                this.myBericht.myUnterschriftGastMD5 = laden.sErgGast;
                this.myBericht.myUnterschriftS01MD5 = laden.sPwdS01;
                this.myBericht.myUnterschriftS02MD5 = laden.sPwdS02;
                // Locking the boxes means button1_Click later writes the loaded values back into
                // myBericht unchanged.
                this.txtLigaName.Enabled = false;
                this.txtHeim.Enabled = false;
                this.txtGast.Enabled = false;
                this.txtSpielnummer.Enabled = false;
                this.txtLigaKurz.Enabled = false;
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is released here
            // after its values have been read.
            laden.Dispose();
        }

        /// <summary>
        /// Wired to all five text boxes; it joins the non-empty parts with "_", using the short
        /// league name in preference to the full one. For example, Liga kurz "OL", game 12, home
        /// "A" and guest "B" give "OL_12_A_B.sim".
        /// </summary>
        private void textBox5_TextChanged(object sender, EventArgs e)
        {
            this.lblDateiname.Text = "";
            if (this.txtLigaKurz.Text != "")
            {
                this.lblDateiname.Text = this.lblDateiname.Text + this.txtLigaKurz.Text + "_";
            }
            if ((this.txtLigaName.Text != "") && (this.txtLigaKurz.Text == ""))
            {
                this.lblDateiname.Text = this.lblDateiname.Text + this.txtLigaName.Text + "_";
            }
            if (this.txtSpielnummer.Text != "")
            {
                this.lblDateiname.Text = this.lblDateiname.Text + this.txtSpielnummer.Text + "_";
            }
            if (this.txtHeim.Text != "")
            {
                this.lblDateiname.Text = this.lblDateiname.Text + this.txtHeim.Text + "_";
            }
            if (this.txtGast.Text != "")
            {
                this.lblDateiname.Text = this.lblDateiname.Text + this.txtGast.Text + "_";
            }
            // A trailing "_" means at least one part was added, and it is replaced by ".sim"; when
            // every box is empty, the current tick count becomes the name instead.
            if (this.lblDateiname.Text.EndsWith("_"))
            {
                this.lblDateiname.Text = this.lblDateiname.Text.Substring(0, this.lblDateiname.Text.Length - 1) + ".sim";
            }
            else
            {
                this.lblDateiname.Text = DateTime.Now.Ticks.ToString() + ".sim";
            }
            // Any invalid characters typed into the boxes become underscores in the displayed
            // name.
            this.lblDateiname.Text = this.GetSafeFilename(this.lblDateiname.Text);
        }
    }
}
