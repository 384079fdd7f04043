/*
 * Drives two Windows Forms parts of the program against a local SoapServiceStandIn that serves
 * lines from a temporary file. Each test starts the service on its own port and, through
 * reflection, points the program's URL setting at it. It then shows the form so its controls are
 * live and asserts on what the service's replies put into them, stopping the service in finally.
 */
using System;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using GardeLio.Spielbericht.Tools;
using GardeLio.Spielbericht.Win;
using Xunit;

namespace GardeLio.Tests
{
    public class WebServiceTests
    {
        private static Stubs.SoapServiceStandIn StarteDienst(int iPort)
        {
            string sDatei = Path.GetTempFileName();
            // The expected tree texts come from the Liga lines, and the player values from the
            // Pass line for 1234.
            File.WriteAllText(sDatei, "Liga;001010000000000000000000000000000000000;Deutschland\nLiga;001010001000000000000000000000000000000;Bundesliga\nLiga;001010002000000000000000000000000000000;2. Bundesliga\nLiga;002010000000000000000000000000000000000;Österreich\nPass;1234;Muster;Max;7;12.03.1995\n");
            Stubs.SoapServiceStandIn dienst = new Stubs.SoapServiceStandIn(sDatei);
            dienst.Start(iPort);
            return dienst;
        }

        private static void SetzeUrl(Type tProgramm, string sName, string sUrl)
        {
            // Finds the settings class by assembly name and writes through the indexer of its
            // static Default instance, changing the value in memory without saving it.
            Type t = tProgramm.Assembly.GetType(tProgramm.Assembly.GetName().Name + ".Properties.Settings");
            ((ApplicationSettingsBase)t.GetProperty("Default").GetValue(null))[sName] = sUrl;
        }

        private static T Feld<T>(Control f, string sName) where T : Control
        {
            // Searches all nested controls; if none has the name, indexing the empty result
            // throws.
            return (T)f.Controls.Find(sName, true)[0];
        }

        // Typed one character at a time, as at the keyboard.
        private static void Tippe(TextBox t, string sText)
        {
            // Each later assignment raises TextChanged, so for 1234 the handlers see 1, 12, 123
            // and 1234 in turn.
            t.Text = "";
            foreach (char c in sText)
                t.Text += c;
        }

        [Fact]
        public void LigaStruktur_InitFuelltBaumUndAuswahlLaedtKinder()
        {
            Stubs.SoapServiceStandIn dienst = StarteDienst(18091);
            SetzeUrl(typeof(WindowsApplication1.gcLigaStruktur), "GardeLio_lanviVan_veltevikData", "http://127.0.0.1:18091/veltevikData.asmx");
            try
            {
                using (Form f = new Form())
                {
                    WindowsApplication1.gcLigaStruktur ls = new WindowsApplication1.gcLigaStruktur();
                    f.Controls.Add(ls);
                    // Showing the form creates the control handles before init and before the node
                    // selection below.
                    f.Show();
                    ls.SportArt = "HANDBALL";
                    ls.Recht = "";
                    ls.init();
                    Assert.Single(ls.treeView1.Nodes);
                    Assert.Equal("Deutschland", ls.treeView1.Nodes[0].Text);
                    // Selecting the node loads its children. Two are expected: the first titled
                    // Bundesliga, the second keyed by the third Liga code in the file.
                    ls.treeView1.SelectedNode = ls.treeView1.Nodes[0];
                    Assert.Equal(2, ls.treeView1.Nodes[0].Nodes.Count);
                    Assert.Equal("Bundesliga", ls.treeView1.Nodes[0].Nodes[0].Text);
                    Assert.Equal("001010002000000000000000000000000000000", ls.treeView1.Nodes[0].Nodes[1].Name);
                }
            }
            finally
            {
                dienst.Stop();
            }
        }

        [Fact]
        public void SpielerHinzufuegen_PassNrFuelltSpielerZeile()
        {
            Stubs.SoapServiceStandIn dienst = StarteDienst(18090);
            SetzeUrl(typeof(SpielerHinzufuegen), "Spielbericht_rmSpielbericht_veltevikSpielbericht", "http://127.0.0.1:18090/veltevikSpielbericht.asmx");
            try
            {
                Spiel sp = new Spiel("handballat");
                using (SpielerHinzufuegen f = new SpielerHinzufuegen())
                {
                    f.Init(sp, 1, "H");
                    f.Show();
                    // An unknown pass number is expected to leave the name empty and the name and
                    // birth date fields editable.
                    Tippe(Feld<TextBox>(f, "PassNrTextBox"), "9999");
                    Assert.Equal("", Feld<TextBox>(f, "NameTextBox").Text);
                    Assert.True(Feld<TextBox>(f, "NameTextBox").Enabled);
                    Assert.True(Feld<TextBox>(f, "GeburtsDatumTextBox").Enabled);
                    // For 1234 the reply is expected to fill "surname, first name", the shirt
                    // number and a two-digit-year birth date. The same name is also expected in
                    // the home team row at index 1.
                    Tippe(Feld<TextBox>(f, "PassNrTextBox"), "1234");
                    Assert.Equal("Muster, Max", Feld<TextBox>(f, "NameTextBox").Text);
                    Assert.Equal("7", Feld<TextBox>(f, "TrikotNrTextBox").Text);
                    Assert.Equal("12.03.95", Feld<TextBox>(f, "GeburtsDatumTextBox").Text);
                    Assert.Equal("Muster, Max", sp.myHeimMannschaft.Rows[1][1]);
                }
            }
            finally
            {
                dienst.Stop();
            }
        }
    }
}
