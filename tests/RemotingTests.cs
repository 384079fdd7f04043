/*
 * Runs the report client's forms against a real remoting server seeded with one league, one game
 * tomorrow and two clubs with passes, then checks what the forms loaded. Dialoge answers the modal
 * dialogs the forms open from Application.Idle, choosing what to do from the dialog type and the
 * static counters iSchritt and iWarten. MitDialogen resets those counters before each action and
 * unhooks the handler afterwards. Other tests use Fenster.Mit instead, or call remoting objects
 * directly through Activator.GetObject.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using GardeLio.Spielbericht.Tools;
using GardeLio.Spielbericht.Win;
using GardeLio.VELTEVIK.Klassen;
using Xunit;

namespace GardeLio.Tests
{
    // startet den SQL-Server-Stand-in und den Remoting-Server GardeLio.VELTEVIK.Server (app.config mit Port und SQL-Server)
    public class VeltevikServer : SqlServerStandIn
    {
        public readonly string sHost;

        public VeltevikServer(int iSqlPort, int iPort) : base(iSqlPort)
        {
            sHost = "tcp://127.0.0.1:" + iPort + "/";
            // The server executable reads its port and SQL connection from this config file next
            // to the test binaries, so the file must exist before Starte launches the process.
            File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GardeLio.VELTEVIK.Server.exe.config"),
                "<configuration><appSettings><add key=\"Port\" value=\"" + iPort + "\" /><add key=\"SqlServer\" value=\"127.0.0.1," + iSqlPort
                + "\" /><add key=\"SqlBenutzer\" value=\"sa\" /><add key=\"SqlPasswort\" value=\"stand-in\" /></appSettings></configuration>");
            Starte("mono", "GardeLio.VELTEVIK.Server.exe", iPort);
        }
    }

    // eine Staffel mit einem Spiel morgen (Halle, Zeitnehmer, Sekretär, Aufsicht, Gespann), zwei Vereine mit Pässen
    public class RemotingServer : VeltevikServer
    {
        /// <summary>
        /// Two-digit season year. A run from July on yields the following year's digits, and a run
        /// in March yields the current year's digits.
        /// </summary>
        public static readonly string sJahr = DateTime.Now.AddYears(DateTime.Now.Month > 6 ? 1 : 0).ToString("yy");
        /// <summary>
        /// League code built from 4 digits, the season year, 27 zeros and 001000, 39 characters in
        /// all.
        /// </summary>
        public static readonly string sStaffel = "0015" + sJahr + new string('0', 27) + "001000";
        /// <summary>
        /// The game code keeps the first 36 characters and ends with game number 001. The same
        /// prefix with 101 and 102 forms the two team entries below.
        /// </summary>
        public static readonly string sSpiel = sStaffel.Substring(0, 36) + "001";

        /// <summary>
        /// Fixed SQL port 14340 and remoting port 50065. ServerJobsServer uses 14341 and 50066, so
        /// the two fixtures do not share ports.
        /// </summary>
        public RemotingServer() : base(14340, 50065)
        {
            Sql("Handball", "INSERT INTO CLIENTLIGA (Liga, Name, ART2) VALUES (@p0, 'Landesliga Nord', '')", sStaffel);
            Sql("Handball", "INSERT INTO CLIENTLIGA (Liga, Name, ART2) VALUES (@p0, 'TV Nord', '171001')", sStaffel.Substring(0, 36) + "101");
            Sql("Handball", "INSERT INTO CLIENTLIGA (Liga, Name, ART2) VALUES (@p0, 'SG Sued', '171002')", sStaffel.Substring(0, 36) + "102");
            // The game starts tomorrow at 18:00. It refers by number to hall 1, timekeeper 10,
            // secretary 11 and referee pair 5, all inserted below. The second number of each pair
            // is 1, matching the Nr1 column of the address rows.
            Sql("Handball", "INSERT INTO CLIENTSPIELE (Liga, SpielVon, Mannschaft1, Mannschaft2, Halle, ZeitNr1, ZeitNr2, SekNr1, SekNr2, Schiri) VALUES (@p0, @p1, @p2, @p3, 1, 10, 1, 11, 1, 5)",
                sSpiel, DateTime.Today.AddDays(1).AddHours(18).ToString("dd.MM.yyyy HH:mm:ss"), sStaffel.Substring(0, 36) + "101", sStaffel.Substring(0, 36) + "102");
            Sql("Handball", "INSERT INTO CLIENTHALLEN (Nr, Name, PLZORT) VALUES (1, 'Sporthalle Nord', '24103 Kiel')");
            Sql("Handball", "INSERT INTO CLIENTADRESSEN (Nr, Nr1, Name, Vorname) VALUES (10, 1, 'Uhr', 'Tina')");
            Sql("Handball", "INSERT INTO CLIENTADRESSEN (Nr, Nr1, Name, Vorname) VALUES (11, 1, 'Feder', 'Sven')");
            Sql("Handball", "INSERT INTO CLIENTADRESSEN (Nr, Nr1, Name, Vorname) VALUES (20, 1, 'Auge', 'Anna')");
            Sql("Handball", "INSERT INTO CLIENTADRESSEN (Nr, Nr1, Name, Vorname, Strasse, PLZORT, TelPriv) VALUES (30, 1, 'Pfiff', 'Paul', 'Weg 1', '24103 Kiel', '0431 1')");
            Sql("Handball", "INSERT INTO CLIENTADRESSEN (Nr, Nr1, Name, Vorname, Strasse, PLZORT, TelPriv) VALUES (31, 1, 'Pfeife', 'Petra', 'Weg 2', '24103 Kiel', '0431 2')");
            Sql("Handball", "INSERT INTO serverspielaufsicht (Liga, PersNr, PersNr1) VALUES (@p0, 20, 1)", sSpiel);
            Sql("Handball", "INSERT INTO CLIENTGESPANNE (Nr, S01nr1, S01nr2, S02nr1, S02nr2) VALUES (5, 30, 1, 31, 1)");
            // Login 171001 with password nord is user number 3, which the login test expects in
            // Config.VELTEVIKNr.
            Sql("Handball", "INSERT INTO Servernutzer (Nr, Name, Passwort, gesperrt) VALUES (3, '171001', 'nord', 0)");
            // Of club 171001's two passes, only the second has Gesperrt = 1. The pass test expects
            // exactly one player in the home squad.
            Sql("Paesse_Handball", "INSERT INTO paesse_dhb (Vereinsnr, Nr, NachName, VorName, Geburtsdatum, TrikotNr, VertragBis, Gesperrt) VALUES ('171001', 7, 'Muster', 'Max', '12.03.2000', '9', '30.06.2099', 0)");
            Sql("Paesse_Handball", "INSERT INTO paesse_dhb (Vereinsnr, Nr, NachName, VorName, Geburtsdatum, TrikotNr, VertragBis, Gesperrt) VALUES ('171001', 8, 'Gesperrt', 'Gerd', '01.01.2001', '5', '30.06.2099', 1)");
            Sql("Paesse_Handball", "INSERT INTO paesse_dhb (Vereinsnr, Nr, NachName, VorName, Geburtsdatum, TrikotNr, VertragBis, Gesperrt) VALUES ('171002', 1, 'Gast', 'Gustav', '02.02.2002', '1', '30.06.2099', 0)");
            // ein Verein, dessen zehnstellige Nummer zugleich Benutzername ist ("Spieler laden" im Kaderfenster)
            Sql("Handball", "INSERT INTO Servernutzer (Nr, Name, Passwort, gesperrt) VALUES (4, '1710030000', 'west', 0)");
            Sql("Paesse_Handball", "INSERT INTO paesse_dhb (Vereinsnr, Nr, NachName, VorName, Geburtsdatum, TrikotNr, VertragBis, Gesperrt) VALUES ('1710030000', 3, 'Karte', 'Klara', '05.05.2005', '4', '30.06.2099', 0)");
        }
    }

    public class RemotingTests : IClassFixture<RemotingServer>
    {
        /// <summary>
        /// Step counter shared by Dialoge and the tests. It is 0 before the first frmNeu or login
        /// dialog and is advanced as those dialogs are handled.
        /// </summary>
        static int iSchritt;
        /// <summary>
        /// Counts idle passes spent with the game-loading dialog open. The first pass triggers the
        /// double click, and past 500 passes the dialog is closed.
        /// </summary>
        static int iWarten;

        // füllt und bestätigt die Dialoge, die die Formulare öffnen; alle übrigen Dialoge werden geschlossen
        static void Dialoge(object sender, EventArgs e)
        {
            // Runs backwards because closing a form can remove it from Application.OpenForms.
            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
            {
                Form f = Application.OpenForms[i];
                // Only visible modal dialogs are handled, so a main form shown with Show is
                // skipped.
                if (!f.Modal || !f.Visible)
                {
                    continue;
                }
                // Setting the step to 1 on first sight means the buttons are clicked only once. It
                // also makes a later login dialog use the right password. On later idle passes
                // frmNeu reaches no branch and stays open.
                if (f is frmNeu && iSchritt == 0)
                {
                    iSchritt = 1;
                    ((Button)f.Controls.Find("btnSpieldatenLaden", true)[0]).PerformClick();
                    ((Button)f.Controls.Find("button1", true)[0]).PerformClick();
                }
                else if (f is frm_spieldatenladen)
                {
                    // Doppelklick auf die Staffel zeigt ihre Spiele; sie stehen erst im Raster, wenn es gebunden ist
                    ListBox ligen = (ListBox)f.Controls.Find("lstLigen", true)[0];
                    // OK is clicked only once the games grid has rows. Until then each idle pass
                    // either tries the double click or counts toward giving up.
                    if (((DataGridView)f.Controls.Find("dgSpiele", true)[0]).Rows.Count > 0)
                    {
                        ((Button)f.Controls.Find("btnOK", true)[0]).PerformClick();
                    }
                    else if (iWarten++ == 0 && ligen.SelectedIndex == 0)
                    {
                        // OnDoubleClick is protected, so it is invoked through reflection to raise
                        // the list box's DoubleClick handlers.
                        typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ligen, new object[] { EventArgs.Empty });
                    }
                    else if (iWarten > 500)
                    {
                        // Giving up after more than 500 idle passes keeps the test from blocking
                        // on a grid that never fills.
                        f.Close();
                    }
                }
                else if (f is frm_paesseladen && f.Controls.Find("lblVerein", true)[0].Text.StartsWith("Heim"))
                {
                    // Only the home-club dialog (label starting with Heim) is filled. The guest
                    // dialog falls through to the last branch and is closed, which the test checks
                    // as an empty guest squad.
                    DataTable dt = (DataTable)((DataGridView)f.Controls.Find("dgPaesse", true)[0]).DataSource;
                    // Selects the first pass and sets its function to TW, which the test expects
                    // to appear as the Torwart flag.
                    dt.Rows[0]["Auswahl"] = true;
                    dt.Rows[0]["Funktion"] = "TW";
                    ((Button)f.Controls.Find("btnOK", true)[0]).PerformClick();
                }
                else if (f is frm_Login)
                {
                    f.Controls.Find("txtBenutzer", true)[0].Text = "171001";
                    // The first login after a reset gets a wrong password and later ones get the
                    // right one. Example: with iSchritt 0 the text is 'falsch' and the counter
                    // becomes 1, so the next dialog gets 'nord'.
                    f.Controls.Find("txtPasswort", true)[0].Text = iSchritt++ == 0 ? "falsch" : "nord";
                    ((Button)f.Controls.Find("btnOK", true)[0]).PerformClick();
                }
                else if (!(f is frmNeu))
                {
                    // Any other modal dialog is closed. frmNeu stays open because it is the dialog
                    // the test is driving.
                    f.Close();
                }
            }
        }

        static void MitDialogen(Action a)
        {
            // Reset for every action, so each MitDialogen call starts with a wrong first login and
            // a fresh wait count.
            iSchritt = 0;
            iWarten = 0;
            Application.Idle += Dialoge;
            try
            {
                a();
            }
            finally
            {
                // Unhooked even when the action throws, so no handler keeps answering dialogs
                // during later tests.
                Application.Idle -= Dialoge;
            }
        }

        [Fact]
        public void SpieldatenLaden_frmNeuUebernimmtKopfUndSchiedsrichter()
        {
            Config.VELTEVIKBenutzername = "171001";
            frmNeu neu = new frmNeu();
            // ShowDialog returns only when frmNeu closes. Meanwhile Dialoge drives it through
            // loading game data and pressing button1.
            MitDialogen(() => neu.ShowDialog());
            neu.myBericht.CloseChannel();
            Spiel b = neu.myBericht;
            Assert.Equal(RemotingServer.sSpiel, b.myLigaNr);
            Assert.Equal("001", b.mySpielnummer);
            Assert.Equal("Landesliga Nord", b.myLigaName);
            // Row 0 of each team table holds the team, with its name in column 1 and its club
            // number in column 3. Player rows follow from row 1.
            Assert.Equal("TV Nord", b.myHeimMannschaft.Rows[0][1]);
            Assert.Equal("171002", b.myGastMannschaft.Rows[0][3]);
            Assert.Equal("Sporthalle Nord, 24103 Kiel", b.myHalle);
            Assert.Equal("Tina Uhr", b.myZeitNehmer1);
            Assert.Equal("Anna Auge", b.mySpielLeitung);
            // The first referee's text joins first name, last name, street and town with commas.
            // The second referee's phone number is expected in mySchiriTxt22.
            Assert.Equal("Paul Pfiff, Weg 1, 24103 Kiel", b.mySchiriTxt11);
            Assert.Equal("0431 2", b.mySchiriTxt22);
            Assert.Equal("18:00", b.myUm);
            // The file name is expected to end with the game number and both team names.
            Assert.EndsWith("_001_TV Nord_SG Sued.sim", neu.Dateiname);
        }

        [Fact]
        public void PaesseLaden_StartFormTraegtSpielerInHeimkaderEin()
        {
            // Ticks in the name give a fresh file per run. The file is deleted after both channels
            // are closed.
            string sDatei = Path.Combine(Path.GetTempPath(), "Paesse" + DateTime.Now.Ticks + ".sim");
            Spiel spiel = new Spiel("handball");
            spiel.myLigaNr = RemotingServer.sSpiel;
            spiel.myHeimMannschaft.Rows[0][1] = "TV Nord";
            spiel.myHeimMannschaft.Rows[0][3] = "171001";
            spiel.myGastMannschaft.Rows[0][3] = "171002";
            StartForm start = null;
            // Building the StartForm is expected to open the pass dialogs, which Dialoge answers:
            // it fills the home dialog and closes the guest one.
            MitDialogen(() => start = new StartForm(sDatei, true, spiel));
            // myBericht is private, so the report the form filled is read through reflection.
            Spiel b = (Spiel)typeof(StartForm).GetField("myBericht", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(start);
            b.CloseChannel();
            spiel.CloseChannel();
            File.Delete(sDatei);
            // The selected pass becomes row 1 with shirt number 9, the name as 'last, first' and
            // the birth date as dd.MM.yy. The code column is the club number without its first
            // three characters (001) followed by the pass number padded to three digits (007).
            Assert.Equal("9", b.myHeimMannschaft.Rows[1][0]);
            Assert.Equal("Muster, Max", b.myHeimMannschaft.Rows[1][1]);
            Assert.Equal("12.03.00", b.myHeimMannschaft.Rows[1][2]);
            Assert.Equal("001007", b.myHeimMannschaft.Rows[1][3]);
            Assert.Equal(true, b.myHeimMannschaft.Rows[1]["Torwart"]);
            Assert.Equal("", b.myHeimMannschaft.Rows[2][1].ToString());
            Assert.Equal("", b.myGastMannschaft.Rows[1][1].ToString());
        }

        [Fact]
        public void Anmeldung_FalschesPasswortAbgelehnt()
        {
            // Clearing both settings lets the first assert show that a failed login leaves
            // VELTEVIKNr empty.
            Config.VELTEVIKBenutzername = "";
            Config.VELTEVIKNr = "";
            frmMain main = new frmMain();
            main.Show();
            Button anmelden = (Button)main.Controls.Find("btnAnmelden", true)[0];
            // After MitDialogen's reset, iSchritt is 0, so the login dialog receives the wrong
            // password.
            MitDialogen(() => anmelden.PerformClick());
            Assert.Equal("", Config.VELTEVIKNr);
            // Setting iSchritt to 1 inside the action, after MitDialogen's reset, makes the dialog
            // use the right password.
            MitDialogen(() => { iSchritt = 1; anmelden.PerformClick(); });
            main.Dispose();
            Assert.Equal("171001", Config.VELTEVIKBenutzername);
            Assert.Equal("3", Config.VELTEVIKNr);
        }

        // nach einem Remoting-Aufruf wie in frmMain.btnAnmelden_Click liest die Hallenanzeige Uhr und Stand jedes Spiels
        [Fact]
        public void NachAnmeldung_HallenanzeigeLiestJedesSpiel()
        {
            // The remoting URL comes from the CRem_Rechte entry of the test assembly's own config.
            CRem_Rechte rechte = (CRem_Rechte)Activator.GetObject(typeof(CRem_Rechte), ConfigurationSettings.AppSettings["CRem_Rechte"]);
            Assert.True(rechte.isUser("171001", "nord", "Handball"));
            for (int i = 1; i <= 2; i++)
            {
                Spiel s = new Spiel("handball");
                // Each pass uses a distinct time and score (60 s with ' 1:0 ', then 120 s with '
                // 2:0 '), so values left over from the first game would fail the second.
                s.myAnzeigeSpielsekunden = 60 * i;
                s.myAnzeige.Rows[0][0] = " " + i + ":0 ";
                s.setStatistikdaten(false);
                // The display object is read from the fixed port 50050, not from the fixture's
                // remoting port.
                TimerClass.TimerClass anzeige = (TimerClass.TimerClass)Activator.GetObject(typeof(TimerClass.TimerClass), "tcp://127.0.0.1:50050/Timer");
                try
                {
                    Assert.Equal((60 * i).ToString(), anzeige.getTime());
                    Assert.Equal(" " + i + ":0 ", anzeige.sSpielstand);
                }
                finally
                {
                    // Closed even when an assert fails, before the next Spiel is created.
                    s.CloseChannel();
                }
            }
        }

        [Fact]
        public void KarteEinlesen_AnmeldungUndPaesseFuellenKader()
        {
            string sDatei = Path.Combine(Path.GetTempPath(), "Karte" + DateTime.Now.Ticks + ".sim");
            Spiel s = new Spiel("handball");
            // Reading a path that does not exist yet ties the report to sDatei. The test later
            // expects the taken-over squad to be saved in that file.
            s.readFromFile(sDatei);
            s.CloseChannel();
            s.myLigaNr = RemotingServer.sSpiel;
            // The guest club is the ten-digit number that is also a login name, so card reading
            // should prefill the login dialog with it.
            s.myGastMannschaft.Rows[0][3] = "1710030000";
            SpielerHinzufuegen f = new SpielerHinzufuegen();
            f.Init(s, 1, "G");
            f.Show();
            string sBenutzer = null;
            // Fenster.Mit answers message boxes with Yes and hands each other new window to the
            // delegate once: first the login dialog, then the pass dialog.
            Fenster.Mit(new List<string>(), delegate { ((Button)f.Controls.Find("KarteEinlesenButton", true)[0]).PerformClick(); }, delegate (Form d)
            {
                if (d is frm_Login)
                {
                    // Records the user name the form prefilled. The test expects it to be the
                    // guest club number.
                    sBenutzer = d.Controls.Find("txtBenutzer", true)[0].Text;
                    d.Controls.Find("txtPasswort", true)[0].Text = "west";
                    ((Button)d.Controls.Find("btnOK", true)[0]).PerformClick();
                }
                else
                {
                    ((DataTable)((DataGridView)d.Controls.Find("dgPaesse", true)[0]).DataSource).Rows[0]["Auswahl"] = true;
                    ((Button)d.Controls.Find("btnOK", true)[0]).PerformClick();
                }
            });
            f.Dispose();
            Assert.Equal("1710030000", sBenutzer);
            Assert.Equal("4", s.myGastMannschaft.Rows[1][0]);
            Assert.Equal("Karte, Klara", s.myGastMannschaft.Rows[1][1]);
            Assert.Equal("05.05.05", s.myGastMannschaft.Rows[1][2]);
            // The code is the club number without its first three characters (0030000) followed by
            // the pass number padded to three digits (003).
            Assert.Equal("0030000003", s.myGastMannschaft.Rows[1][3]);
            Assert.Equal("", s.myGastMannschaft.Rows[2][1].ToString());
            // die übernommenen Spieler stehen im gespeicherten Bericht
            Spiel g = new Spiel("handballat");
            // A Spiel created with another kind string reads the same file. An empty return value
            // is expected when reading succeeds.
            Assert.Equal("", g.readFromFile(sDatei));
            File.Delete(sDatei);
            Assert.Equal("Karte, Klara", g.myGastMannschaft.Rows[1][1]);
        }
    }
}
