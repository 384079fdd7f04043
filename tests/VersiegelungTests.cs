/*
 * Tests for sealing a finished game report and sending it to a LiveResults server, by PIN and by
 * password, plus the OnlineStatus send window. Each test builds a finished report in the temp
 * folder with known PIN and password hashes. It points the static Spiel.URLAT at a local server on
 * its own port, clicks through the forms and checks the report status. It also checks the transfer
 * log and the files the server stores per key. Dialogs are handled through Fenster.Mit callbacks,
 * and the language file is copied next to the running exe before each test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using GardeLio.Spielbericht.Tools;
using GardeLio.Spielbericht.Win;
using LiveResults;
using Xunit;

namespace GardeLio.Tests
{
    public class VersiegelungTests
    {
        public VersiegelungTests()
        {
            // xUnit builds a new instance for each test, so the language file is copied before
            // every test.
            NebenExe("lang/spielbericht/Deutsch.lang");
        }

        // Das Programm liest seine Dateien neben der laufenden exe (Application.StartupPath).
        internal static void NebenExe(string sDatei)
        {
            string sZiel = Path.Combine(Application.StartupPath, sDatei);
            Directory.CreateDirectory(Path.GetDirectoryName(sZiel));
            // Copies from the test assembly's folder (CodeBase as a local path) to the test host's
            // StartupPath, overwriting any older copy.
            File.Copy(Path.Combine(Path.GetDirectoryName(new Uri(typeof(VersiegelungTests).Assembly.CodeBase).LocalPath), sDatei), sZiel, true);
        }

        static string MD5Hex(string s)
        {
            // Lowercase hex without dashes, 32 characters for an MD5 digest, as stored in the
            // signature fields.
            return BitConverter.ToString(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(s))).Replace("-", "").ToLower();
        }

        // Ein beendetes Spiel (OVR) mit den PINs 1111/2222 und den Passwörtern s1/s2, gespeichert.
        static Spiel BeendetesSpiel(string sKey)
        {
            string sDatei = Path.Combine(Path.GetTempPath(), sKey + ".sim");
            // The old file is removed so that no earlier run's content is read into the new Spiel.
            File.Delete(sDatei);
            Spiel s = new Spiel("handballat");
            s.readFromFile(sDatei);
            s.myLigaKey = sKey;
            s.myHeimMannschaft.Rows[0][1] = "TV Heim";
            s.myGastMannschaft.Rows[0][1] = "SV Gast";
            // "OVR" marks a finished but unsealed game; the seal tests expect it to change to
            // "VSG" only on success.
            s.myStatus = "OVR";
            s.myUnterschriftHeimMD5 = MD5Hex("1111");
            s.myUnterschriftGastMD5 = MD5Hex("2222");
            s.myUnterschriftS01MD5 = MD5Hex("s1");
            s.myUnterschriftS02MD5 = MD5Hex("s2");
            s.writeToFile();
            return s;
        }

        static frmPinVersiegelung PinForm(Spiel s, string sPinHeim)
        {
            frmPinVersiegelung f = new frmPinVersiegelung();
            // Init receives the report before Show; only the home PIN varies between tests, the
            // other three inputs always match the hashes set in BeendetesSpiel.
            f.Init(s);
            f.Show();
            Fenster.Setze(f, "txtPinHeim", sPinHeim);
            Fenster.Setze(f, "txtPinGast", "2222");
            Fenster.Setze(f, "txtPasswortS01", "s1");
            Fenster.Setze(f, "txtPasswortS02", "s2");
            return f;
        }

        [Fact]
        public void PinVersiegelung_PassendeEingaben_VersiegeltUndSendet()
        {
            string sOrdner = Path.Combine(Path.GetTempPath(), "liveresults_" + Guid.NewGuid().ToString("N"));
            LiveResultsServer server = new LiveResultsServer(18100, sOrdner);
            server.Start();
            // URLAT is static, so each test sets it to its own server port before creating any
            // form that sends.
            Spiel.URLAT = "http://127.0.0.1:18100/";
            try
            {
                Spiel s = BeendetesSpiel("PinTest_1");
                frmPinVersiegelung f = PinForm(s, "1111");
                Fenster.Klicke(f, "VersiegelnButton");
                f.Close();
                Assert.Equal("VSG", s.myStatus);
                Assert.True(f.bWurdeGesendet);
                // The server must store exactly the local .sim content as SIM.txt under the liga
                // key folder.
                Assert.Equal(File.ReadAllText(Path.Combine(Path.GetTempPath(), "PinTest_1.sim")), File.ReadAllText(Path.Combine(sOrdner, "PinTest_1", "SIM.txt")));
                Assert.Equal("none", File.ReadAllText(Path.Combine(sOrdner, "PinTest_1", "VELTEVIK.txt")));
            }
            finally
            {
                server.Stop();
            }
        }

        [Fact]
        public void PinVersiegelung_FalschePin_BleibtUnversiegelt()
        {
            Spiel s = BeendetesSpiel("PinTest_2");
            frmPinVersiegelung f = PinForm(s, "1112");
            // Fenster.Mit receives the message list, so the error message from a wrong PIN does
            // not block the click.
            Fenster.Mit(new List<string>(), delegate { Fenster.Klicke(f, "VersiegelnButton"); }, null);
            f.Close();
            Assert.Equal("OVR", s.myStatus);
            // 1112 does not hash to the stored value of "1111", so neither sealing nor sending
            // happens.
            Assert.False(f.bWurdeGesendet);
        }

        [Fact]
        public void OnlineStatus_SendenWiederholt_GestoppterServerGibtError()
        {
            string sOrdner = Path.Combine(Path.GetTempPath(), "liveresults_" + Guid.NewGuid().ToString("N"));
            LiveResultsServer server = new LiveResultsServer(18102, sOrdner);
            server.Start();
            Spiel.URLAT = "http://127.0.0.1:18102/";
            Spiel s = BeendetesSpiel("PinTest_3");
            s.myStatus = "VSG";
            GardeLio.Spielbericht.Win.OnlineStatus f = new GardeLio.Spielbericht.Win.OnlineStatus();
            f.Init(s);
            f.Show();
            Fenster.Klicke(f, "SendenButton");
            server.Stop();
            // One successful send leaves eight transfer log rows, indexes 0 to 7.
            Assert.Equal(8, s.myTransferLog.Rows.Count);
            Assert.Equal(GardeLio.Spielbericht.Tools.OnlineStatus.OK, s.myOnlineStatus);
            Assert.Equal("VSG", File.ReadAllText(Path.Combine(sOrdner, "PinTest_3", "STATUS.txt")));

            // The server is stopped now, so the second send fails and its first log row is index
            // 8.
            Fenster.Klicke(f, "SendenButton");
            f.Close();
            Assert.Equal(GardeLio.Spielbericht.Tools.OnlineStatus.ERROR, s.myOnlineStatus);
            Assert.StartsWith("FEHLER", s.myTransferLog.Rows[8][2].ToString());
        }

        [Fact]
        public void OnlineStatus_AntwortMitOffenerSpitzerKlammer_GibtError()
        {
            // Ein Server, der jede Meldung mit einem Text beantwortet, in dem ein "<" nicht schließt.
            HttpListener server = new HttpListener();
            server.Prefixes.Add("http://127.0.0.1:18106/");
            server.Start();
            Thread t = new Thread(delegate ()
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext ctx = server.GetContext();
                        byte[] b = Encoding.UTF8.GetBytes("Fehler: Tore < 0");
                        ctx.Response.OutputStream.Write(b, 0, b.Length);
                        ctx.Response.Close();
                    }
                }
                catch (Exception)
                {
                }
            });
            // A background thread does not keep the test process alive; closing the listener makes
            // GetContext throw, which ends the loop through the empty catch.
            t.IsBackground = true;
            t.Start();
            Spiel.URLAT = "http://127.0.0.1:18106/";
            Spiel s = BeendetesSpiel("PinTest_4");
            s.myStatus = "VSG";
            GardeLio.Spielbericht.Win.OnlineStatus f = new GardeLio.Spielbericht.Win.OnlineStatus();
            f.Init(s);
            f.Show();
            Fenster.Klicke(f, "SendenButton");
            f.Close();
            server.Close();
            Assert.Equal(GardeLio.Spielbericht.Tools.OnlineStatus.ERROR, s.myOnlineStatus);
            // The stored log text drops " < " from the reply, so "Fehler: Tore < 0" becomes
            // "Fehler: Tore0".
            Assert.Equal("Fehler: Tore0", s.myTransferLog.Rows[0][2]);
        }
        // Passwort-Versiegelung (handballat) über StartForm: ein beendetes Spiel mit geladener
        // Liga, die Sportart wie mit der Einstellung Sportart=handballat.
        static StartForm PasswortStart(string sKey)
        {
            Spiel s = BeendetesSpiel(sKey);
            // The file is written again so that StartForm reads this league number when it opens
            // the path.
            s.myLigaNr = "002010001000000000000000000000000000001";
            s.writeToFile();
            StartForm f = new StartForm(Path.Combine(Path.GetTempPath(), sKey + ".sim"), false, null);
            // The private sSportart field is set by reflection after construction and before Show.
            typeof(StartForm).GetField("sSportart", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(f, "handballat");
            f.Show();
            Spiel b = Bericht(f);
            // The channel is closed so later forms of this test do not hold it.
            b.CloseChannel();
            b.mySportArt = "handballat";
            return f;
        }

        static Spiel Bericht(StartForm f)
        {
            // Same reflection read as in the start tests, but cast to Spiel here.
            return (Spiel)typeof(StartForm).GetField("myBericht", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
        }

        // Versiegeln klicken, die Nachfrage bejahen und die Passwörter eingeben; gibt den Text von
        // frmUebertragungsKontrolle zurück, die danach aufgeht (mit vorSenden: und nach erneutem Senden).
        static string PasswortVersiegeln(StartForm f, string sPasswortS02, List<string> lMeldungen, Action vorSenden)
        {
            string sKontrolle = null;
            // The click runs inside Fenster.Mit, so every dialog it opens reaches the callback
            // below in turn.
            Fenster.Mit(lMeldungen, delegate { Fenster.Klicke(f, "btn_versiegeln"); }, delegate (Form d)
            {
                if (d is frmVersiegelnPass)
                {
                    Fenster.Setze(d, "txtPasswortS01", "s1");
                    Fenster.Setze(d, "txtPasswortS02", sPasswortS02);
                    Fenster.Klicke(d, "VersiegelnButton");
                    // The password dialog is left to its own button and is not closed here.
                    return;
                }
                if (d is frmUebertragungsKontrolle)
                {
                    sKontrolle = d.Controls.Find("StatusLabel", true)[0].Text;
                    if (vorSenden != null)
                    {
                        vorSenden();
                        Fenster.Klicke(d, "SendenButton");
                        // The status after the resend is appended after "|", so callers can split
                        // the two texts.
                        sKontrolle += "|" + d.Controls.Find("StatusLabel", true)[0].Text;
                    }
                }
                // Any other dialog, such as the confirmation or message boxes, is closed here.
                d.Close();
            });
            return sKontrolle;
        }

        [Fact]
        public void PasswortVersiegelung_FalschesPasswortNicht_RichtigeVersiegelnUndSenden()
        {
            string sOrdner = Path.Combine(Path.GetTempPath(), "liveresults_" + Guid.NewGuid().ToString("N"));
            LiveResultsServer server = new LiveResultsServer(18103, sOrdner);
            server.Start();
            Spiel.URLAT = "http://127.0.0.1:18103/";
            try
            {
                StartForm f = PasswortStart("PassTest_1");
                List<string> lMeldungen = new List<string>();
                PasswortVersiegeln(f, "falsch", lMeldungen, null);
                Assert.Equal("OVR", Bericht(f).myStatus);
                Assert.Contains("Der Bericht wurde nicht versiegelt.", lMeldungen);
                // A wrong second password must leave the status at "OVR" and send nothing, so no
                // key folder exists on the server.
                Assert.False(Directory.Exists(Path.Combine(sOrdner, "PassTest_1")));

                Assert.Contains("wurde übertragen", PasswortVersiegeln(f, "s2", lMeldungen, null));
                f.Dispose();
                // The field is still read after Dispose because reflection only reads the stored
                // reference.
                Assert.Equal("VSG", Bericht(f).myStatus);
                Assert.Equal(File.ReadAllText(Path.Combine(Path.GetTempPath(), "PassTest_1.sim")), File.ReadAllText(Path.Combine(sOrdner, "PassTest_1", "SIM.txt")));
                Assert.Equal("VSG", File.ReadAllText(Path.Combine(sOrdner, "PassTest_1", "STATUS.txt")));
            }
            finally
            {
                server.Stop();
            }
        }

        [Fact]
        public void PasswortVersiegelung_SendenFehlgeschlagen_UebertragungsKontrolleSendetErneut()
        {
            string sOrdner = Path.Combine(Path.GetTempPath(), "liveresults_" + Guid.NewGuid().ToString("N"));
            LiveResultsServer server = new LiveResultsServer(18104, sOrdner);
            // The server is constructed but not started, so the first send after sealing fails.
            Spiel.URLAT = "http://127.0.0.1:18104/";
            StartForm f = PasswortStart("PassTest_2");
            // Der Server läuft erst, wenn die Übertragungskontrolle erneut sendet.
            string sKontrolle = PasswortVersiegeln(f, "s2", new List<string>(), delegate { server.Start(); });
            server.Stop();
            f.Dispose();
            // The first status text reports the failure, the second the successful resend.
            Assert.Contains("Fehler", sKontrolle.Split('|')[0]);
            Assert.Contains("wurde übertragen", sKontrolle.Split('|')[1]);
            // The failed first send is recorded in the report text itself.
            Assert.Contains("Fehler beim versiegeln!", Bericht(f).myBericht);
            Assert.Equal("VSG", File.ReadAllText(Path.Combine(sOrdner, "PassTest_2", "STATUS.txt")));
        }
    }
}
