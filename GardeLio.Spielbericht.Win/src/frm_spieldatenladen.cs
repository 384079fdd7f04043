/*
 * Lets the user pick one game by walking down a league tree fetched by remoting, and hands its
 * data back in public fields. Load fetches the top-level leagues into the list. A double click
 * passes a league to ladeSpiele, which either replaces the list with the sub-leagues or fills the
 * grid with games and remembers that league for the show-all checkbox. The accept button copies
 * the current grid row into the fields, sets isSpiel and closes with DialogResult.OK.
 */
namespace GardeLio.Spielbericht.Win
{
    using System;
    using System.Configuration;
    using System.Data;
    using System.Windows.Forms;
    using GardeLio.VELTEVIK.Klassen;

    /// <summary>
    /// Lädt die Spieldaten vom Remoting-Server (CRem_Spielbericht.getSpielDaten, Adresse in der
    /// Einstellung "CRem_Spielbericht"): zuerst die Ligen; ein Doppelklick auf eine Liga zeigt
    /// ihre Unterligen oder, wenn sie Spiele hat, ihre Spiele. Das gewählte Spiel steht nach
    /// "Übernehmen" in den Feldern.
    /// </summary>
    public class frm_spieldatenladen : System.Windows.Forms.Form
    {
        /// <summary>
        /// Becomes true only when the accept button has copied a game.
        /// </summary>
        public bool isSpiel = false;
        public string sSpielklasse = "";
        public string sLigaKurzname = "";
        public string sSpielNr = "";
        public string sLiga = "";
        public string sSpielDatum = "";
        public string sSpielort = "";
        public string sZeit1 = "";
        public string sSek1 = "";
        public string sHeim = "";
        public string sGast = "";
        public string sHeimNr = "";
        public string sGastNr = "";
        public string sSpielaufsicht = "";
        public string sShiri1_1 = "";
        public string sShiri1_2 = "";
        public string sShiri2_1 = "";
        public string sShiri2_2 = "";
        public string sErgHeim = "";
        public string sErgGast = "";
        public string sPwdS01 = "";
        public string sPwdS02 = "";
        public bool Freundschaftsspiel = false;
        public bool isVerlaengerung = false;
        public int Halbzeit = 30;

        private System.Windows.Forms.ListBox lstLigen;
        private System.Windows.Forms.DataGridView dgSpiele;
        private System.Windows.Forms.CheckBox chkAlle;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnAbbruch;
        private System.ComponentModel.Container components = null;

        private string sSportart = "";
        private DataTable dtLigen = new DataTable("Spieldaten");
        private DataTable dtSpiele = new DataTable("Spieldaten");
        /// <summary>
        /// Stays null if Load fails, and the double-click handler checks for that before any
        /// further call.
        /// </summary>
        private CRem_Spielbericht mySpielbericht;
        /// <summary>
        /// Number and name of the last league whose games were shown. Both stay empty until then,
        /// and the show-all checkbox reloads exactly this league.
        /// </summary>
        private string sAktLiga = "";
        private string sAktLigaName = "";

        public frm_spieldatenladen(string sportart)
        {
            InitializeComponent();
            sSportart = sportart;
        }

