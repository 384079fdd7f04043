/*
 * Tests library classes on their own: a rights table built from a DataTable, a language file
 * loader, and two base forms that are shown as real windows so their saved bounds and their
 * F10/F12 key handling can be checked. The assembly-level attribute turns off test
 * parallelization, so these window tests and the server fixtures in the other test classes run one
 * after another.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using GardeLio.VELTEVIK.Klassen;
using GardeLio.Win.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GardeLio.Tests
{
    public class LibraryTests
    {
        [Fact]
        public void Rechte_LigaMitFragezeichenPraefix()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Art", typeof(int));
            dt.Columns.Add("Recht");
            dt.Columns.Add("RechtAls", typeof(int));
            // The right ends in '?'. The test expects it to match a league code whose first six
            // characters equal the prefix (001002…) and to reject one that differs there
            // (001003…).
            dt.Rows.Add(0, "001002?", 2);
            veltevikRechte rechte = new veltevikRechte(dt);
            Assert.True(rechte.hatRechtLiga("001002003000", 2));
            Assert.False(rechte.hatRechtLiga("001003003000", 2));
        }

        [Fact]
        public void LanguageTools_LaedtNameWertDatei()
        {
            string sDatei = Path.GetTempFileName();
            // Two lines contain '=' and one does not. The expected count of 2 rows shows that the
            // line without '=' is dropped, and the value 'a=b' shows that only the first '='
            // splits name from value.
            File.WriteAllText(sDatei, "StartButton=Start\nKommentar ohne Gleich\nFormel=a=b\n", System.Text.Encoding.UTF8);
            veltevikLanguageTools lng = new veltevikLanguageTools();
            lng.loadSprachdatei(sDatei);
            Assert.Equal("Start", lng.getEintrag("StartButton"));
            Assert.Equal("a=b", lng.getEintrag("Formel"));
            Assert.Equal(2, lng.dtSprachdaten.Rows.Count);
        }

        [Fact]
        public void BaseForm1_MerktGroesseUndPosition()
        {
            // The title is unique per run because the bounds file under sets is named after the
            // form's Text, and an existing file would otherwise be reused.
            string sTitel = "Test Fenster " + Guid.NewGuid().ToString("N");
            using (BaseForm1 f = new BaseForm1())
            {
                f.Text = sTitel;
                f.StartPosition = FormStartPosition.Manual;
                f.Show();
                f.SetBounds(40, 50, 420, 310);
                f.Close();
            }
            Assert.True(File.Exists(Path.Combine(Path.Combine(Application.StartupPath, "sets"), sTitel)));
            // A second form with the same title must open with the bounds that were saved when the
            // first one closed.
            using (BaseForm1 f = new BaseForm1())
            {
                f.Text = sTitel;
                f.StartPosition = FormStartPosition.Manual;
                f.Show();
                Assert.Equal(420, f.Width);
                Assert.Equal(310, f.Height);
                Assert.Equal(40, f.Left);
                f.Close();
            }
        }

        /// <summary>
        /// Makes the protected controls and ProcessCmdKey of BaseForm5 reachable from the test.
        /// ProcessCmdKey takes a Message by reference, and the dummy field supplies that argument.
        /// </summary>
        class TestForm5 : BaseForm5
        {
            public Control Bild { get { return pictureBox1; } }
            public Control Status { get { return statusBar1; } }
            public Label TitelLabel { get { return Titel; } }
            public void Taste(Keys k) { ProcessCmdKey(ref dummy, k); }
            Message dummy;
        }

        [Fact]
        public void BaseForm5_ZeigtUndVerstecktBildUndStatusleiste()
        {
            using (TestForm5 f = new TestForm5())
            {
                f.Text = "Test5 " + Guid.NewGuid().ToString("N");
                f.Show();
                Assert.NotNull(f.Menu);
                Assert.True(f.Bild.Visible);
                Assert.True(f.Status.Visible);
                Assert.True(f.Controls.Contains(f.TitelLabel));
                // After F10 and F12 both the picture box and the status bar are expected to be
                // hidden.
                f.Taste(Keys.F10);
                f.Taste(Keys.F12);
                Assert.False(f.Bild.Visible);
                Assert.False(f.Status.Visible);
                f.Close();
            }
        }
    }
}
