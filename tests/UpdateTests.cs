/*
 * Tests the update client and the error reporter end to end against local services. One is an
 * UpdateServiceStandIn that reads a semicolon-separated list file, and the other is a pyftpdlib
 * FTP server, run by python3, for the download. Each test builds its files in fresh temporary
 * folders and starts the services on its own port. It then asserts on the returned strings and the
 * files written, and stops the services in finally.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using GardeLio.Update.Service;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace GardeLio.Tests
{
    public class UpdateTests
    {
        private static string NeuerOrdner()
        {
            string s = Path.Combine(Path.GetTempPath(), "upd" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(s);
            return s;
        }

        private static Process StarteFtp(string sOrdner, int iPort)
        {
            Process p = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-m pyftpdlib -i 127.0.0.1 -p " + iPort + " -d " + sOrdner + " -u update -P geheim") { UseShellExecute = false, RedirectStandardError = true });
            p.ErrorDataReceived += delegate { };
            p.BeginErrorReadLine();
            // Waits up to 100 times 100 ms for the port, then returns the process whether or not
            // it accepted.
            for (int i = 0; i < 100; i++)
            {
                try { new TcpClient("127.0.0.1", iPort).Close(); break; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            return p;
        }

        [Fact]
        public void Update_LaedtZipVomFtpUndEntpacktIhn()
        {
            string sQuelle = NeuerOrdner(), sFtp = NeuerOrdner(), sZiel = NeuerOrdner();
            Directory.CreateDirectory(Path.Combine(sQuelle, "lang"));
            File.WriteAllText(Path.Combine(sQuelle, "demo.txt"), "neu");
            File.WriteAllText(Path.Combine(sQuelle, "lang", "Deutsch.lang"), "StartButton=Start");
            // Zips sQuelle recursively, so the archive holds demo.txt and lang/Deutsch.lang with
            // their relative paths.
            new FastZip().CreateZip(Path.Combine(sFtp, "demo.zip"), sQuelle, true, null);
            string sListe = Path.Combine(sZiel, "liste.txt");
            // The ftp line matches the server started below on port 2121 and its login. The list
            // also holds a second program line, yet init for Demo is expected to yield one row.
            File.WriteAllText(sListe, "ftp;127.0.0.1:2121;/;update;geheim\nDemo;demo.zip;demo.txt;1.0.0.0\nAnderes;x.zip;x.exe;1.0\n");
            Stubs.UpdateServiceStandIn dienst = new Stubs.UpdateServiceStandIn(sListe, NeuerOrdner());
            dienst.Start(18080);
            Process ftp = StarteFtp(sFtp, 2121);
            try
            {
                getUpdate upd = new getUpdate("");
                Assert.Equal("", upd.init("Demo", "http://127.0.0.1:18080/UpdateService.asmx", "u", "p"));
                Assert.Equal(1, upd.DVinfo.Count);
                List<string> lErfolg = new List<string>();
                // Collects the first row's ERFOLG value at every refresh, so the assertion below
                // can find installiert among the intermediate states.
                upd.myDoRefresh += delegate { if (upd.DVinfo.Count > 0) lErfolg.Add(upd.DVinfo[0]["ERFOLG"].ToString()); };
                // The target ends with a separator. The assertions expect the archive unpacked
                // there with its subfolder and demo.zip not left behind.
                Assert.Equal("das Update war erfolgreich.", upd.Update(sZiel + Path.DirectorySeparatorChar));
                Assert.Contains("installiert", lErfolg);
                Assert.Equal("neu", File.ReadAllText(Path.Combine(sZiel, "demo.txt")));
                Assert.Equal("StartButton=Start", File.ReadAllText(Path.Combine(sZiel, "lang", "Deutsch.lang")));
                Assert.False(File.Exists(Path.Combine(sZiel, "demo.zip")));
            }
            finally
            {
                ftp.Kill();
                dienst.Stop();
            }
        }

        [Fact]
        public void SendMsg_LiefertBerichtAnDienst()
        {
            string sOrdner = NeuerOrdner();
            string sListe = Path.Combine(sOrdner, "liste.txt");
            File.WriteAllText(sListe, "ftp;127.0.0.1:2121;/;update;geheim\n");
            string sBerichte = Path.Combine(sOrdner, "berichte");
            Stubs.UpdateServiceStandIn dienst = new Stubs.UpdateServiceStandIn(sListe, sBerichte);
            dienst.Start(18081);
            try
            {
                // An empty return means success. Exactly one report file is expected, holding the
                // first, third and fourth arguments joined by spaces, plus the second argument.
                string sErg = new ErrMsg().sendMsg("Absturz", "NullReferenceException in StartForm", "Spielbericht", "4711", "http://127.0.0.1:18081/UpdateService.asmx", "u", "p");
                Assert.Equal("", sErg);
                string[] aDateien = Directory.GetFiles(sBerichte);
                Assert.Single(aDateien);
                string sText = File.ReadAllText(aDateien[0]);
                Assert.Contains("Absturz Spielbericht 4711", sText);
                Assert.Contains("NullReferenceException in StartForm", sText);
            }
            finally
            {
                dienst.Stop();
            }
        }

        [Fact]
        public void SendMsg_FalscheAdresseGibtFehlerText()
        {
            // Nothing listens on 18099, so the failure is expected as text starting with FEHLER,
            // not as an exception.
            string sErg = new ErrMsg().sendMsg("Absturz", "x", "Spielbericht", "4711", "http://127.0.0.1:18099/UpdateService.asmx", "u", "p");
            Assert.StartsWith("FEHLER", sErg);
        }
    }
}
