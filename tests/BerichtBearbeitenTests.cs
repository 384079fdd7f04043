/*
 * Drives the report-editing menu of a new game file through its dialogs, then reads the file back
 * into a fresh Spiel to check what was stored. Each Fenster.Klicke on the menu opens a dialog, and
 * the second delegate given to Fenster.Mit fills whichever dialog it is handed, telling them apart
 * by form type and, for the two Bericht dialogs, by the iBericht counter.
 */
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
            // A new name under the temp folder on each run, so no data left by an earlier run is
            // read.
            string sDatei = Path.Combine(Path.GetTempPath(), "bbm" + Guid.NewGuid().ToString("N") + ".sim");
            Spiel s = new Spiel("handballat");
            Assert.Equal("", s.readFromFile(sDatei));
            BerichtBearbeitenMenue menue = new BerichtBearbeitenMenue();
            menue.Init(s);
            menue.Show();
            List<string> lMeldungen = new List<string>();
            int iBericht = 0;
            Fenster.Mit(lMeldungen, delegate
            {
                Fenster.Klicke(menue, "SpielklasseBearbeitenButton");
                // Clicked twice, so two Bericht dialogs appear: iBericht is 0 for the first and 1
                // for the second.
                Fenster.Klicke(menue, "KontrollenVorSpielButton");
                Fenster.Klicke(menue, "KontrollenVorSpielButton");
                Fenster.Klicke(menue, "FahrtKostenButton");
            }, delegate (Form f)
            {
                if (f is SpielBearbeiten)
                {
                    Fenster.Setze(f, "txtHalle", "Sporthalle Süd");
                    Fenster.Klicke(f, "btnOK");
                    return;
                }
                // beim zweiten Mal wird nur die Spielerausweis-Kontrolle gewählt
                if (f is Bericht && iBericht++ == 0)
                    Fenster.Setze(f, "ZuschauerTextBox", "350");
                else if (f is Bericht)
                    Fenster.Setze(f, "SpielerAusweisKontrolleTextBox", "Kontrolle durch Schiedsrichter - ohne Anmerkung");
                else
                {
                    Fenster.Setze(f, "FahrtkostenTextBox1", "120");
                    // "12a" is not a number, so this value is expected to be refused with one
                    // message, while the 120 of the first box is kept.
                    Fenster.Setze(f, "FahrtkostenTextBox2", "12a");
                }
                Fenster.Klicke(f, "AendernButton");
                Fenster.Klicke(f, "SchliessenButton");
            });
            menue.Close();

            // A second Spiel read from disk, so the checks see what closing the menu wrote rather
            // than the state held in s.
            Spiel g = new Spiel("handballat");
            Assert.Equal("", g.readFromFile(sDatei));
            Assert.Equal("Sporthalle Süd", g.myHalle);
            Assert.Equal("350", g.myZuschauer);
            Assert.Equal("Kontrolle durch Schiedsrichter - ohne Anmerkung", g.mySpielausweiskontrolle);
            Assert.Equal(120, g.mySchiri1KM);
            // Referee 2 keeps the 0 of the new file because "12a" was refused.
            Assert.Equal(0, g.mySchiri2KM);
            Assert.Equal(new string[] { "Der Wert für Fahrtkosten KM Schiedrichter 2 war ungültig und wurde nicht geändert !" }, lMeldungen);
        }
    }
}