        protected override void Dispose(bool disposing)
        {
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
            this.lstLigen = new System.Windows.Forms.ListBox();
            this.dgSpiele = new System.Windows.Forms.DataGridView();
            this.chkAlle = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAbbruch = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgSpiele)).BeginInit();
            this.SuspendLayout();
            // 
            // lstLigen
            // 
            this.lstLigen.Location = new System.Drawing.Point(12, 12);
            this.lstLigen.Name = "lstLigen";
            this.lstLigen.Size = new System.Drawing.Size(220, 355);
            this.lstLigen.TabIndex = 0;
            this.lstLigen.DoubleClick += new System.EventHandler(this.lstLigen_DoubleClick);
            // 
            // dgSpiele
            // 
            this.dgSpiele.AllowUserToAddRows = false;
            this.dgSpiele.AllowUserToDeleteRows = false;
            this.dgSpiele.Location = new System.Drawing.Point(240, 12);
            this.dgSpiele.MultiSelect = false;
            this.dgSpiele.Name = "dgSpiele";
            this.dgSpiele.ReadOnly = true;
            this.dgSpiele.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgSpiele.Size = new System.Drawing.Size(530, 355);
            this.dgSpiele.TabIndex = 1;
            // 
            // chkAlle
            // 
            this.chkAlle.Location = new System.Drawing.Point(12, 375);
            this.chkAlle.Name = "chkAlle";
            this.chkAlle.Size = new System.Drawing.Size(300, 20);
            this.chkAlle.TabIndex = 2;
            this.chkAlle.Text = "Alle Spiele der Liga zeigen";
            this.chkAlle.CheckedChanged += new System.EventHandler(this.chkAlle_CheckedChanged);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(584, 375);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 25);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "Übernehmen";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnAbbruch
            // 
            this.btnAbbruch.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAbbruch.Location = new System.Drawing.Point(680, 375);
            this.btnAbbruch.Name = "btnAbbruch";
            this.btnAbbruch.Size = new System.Drawing.Size(90, 25);
            this.btnAbbruch.TabIndex = 4;
            this.btnAbbruch.Text = "Abbruch";
            // 
            // frm_spieldatenladen
            // 
            this.CancelButton = this.btnAbbruch;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(782, 410);
            this.Controls.Add(this.btnAbbruch);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.chkAlle);
            this.Controls.Add(this.dgSpiele);
            this.Controls.Add(this.lstLigen);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_spieldatenladen";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "VELTEVIK-Spielbericht -> Spieldaten laden";
            this.Load += new System.EventHandler(this.frm_spieldatenladen_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgSpiele)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Eine leere Nummer liefert die Ligen der laufenden Saison.
        /// </summary>
        private void frm_spieldatenladen_Load(object sender, System.EventArgs e)
        {
            try
            {
                mySpielbericht = (CRem_Spielbericht)Activator.GetObject(typeof(CRem_Spielbericht), ConfigurationSettings.AppSettings["CRem_Spielbericht"]);
                dtLigen = mySpielbericht.getSpielDaten("", sSportart);
                // Each league row must carry the columns Name and Liga: the list shows Name and
                // returns Liga as SelectedValue.
                lstLigen.DisplayMember = "Name";
                lstLigen.ValueMember = "Liga";
                lstLigen.DataSource = dtLigen;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Die Spieldaten konnten nicht geladen werden: " + ex.Message, "Spieldaten laden", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void lstLigen_DoubleClick(object sender, System.EventArgs e)
        {
            if (mySpielbericht != null && lstLigen.SelectedIndex >= 0)
            {
                // The selected item is the bound DataRowView, so the name is read from its Name
                // column and trimmed; it later becomes sSpielklasse.
                ladeSpiele(lstLigen.SelectedValue.ToString(), ((DataRowView)lstLigen.SelectedItem)["Name"].ToString().Trim());
            }
        }

        private void chkAlle_CheckedChanged(object sender, System.EventArgs e)
        {
            // Before any games have been shown there is nothing to reload, so a toggle only keeps
            // the flag for the next double click.
            if (sAktLiga != "")
            {
                ladeSpiele(sAktLiga, sAktLigaName);
            }
        }

        /// <summary>
        /// Eine Nummer, die auf 00000 endet, liefert die Ligen darunter, sonst die Spiele mit
        /// Spielaufsicht und Schiedsrichtern.
        /// </summary>
        private void ladeSpiele(string sLigaNr, string sLigaName)
        {
            try
            {
                DataTable dt = mySpielbericht.getSpielDaten(sLigaNr, chkAlle.Checked, sSportart);
                // A games table is recognised by its Spielaufsicht column. Any other table is
                // taken as sub-leagues and must again have Name and Liga, since the list keeps its
                // display and value members.
                if (dt.Columns.Contains("Spielaufsicht"))
                {
                    sAktLiga = sLigaNr;
                    sAktLigaName = sLigaName;
                    dtSpiele = dt;
                    dgSpiele.DataSource = dtSpiele;
                }
                else
                {
                    // sAktLiga stays as it was, so the checkbox still reloads the games shown
                    // before.
                    dtLigen = dt;
                    lstLigen.DataSource = dtLigen;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Die Spiele konnten nicht geladen werden: " + ex.Message, "Spieldaten laden", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Spalten wie in getSpielDaten: 0 Liga (Spielnummer in den letzten drei Stellen),
        /// 1 SpielVon, 2/3 Heim/Gast, 6/7 Halle und Ort, 10/11 Zeitnehmer, 17/18 Sekretär, 23/24 ART2,
        /// dann
        /// Spielaufsicht und die Schiedsrichter.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // Index is used directly as the row number in dtSpiele, so grid rows must stay in
            // table order; the upper bound also rejects an empty grid.
            if (dgSpiele.CurrentRow == null || dgSpiele.CurrentRow.Index >= dtSpiele.Rows.Count)
            {
                MessageBox.Show("Bitte wählen Sie ein Spiel aus.");
                return;
            }
            DataRow r = dtSpiele.Rows[dgSpiele.CurrentRow.Index];
            sSpielklasse = sAktLigaName;
            sLiga = r[0].ToString().Trim();
            // A 39-character key ends in the game number, characters 36 to 38; a key of any other
            // length is kept whole.
            sSpielNr = sLiga.Length == 39 ? sLiga.Substring(36, 3) : sLiga;
            sSpielDatum = r[1].ToString();
            sHeim = r[2].ToString().Trim();
            sGast = r[3].ToString().Trim();
            // ART2 der Mannschaften (Spalten 23/24) ist die Vereinsnummer, mit der die Pässe
            // geladen werden.
            sHeimNr = r[23].ToString().Trim();
            sGastNr = r[24].ToString().Trim();
            // Example: hall "Sporthalle" and town "" give "Sporthalle, ", and the trim removes the
            // trailing comma and space; if both are empty, the result is "".
            sSpielort = (r[6].ToString().Trim() + ", " + r[7].ToString().Trim()).Trim(new char[] { ',', ' ' });
            // Column 11 comes first, then column 10, joined by a space, and Trim drops that space
            // when one part is empty; the secretary line below follows the same pattern with 18
            // and 17.
            sZeit1 = (r[11].ToString().Trim() + " " + r[10].ToString().Trim()).Trim();
            sSek1 = (r[18].ToString().Trim() + " " + r[17].ToString().Trim()).Trim();
            // Read by column name without trimming; a DBNull cell becomes an empty string.
            sSpielaufsicht = r["Spielaufsicht"].ToString();
            sShiri1_1 = r["Schiri1_1"].ToString();
            sShiri1_2 = r["Schiri1_2"].ToString();
            sShiri2_1 = r["Schiri2_1"].ToString();
            sShiri2_2 = r["Schiri2_2"].ToString();
            isSpiel = true;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
