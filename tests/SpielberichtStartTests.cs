/*
 * Tests opening a game report in StartForm: new games through frmNeu, saved and sealed reports, an
 * old file layout, and files that are not reports. They also cover the error-report window and a
 * full program start with its update check. The tests drive the real forms: an Application.Idle
 * handler or the Fenster.Mit callback answers each dialog that pops up while a constructor or
 * ShowDialog runs. The loaded Spiel is read from StartForm's private myBericht field by
 * reflection. CloseChannel is called on it before files are deleted and the next test begins.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using GardeLio.Spielbericht.Tools;
using GardeLio.Spielbericht.Win;
using Xunit;

namespace GardeLio.Tests
{
    public class SpielberichtStartTests
    {
        private static string SpielberichtOrdner
        {
            // Resolves to a Spielbericht folder under the user's Personal (Documents) folder; the
            // new-game tests expect their .sim files there, not in the temp folder.
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Spielbericht"); }
        }

        // Schließt jeden Dialog, den ein Konstruktor öffnet; frmNeu wird vorher ausgefüllt.
        private static void DialogeSchliessen(object sender, EventArgs e)
        {
            // Walks OpenForms from the end because clicking or closing a form removes it from the
            // collection, which would shift the remaining indexes of a forward loop.
            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
            {
                Form f = Application.OpenForms[i];
                if (f is frmNeu)
                {
                    // These three values give the file name the first test expects: liga, home and
                    // guest joined by underscores plus ".sim", i.e. "Testliga_TV Nord_SG
                    // Sued.sim".
                    f.Controls.Find("txtLigaName", true)[0].Text = "Testliga";
                    f.Controls.Find("txtHeim", true)[0].Text = "TV Nord";
                    f.Controls.Find("txtGast", true)[0].Text = "SG Sued";
                    ((Button)f.Controls.Find("button1", true)[0]).PerformClick();
                }
                else if (f.Modal)
                {
                    f.Close();
                }
            }
        }

        private static object Bericht(StartForm f)
        {
            // Reads the private instance field myBericht by reflection; callers cast the result to
            // Spiel.
            return typeof(StartForm).GetField("myBericht", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
        }

        // Öffnet sDatei in StartForm, wie "Spiel öffnen"; Meldungen und Dialoge wie bei Fenster.Mit.
        private static StartForm Oeffne(string sDatei, List<string> lMeldungen, Action<Form> bediene)
        {
            // The form is built inside the delegate, so it is captured through this local and is
            // still null if Fenster.Mit never runs the delegate.
            StartForm start = null;
            Fenster.Mit(lMeldungen, delegate { start = new StartForm(sDatei, false, null); }, bediene);
            return start;
        }

        [Fact]
        public void NeuesSpiel_frmNeuUndStartForm_schreibenSimMitKopf()
        {
            // Idle fires inside the modal loop of ShowDialog and inside dialogs opened by the
            // StartForm constructor, so the handler can fill and close them; it is removed in
            // finally so later tests are not affected.
            Application.Idle += DialogeSchliessen;
            try
            {
                string sDatei = Path.Combine(SpielberichtOrdner, "Testliga_TV Nord_SG Sued.sim");
                // Deleting first makes sure the file read below was written by this run and not
                // left over from an earlier one.
                File.Delete(sDatei);
                frmNeu neu = new frmNeu();
                neu.ShowDialog();
                Assert.Equal("Testliga_TV Nord_SG Sued.sim", neu.Dateiname);
                // Passing true and neu.myBericht makes StartForm start from the header entered in
                // frmNeu instead of reading an existing report.
                StartForm start = new StartForm(neu.Dateiname, true, neu.myBericht);
                // Lines are read before deleting the file; line index 1 holds the league name,
                // while the team names only need to appear somewhere.
                string[] sZeilen = File.ReadAllLines(sDatei);
                File.Delete(sDatei);
                ((Spiel)Bericht(start)).CloseChannel();
                Assert.False(start.IsDisposed);
                Assert.Equal("Testliga", sZeilen[1]);
                Assert.Contains("TV Nord", sZeilen);
                Assert.Contains("SG Sued", sZeilen);
            }
            finally
            {
                Application.Idle -= DialogeSchliessen;
            }
        }

        [Fact]
        public void GespeichertesSpiel_inStartFormGeoeffnet()
        {
            // Ticks in the name gives each run its own temp file, so parallel or repeated runs do
            // not collide.
            string sDatei = Path.Combine(Path.GetTempPath(), "Spiel" + DateTime.Now.Ticks + ".sim");
            Spiel alt = new Spiel("handballat");
            alt.readFromFile(sDatei);
            alt.myLigaName = "Landesliga";
            alt.myHalle = "Sporthalle Mitte";
            // Row 0, column 1 of the home team table is used here as the home team name cell.
            alt.myHeimMannschaft.Rows[0][1] = "TV Nord";
            // Ein Bericht, der mit einer leeren Zeile beginnt.
            alt.myBericht = "\r\nZweite Zeile";
            alt.myEinspruchDurch = "H";
            alt.writeToFile();
            alt.Dispose();

            List<string> lMeldungen = new List<string>();
            StartForm start = Oeffne(sDatei, lMeldungen, null);
            // An empty message list shows that a current-format report opens without any warning
            // box.
            Assert.Empty(lMeldungen);
            Spiel geladen = (Spiel)Bericht(start);
            geladen.CloseChannel();
            File.Delete(sDatei);
            Assert.False(start.IsDisposed);
            Assert.Equal("Landesliga", geladen.myLigaName);
            Assert.Equal("Sporthalle Mitte", geladen.myHalle);
            Assert.Equal("TV Nord", geladen.myHeimMannschaft.Rows[0][1]);
            // The report must keep its leading CRLF exactly, so a reader that trims or skips empty
            // lines would fail here.
            Assert.Equal("\r\nZweite Zeile", geladen.myBericht);
            Assert.Equal("H", geladen.myEinspruchDurch);
            // An unsealed report shows "Spiel zeigen" on this button; the sealed case below
            // expects "Bericht senden" instead.
            Assert.Equal("Spiel zeigen", start.Controls.Find("SpielzeigenButton", true)[0].Text);
        }

        [Fact]
        public void VersiegeltesSpiel_StartFormBietetSendenAn()
        {
            string sDatei = Path.Combine(Path.GetTempPath(), "Spiel" + DateTime.Now.Ticks + ".sim");
            Spiel alt = new Spiel("handballat");
            alt.readFromFile(sDatei);
            // Status "VSG" is the sealed state; opening such a file shows an info dialog, and the
            // callback below captures its text and closes it.
            alt.myStatus = "VSG";
            alt.writeToFile();
            alt.Dispose();

            string sHinweis = null;
            StartForm start = Oeffne(sDatei, new List<string>(), delegate (Form d)
            {
                sHinweis = d.Controls.Find("lblText", true)[0].Text;
                d.Close();
            });
            ((Spiel)Bericht(start)).CloseChannel();
            File.Delete(sDatei);
            Assert.Equal("Der Bericht ist versiegelt und kann nicht mehr geändert werden.", sHinweis);
            Assert.Equal("Bericht senden", start.Controls.Find("SpielzeigenButton", true)[0].Text);
            // Editing is disabled for a sealed report, while the main button switches to sending.
            Assert.False(start.Controls.Find("BerichtBearbeitenButton", true)[0].Enabled);
        }

        [Fact]
        public void AltesFormat_v106_wirdGelesen()
        {
            // Aufbau v1.06: Schlüssel, Kopf, je 21 Zeilen Heim/Gast, Torfolge, Ereignisse, Bericht,
            // dann in Zeile 473 die Version.
            string[] sZeilen = new string[480];
            // All other lines are empty strings, so only the three marked fields and the version
            // line carry content.
            for (int i = 0; i < sZeilen.Length; i++) sZeilen[i] = "";
            sZeilen[0] = "Altspiel";
            sZeilen[1] = "Altliga";
            sZeilen[47] = "Meier, Max";
            // Index 472 is the 473rd line, matching the version position described above.
            sZeilen[472] = "v1.06";
            string sDatei = Path.Combine(Path.GetTempPath(), "Alt" + DateTime.Now.Ticks + ".sim");
            // Encoding.Default writes with the system ANSI code page, as the old format expects.
            File.WriteAllLines(sDatei, sZeilen, Encoding.Default);

            List<string> lMeldungen = new List<string>();
            StartForm start = Oeffne(sDatei, lMeldungen, delegate (Form d) { d.Close(); });
            File.Delete(sDatei);
            // Exactly one message is expected, the conversion notice; the callback closes any
            // dialog that appears.
            Assert.Equal(new string[] { "Altes Format! Datei muss konvertiert werden!" }, lMeldungen);
            Spiel geladen = (Spiel)Bericht(start);
            geladen.CloseChannel();
            Assert.Equal("Altliga", geladen.myLigaName);
            // Line index 47 ends up in home team row 1, column 1, showing where the player block
            // starts in the old layout.
            Assert.Equal("Meier, Max", geladen.myHeimMannschaft.Rows[1][1]);
        }

        [Fact]
        public void NeuesSpiel_mitNamenEinesVorhandenenBerichts_oeffnetIhnMitKopf()
        {
            // Same name as the one frmNeu builds from the values DialogeSchliessen enters, so the
            // new-game path meets an existing file.
            string sDatei = Path.Combine(SpielberichtOrdner, "Testliga_TV Nord_SG Sued.sim");
            File.Delete(sDatei);
            Spiel alt = new Spiel("handballat");
            alt.readFromFile(sDatei);
            alt.myHalle = "Sporthalle Mitte";
            // Hall and myHalb are the header values that must survive, which proves the existing
            // report was opened and not overwritten.
            alt.myHalb = 25;
            alt.writeToFile();
            alt.Dispose();

            // frmMain must be shown so its btnNeu can be clicked; the idle handler then fills
            // frmNeu during that click.
            frmMain main = new frmMain();
            main.Show();
            Application.Idle += DialogeSchliessen;
            try
            {
                ((Button)main.Controls.Find("btnNeu", true)[0]).PerformClick();
            }
            finally
            {
                Application.Idle -= DialogeSchliessen;
                main.Close();
            }
            // A fresh Spiel reads the file back independently of any form state.
            Spiel geladen = new Spiel("handballat");
            geladen.readFromFile(sDatei);
            File.Delete(sDatei);
            Assert.Equal("Sporthalle Mitte", geladen.myHalle);
            Assert.Equal(25, geladen.myHalb);
        }

        [Fact]
        public void Spieloeffnen_DateiIstKeinBericht_MeldungUndPortFrei()
        {
            string sDatei = Path.Combine(Path.GetTempPath(), "Binaer" + DateTime.Now.Ticks + ".sim");
            byte[] bDaten = new byte[4096];
            // The fixed seed 17 makes the random content the same on every run.
            new Random(17).NextBytes(bDaten);
            File.WriteAllBytes(sDatei, bDaten);
            StartForm start;
            Application.Idle += DialogeSchliessen;
            try
            {
                // DialogeSchliessen closes the error message the constructor shows; the form then
                // disposes itself, as asserted below.
                start = new StartForm(sDatei, false, null);
            }
            finally
            {
                Application.Idle -= DialogeSchliessen;
                File.Delete(sDatei);
            }
            Assert.True(start.IsDisposed);

            // Das nächste Spiel bekommt den Port der Hallenanzeige.
            Spiel naechstes = new Spiel("handball");
            naechstes.CloseChannel();
            // A non-null rm_Timer on a new Spiel shows it could set up its channel after the
            // failed open.
            Assert.NotNull(naechstes.rm_Timer);
        }

        [Fact]
        public void Programmfehler_zeigtFehlerbericht()
        {
            // The user name is set so the report window can show it; it is reset in finally for
            // other tests.
            Config.VELTEVIKBenutzername = "Pruefer";
            string sText = "";
            EventHandler lesen = delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f is frmFehlerbericht)
                    {
                        // Both texts are joined with "|" so one string can be checked for the
                        // exception message and the user name.
                        sText = f.Controls.Find("txtFehler", true)[0].Text + "|" + f.Controls.Find("lblBenutzer", true)[0].Text;
                        f.Close();
                        break;
                    }
                }
            };
            Application.Idle += lesen;
            try
            {
                // Program and its private static ThreadException handler are reached by reflection
                // and invoked directly with a null sender.
                MethodInfo handler = typeof(frmMain).Assembly.GetType("GardeLio.Spielbericht.Win.Program").GetMethod("Application_ThreadException", BindingFlags.NonPublic | BindingFlags.Static);
                handler.Invoke(null, new object[] { null, new ThreadExceptionEventArgs(new Exception("Benutzer meldet Fehler")) });
            }
            finally
            {
                Application.Idle -= lesen;
                Config.VELTEVIKBenutzername = "";
            }
            Assert.Contains("Benutzer meldet Fehler", sText);
            Assert.Contains("Pruefer", sText);
        }
        // Program.Main bis frmMain steht, in einem eigenen Thread wie in einem eigenen Prozess (mit
        // dem Thread endet Programs Mutex); gibt die Meldungen zurück, die dabei aufgingen.
        private static List<string> Starte()
        {
            List<string> lMeldungen = new List<string>();
            Thread t = new Thread(delegate ()
            {
                Fenster.Mit(lMeldungen, delegate { typeof(frmMain).Assembly.EntryPoint.Invoke(null, null); }, delegate (Form f)
                {
                    if (f is frmMain)
                    {
                        // Recording "frmMain" in the same list shows the main window appeared
                        // after any start-up messages.
                        lMeldungen.Add("frmMain");
                    }
                    f.Close();
                });
            });
            // WinForms forms and the message loop need a single-threaded apartment.
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            // Join waits until Main returns, i.e. until the callback has closed frmMain and the
            // program has ended.
            t.Join();
            return lMeldungen;
        }

        [Fact]
        public void UpdatePruefungBeimStart_NeueVersionGemeldet_OhneServerOfflineMeldungUndStart()
        {
            HttpListener server = new HttpListener();
            server.Prefixes.Add("http://127.0.0.1:18105/");
            server.Start();
            server.BeginGetContext(delegate (IAsyncResult ar)
            {
                HttpListenerContext c = server.EndGetContext(ar);
                byte[] b = Encoding.ASCII.GetBytes("99.0.0.0\r\n");
                c.Response.OutputStream.Write(b, 0, b.Length);
                c.Response.Close();
            }, null);
            List<string> lMeldungen;
            try
            {
                lMeldungen = Starte();
            }
            finally
            {
                // The listener is closed before the second Starte, so that start finds no server
                // and must report the offline message.
                server.Close();
            }
            Assert.Equal(new string[] { "Eine neue Version (99.0.0.0) ist verfügbar.", "frmMain" }, lMeldungen);
            Assert.Equal(new string[] { "Update nicht möglich, da keine Internetverbindung besteht.", "frmMain" }, Starte());
        }
    }
}
