/*
 * Tests that drive the observer forms against freshly rebuilt SQLite files and settings:
 * frmBeobachter, frmGespannWaehlen, frmBeobachterAnsetzen and frmLetzteBeobachtungen.
 * NeuerBeobachter must run first in each test. It resets the shared settings, deletes both
 * database files, builds the main form and fills the tables the other forms read. Tests set
 * controls found by name through Finde, press buttons with PerformClick and let queued messages
 * run with Application.DoEvents. Modal dialogs and message boxes are handled by Application.Idle
 * handlers. The assertions then read the grid's DataSource and its DefaultView. The settings
 * object, the two database files, files under data/ and sets/, and port 18092 are shared state
 * that each test overwrites rather than isolates.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using GardeLio.VELTEVIK.Klassen;
using WindowsApplication1;
using Xunit;

namespace GardeLio.Tests
{
    // The observer program (004): a frmBeobachter over a small client database (CLIENT.db beside
    // the tests, see App.config) and a small data/gcbow.db beside the program, which under the
    // test host is the host's folder (Application.StartupPath): the data files are copied there.
    public class BeobachterTests
    {
        /// <summary>
        /// Full game number of the one scored game; it appears in Spiele in CLIENT.db and in
        /// tBeobachtungen and tSpieleBeobachtungen in gcbow.db.
        /// </summary>
        const string SPIEL = "001010001000000000000000000000000000001";
        /// <summary>
        /// Second game number; gcbow.db gives it one neutral observation of 60 and no
        /// tSpieleBeobachtungen row, and one test also adds it to Spiele on the same day as SPIEL.
        /// </summary>
        const string SPIEL2 = "001020001000000000000000000000000000002";
        /// <summary>
        /// Read once when the class is initialized; data/gcbow.db and data/EigeneKader.xml are
        /// resolved against it.
        /// </summary>
        static string sStart = Application.StartupPath;

        /// <summary>
        /// Searches all descendants (searchAllChildren true) and takes the first match, so a
        /// missing name throws IndexOutOfRangeException and a wrong type throws
        /// InvalidCastException.
        /// </summary>
        static T Finde<T>(Control c, string sName) where T : Control
        {
            return (T)c.Controls.Find(sName, true)[0];
        }

        static void Sql(SQLiteConnection con, string sql, params object[] oWerte)
        {
            SQLiteCommand cmd = new SQLiteCommand(sql, con);
            for (int i = 0; i < oWerte.Length; i++) cmd.Parameters.AddWithValue("@p" + i, oWerte[i]);
            cmd.ExecuteNonQuery();
        }

        // Teams 1 and 2 referee (Art 360, squad 5), team 3 observes (Art 300); member of team 2 is
        // blocked on the game day; team 1 refereed a past game with home 80, guest 74, neutral 70.
        static frmBeobachter NeuerBeobachter()
        {
            // Clears ListeKader, ListeLigen and the service URL left by an earlier test before
            // anything reads them.
            WindowsApplication1.Properties.Settings.Default.Reset();
            // Both files are deleted before the form is built; the inserts below depend on the
            // tables being there once construction and the query that follows have run.
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CLIENT.db"));
            File.Delete(Path.Combine(sStart, "data/gcbow.db"));
            frmBeobachter frm = new frmBeobachter();
            // The result is discarded; the query runs through the form's own access before the
            // direct connections below open the same file.
            frm.myMDB.getAsDataTable("SELECT Nr FROM KADER");

            // Direct connection to the same CLIENT.db, used only to insert the fixture rows.
            SQLiteConnection con = new SQLiteConnection("Data Source=" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CLIENT.db"));
            con.Open();
            Sql(con, "INSERT INTO FUNKTIONEN VALUES (360, 'Schiedsrichter'), (300, 'Beobachter')");
            Sql(con, "INSERT INTO KADER VALUES (5, 'Landeskader')");
            Sql(con, "INSERT INTO VEREINE VALUES (1000000000, 'Verband')");
            Sql(con, "INSERT INTO ADRESSEN VALUES (1000000001, 7, 'Anna', 'Meier'), (1000000002, 7, 'Bert', 'Huber'), (1000000003, 7, 'Carl', 'Schulz')");
            // All three teams have Typ 5, matching squad 5; Art 360 puts teams 1 and 2 on referee
            // lists and Art 300 puts team 3 on observer lists.
            Sql(con, "INSERT INTO GESPANNE (Nr, Name, Typ, Art, S01Nr1, S01Nr2) VALUES (1234560001, 'Meier', 5, 360, 1000000001, 7), (1234560002, 'Huber', 5, 360, 1000000002, 7), (1234560003, 'Schulz', 5, 300, 1000000003, 7)");
            // The past game: team 1 in Schiri and team 3 in SBGespann, which is how the later
            // referee lists find scores for team 1.
            Sql(con, "INSERT INTO Spiele (Liga, Schiri, SBGespann, Spielvon) VALUES (@p0, 1234560001, 1234560003, @p1)", SPIEL, new DateTime(2024, 3, 2, 18, 0, 0));
            // Blocks member 1000000002 of team 2 from 00:00 to 23:59 on the day the free-date
            // tests use for their game (18:00–20:00).
            Sql(con, "INSERT INTO SRTAGE VALUES (1000000002, 7, 1, @p0, @p1)", new DateTime(2030, 5, 4, 0, 0, 0), new DateTime(2030, 5, 4, 23, 59, 0));
            Sql(con, "INSERT INTO Servernutzer VALUES (1, 'anna', 'geheim')");
            // User 1 gets rights of Art 12 and Art 0 with the same pattern, a fixed prefix
            // followed by '?' characters.
            Sql(con, "INSERT INTO ServerNutzerRechte VALUES (1, 12, '001010?????????????????????????????????', 2), (1, 0, '001010?????????????????????????????????', 2)");
            con.Close();

            con = new SQLiteConnection("Data Source=" + sStart + "/data/gcbow.db");
            con.Open();
            // Observations 1–3 score SPIEL at 80 (home club), 74 (guest club) and 70 (neutral);
            // observation 4 scores SPIEL2 at 60.
            Sql(con, "INSERT INTO tBeobachtungen (ID, Spielnummer, BeobachterArt, GesamtPunktzahl) VALUES (1, @p0, 'VereinsbeobachtungHeim', 80), (2, @p0, 'VereinsbeobachtungGast', 74), (3, @p0, 'Neutrale Beobachtung', 70), (4, @p1, 'Neutrale Beobachtung', 60)", SPIEL, SPIEL2);
            // Ties SPIEL to team 1 and observer team 3 and refers to observation IDs 1, 2 and 3;
            // the NULL columns are left empty.
            Sql(con, "INSERT INTO tSpieleBeobachtungen VALUES (@p0, '2024-03-02 18:00:00', 1234560001, NULL, 1234560003, 1, 2, NULL, 3)", SPIEL);
            con.Close();

            // Loaded from CLIENT.db after the inserts, so forms built from
            // veltevikRechte(frm.dtRechte) see both rights rows of user 1.
            frm.dtRechte = frm.myMDB.getAsDataTable("SELECT Art, Recht, RechtAls FROM ServerNutzerRechte WHERE Nr = 1");
            // Weights for squad 5: HG 50, Z 0, N 50. The home/guest average (80 + 74) / 2 = 77 and
            // the neutral 70 then give 77 * 0.5 + 70 * 0.5 = 73.5, shown as "73.50".
            DataTable dtKader = new DataTable("Kader");
            dtKader.Columns.Add("Nr");
            dtKader.Columns.Add("HG");
            dtKader.Columns.Add("Z");
            dtKader.Columns.Add("N");
            dtKader.Rows.Add("5", "50", "0", "50");
            WindowsApplication1.Properties.Settings.Default.ListeKader = dtKader;
            // An empty league list with only its Liga column, so no league starts out in the
            // evaluation.
            DataTable dtLigen = new DataTable("Ligen");
            dtLigen.Columns.Add("Liga");
            WindowsApplication1.Properties.Settings.Default.ListeLigen = dtLigen;
            return frm;
        }

        [Fact]
        public void ZipUndUnzipUeberProgram()
        {
            // The folder is deleted first, so an earlier run's output cannot satisfy the final
            // assert.
            string sOrdner = Path.Combine(Path.GetTempPath(), "beobachter_zip");
            if (Directory.Exists(sOrdner)) Directory.Delete(sOrdner, true);
            Directory.CreateDirectory(sOrdner);
            string sDatei = Path.Combine(sOrdner, "bericht.txt");
            File.WriteAllText(sDatei, "Spiel 001: 80 Punkte");

            // Calls the program's static entry point directly; the single string[] parameter is
            // wrapped in an object[] for Invoke.
            MethodInfo main = typeof(frmBeobachter).Assembly.EntryPoint;
            // First ZIP packs the report into x.zip, then UNZIP extracts it into the folder aus;
            // the read below checks the content survived the round trip.
            main.Invoke(null, new object[] { new string[] { "ZIP", Path.Combine(sOrdner, "x.zip"), sDatei } });
            main.Invoke(null, new object[] { new string[] { "UNZIP", Path.Combine(sOrdner, "x.zip"), Path.Combine(sOrdner, "aus") } });

            Assert.Equal("Spiel 001: 80 Punkte", File.ReadAllText(Path.Combine(sOrdner, "aus", "bericht.txt")));
        }

        [Fact]
        public void GespannWaehlenPunkteUndFreitermine()
        {
            frmBeobachter frm = NeuerBeobachter();
            frmGespannWaehlen f = new frmGespannWaehlen(frm);
            f.GespannTyp = "360";
            f.SpielVon = new DateTime(2030, 5, 4, 18, 0, 0);
            f.SpielBis = new DateTime(2030, 5, 4, 20, 0, 0);
            f.FreiterminText = "Freitermine beachten";
            f.checkKader = true;
            // init runs after all properties are set, so the grid is built for type 360 with the
            // game's times and the squad check on.
            f.init();

            gcGrid grid = Finde<gcGrid>(f, "gcGrid1");
            // Only teams 1 and 2 have Art 360, so exactly two rows.
            Assert.Equal(2, grid.DataSource.DefaultView.Count);
            // HG: (80 + 74) / 2 = 77 at 50 %, N: 70 at 50 %.
            Assert.Equal((77 * 0.5 + 70 * 0.5).ToString("##.00"), grid.DataSource.Select("NR = '1234560001'")[0]["G"]);

            // With both free-date boxes on, team 2 drops out because its member is blocked during
            // 18:00–20:00; team 1 remains.
            Finde<CheckBox>(f, "chkFreitermine").Checked = true;
            Finde<CheckBox>(f, "chkBeachteFreitermine").Checked = true;
            Assert.Equal(1, grid.DataSource.DefaultView.Count);
            Assert.Equal("1234560001", grid.DataSource.DefaultView[0]["NR"]);
        }

        [Fact]
        public void GespannWaehlenEigenerKaderUndVerband()
        {
            frmBeobachter frm = NeuerBeobachter();
            // The own-squad file is replaced by one squad named "Leer" with no members. The
            // original text is put back right after init, before the squad is chosen, so the
            // replaced content must already have been read by then.
            string sKader = Path.Combine(sStart, "data/EigeneKader.xml");
            string sKaderAlt = File.ReadAllText(sKader);
            File.WriteAllText(sKader, "<EigeneKader><Kader Name=\"Leer\" /></EigeneKader>");
            SQLiteConnection con = new SQLiteConnection("Data Source=" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CLIENT.db"));
            con.Open();
            // Two more clubs and a third Art 360 team, 1234010001, which the Kreis filter below is
            // expected to keep.
            Sql(con, "INSERT INTO VEREINE VALUES (1230000000, 'Bezirk 3'), (1234000000, 'Kreis 40')");
            Sql(con, "INSERT INTO GESPANNE (Nr, Name, Typ, Art, S01Nr1, S01Nr2) VALUES (1234010001, 'Lange', 5, 360, 1000000001, 7)");
            con.Close();
            frmGespannWaehlen f = new frmGespannWaehlen(frm);
            f.GespannTyp = "360";
            f.checkKader = true;
            f.init();
            File.WriteAllText(sKader, sKaderAlt);
            gcGrid grid = Finde<gcGrid>(f, "gcGrid1");
            // Three Art 360 teams: the two from the fixture plus the one inserted above.
            Assert.Equal(3, grid.DataSource.DefaultView.Count);

            // An own squad without members, with a name searched: the squad adds no condition.
            Finde<TextBox>(f, "textBox2").Text = "Meier";
            Finde<CheckBox>(f, "checkBox2").Checked = true;
            // Assigning SelectedValue makes the combo box select the matching item; the test
            // passes only if -4000 is the value of the own squad.
            Finde<ComboBox>(f, "comboBox1").SelectedValue = -4000;
            Assert.Equal(1, grid.DataSource.DefaultView.Count);

            // Kreis 40 (prefix 12340) lists only its own team.
            Finde<TextBox>(f, "textBox2").Text = "";
            Finde<CheckBox>(f, "checkBox4").Checked = true;
            Finde<ComboBox>(f, "comboBox3").SelectedValue = "1230000000";
            Finde<ComboBox>(f, "comboBox4").SelectedValue = "1234000000";
            // The other two teams fall outside the Kreis prefix, so one row remains.
            Assert.Equal(1, grid.DataSource.DefaultView.Count);
            Assert.Equal("1234010001", grid.DataSource.DefaultView[0]["NR"]);
            f.Dispose();
        }

        [Fact]
        public void BeobachterAnsetzenGibtGewaehltesGespann()
        {
            frmBeobachter frm = NeuerBeobachter();
            frmBeobachterAnsetzen f = new frmBeobachterAnsetzen(frm);
            f.SpielVon = new DateTime(2030, 5, 4, 18, 0, 0);
            f.SpielBis = new DateTime(2030, 5, 4, 20, 0, 0);
            f.FreiterminText = "Freitermine beachten";
            f.checkKader = true;
            // init and then ctlinit, both before the grid is read.
            f.init();
            f.ctlinit();
            // ShowDialog blocks until the dialog closes. This handler runs on the first idle of
            // the dialog's message loop and removes itself, so it acts only once. It selects row 0
            // and clicks button1, which must end the dialog with OK.
            EventHandler waehle = null;
            waehle = delegate
            {
                Application.Idle -= waehle;
                gcGrid grid = Finde<gcGrid>(f, "gcGrid1");
                grid.GridView.Rows[0].Selected = true;
                Finde<Button>(f, "button1").PerformClick();
            };
            Application.Idle += waehle;

            Assert.Equal(DialogResult.OK, f.ShowDialog());
            // Team 3 is the only Art 300 team, so the first row is that team.
            Assert.Equal("1234560003", f.getGespannNr());
        }

        [Fact]
        public void BeobachterAnsetzenKeineSpieleAmSelbenTag()
        {
            frmBeobachter frm = NeuerBeobachter();
            SQLiteConnection con = new SQLiteConnection("Data Source=" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CLIENT.db"));
            con.Open();
            // A second game on the same day as SPIEL, two hours later, with no teams set.
            Sql(con, "INSERT INTO Spiele (Liga, Spielvon) VALUES (@p0, @p1)", SPIEL2, new DateTime(2024, 3, 2, 20, 0, 0));
            con.Close();
            frmBeobachterAnsetzen f = new frmBeobachterAnsetzen(frm);
            f.SpielVon = new DateTime(2024, 3, 2, 20, 0, 0);
            f.SpielBis = new DateTime(2024, 3, 2, 22, 0, 0);
            f.init();
            f.ctlinit();
            gcGrid grid = Finde<gcGrid>(f, "gcGrid1");
            // Without the day filters, the single Art 300 team is listed.
            Assert.Equal(1, grid.DataSource.DefaultView.Count);

            // team 3 observes the other game of that day; the game without a team holds 0
            Finde<CheckBox>(f, "chkBeachteFreitermine").Checked = true;
            Finde<CheckBox>(f, "chkKeineSpieleSelberTag").Checked = true;
            Assert.Equal(0, grid.DataSource.DefaultView.Count);
        }

        // a name no team has, with the recursive search and the free dates on: the free-date
        // exclusion alone filters the grid
        [Fact]
        public void BeobachterAnsetzenRekursivOhneTrefferMitFreiterminen()
        {
            frmBeobachter frm = NeuerBeobachter();
            frmBeobachterAnsetzen f = new frmBeobachterAnsetzen(frm);
            f.SpielVon = new DateTime(2030, 5, 4, 18, 0, 0);
            f.SpielBis = new DateTime(2030, 5, 4, 20, 0, 0);
            f.init();
            Finde<TextBox>(f, "textBox2").Text = "Niemand";
            f.ctlinit();
            // The name text was set before ctlinit and the boxes are turned on afterwards.
            Finde<CheckBox>(f, "chkRekursiv").Checked = true;
            Finde<CheckBox>(f, "chkFreitermine").Checked = true;
            Finde<CheckBox>(f, "chkBeachteFreitermine").Checked = true;
            gcGrid grid = Finde<gcGrid>(f, "gcGrid1");
            // Of the three teams listed, team 2, whose member is blocked on the game day, is the
            // one missing; the unmatched name removes nothing.
            Assert.Equal(2, grid.DataSource.DefaultView.Count);
            Assert.Equal(0, grid.DataSource.Select("NR = '1234560002'").Length);
        }

        [Fact]
        public void LetzteBeobachtungenNurMitRecht()
        {
            frmBeobachter frm = NeuerBeobachter();
            frmLetzteBeobachtungen f = new frmLetzteBeobachtungen(new veltevikRechte(frm.dtRechte));
            // The grid is filled when the form is shown; its DataSource is kept and still read
            // after Close.
            f.Show();
            DataTable dt = Finde<gcGrid>(f, "gcGrid1").DataSource;
            f.Close();

            // Observations 1–3 of SPIEL are listed and observation 4 of SPIEL2 is not.
            Assert.Equal(3, dt.DefaultView.Count);
            // Each row shows the game number as the short text "001", not the full 39-character
            // number.
            foreach (DataRowView drv in dt.DefaultView) Assert.Equal("001", drv["Spielnummer"]);
        }

        [Fact]
        public void GewaehltesSpielBehaeltPunkte()
        {
            frmBeobachter frm = NeuerBeobachter();
            // The form must be shown so that selecting a tree node raises the events that fill the
            // display control.
            frm.Show();
            TreeView tv = Finde<gcLigaStruktur>(frm, "gcLigaStruktur1").treeView1;
            // Adds a node keyed by SPIEL with text "001" and selects it; the control then shows
            // that game's scores.
            tv.SelectedNode = tv.Nodes.Add(SPIEL, "001");
            ctlAnzeigeBeobachtungen ctl = Finde<ctlAnzeigeBeobachtungen>(frm, "ctlAnzeigeBeobachtungen");
            Label lblHeim = Finde<Label>(ctl, "lblHeim");
            System.Drawing.Point p = lblHeim.Location;
            // OnMouseDown is protected, so it is called through reflection: a left-button press at
            // (5, 5) on label1.
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Finde<Label>(ctl, "label1"), new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
            Application.DoEvents();
            // After the press, the home label must still be visible, show the home club score 80
            // and keep its earlier location.
            Assert.True(lblHeim.Visible);
            Assert.Equal("80", lblHeim.Text);
            Assert.Equal(p, lblHeim.Location);
            frm.Close();
        }

        [Fact]
        public void GespannWaehlenZeigtGespeicherteBreiteWieder()
        {
            frmBeobachter frm = NeuerBeobachter();
            // Relative path, resolved against the current directory; deleting it makes the first
            // pass start with default widths.
            File.Delete("sets/gespanne_grid.set");
            // Pass 0 sets the Name column to 200 and clicks button2; pass 1 opens a new form and
            // expects that width to have been stored and restored.
            for (int i = 0; i < 2; i++)
            {
                // As frmBeobachter opens it: the constructor's init(), then init() again with the game's values.
                frmGespannWaehlen f = new frmGespannWaehlen(frm);
                f.GespannTyp = "360";
                f.init();
                f.Show();
                DataGridView dgv = Finde<gcGrid>(f, "gcGrid1").GridView;
                if (i == 1) Assert.Equal(200, dgv.Columns["Name"].Width);
                dgv.Columns["Name"].Width = 200;
                Finde<Button>(f, "button2").PerformClick();
            }
        }

        [Fact]
        public void GespannWaehlenLehrgangMitEnter()
        {
            frmBeobachter frm = NeuerBeobachter();
            frmGespannWaehlen f = new frmGespannWaehlen(frm);
            f.GespannTyp = "360";
            f.checkKader = true;
            f.init();
            f.Show();
            DataGridView dgv = Finde<gcGrid>(f, "gcGrid1").GridView;
            // The entries "5" and "3" are accepted as factors; "abc" is rejected and leaves the
            // previous factor 5.
            string[] sEingaben = { "5", "abc", "3" };
            int[] iFaktoren = { 5, 5, 3 };
            for (int i = 0; i < sEingaben.Length; i++)
            {
                // The last one with free dates: the grid then shows a filtered copy.
                if (i == 2) Finde<CheckBox>(f, "chkBeachteFreitermine").Checked = true;
                // The row is found by NR on every pass, because with free dates on the grid shows
                // a different table.
                foreach (DataGridViewRow r in dgv.Rows) if (r.Cells["NR"].Value.ToString() == "1234560001") dgv.CurrentCell = r.Cells["Lehrgang"];
                dgv.BeginEdit(true);
                dgv.EditingControl.Text = sEingaben[i];
                // ProcessDialogKey is non-public; sending Enter through it commits the edit as the
                // keyboard would.
                typeof(DataGridView).GetMethod("ProcessDialogKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dgv, new object[] { Keys.Enter });
                Application.DoEvents();
                // DataSource is read again each pass, because after the free-date switch it is no
                // longer the table from the earlier passes.
                DataRow dr = Finde<gcGrid>(f, "gcGrid1").DataSource.Select("NR = '1234560001'")[0];
                // 77 * 50 % + 70 * 50 % with the factor 5 taken as -5; "abc" leaves it.
                Assert.Equal((77 * 0.5 + 70 * 0.5 - iFaktoren[i]).ToString("##.00"), dr["G"]);
            }
            // Enter in the grid must not close the form.
            Assert.True(f.Visible);
            f.Close();
        }

        [Fact]
        public void LigaDerAuswertungHinzugefuegtUndNurIhreSpieleGezaehlt()
        {
            const string OBERLIGA = "001010001000000000000000000000000000000";
            string sDaten = Path.GetTempFileName();
            // Three league lines in the form Liga;number;name, read by the local SOAP service
            // started below.
            File.WriteAllText(sDaten, "Liga;001010000000000000000000000000000000000;Deutschland\nLiga;" + OBERLIGA + ";Oberliga Nord\nLiga;001010002000000000000000000000000000000;Oberliga Süd\n");
            Stubs.SoapServiceStandIn dienst = new Stubs.SoapServiceStandIn(sDaten);
            dienst.Start(18092);
            frmBeobachter frm = NeuerBeobachter();
            // Set after NeuerBeobachter, because that method resets all settings, including this
            // URL.
            WindowsApplication1.Properties.Settings.Default["GardeLio_lanviVan_veltevikData"] = "http://127.0.0.1:18092/veltevikData.asmx";
            // Team 1 also refereed a game in the Oberliga Süd, observed with 40 points each.
            const string SPIEL_SUED = "001010002000000000000000000000000000001";
            SQLiteConnection con = new SQLiteConnection("Data Source=" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CLIENT.db"));
            con.Open();
            Sql(con, "INSERT INTO Spiele (Liga, Schiri, SBGespann, Spielvon) VALUES (@p0, 1234560001, 1234560003, @p1)", SPIEL_SUED, new DateTime(2024, 3, 9, 18, 0, 0));
            con.Close();
            con = new SQLiteConnection("Data Source=" + sStart + "/data/gcbow.db");
            con.Open();
            // Observations 5–7 score the second league's game at 40 each, a value that would lower
            // team 1's result if it were counted.
            Sql(con, "INSERT INTO tBeobachtungen (ID, Spielnummer, BeobachterArt, GesamtPunktzahl) VALUES (5, @p0, 'VereinsbeobachtungHeim', 40), (6, @p0, 'VereinsbeobachtungGast', 40), (7, @p0, 'Neutrale Beobachtung', 40)", SPIEL_SUED);
            con.Close();

            // Log-in shows the league tree; a message about its loading is closed.
            EventHandler schliesse = delegate
            {
                // OpenForms is copied first, because closing a form changes the collection while
                // it is being enumerated.
                foreach (Form m in new System.Collections.ArrayList(Application.OpenForms)) if (m != frm && m.Modal) m.Close();
            };
            frm.Show();
            Finde<TextBox>(frm, "txtBenutzer").Text = "anna";
            Finde<TextBox>(frm, "txtPasswort").Text = "geheim";
            // The handler is attached only for the login click and removed in finally, so later
            // modal forms in this test are not closed.
            Application.Idle += schliesse;
            try
            {
                Finde<Button>(frm, "btnAnmelden").PerformClick();
            }
            finally
            {
                Application.Idle -= schliesse;
            }
            TreeView tv = Finde<gcLigaStruktur>(frm, "gcLigaStruktur1").treeView1;
            // The league node is found by its key; the service is stopped only after the tree has
            // loaded.
            tv.SelectedNode = tv.Nodes.Find(OBERLIGA, true)[0];
            dienst.Stop();
            // Switches to the third tab before clicking the button that adds the selected league
            // to the evaluation.
            Finde<TabControl>(frm, "tabControl1").SelectedIndex = 2;
            Finde<Button>(frm, "btnLigaHinzufuegen").PerformClick();
            Application.DoEvents();
            DataGridView dgvLigen = Finde<DataGridView>(frm, "dgvLigen");
            Assert.Equal(1, dgvLigen.Rows.Count);
            // The added row holds the full league number taken from the selected node.
            Assert.Equal(OBERLIGA, dgvLigen.Rows[0].Cells["Liga"].Value);

            frmGespannWaehlen f = new frmGespannWaehlen(frm);
            f.GespannTyp = "360";
            f.checkKader = true;
            f.init();
            // Only the game in the added league counts, so team 1 stays at 73.50 and the 40-point
            // game in the other league is left out.
            Assert.Equal((77 * 0.5 + 70 * 0.5).ToString("##.00"), Finde<gcGrid>(f, "gcGrid1").DataSource.Select("NR = '1234560001'")[0]["G"]);
            frm.Dispose();
        }

        /// <summary>
        /// One entry per column as name:DisplayIndex:Width:Visible; sorting makes the string
        /// independent of the order in which the columns are enumerated.
        /// </summary>
        static string Anordnung(DataGridView dgv)
        {
            System.Collections.Generic.List<string> l = new System.Collections.Generic.List<string>();
            foreach (DataGridViewColumn col in dgv.Columns) l.Add(col.Name + ":" + col.DisplayIndex + ":" + col.Width + ":" + col.Visible);
            l.Sort();
            return string.Join(" ", l);
        }

        [Fact]
        public void GridBehaeltSpaltenanordnung()
        {
            frmBeobachter frm = NeuerBeobachter();
            // Deleting the layout file first means the second form can only get the changed layout
            // from what the first form saved.
            File.Delete("sets/lb23862.set");
            frmLetzteBeobachtungen f = new frmLetzteBeobachtungen(new veltevikRechte(frm.dtRechte));
            f.Show();
            DataGridView dgv = Finde<gcGrid>(f, "gcGrid1").GridView;
            dgv.Columns["GesamtPunktzahl"].DisplayIndex = 0;
            dgv.Columns["ID"].Width = 123;
            dgv.Columns["Heimverein"].Visible = false;
            string sVorher = Anordnung(dgv);
            f.Close();

            f = new frmLetzteBeobachtungen(new veltevikRechte(frm.dtRechte));
            f.Show();
            // Every column's position, width and visibility must match the first form's.
            Assert.Equal(sVorher, Anordnung(Finde<gcGrid>(f, "gcGrid1").GridView));
            f.Close();
        }

        [Fact]
        public void AnmeldungMitBenutzerZeigtSpieleDerLiga()
        {
            frmBeobachter frm = NeuerBeobachter();
            // der Benutzer mit seinem Recht Art 12, wie README ihn anlegt
            SQLiteConnection con = new SQLiteConnection("Data Source=" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CLIENT.db"));
            con.Open();
            Sql(con, "INSERT INTO Servernutzer VALUES (2, @p0, @p1)", "pruefer", "geheim");
            // User 2's right is Art 12 with "001010" followed by 33 '?', 39 characters in all like
            // the game numbers.
            Sql(con, "INSERT INTO ServerNutzerRechte VALUES (2, 12, @p0, 2)", "001010" + new string('?', 33));
            con.Close();
            string sDaten = Path.GetTempFileName();
            // Two league lines; "Deutschland" is the node expected to be selected after login.
            File.WriteAllText(sDaten, "Liga;001010000000000000000000000000000000000;Deutschland\nLiga;001010001000000000000000000000000000000;Bundesliga\n");
            Stubs.SoapServiceStandIn dienst = new Stubs.SoapServiceStandIn(sDaten);
            dienst.Start(18092);
            WindowsApplication1.Properties.Settings.Default["GardeLio_lanviVan_veltevikData"] = "http://127.0.0.1:18092/veltevikData.asmx";
            List<string> lMeldungen = new List<string>();
            try
            {
                frm.Show();
                Finde<TextBox>(frm, "txtBenutzer").Text = "pruefer";
                Finde<TextBox>(frm, "txtPasswort").Text = "falsch";
                // The wrong password shows one message, which Fenster.Mit collects into lMeldungen
                // instead of leaving it open.
                Fenster.Mit(lMeldungen, delegate { Finde<Button>(frm, "btnAnmelden").PerformClick(); }, null);
                // After the failed login no game panels have been added.
                Assert.Empty(Finde<FlowLayoutPanel>(frm, "flowLayoutPanel1").Controls);
                Finde<TextBox>(frm, "txtPasswort").Text = "geheim";
                Fenster.Mit(lMeldungen, delegate { Finde<Button>(frm, "btnAnmelden").PerformClick(); }, null);
            }
            finally
            {
                // The service is stopped even when a login step throws, so port 18092 is free for
                // the next test.
                dienst.Stop();
            }
            // Only the failed login produced a message; the successful one added none.
            Assert.Equal(new string[] { "Benutzername oder Passwort ist falsch." }, lMeldungen);
            Assert.Equal("Deutschland", Finde<gcLigaStruktur>(frm, "gcLigaStruktur1").treeView1.SelectedNode.Text);
            Control.ControlCollection spiele = Finde<FlowLayoutPanel>(frm, "flowLayoutPanel1").Controls;
            Assert.Single(spiele);
            // The one game panel is SPIEL: its label starts with the short number and the game's
            // start time.
            Assert.StartsWith("001   02.03.2024 18:00", Finde<Label>(spiele[0], "label1").Text);
            frm.Close();
        }
    }
}
