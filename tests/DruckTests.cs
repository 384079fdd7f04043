/*
 * Tests printing of a game report. Every test builds the same game with SpielMitToren. One test
 * runs the Print class's doPrint through reflection on its own thread, waits for the esb.txt
 * report it writes, stops the print module that run started, and checks the text. The other tests
 * render BerichtsVorschau's PrintDocument into bitmaps through SeitenController and check the
 * pages and the spacing of the printed lines.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GardeLio.Spielbericht.Tools;
using GardeLio.Spielbericht.Win;
using Xunit;

namespace GardeLio.Tests
{
    public class DruckTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so these calls run before every test.
        /// </summary>
        public DruckTests()
        {
            VersiegelungTests.NebenExe("lang/spielbericht/Deutsch.lang");
            VersiegelungTests.NebenExe("GardeLio.Win.ListLabel.exe");
        }

        // Ein Spiel mit Kopf, je einem Spieler und zwei Toren.
        static Spiel SpielMitToren()
        {
            // Fixed path, deleted first so each call starts with no file there rather than one
            // left by an earlier test.
            string sDatei = Path.Combine(Path.GetTempPath(), "DruckTest.sim");
            File.Delete(sDatei);
            Spiel s = new Spiel("handballat");
            s.readFromFile(sDatei);
            s.myLigaName = "Oberliga Nord";
            s.mySpielnummer = "4711";
            s.myHeimMannschaft.Rows[0][1] = "TV Heim";
            s.myGastMannschaft.Rows[0][1] = "SV Gast";
            s.myHeimMannschaft.Rows[1][0] = "7";
            // Row 1 holds the first player as number and name; the print test expects it under
            // SpielerH2_Name and SpielerG2_Name.
            s.myHeimMannschaft.Rows[1][1] = "Muster, Max";
            s.myGastMannschaft.Rows[1][0] = "9";
            s.myGastMannschaft.Rows[1][1] = "Beispiel, Ben";
            // One home goal, then one away goal, giving the 1:1 and the "Tor durch 9 Beispiel,
            // Ben" entry the print test looks for.
            s.ButtonClick(1, "H", "T");
            s.ButtonClick(1, "G", "T");
            return s;
        }

        // Das Druckmodul zeigt den geschriebenen Bericht an, bis man es schließt: das hier
        // gestartete wird beendet.
        static void DruckmodulBeenden()
        {
            string sIch = Process.GetCurrentProcess().Id.ToString();
            foreach (string d in Directory.GetDirectories("/proc"))
            {
                int id;
                try
                {
                    // Field 3 of /proc/<pid>/stat is the parent process id, so only a print module
                    // started by this test process is killed. A process that ends during the scan
                    // makes the read throw an IOException, and that entry is skipped.
                    if (int.TryParse(Path.GetFileName(d), out id) && File.ReadAllText(d + "/stat").Split(' ')[3] == sIch && File.ReadAllText(d + "/cmdline").Contains("GardeLio.Win.ListLabel.exe"))
                        Process.GetProcessById(id).Kill();
                }
                catch (IOException)
                {
                }
            }
        }

        [Fact]
        public void Drucken_UebergibtKopfSpielerUndTorfolgeDemDruckmodul()
        {
            Spiel s = SpielMitToren();
            string sBericht = Path.Combine(Application.StartupPath, "esb", "esb.txt");
            File.Delete(sBericht);
            Type tPrint = typeof(Spiel).Assembly.GetType("GardeLio.Spielbericht.Win.Print");
            // doPrint runs on its own thread because it does not return while the print module is
            // open. The test thread polls for the report and kills the module.
            Thread druck = new Thread(delegate () { tPrint.GetMethod("doPrint").Invoke(Activator.CreateInstance(tPrint), new object[] { null, s }); });
            druck.Start();
            // Polls every 100 ms, at most 300 times, so it waits up to 30 seconds for the report
            // file.
            for (int i = 0; i < 300 && !File.Exists(sBericht); i++)
                Thread.Sleep(100);
            Thread.Sleep(500);
            DruckmodulBeenden();
            // doPrint must return within 30 seconds once the module is killed.
            Assert.True(druck.Join(30000));

            string sText = File.ReadAllText(sBericht);
            Assert.Contains("LigaName: Oberliga Nord", sText);
            Assert.Contains("HeimMannschaft Name: TV Heim", sText);
            Assert.Contains("SpielerH2_Name: Muster, Max", sText);
            Assert.Contains("SpielerG2_Name: Beispiel, Ben", sText);
            Assert.Contains(" 1:1 \t", sText);
            Assert.Contains("Tor durch 9 Beispiel, Ben", sText);
            string sPersonal = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // Printing must leave none of these files in the user's Personal folder.
            Assert.False(File.Exists(Path.Combine(sPersonal, "llVars.xml")));
            Assert.False(File.Exists(Path.Combine(sPersonal, "llDataTable.xml")));
        }

        // Hält die gedruckten Seiten als Bilder fest (statt eines Druckers).
        class SeitenController : PrintController
        {
            public List<Bitmap> Seiten = new List<Bitmap>();

            public override Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e)
            {
                // 827 by 1169 pixels is A4 (8.27 by 11.69 inches) in the hundredths of an inch
                // that print bounds use. A new Bitmap starts fully transparent, so any pixel with
                // alpha above 0 was drawn.
                Bitmap b = new Bitmap(827, 1169);
                Seiten.Add(b);
                return Graphics.FromImage(b);
            }
        }

        static BerichtsVorschau Vorschau()
        {
            BerichtsVorschau f = new BerichtsVorschau();
            f.Init(SpielMitToren(), "handball");
            f.Show();
            Application.DoEvents();
            return f;
        }

        static List<Bitmap> DruckeSeiten(BerichtsVorschau f)
        {
            // printDocument1 is a private field of the preview form, so it is read by reflection.
            PrintDocument doc = (PrintDocument)typeof(BerichtsVorschau).GetField("printDocument1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
            SeitenController ctl = new SeitenController();
            // Wie PrintDocument.Print mit einem Controller; Monos Print verlangt einen
            // eingerichteten Drucker.
            MethodInfo seite = typeof(PrintDocument).GetMethod("OnPrintPage", BindingFlags.NonPublic | BindingFlags.Instance);
            Rectangle r = new Rectangle(0, 0, 827, 1169);
            PrintPageEventArgs e;
            do
            {
                // Each pass adds a fresh bitmap through OnStartPage and prints one page onto it,
                // with the whole page as both margin and page bounds.
                e = new PrintPageEventArgs(ctl.OnStartPage(doc, null), r, r, null);
                seite.Invoke(doc, new object[] { e });
            } while (e.HasMorePages && ctl.Seiten.Count < 20);
            f.Close();
            return ctl.Seiten;
        }

        [Fact]
        public void BerichtsVorschau_DruckErgibtSeiten()
        {
            // At least two pages, and fewer than the cap of 20, so printing ended on its own
            // rather than being cut off.
            Assert.InRange(DruckeSeiten(Vorschau()).Count, 2, 19);
        }

        [Fact]
        public void BerichtsVorschau_GedruckteZeilenUeberlappenNicht()
        {
            BerichtsVorschau f = Vorschau();
            string[] sZeilen = new string[20];
            for (int i = 0; i < sZeilen.Length; i++)
                sZeilen[i] = "Tor " + (i + 1);
            ((RichTextBox)f.Controls.Find("SpielBerichtTextBox", true)[0]).Lines = sZeilen;
            Bitmap b = DruckeSeiten(f)[0];

            // Jede Zeile gibt einen eigenen Streifen Schrift, mit leeren Pixelzeilen dazwischen.
            int iStreifen = 0;
            bool bVorher = false;
            // Counts stripes as changes from a blank pixel row to a row with ink in its first 300
            // columns. If two lines touch, they merge into one stripe and the count comes to 19
            // instead of 20.
            for (int y = 0; y < b.Height; y++)
            {
                bool bSchrift = false;
                for (int x = 0; x < 300 && !bSchrift; x++)
                    bSchrift = b.GetPixel(x, y).A > 0;
                if (bSchrift && !bVorher)
                    iStreifen++;
                bVorher = bSchrift;
            }
            Assert.Equal(sZeilen.Length, iStreifen);
        }
    }
}
