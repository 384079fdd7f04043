/*
 * Edits the header data of one Spiel in a modal form. Init copies the Spiel's fields into the text
 * boxes, the numeric box and the two check boxes. Übernehmen copies every value back into the same
 * fields, sets DialogResult.OK and closes. Abbruch and Escape close with DialogResult.Cancel and
 * leave the Spiel unchanged, because nothing is written before Übernehmen. Init must be called
 * before the form is shown, because btnOK_Click writes through myBericht.
 */
namespace GardeLio.Spielbericht.Win
{
    using System;
    using System.Windows.Forms;
    using GardeLio.Spielbericht.Tools;

    /// <summary>
    /// Bearbeitet die Kopfdaten des Berichts: Spielklasse, Spielnummer, Datum, Uhrzeit, Halle,
    /// Heim, Gast, Spielaufsicht, Zeitnehmer, Sekretär, Halbzeitdauer, Verlängerung,
    /// Freundschaftsspiel. "Übernehmen" schreibt sie in den Bericht (nur im Speicher; die
    /// aufrufende Form schreibt die Datei).
    /// </summary>
    public class SpielBearbeiten : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtLiga;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtSpielnummer;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtAm;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtUm;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtHalle;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtHeim;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtGast;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtSpielaufsicht;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtZeitnehmer;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtSekretaer;
        private System.Windows.Forms.Label labelHalb;
        private System.Windows.Forms.NumericUpDown numHalb;
        private System.Windows.Forms.CheckBox chkVerlaengerung;
        private System.Windows.Forms.CheckBox chkFreundschaftsspiel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnAbbruch;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Set only by Init; Übernehmen writes straight into this object, so the changes are
        /// visible to the caller that passed it in.
        /// </summary>
        private Spiel myBericht;

        public SpielBearbeiten()
        {
            InitializeComponent();
        }

        public void Init(Spiel _myBericht)
        {
            myBericht = _myBericht;
            txtLiga.Text = myBericht.myLigaName;
            txtSpielnummer.Text = myBericht.mySpielnummer;
            txtAm.Text = myBericht.myAm;
            txtUm.Text = myBericht.myUm;
            txtHalle.Text = myBericht.myHalle;
            // The team name sits in column 1 of row 0 of each team table; with no row, Rows[0]
            // throws.
            txtHeim.Text = myBericht.myHeimMannschaft.Rows[0][1].ToString();
            txtGast.Text = myBericht.myGastMannschaft.Rows[0][1].ToString();
            txtSpielaufsicht.Text = myBericht.mySpielLeitung;
            txtZeitnehmer.Text = myBericht.myZeitNehmer1;
            txtSekretaer.Text = myBericht.mySekretaer1;
            // NumericUpDown throws if Value lies outside its range of 1 to 60, so the stored half
            // length is clamped first: 0 becomes 1, 90 becomes 60, and 30 stays 30.
            numHalb.Value = Math.Max(numHalb.Minimum, Math.Min(numHalb.Maximum, myBericht.myHalb));
            chkVerlaengerung.Checked = myBericht.myMitVerlaengerung;
            chkFreundschaftsspiel.Checked = myBericht.myIsFreundschaftsSpiel2;
        }

