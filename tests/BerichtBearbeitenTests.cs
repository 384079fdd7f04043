using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using GardeLio.Spielbericht.Tools;
using GardeLio.Spielbericht.Win;
using Xunit;

namespace GardeLio.Tests
{
    public class BerichtBearbeitenTests
    {
        // "Bericht bearbeiten": Kopf, Kontrollen vor dem Spiel und Fahrtkosten, geschrieben beim Schließen des Menüs.
        [Fact]
        public void KopfKontrollenUndFahrtkosten_InSim_UngueltigeKmAbgelehnt()
        {
            VersiegelungTests.NebenExe("lang/spielbericht/Deutsch.lang");
            string sDatei = Path.Combine(Path.GetTempPath(), "bbm" + Guid.NewGuid().ToString("N") + ".sim");
            Spiel s = new Spiel("handballat");
            Assert.Equal("", s.readFromFile(sDatei));
            BerichtBearbeitenMenue menue = new BerichtBearbeitenMenue();
            menue.Init(s);
            menue.Show();
            List<string> lMeldungen = new List<string>();
            Dialoge.Mit(lMeldungen, delegate
            {
                Dialoge.Klicke(menue, "SpielklasseBearbeitenButton");
                Dialoge.Klicke(menue, "KontrollenVorSpielButton");
                Dialoge.Klicke(menue, "FahrtKostenButton");
            }, delegate (Form f)
            {
                if (f is SpielBearbeiten)
                {
                    Dialoge.Setze(f, "txtHalle", "Sporthalle Süd");
                    Dialoge.Klicke(f, "btnOK");
                    return;
                }
                if (f is Bericht)
                    Dialoge.Setze(f, "ZuschauerTextBox", "350");
                else
                {
                    Dialoge.Setze(f, "FahrtkostenTextBox1", "120");
                    Dialoge.Setze(f, "FahrtkostenTextBox2", "12a");
                }
                Dialoge.Klicke(f, "AendernButton");
                Dialoge.Klicke(f, "SchliessenButton");
            });
            menue.Close();

            Spiel g = new Spiel("handballat");
            Assert.Equal("", g.readFromFile(sDatei));
            Assert.Equal("Sporthalle Süd", g.myHalle);
            Assert.Equal("350", g.myZuschauer);
            Assert.Equal(120, g.mySchiri1KM);
            Assert.Equal(0, g.mySchiri2KM);
            Assert.Equal(new string[] { "Der Wert für Fahrtkosten KM Schiedrichter 2 war ungültig und wurde nicht geändert !" }, lMeldungen);
        }
    }
}
