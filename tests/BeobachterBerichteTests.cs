/*
 * Drives each print choice of the team picker end to end and checks the numbers in the report text
 * that the engine writes. Drucke rebuilds both SQLite files from a fixed league of four teams and
 * four games, sets the weight and factor lists in the settings, selects a report in the picker by
 * reflection and clicks print. While that runs, an Application.Idle handler answers the report
 * dialog, the Mängelliste wizard and the text window, so the nested modal loops end without a
 * user. The written file is then read back into a DataTable of strings, and each test picks single
 * rows with Wert and compares cells with values worked out from SPIELE.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using WindowsApplication1;
using Xunit;

namespace GardeLio.Tests
{
    // The seven print choices of frmGespannWaehlen: each report, as the ListLabel
    // stand-in wrote it beside the program, for the teams of the grid.
    public class BeobachterBerichteTests
    {
        // Referee teams 1 (Meier/Kunz) and 2 (Huber/Roth), observer teams 3 (Schulz/Wolf) and
        // 4 (Lang/Berg); per game: referee, observer, home, guest, timekeeper, neutral points. In
        // game 002 home and guest are too far apart; game 004 lies outside the user's rights.
        const string LIGA = "001010001000000000000000000000000000";
        /// <summary>
        /// Each row gives the game number, the referee and observer team suffixes, then the home,
        /// guest, timekeeper and neutral points; a 0 means that sheet is never written.
        /// </summary>
        static readonly object[][] SPIELE = {
            new object[] { LIGA + "001", 1, 3, 80, 74, 70, 76 }, new object[] { LIGA + "002", 1, 4, 90, 40, 0, 60 },
            new object[] { LIGA + "003", 2, 3, 70, 66, 0, 72 }, new object[] { "002010001000000000000000000000000000004", 2, 4, 0, 0, 0, 10 } };
        /// <summary>
        /// Indexed like points columns 3 to 6 of SPIELE, so ARTEN[k] labels the sheet built from
        /// sp[3 + k].
        /// </summary>
        static readonly string[] ARTEN = { "VereinsbeobachtungHeim", "VereinsbeobachtungGast", "Zeitnehmersichtung", "Neutrale Beobachtung" };

        static void Sql(SQLiteConnection con, string sql, params object[] oWerte)
        {
            SQLiteCommand cmd = new SQLiteCommand(sql, con);
            for (int i = 0; i < oWerte.Length; i++) cmd.Parameters.AddWithValue("@p" + i, oWerte[i]);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Each call starts from reset settings and deleted database and report files, so no test
        /// sees rows or output left by another.
        /// </summary>
        static DataTable Drucke(string sTyp, string sWahl, string sBericht, string sLehrgangT2 = null)
        {
            WindowsApplication1.Properties.Settings.Default.Reset();
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CLIENT.db"));
            File.Delete(Path.Combine(Application.StartupPath, "data/gcbow.db"));
            string sDatei = Path.Combine(Application.StartupPath, sBericht + ".txt");
            File.Delete(sDatei);
            frmBeobachter frm = new frmBeobachter();
            // This query goes through the form's own database access before the test opens its own
            // connections to the two files.
            frm.myMDB.getAsDataTable("SELECT Nr FROM KADER");

            SQLiteConnection client = new SQLiteConnection("Data Source=" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CLIENT.db"));
            SQLiteConnection con = new SQLiteConnection("Data Source=" + Path.Combine(Application.StartupPath, "data/gcbow.db"));
            client.Open();
            con.Open();
            Sql(client, "INSERT INTO FUNKTIONEN VALUES (360, 'Schiedsrichter'), (300, 'Beobachter'); INSERT INTO KADER VALUES (5, 'Landeskader'); INSERT INTO VEREINE VALUES (1000000000, 'Verband')");
            Sql(client, "INSERT INTO GESPANNE (Nr, Name, Typ, Art) VALUES (1234560001, 'Meier/Kunz', 5, 360), (1234560002, 'Huber/Roth', 5, 360), (1234560003, 'Schulz/Wolf', 5, 300), (1234560004, 'Lang/Berg', 5, 300)");
            // The rights row gives user 1 a game-number pattern; the first league row takes LIGA +
            // "000" through @p0.
            Sql(client, "INSERT INTO Liga VALUES (@p0, 'Landesliga'), ('H', 'TV Nord'), ('G', 'SV Süd'); INSERT INTO ServerNutzerRechte VALUES (1, 12, '001010?????????????????????????????????', 2)", LIGA + "000");
            for (int i = 0; i < SPIELE.Length; i++)
            {
                object[] sp = SPIELE[i];
                object[] oIDs = new object[4];
                // The day of the month is 2 + 7 * i, written with two digits, so the games are a
                // week apart at the same hour.
                string sVon = "2024-03-" + (2 + 7 * i).ToString("00") + " 18:00:00";
                // SQLite's || joins text, so suffix 1 becomes team number 1234560001 as inserted
                // into GESPANNE.
                Sql(client, "INSERT INTO Spiele VALUES (@p0, 123456000 || @p1, 123456000 || @p2, @p3, 'H', 'G')", sp[0], sp[1], sp[2], sVon);
                for (int k = 0; k < 4; k++)
                {
                    if ((int)sp[3 + k] == 0) continue;
                    // The IDs are i * 4 + k + 1, so the neutral sheets (k = 3) of games 001, 002
                    // and 003 get 4, 8 and 12.
                    oIDs[k] = i * 4 + k + 1;
                    Sql(con, "INSERT INTO tBeobachtungen (ID, Spielnummer, BeobachterArt, GesamtPunktzahl) VALUES (@p0, @p1, @p2, @p3)", oIDs[k], sp[0], ARTEN[k], sp[3 + k]);
                }
                Sql(con, "INSERT INTO tSpieleBeobachtungen VALUES (@p0, @p1, 123456000 || @p2, NULL, 123456000 || @p3, @p4, @p5, @p6, @p7)", sp[0], sVon, sp[1], sp[2], oIDs[0], oIDs[1], oIDs[2], oIDs[3]);
            }
            // Grades hang on those neutral sheets: game 001 gets Siebenmeter 3 and Gesamteindruck
            // 4, game 002 gets 1 and game 003 gets 4.
            Sql(con, "INSERT INTO tSpieleBenotung (InfoID, Was, Punkte) VALUES (4, 'A.Siebenmeter', 3), (4, 'C.Gesamteindruck', 4), (8, 'A.Siebenmeter', 1), (12, 'A.Siebenmeter', 4)");
            client.Close();
            con.Close();

            frm.dtRechte = frm.myMDB.getAsDataTable("SELECT Art, Recht, RechtAls FROM ServerNutzerRechte WHERE Nr = 1");
            DataTable dtKader = new DataTable("Kader");
            foreach (string s in new string[] { "Nr", "HG", "Z", "N" }) dtKader.Columns.Add(s);
            // Kader 5 is the Typ of all four teams; its HG, Z and N percentages 40, 20 and 40 are
            // the weights in the expected G values.
            dtKader.Rows.Add("5", "40", "20", "40");
            WindowsApplication1.Properties.Settings.Default.ListeKader = dtKader;
            WindowsApplication1.Properties.Settings.Default.ListeLigen = new DataTable("Ligen");
            WindowsApplication1.Properties.Settings.Default.ListeLigen.Columns.Add("Liga");
            if (sLehrgangT2 != null)
            {
                WindowsApplication1.Properties.Settings.Default.ListeLehrgangFaktoren = new DataTable("Lehrgang");
                WindowsApplication1.Properties.Settings.Default.ListeLehrgangFaktoren.Columns.Add("Nr");
                WindowsApplication1.Properties.Settings.Default.ListeLehrgangFaktoren.Columns.Add("Faktor");
                // Only team 2 gets a Lehrgang factor, and only in tests that pass one.
                WindowsApplication1.Properties.Settings.Default.ListeLehrgangFaktoren.Rows.Add("1234560002", sLehrgangT2);
            }

            // As frmBeobachter opens the picker, with the type of the teams to print.
            frmGespannWaehlen f = new frmGespannWaehlen(frm);
            f.GespannTyp = sTyp;
            f.checkKader = true;
            f.init();
            // The report choice and the print button are private fields of the picker, reached by
            // reflection.
            BindingFlags bf = BindingFlags.Instance | BindingFlags.NonPublic;
            ((ToolStripComboBox)typeof(frmGespannWaehlen).GetField("toolStripComboBox1", bf).GetValue(f)).Text = sWahl;

            // The engine stand-in shows each report in a modal window titled with its file; the
            // Mängelliste wizard is started, printed once from the report dialog and closed. Only the
            // newest window is served, as a user would.
            EventHandler schliesse = delegate
            {
                // The loop runs from the end of OpenForms, which the handler treats as the newest
                // form, and it acts on at most one form per idle pass.
                for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
                {
                    Form offen = Application.OpenForms[i];
                    if (!offen.Visible) continue;
                    // Both engine methods name their window after a file ending in .txt, and
                    // closing it ends that ShowDialog call.
                    if (offen.Text.EndsWith(".txt")) offen.Close();
                    else if (offen is GardeLio.Win.ListLabel.somListLabel && !File.Exists(sDatei)) ((Button)offen.Controls["btnDrucken"]).PerformClick();
                    else if (offen is GardeLio.Win.ListLabel.somListLabel) return;
                    else if (offen is frmMaengelliste && File.Exists(sDatei)) offen.Close();
                    else if (offen is frmMaengelliste) ((Button)offen.Controls.Find("button1", true)[0]).PerformClick();
                    else continue;
                    // Reached after any action; forms that match no case fall through to
                    // "continue", so older forms are tried next.
                    return;
                }
            };
            Application.Idle += schliesse;
            ((ToolStripButton)typeof(frmGespannWaehlen).GetField("druckenToolStripButton", bf).GetValue(f)).PerformClick();
            // The click returns only after every modal window has closed, because Idle keeps
            // firing inside their message loops.
            Application.Idle -= schliesse;

            // The report file: variables, an empty line, then the rows as a table.
            string[] sZeilen = File.ReadAllLines(sDatei);
            // The search starts at index 2, after the empty line under the title, and finds the
            // empty line after the variables; with no variables, that line is index 2 itself, and
            // the header still follows it.
            int iKopf = Array.IndexOf(sZeilen, "", 2) + 1;
            DataTable dt = new DataTable();
            foreach (string s in sZeilen[iKopf].Split('\t')) dt.Columns.Add(s);
            for (int i = iKopf + 1; i < sZeilen.Length; i++) dt.Rows.Add(sZeilen[i].Split('\t'));
            return dt;
        }

        static string Wert(DataTable dt, string sFilter, string sSpalte)
        {
            DataRow[] dr = dt.Select(sFilter);
            // Fails the test unless the filter matches exactly one row.
            Assert.Single(dr);
            return dr[0][sSpalte].ToString();
        }

        /// <summary>
        /// SUMME picks the row with an empty Spiel cell, which these tests read as a team's totals
        /// line.
        /// </summary>
        const string T1 = "Gespann = 'Meier/Kunz'", T2 = "Gespann = 'Huber/Roth'", B3 = "Gespann = 'Schulz/Wolf'", B4 = "Gespann = 'Lang/Berg'", SUMME = " AND Spiel = ''";

        [Fact]
        public void KaderlisteKompakt()
        {
            DataTable dt = Drucke("360", "Kaderliste (kompakt)", "BOW_GespannListeKurz", "-47");
            // G = 77 * 40 % + 70 * 20 % + (76 + 60) / 2 * 40 %; team 2 without the game outside the
            // rights, 56 with its Lehrgang factor of -47. The places follow G as a number.
            Assert.Equal("1", Wert(dt, "Name = 'Meier/Kunz'", "Platz"));
            // Home and guest give (80 + 74) / 2 = 77; 30.8 + 14 + 27.2 = 72. The "##.00" format
            // follows the current culture, like the report.
            Assert.Equal(72.0.ToString("##.00"), Wert(dt, "Name = 'Meier/Kunz'", "G"));
            Assert.Equal("2", Wert(dt, "Name = 'Huber/Roth'", "Platz"));
            Assert.Equal(9.0.ToString("##.00"), Wert(dt, "Name = 'Huber/Roth'", "G"));
        }

        [Fact]
        public void KaderlisteDetail()
        {
            DataTable dt = Drucke("360", "Kaderliste (detail)", "BOW_GespannListeDetail");
            // Only game 001 counts for home and guest, giving 1/77; the neutral points 76 and 60
            // average to 68 over 2 games.
            Assert.Equal("1/77", Wert(dt, T1 + SUMME, "HG"));
            Assert.Equal("2/68", Wert(dt, T1 + SUMME, "N"));
            Assert.Equal("1/72", Wert(dt, T2 + SUMME, "N"));
        }

        [Fact]
        public void BeobachterProGespann()
        {
            DataTable dt = Drucke("360", "Beobachter pro Gespann", "BOW_GespannListeBeobachterProGespann");
            // Game 002 was refereed by team 1 and observed by team 4.
            Assert.Equal("Lang/Berg", Wert(dt, "Spiel = '0002'", "SBGespann"));
            Assert.Equal("Landesliga", Wert(dt, "Spiel = '0002'", "Spielklasse"));
            Assert.Equal("Schulz/Wolf (1), Lang/Berg (1)", Wert(dt, T1 + SUMME, "SBGespann"));
            Assert.Equal("2/68", Wert(dt, T1 + SUMME, "N"));
            // Team 2's game 004 lies outside the rights, so only team 3's visit in game 003
            // remains.
            Assert.Equal("Schulz/Wolf (1)", Wert(dt, T2 + SUMME, "SBGespann"));
        }

        [Fact]
        public void SchiedsrichterMatrix()
        {
            DataTable dt = Drucke("360", "Schiedsrichter Matrix", "BOW_SchiedsrichterMatrix");
            // Game 001 gives 30.8 + 14 + 30.4 = 75.2.
            Assert.Equal((77.0 * 40 / 100 + 70.0 * 20 / 100 + 76.0 * 40 / 100).ToString(), Wert(dt, T1, "Spiel 1"));
            // In game 002 only the neutral 60 counts: 60 * 40 % = 24.
            Assert.Equal((60.0 * 40 / 100).ToString(), Wert(dt, T1, "Spiel 2"));
            Assert.Equal("2", Wert(dt, T1, "A6"));
            Assert.Equal(72.0.ToString("##.00"), Wert(dt, T1, "G"));
            // Team 2 has only game 003 within the rights, so it has no second game column.
            Assert.Equal("", Wert(dt, T2, "Spiel 2"));
            Assert.Equal("1/72", Wert(dt, T2, "N"));
        }

        [Fact]
        public void Maengelliste()
        {
            DataTable dt = Drucke("360", "Mängelliste", "BOW_Maengelliste_einzeln");
            // Siebenmeter: team 1 graded 3 and 1, team 2 graded 4.
            Assert.Equal("2", Wert(dt, "GespannName = 'Meier/Kunz' AND KriteriumName = 'Siebenmeter'", "Punkte"));
            Assert.Equal("4", Wert(dt, "GespannName = 'Huber/Roth' AND KriteriumName = 'Siebenmeter'", "Punkte"));
            // the ungraded criteria leave team 1's total at Siebenmeter 2 * 2 plus Gesamteindruck 4 * 3
            Assert.Equal(16.0, double.Parse(Wert(dt, "GespannName = 'Meier/Kunz' AND KriteriumName = 'Siebenmeter'", "GesamtPunkte")));
        }

        [Fact]
        public void MaengellisteZusammen()
        {
            // Before "Start": the ten criteria still ungraded get a 2 in game 001's neutral sheet.
            EventHandler zusammen = delegate
            {
                foreach (Form offen in Application.OpenForms)
                {
                    // An unchecked radioButton2 marks a wizard this handler has not yet handled;
                    // checking it at the end makes the handler act once.
                    RadioButton rb = offen is frmMaengelliste ? (RadioButton)offen.Controls.Find("radioButton2", true)[0] : null;
                    if (rb == null || rb.Checked) continue;
                    SQLiteConnection con = new SQLiteConnection("Data Source=" + Path.Combine(Application.StartupPath, "data/gcbow.db"));
                    con.Open();
                    foreach (string s in new string[] { "A.Spielgedanke / Vorteil", "A.Stürmerfoul", "A.Progress./Strafmaß", "A.Spielen des Balles", "A.Betreten Torraum",
                        "A.Passives Spiel", "A.andere Regeln", "B.Persönlichkeit", "B.Zusammenarbeit", "B.Einflussnahme" })
                        Sql(con, "INSERT INTO tSpieleBenotung (InfoID, Was, Punkte) VALUES (4, @p0, 2)", s);
                    con.Close();
                    rb.Checked = true;
                }
            };
            // It is added before Drucke adds its own handler, so in each idle pass it runs first,
            // before the wizard's button1 (Start) is clicked.
            Application.Idle += zusammen;
            DataTable dt = Drucke("360", "Mängelliste", "BOW_Maengelliste_zusammen");
            Application.Idle -= zusammen;
            // 10 * 2 * x 2, Siebenmeter (3 + 1 + 4) / 3 * 2, Gesamteindruck 4 * 3
            Assert.Equal(40 + 16.0 / 3 + 12, double.Parse(Wert(dt, "KriteriumName = 'Stürmerfoul'", "GesamtPunkte")), 6);
        }

        [Fact]
        public void BeobachterDetail()
        {
            DataTable dt = Drucke("300", "Beobachter (detail)", "BOW_GespannListeBeobachterDetail");
            // Neutral minus the mean of home and guest: 76 - 77 and 72 - 68.
            Assert.Equal("2/" + 1.5, Wert(dt, B3 + SUMME, "Differenz"));
            // Team 4's game 004 lies outside the rights, leaving game 002's 60.
            Assert.Equal("1/60", Wert(dt, B4 + SUMME, "N"));
        }

        [Fact]
        public void BeobachterergebnisseMatrix()
        {
            DataTable dt = Drucke("300", "Beobachterergebnisse (Matrix)", "BOW_BeobachterErgebnisseMatrix");
            // The matrix shows team 3's neutral points per game: 76 in game 001 and 72 in game
            // 003.
            Assert.Equal("76", Wert(dt, B3, "Spiel 1"));
            Assert.Equal("72", Wert(dt, B3, "Spiel 2"));
            Assert.Equal("2/" + 1.5, Wert(dt, B3, "Differenz"));
            Assert.Equal(3.5.ToString(), Wert(dt, B3, "A6"));
            Assert.Equal("1/60", Wert(dt, B4, "N"));
        }
    }
}