        protected override void Dispose(bool disposing)
        {
            // disposing is true only when Dispose is called explicitly, the one case in which the
            // components container may be released.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.txtLiga = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtSpielnummer = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtAm = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtUm = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtHalle = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtHeim = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtGast = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtSpielaufsicht = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtZeitnehmer = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtSekretaer = new System.Windows.Forms.TextBox();
            this.labelHalb = new System.Windows.Forms.Label();
            this.numHalb = new System.Windows.Forms.NumericUpDown();
            this.chkVerlaengerung = new System.Windows.Forms.CheckBox();
            this.chkFreundschaftsspiel = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAbbruch = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numHalb)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 20);
            this.label1.Text = "Spielklasse:";
            // 
            // txtLiga
            // 
            this.txtLiga.Location = new System.Drawing.Point(115, 15);
            this.txtLiga.Name = "txtLiga";
            this.txtLiga.Size = new System.Drawing.Size(300, 20);
            this.txtLiga.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 20);
            this.label2.Text = "Spielnummer:";
            // 
            // txtSpielnummer
            // 
            this.txtSpielnummer.Location = new System.Drawing.Point(115, 43);
            this.txtSpielnummer.Name = "txtSpielnummer";
            this.txtSpielnummer.Size = new System.Drawing.Size(300, 20);
            this.txtSpielnummer.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(12, 74);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 20);
            this.label3.Text = "Datum:";
            // 
            // txtAm
            // 
            this.txtAm.Location = new System.Drawing.Point(115, 71);
            this.txtAm.Name = "txtAm";
            this.txtAm.Size = new System.Drawing.Size(300, 20);
            this.txtAm.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(12, 102);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 20);
            this.label4.Text = "Uhrzeit:";
            // 
            // txtUm
            // 
            this.txtUm.Location = new System.Drawing.Point(115, 99);
            this.txtUm.Name = "txtUm";
            this.txtUm.Size = new System.Drawing.Size(300, 20);
            this.txtUm.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(12, 130);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 20);
            this.label5.Text = "Halle:";
            // 
            // txtHalle
            // 
            this.txtHalle.Location = new System.Drawing.Point(115, 127);
            this.txtHalle.Name = "txtHalle";
            this.txtHalle.Size = new System.Drawing.Size(300, 20);
            this.txtHalle.TabIndex = 4;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(12, 158);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(100, 20);
            this.label6.Text = "Heim:";
            // 
            // txtHeim
            // 
            this.txtHeim.Location = new System.Drawing.Point(115, 155);
            this.txtHeim.Name = "txtHeim";
            this.txtHeim.Size = new System.Drawing.Size(300, 20);
            this.txtHeim.TabIndex = 5;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(12, 186);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(100, 20);
            this.label7.Text = "Gast:";
            // 
            // txtGast
            // 
            this.txtGast.Location = new System.Drawing.Point(115, 183);
            this.txtGast.Name = "txtGast";
            this.txtGast.Size = new System.Drawing.Size(300, 20);
            this.txtGast.TabIndex = 6;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(12, 214);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(100, 20);
            this.label8.Text = "Spielaufsicht:";
            // 
            // txtSpielaufsicht
            // 
            this.txtSpielaufsicht.Location = new System.Drawing.Point(115, 211);
            this.txtSpielaufsicht.Name = "txtSpielaufsicht";
            this.txtSpielaufsicht.Size = new System.Drawing.Size(300, 20);
            this.txtSpielaufsicht.TabIndex = 7;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(12, 242);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(100, 20);
            this.label9.Text = "Zeitnehmer:";
            // 
            // txtZeitnehmer
            // 
            this.txtZeitnehmer.Location = new System.Drawing.Point(115, 239);
            this.txtZeitnehmer.Name = "txtZeitnehmer";
            this.txtZeitnehmer.Size = new System.Drawing.Size(300, 20);
            this.txtZeitnehmer.TabIndex = 8;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(12, 270);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(100, 20);
            this.label10.Text = "Sekretär:";
            // 
            // txtSekretaer
            // 
            this.txtSekretaer.Location = new System.Drawing.Point(115, 267);
            this.txtSekretaer.Name = "txtSekretaer";
            this.txtSekretaer.Size = new System.Drawing.Size(300, 20);
            this.txtSekretaer.TabIndex = 9;
            // 
            // labelHalb
            // 
            this.labelHalb.Location = new System.Drawing.Point(12, 298);
            this.labelHalb.Name = "labelHalb";
            this.labelHalb.Size = new System.Drawing.Size(100, 20);
            this.labelHalb.Text = "Halbzeit (Min.):";
            // 
            // numHalb
            // 
            this.numHalb.Location = new System.Drawing.Point(115, 295);
            this.numHalb.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            this.numHalb.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numHalb.Name = "numHalb";
            this.numHalb.Size = new System.Drawing.Size(60, 20);
            this.numHalb.TabIndex = 10;
            this.numHalb.Value = new decimal(new int[] { 30, 0, 0, 0 });
            // 
            // chkVerlaengerung
            // 
            this.chkVerlaengerung.Location = new System.Drawing.Point(115, 323);
            this.chkVerlaengerung.Name = "chkVerlaengerung";
            this.chkVerlaengerung.Size = new System.Drawing.Size(300, 20);
            this.chkVerlaengerung.TabIndex = 11;
            this.chkVerlaengerung.Text = "mit Verlängerung";
            // 
            // chkFreundschaftsspiel
            // 
            this.chkFreundschaftsspiel.Location = new System.Drawing.Point(115, 347);
            this.chkFreundschaftsspiel.Name = "chkFreundschaftsspiel";
            this.chkFreundschaftsspiel.Size = new System.Drawing.Size(300, 20);
            this.chkFreundschaftsspiel.TabIndex = 12;
            this.chkFreundschaftsspiel.Text = "Freundschaftsspiel";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(239, 380);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(85, 25);
            this.btnOK.TabIndex = 13;
            this.btnOK.Text = "Übernehmen";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnAbbruch
            // 
            this.btnAbbruch.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAbbruch.Location = new System.Drawing.Point(330, 380);
            this.btnAbbruch.Name = "btnAbbruch";
            this.btnAbbruch.Size = new System.Drawing.Size(85, 25);
            this.btnAbbruch.TabIndex = 14;
            this.btnAbbruch.Text = "Abbruch";
            // 
            // SpielBearbeiten
            // 
            this.CancelButton = this.btnAbbruch;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(430, 415);
            this.Controls.Add(this.btnAbbruch);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.chkFreundschaftsspiel);
            this.Controls.Add(this.chkVerlaengerung);
            this.Controls.Add(this.numHalb);
            this.Controls.Add(this.labelHalb);
            this.Controls.Add(this.txtLiga);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtSpielnummer);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtAm);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtUm);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtHalle);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtHeim);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtGast);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtSpielaufsicht);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txtZeitnehmer);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txtSekretaer);
            this.Controls.Add(this.label10);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SpielBearbeiten";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "VELTEVIK-Spielbericht -> Spiel bearbeiten";
            ((System.ComponentModel.ISupportInitialize)(this.numHalb)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Writes back every field that Init read, in the same order; date and time are stored
        /// exactly as typed.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            myBericht.myLigaName = txtLiga.Text;
            myBericht.mySpielnummer = txtSpielnummer.Text;
            myBericht.myAm = txtAm.Text;
            myBericht.myUm = txtUm.Text;
            myBericht.myHalle = txtHalle.Text;
            myBericht.myHeimMannschaft.Rows[0][1] = txtHeim.Text;
            myBericht.myGastMannschaft.Rows[0][1] = txtGast.Text;
            myBericht.mySpielLeitung = txtSpielaufsicht.Text;
            myBericht.myZeitNehmer1 = txtZeitnehmer.Text;
            myBericht.mySekretaer1 = txtSekretaer.Text;
            // This writes the clamped value, so a stored 90 is saved as 60 after Übernehmen.
            // Convert.ToInt32 loses nothing here because the box only holds whole numbers.
            myBericht.myHalb = Convert.ToInt32(numHalb.Value);
            myBericht.myMitVerlaengerung = chkVerlaengerung.Checked;
            myBericht.myIsFreundschaftsSpiel2 = chkFreundschaftsspiel.Checked;
            // btnOK has no DialogResult set in the designer, so the handler sets OK itself before
            // closing.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
