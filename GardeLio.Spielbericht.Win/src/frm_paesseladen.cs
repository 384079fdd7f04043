/*
 * Lets the user pick a club's players from a table fetched by remoting and returns them as text
 * lines. The constructor stores club, sport and league, and in login mode the password. Load
 * optionally checks the login, fetches the table, adds a leading check column and binds it to the
 * grid. The accept button turns every ticked row into one semicolon-joined line in dt_Zeilen,
 * which the caller reads after DialogResult.OK.
 */
namespace GardeLio.Spielbericht.Win
{
    using System;
    using System.Configuration;
    using System.Data;
    using System.Windows.Forms;
    using GardeLio.VELTEVIK.Klassen;

    /// <summary>
    /// Lädt die Pässe eines Vereins vom Remoting-Server (CRem_Spielbericht.getPaesseNeu, Adresse
    /// in der Einstellung "CRem_Spielbericht") und gibt die angehakten Spieler in dt_Zeilen
    /// zurück, je Zeile "Vereinsnr;Nr;NachName;VorName;Geburtsdatum;TrikotNr[;Funktion]".
    /// </summary>
    public class frm_paesseladen : System.Windows.Forms.Form
    {
        /// <summary>
        /// Has one string column "Zeile", added in the constructor; only the accept button fills
        /// it, so cancelling leaves it empty.
        /// </summary>
        public DataTable dt_Zeilen = new DataTable("Zeilen");

        private System.Windows.Forms.Label lblVerein;
        private System.Windows.Forms.DataGridView dgPaesse;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnAbbruch;
        private System.ComponentModel.Container components = null;

        private string sUser = "";
        private string sPasswort = "";
        private string sSportart = "";
        private string sLigaNr = "";
        private bool bMitFunktion = false;
        private bool bAnmeldung = false;
        /// <summary>
        /// Keeps its empty "Paesse" table when loading throws, so Load can still add its columns
        /// and bind an empty grid.
        /// </summary>
        private DataTable dtPaesse = new DataTable("Paesse");

