using System;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace GardeLio.Tests
{
    public class WebServiceTests
    {
        private static Stubs.SoapServiceStandIn StarteDienst(int iPort)
        {
            string sDatei = Path.GetTempFileName();
            File.WriteAllText(sDatei, "Liga;001010000000000000000000000000000000000;Deutschland\nLiga;001010001000000000000000000000000000000;Bundesliga\nLiga;001010002000000000000000000000000000000;2. Bundesliga\nLiga;002010000000000000000000000000000000000;Österreich\n");
            Stubs.SoapServiceStandIn dienst = new Stubs.SoapServiceStandIn(sDatei);
            dienst.Start(iPort);
            return dienst;
        }

        private static void SetzeUrl(Type tProgramm, string sName, string sUrl)
        {
            Type t = tProgramm.Assembly.GetType(tProgramm.Assembly.GetName().Name + ".Properties.Settings");
            ((ApplicationSettingsBase)t.GetProperty("Default").GetValue(null))[sName] = sUrl;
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
                    f.Show();
                    ls.SportArt = "HANDBALL";
                    ls.Recht = "";
                    ls.init();
                    Assert.Single(ls.treeView1.Nodes);
                    Assert.Equal("Deutschland", ls.treeView1.Nodes[0].Text);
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
    }
}
