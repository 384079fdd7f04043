/*
 * Main window. The constructor opens the client database, gives dtRechte an empty shape and
 * creates the local observation database if it is missing. A successful login replaces dtRechte
 * with the user's rights, unlocks the toolbar, loads the settings lists and initialises the league
 * tree. Each tree selection rebuilds the game list as one control per game. A mouse click marks
 * one control as ctlAusgewaehlt, which the toolbar dialogs read for the game's start time. On
 * closing, pending grid edits are committed and the settings are saved.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;
using GardeLio.VELTEVIK.Klassen;

namespace WindowsApplication1
{
    /// <summary>
    /// Hauptfenster des VELTEVIK-Beobachterwesens: Anmeldung gegen die Servernutzer der
    /// Client-Datenbank, Ligabaum, die Spiele der gewählten Liga aus data/gcbow.db und von dort
    /// die Auswahl von Schiedsrichter- und Beobachtergespann.
    /// </summary>
    public partial class frmBeobachter : Form
    {
        public veltevikMDB myMDB = null;
        /// <summary>
        /// Public so other code can read the rights; cBeobachtungsBericht.LigaFilter applies and
        /// resets its RowFilter.
        /// </summary>
        public DataTable dtRechte = null;
        private string sUserNr = "";
        /// <summary>
        /// Null until a game is clicked, and reset on each reload of the game list.
        /// </summary>
        private ctlAnzeigeBeobachtungen ctlAusgewaehlt = null;

        public frmBeobachter()
        {
            InitializeComponent();
            myMDB = new veltevikMDB("c:\\sishandball\\CLIENT.mdb", "<MDB_PASSWORD>");
            // The empty table already has the Art column, so RowFilter "Art = 12" and
            // veltevikRechte work on it before a login replaces it.
            dtRechte = new DataTable("Rechte");
            dtRechte.Columns.Add("Art", typeof(int));
            dtRechte.Columns.Add("Recht");
            dtRechte.Columns.Add("RechtAls", typeof(int));
            // Runs before any game list can be loaded, because ladeSpiele expects gcbow.db to
            // exist.
            pruefeBeobachtungsDB();

            // Preselects the first sport so cboSportArt.Text is never empty when it is passed to
            // the tree at login.
            cboSportArt.SelectedIndex = 0;
            // Each node selection reloads the games below that node.
            gcLigaStruktur1.treeView1.AfterSelect += new TreeViewEventHandler(treeView1_AfterSelect);
        }

        /// <summary>
        /// Legt data/gcbow.db nach data/gcbow.sql an, wenn es die Datei noch nicht gibt.
        /// </summary>
        private void pruefeBeobachtungsDB()
        {
            string sDB = Application.StartupPath + "/data/gcbow.db";
            // Opening a connection to a nonexistent file creates it, so this check must come
            // before the connection is opened.
            if (File.Exists(sDB)) return;
            SQLiteConnection con = new SQLiteConnection("Data Source=" + sDB);
            con.Open();
            // The whole script runs as one command text.
            SQLiteCommand cmd = new SQLiteCommand(File.ReadAllText(Application.StartupPath + "/data/gcbow.sql"), con);
            cmd.ExecuteNonQuery();
            con.Close();
        }

        private void btnAnmelden_Click(object sender, EventArgs e)
        {
            veltevikMDBParameter paras = new veltevikMDBParameter("@Name", txtBenutzer.Text);
            paras.Add("@Passwort", txtPasswort.Text);
            DataTable dtNutzer = myMDB.getAsDataTable("SELECT Nr FROM Servernutzer WHERE Name = @Name AND Passwort = @Passwort", paras);
            // No matching Servernutzer row keeps the user on the login panel with nothing
            // unlocked.
            if (dtNutzer.Rows.Count == 0)
            {
                MessageBox.Show("Benutzername oder Passwort ist falsch.", "Anmeldung", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            sUserNr = dtNutzer.Rows[0]["Nr"].ToString();
            // Replaces the empty table built in the constructor.
            dtRechte = myMDB.getAsDataTable("SELECT Art, Recht, RechtAls FROM ServerNutzerRechte WHERE Nr = @Nr", new veltevikMDBParameter("@Nr", sUserNr));

            // Art 12 sind die Rechte für das Beobachterwesen; das erste gibt den Ast des Ligabaums vor.
            dtRechte.DefaultView.RowFilter = "Art = 12";
            // The filter is cleared before returning, so later code sees all rights again.
            if (dtRechte.DefaultView.Count == 0)
            {
                dtRechte.DefaultView.RowFilter = "";
                MessageBox.Show("Sie haben keine Rechte für das Beobachterwesen.", "Anmeldung", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string sRecht = dtRechte.DefaultView[0]["Recht"].ToString();
            dtRechte.DefaultView.RowFilter = "";

            // Disabling the panel prevents a second login, and the toolbar is usable only from
            // here on.
            panelAnmeldung.Enabled = false;
            toolStrip1.Enabled = true;
            lblStatus.Text = "Angemeldet als " + txtBenutzer.Text;
            ladeEinstellungsListen();

            gcLigaStruktur1.User = sUserNr;
            gcLigaStruktur1.UserName = txtBenutzer.Text;
            gcLigaStruktur1.SportArt = cboSportArt.Text;
            gcLigaStruktur1.Recht = sRecht;
            // If tree initialisation fails, the user stays logged in with the toolbar enabled, but
            // no node can be selected.
            try
            {
                gcLigaStruktur1.init();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Die Ligastruktur konnte nicht geladen werden: " + ex.Message, "Ligastruktur", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Kadergewichtung (Nr, HG, Z, N in Prozent, eine Zeile je Kader) und Ligenauswahl der
        /// Auswertung; beide liegen in den Einstellungen.
        /// </summary>
        private void ladeEinstellungsListen()
        {
            // On first use there is no stored table, so one with the weighting columns is created.
            if (Properties.Settings.Default.ListeKader == null)
            {
                DataTable dtKader = new DataTable("Kader");
                dtKader.Columns.Add("Nr");
                dtKader.Columns.Add("HG");
                dtKader.Columns.Add("Z");
                dtKader.Columns.Add("N");
                Properties.Settings.Default.ListeKader = dtKader;
            }
            DataTable dt = myMDB.getAsDataTable("SELECT Nr, Name FROM Kader");
            // Only Kader numbers not yet stored get a new row with empty weights. Existing rows
            // keep their values, and rows whose Kader has left the database stay.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (Properties.Settings.Default.ListeKader.Select("Nr = '" + dt.Rows[i]["Nr"].ToString() + "'").Length == 0)
                {
                    Properties.Settings.Default.ListeKader.Rows.Add(dt.Rows[i]["Nr"].ToString(), "", "", "");
                }
            }
            // Clears any filter left on the stored table, so the grid shows every row.
            Properties.Settings.Default.ListeKader.DefaultView.RowFilter = "";
            dgvKader.DataSource = Properties.Settings.Default.ListeKader;

            if (Properties.Settings.Default.ListeLigen == null)
            {
                DataTable dtLigen = new DataTable("Ligen");
                dtLigen.Columns.Add("Liga");
                Properties.Settings.Default.ListeLigen = dtLigen;
            }
            dgvLigen.DataSource = Properties.Settings.Default.ListeLigen;
        }

        private void btnLigaHinzufuegen_Click(object sender, EventArgs e)
        {
            TreeNode tn = gcLigaStruktur1.treeView1.SelectedNode;
            if (tn == null) return;
            // The node key is stored only once. Quotes are doubled for the DataTable.Select
            // syntax.
            if (Properties.Settings.Default.ListeLigen.Select("Liga = '" + tn.Name.Replace("'", "''") + "'").Length == 0)
            {
                Properties.Settings.Default.ListeLigen.Rows.Add(tn.Name);
            }
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            ladeSpiele(e.Node.Name);
        }

        /// <summary>
        /// Eine Zeile je Spiel unter dem gewählten Knoten (Liga beginnt mit dem Schlüssel ohne die
        /// abschließenden Nullgruppen), soweit die Rechte (Art 12) es erlauben.
        /// </summary>
        private void ladeSpiele(string sLiga)
        {
            // Disposing nothing here, the old controls just leave the panel. The selection is
            // cleared because it pointed at one of them.
            flowLayoutPanel1.Controls.Clear();
            ctlAusgewaehlt = null;

            string sPrefix = sLiga;
            while (sPrefix.EndsWith("000")) sPrefix = sPrefix.Substring(0, sPrefix.Length - 3);

            SQLiteConnection con = new SQLiteConnection("Data Source=" + Application.StartupPath + "/data/gcbow.db");
            SQLiteDataAdapter adapt = new SQLiteDataAdapter("SELECT * FROM tSpieleBeobachtungen WHERE Liga LIKE @Liga ORDER BY Spielvon", con);
            adapt.SelectCommand.Parameters.AddWithValue("@Liga", sPrefix + "%");
            DataTable dtSpiele = new DataTable("Spiele");
            adapt.Fill(dtSpiele);
            // All observations are loaded once, so the four point lookups per game run in memory.
            SQLiteDataAdapter adaptBeob = new SQLiteDataAdapter("SELECT ID, GesamtPunktzahl FROM tBeobachtungen", con);
            DataTable dtBeobachtungen = new DataTable("Beobachtungen");
            adaptBeob.Fill(dtBeobachtungen);

            veltevikRechte myRechte = new veltevikRechte(dtRechte);
            for (int i = 0; i < dtSpiele.Rows.Count; i++)
            {
                string sSpiel = dtSpiele.Rows[i]["Liga"].ToString();
                // Games failing hatRechtSchiriBeobachtung with argument 2 are neither shown nor
                // counted in the status line.
                if (!myRechte.hatRechtSchiriBeobachtung(sSpiel, 2)) continue;

                DataTable dtMannschaften = myMDB.getAsDataTable("SELECT Liga1.Name AS Heim, Liga2.Name AS Gast FROM (Spiele INNER JOIN Liga AS Liga2 ON Spiele.Mannschaft2 = Liga2.Liga) INNER JOIN Liga AS Liga1 ON Spiele.Mannschaft1 = Liga1.Liga WHERE Spiele.Liga = @Liga", new veltevikMDBParameter("@Liga", sSpiel));
                // For keys of 39 or more characters, the three characters from position 36 are
                // shown, matching the 36-character prefix used in LigaFilter. Shorter keys are
                // shown whole.
                string sText = (sSpiel.Length >= 39 ? sSpiel.Substring(36, 3) : sSpiel) + "   " + Convert.ToDateTime(dtSpiele.Rows[i]["Spielvon"]).ToString("dd.MM.yyyy HH:mm");
                // Team names are appended only when the client database has this game.
                if (dtMannschaften.Rows.Count > 0) sText += "   " + dtMannschaften.Rows[0]["Heim"] + " - " + dtMannschaften.Rows[0]["Gast"];

                ctlAnzeigeBeobachtungen ctl = new ctlAnzeigeBeobachtungen();
                // The row travels in Tag, and getSpielVon reads Spielvon back from it.
                ctl.Tag = dtSpiele.Rows[i];
                ctl.setUser(txtBenutzer.Text);
                ctl.setPass(txtPasswort.Text);
                ctl.setSpielNummer(sSpiel);
                ctl.setText(sText);
                ctl.setGespann(getGespannName(dtSpiele.Rows[i]["SchiriNr"].ToString()));
                ctl.setIDHeim(dtSpiele.Rows[i]["IDHeim"].ToString());
                ctl.setIDGast(dtSpiele.Rows[i]["IDGast"].ToString());
                ctl.setIDZeit(dtSpiele.Rows[i]["IDZeit"].ToString());
                ctl.setIDNeutral(dtSpiele.Rows[i]["IDNeutral"].ToString());
                // Each of the four IDs is marked as present only when a tBeobachtungen row with
                // that ID exists, and it shows its GesamtPunktzahl.
                string sPunkte = getPunkte(dtBeobachtungen, dtSpiele.Rows[i]["IDHeim"].ToString());
                if (sPunkte != "") ctl.setHeimVorhanden(sPunkte);
                sPunkte = getPunkte(dtBeobachtungen, dtSpiele.Rows[i]["IDGast"].ToString());
                if (sPunkte != "") ctl.setGastVorhanden(sPunkte);
                sPunkte = getPunkte(dtBeobachtungen, dtSpiele.Rows[i]["IDZeit"].ToString());
                if (sPunkte != "") ctl.setZeitNehmerVorhanden(sPunkte);
                sPunkte = getPunkte(dtBeobachtungen, dtSpiele.Rows[i]["IDNeutral"].ToString());
                if (sPunkte != "") ctl.setNeutralVorhanden(sPunkte);

                ctl.MouseDown += new MouseEventHandler(Spiel_MouseDown);
                // Direct child controls get the handler too, so a click on a label inside still
                // selects the game. Deeper nested controls do not.
                foreach (Control c in ctl.Controls) c.MouseDown += new MouseEventHandler(Spiel_MouseDown);
                flowLayoutPanel1.Controls.Add(ctl);
            }
            // The count equals the games that passed the rights check.
            lblStatus.Text = flowLayoutPanel1.Controls.Count + " Spiele";
        }

        private static string getPunkte(DataTable dtBeobachtungen, string sID)
        {
            // An empty ID means no observation exists for that position.
            if (sID == "") return "";
            // The ID is converted to a number, so it is compared numerically without quotes;
            // non-numeric text throws here.
            DataRow[] rows = dtBeobachtungen.Select("ID = " + Convert.ToInt64(sID));
            if (rows.Length == 0) return "";
            return rows[0]["GesamtPunktzahl"].ToString();
        }

        private string getGespannName(string sNr)
        {
            if (sNr == "") return "";
            DataTable dt = myMDB.getAsDataTable("SELECT Name FROM GESPANNE WHERE Nr = @Nr", new veltevikMDBParameter("@Nr", sNr));
            // An unknown number is shown alone; a known one becomes, for example, "17 Name".
            if (dt.Rows.Count == 0) return sNr;
            return sNr + " " + dt.Rows[0]["Name"];
        }

        private void Spiel_MouseDown(object sender, MouseEventArgs e)
        {
            Control c = (Control)sender;
            while (!(c is ctlAnzeigeBeobachtungen)) c = c.Parent;
            // Only one game is highlighted at a time.
            if (ctlAusgewaehlt != null) ctlAusgewaehlt.BackColor = System.Drawing.Color.Empty;
            ctlAusgewaehlt = (ctlAnzeigeBeobachtungen)c;
            ctlAusgewaehlt.BackColor = System.Drawing.Color.LightSteelBlue;
        }

        private DateTime getSpielVon()
        {
            // Callers must check ctlAusgewaehlt for null first, as both toolbar handlers do.
            return Convert.ToDateTime(((DataRow)ctlAusgewaehlt.Tag)["Spielvon"]);
        }

        private void btnGespannWaehlen_Click(object sender, EventArgs e)
        {
            if (ctlAusgewaehlt == null)
            {
                MessageBox.Show("Bitte wählen Sie zuerst ein Spiel aus.", "Gespann wählen", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            frmGespannWaehlen frm = new frmGespannWaehlen(this);
            frm.GespannTyp = "360";
            // The dialog's properties are set before init.
            frm.SpielVon = getSpielVon();
            // Ein Spiel belegt das Gespann mit Vor- und Nachbereitung rund zwei Stunden.
            frm.SpielBis = getSpielVon().AddHours(2);
            frm.FreiterminText = "Freitermine beachten";
            frm.checkKader = true;
            frm.init();
            // A cancelled dialog or an empty Gespann number changes nothing. Otherwise only the
            // displayed Gespann and the status line are updated here.
            if (frm.ShowDialog(this) == DialogResult.OK && frm.getGespannNr() != "")
            {
                ctlAusgewaehlt.setGespann(getGespannName(frm.getGespannNr()));
                lblStatus.Text = "Schiedsrichtergespann " + getGespannName(frm.getGespannNr()) + " gewählt";
            }
        }

        private void btnBeobachterAnsetzen_Click(object sender, EventArgs e)
        {
            if (ctlAusgewaehlt == null)
            {
                MessageBox.Show("Bitte wählen Sie zuerst ein Spiel aus.", "Beobachter ansetzen", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            frmBeobachterAnsetzen frm = new frmBeobachterAnsetzen(this);
            frm.SpielVon = getSpielVon();
            frm.SpielBis = getSpielVon().AddHours(2);
            frm.FreiterminText = "Freitermine beachten";
            frm.checkKader = true;
            frm.init();
            // Called after init, in this order.
            frm.ctlinit();
            if (frm.ShowDialog(this) == DialogResult.OK && frm.getGespannNr() != "")
            {
                // Only the status line is updated here.
                lblStatus.Text = "Beobachtergespann " + getGespannName(frm.getGespannNr()) + " angesetzt";
            }
        }

        private void btnLetzteBeobachtungen_Click(object sender, EventArgs e)
        {
            // Gets a rights object built from the current dtRechte.
            frmLetzteBeobachtungen frm = new frmLetzteBeobachtungen(new veltevikRechte(dtRechte));
            frm.ShowDialog(this);
        }

        private void frmBeobachter_FormClosing(object sender, FormClosingEventArgs e)
        {
            // EndEdit commits a cell still being edited into the settings tables, so Save also
            // stores that last change.
            dgvKader.EndEdit();
            dgvLigen.EndEdit();
            Properties.Settings.Default.Save();
        }
    }
}