        /// <summary>
        /// sUser/sZweit: Vereinsnummer und Vereinsname (StartForm) oder, mit bAnmeldung,
        /// Benutzername und Passwort (SpielerHinzufuegen). bMitFunktion zeigt die Spalte
        /// "Funktion" (TW, 21 bis 24 für die Offiziellen).
        /// </summary>
        public frm_paesseladen(string sUser, string sZweit, string sSportart, string sLigaNr, string sHG, bool bMitFunktion, bool bAnmeldung, object oFrm)
        {
            InitializeComponent();
            dt_Zeilen.Columns.Add("Zeile");
            this.sUser = sUser;
            this.sSportart = sSportart;
            this.sLigaNr = sLigaNr;
            this.bMitFunktion = bMitFunktion;
            this.bAnmeldung = bAnmeldung;
            if (bAnmeldung)
            {
                sPasswort = sZweit;
                // Only the user name is shown, because here the second argument is the password;
                // any sHG other than "H" reads as guest.
                lblVerein.Text = (sHG == "H" ? "Heim: " : "Gast: ") + sUser;
            }
            else
            {
                // Example: sHG "H", sZweit "TV Nord", sUser "1234" gives "Heim: TV Nord (1234)".
                lblVerein.Text = (sHG == "H" ? "Heim: " : "Gast: ") + sZweit + " (" + sUser + ")";
            }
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
            this.lblVerein = new System.Windows.Forms.Label();
            this.dgPaesse = new System.Windows.Forms.DataGridView();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAbbruch = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgPaesse)).BeginInit();
            this.SuspendLayout();
            // 
            // lblVerein
            // 
            this.lblVerein.Location = new System.Drawing.Point(12, 9);
            this.lblVerein.Name = "lblVerein";
            this.lblVerein.Size = new System.Drawing.Size(560, 20);
            // 
            // dgPaesse
            // 
            this.dgPaesse.AllowUserToAddRows = false;
            this.dgPaesse.AllowUserToDeleteRows = false;
            this.dgPaesse.Location = new System.Drawing.Point(12, 32);
            this.dgPaesse.Name = "dgPaesse";
            this.dgPaesse.Size = new System.Drawing.Size(560, 330);
            this.dgPaesse.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(386, 370);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 25);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "Übernehmen";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnAbbruch
            // 
            this.btnAbbruch.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAbbruch.Location = new System.Drawing.Point(482, 370);
            this.btnAbbruch.Name = "btnAbbruch";
            this.btnAbbruch.Size = new System.Drawing.Size(90, 25);
            this.btnAbbruch.TabIndex = 2;
            this.btnAbbruch.Text = "Abbruch";
            // 
            // frm_paesseladen
            // 
            this.CancelButton = this.btnAbbruch;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(584, 405);
            this.Controls.Add(this.btnAbbruch);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.dgPaesse);
            this.Controls.Add(this.lblVerein);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_paesseladen";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "VELTEVIK-Spielbericht -> Pässe laden";
            this.Load += new System.EventHandler(this.frm_paesseladen_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgPaesse)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private void frm_paesseladen_Load(object sender, System.EventArgs e)
        {
            try
            {
                if (bAnmeldung)
                {
                    CRem_Rechte myRechte = (CRem_Rechte)Activator.GetObject(typeof(CRem_Rechte), ConfigurationSettings.AppSettings["CRem_Rechte"]);
                    // A failed login closes the form before anything is fetched; the return also
                    // skips the column setup below.
                    if (!myRechte.isUser(sUser, sPasswort, sSportart))
                    {
                        MessageBox.Show("Benutzername oder Passwort ist falsch.", "Anmeldung", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Close();
                        return;
                    }
                }
                CRem_Spielbericht mySpielbericht = (CRem_Spielbericht)Activator.GetObject(typeof(CRem_Spielbericht), ConfigurationSettings.AppSettings["CRem_Spielbericht"]);
                dtPaesse = mySpielbericht.getPaesseNeu(sUser, sSportart, sLigaNr);
                // Bei einem Fehler trägt der Server die Meldung als Tabellennamen ein.
                if (dtPaesse.TableName != "Paesse")
                {
                    MessageBox.Show("Die Pässe konnten nicht geladen werden: " + dtPaesse.TableName, "Pässe laden", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Die Pässe konnten nicht geladen werden: " + ex.Message, "Pässe laden", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Inserting the check column at ordinal 0 shifts every server column right by one, so
            // btnOK reads the first two server columns as r[1] and r[2].
            dtPaesse.Columns.Add("Auswahl", typeof(bool)).SetOrdinal(0);
            if (bMitFunktion)
            {
                // An empty text column for the user to fill in, added only when the caller asked
                // for it.
                dtPaesse.Columns.Add("Funktion");
            }
            foreach (DataRow r in dtPaesse.Rows)
            {
                // A newly added column holds DBNull, and setting false gives every row an unticked
                // box.
                r["Auswahl"] = false;
            }
            dgPaesse.DataSource = dtPaesse;
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // Commits a pending edit in the current cell, so a box ticked just before the click is
            // counted.
            dgPaesse.EndEdit();
            dt_Zeilen.Rows.Clear();
            foreach (DataRow r in dtPaesse.Rows)
            {
                // The bool test skips rows whose box still holds DBNull.
                if (r["Auswahl"] is bool && (bool)r["Auswahl"])
                {
                    // Example: "1234;17;Muster;Max;01.01.2000;9", with ";TW" appended when
                    // Funktion is shown; an empty Funktion leaves a trailing semicolon.
                    string sZeile = r[1] + ";" + r[2] + ";" + r["NachName"] + ";" + r["VorName"] + ";" + r["Geburtsdatum"] + ";" + r["TrikotNr"];
                    if (bMitFunktion)
                    {
                        sZeile += ";" + r["Funktion"];
                    }
                    dt_Zeilen.Rows.Add(new object[] { sZeile });
                }
            }
            // The accept button has no DialogResult of its own, so it is set here before closing.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
