using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using GardeLio.Spielbericht.Tools;
using GardeLio.Spielbericht.Win;
using Xunit;

namespace GardeLio.Tests
{
    public class LfdSpielTests
    {
        // A new game in its own .sim, with players 4/5 (home) and 11/12 (guest) in rows 1 and 2.
        private static Spiel NeuesSpiel(string sSportart, out string sDatei)
        {
            // A GUID in "N" format (32 hex digits) gives each test its own file, so saved states
            // never mix between tests.
            sDatei = Path.Combine(Path.GetTempPath(), "lfd" + Guid.NewGuid().ToString("N") + ".sim");
            Spiel s = new Spiel(sSportart);
            // The test requires readFromFile to return "" for the new name; the later reloads of
            // sDatei then see this game's changes.
            Assert.Equal("", s.readFromFile(sDatei));
            // Rows 1 and 2 get players; column 0 is the shirt number (home 4 and 5, guest 11 and
            // 12) and column 1 the name.
            for (int i = 1; i <= 2; i++)
            {
                s.myHeimMannschaft.Rows[i][0] = (i + 3).ToString();
                s.myHeimMannschaft.Rows[i][1] = "Heim, Spieler" + i;
                s.myGastMannschaft.Rows[i][0] = (i + 10).ToString();
                s.myGastMannschaft.Rows[i][1] = "Gast, Spieler" + i;
            }
            return s;
        }

        private static T Ctl<T>(Form f, string sName) where T : Control
        {
            return (T)f.Controls.Find(sName, true)[0];
        }

        /// <summary>
        /// Init must come before Show; DoEvents lets the form finish the messages queued by showing
        /// it.
        /// </summary>
        private static LfdSpiel Zeige(Spiel s)
        {
            LfdSpiel f = new LfdSpiel();
            f.Init(s);
            f.Show();
            Application.DoEvents();
            return f;
        }

        private static void Klick(LfdSpiel f, string sGrid, int iZeile, string sButton)
        {
            // The current row picks the player the following button acts on.
            Ctl<DataGrid>(f, sGrid).CurrentRowIndex = iZeile;
            Ctl<Button>(f, sButton).PerformClick();
        }

        private static Spiel Lade(string sDatei)
        {
            // Reading into a separate Spiel shows only what reached the file.
            Spiel s = new Spiel("handballat");
            Assert.Equal("", s.readFromFile(sDatei));
            return s;
        }

        [Fact]
        public void HeimTorUndGast7mTor_ErhoehenSpielstandUndSim()
        {
            string sDatei;
            Spiel s = NeuesSpiel("handballat", out sDatei);
            LfdSpiel f = Zeige(s);
            Klick(f, "HeimDataGrid", 1, "HeimTorButton");
            // A home goal by the row-1 player and a guest seven-metre goal by the row-2 player
            // make 1:1.
            Klick(f, "GastDataGrid", 2, "GastSiebenMTorButton");
            Assert.Equal(" 1:1 ", s.myAnzeige.Rows[0]["SpielStand"]);
            Assert.Equal(" 1:1 ", Ctl<Label>(f, "SpielstandLabel").Text);
            f.Close();

            Spiel g = Lade(sDatei);
            Assert.Equal(" 1:1 ", g.myAnzeige.Rows[0]["SpielStand"]);
            Assert.Equal("1", g.myHeimMannschaft.Rows[1][4]);
            // The home player's goal count in column 4 is "1", and the guest player's column 5
            // reads "1/1" after the seven-metre goal.
            Assert.Equal("1/1", g.myGastMannschaft.Rows[2][5]);
        }

        [Fact]
        public void ZweiMinutenUndStorno()
        {
            string sDatei;
            Spiel s = NeuesSpiel("handballat", out sDatei);
            LfdSpiel f = Zeige(s);
            Klick(f, "GastDataGrid", 1, "GastZweiMinButton");
            // A two-minute suspension sets column 7 to "1" and Restsekunden to 120; the reload
            // shows it was saved at once.
            Assert.Equal("1", s.myGastMannschaft.Rows[1][7]);
            Assert.Equal("120", s.myGastMannschaft.Rows[1]["Restsekunden"].ToString());
            Assert.Equal("1", Lade(sDatei).myGastMannschaft.Rows[1][7]);

            // Storno reverses the last action: column 7 is cleared and Restsekunden returns to 0,
            // in memory and in the file.
            Ctl<Button>(f, "StornoButton").PerformClick();
            Assert.Equal("", s.myGastMannschaft.Rows[1][7]);
            Assert.Equal("0", s.myGastMannschaft.Rows[1]["Restsekunden"].ToString());
            Assert.Equal("", Lade(sDatei).myGastMannschaft.Rows[1][7]);
            f.Close();
        }

        [Fact]
        public void AuszeitHaeltUhrAn_HalbzeitMeldetStand()
        {
            string sDatei;
            Spiel s = NeuesSpiel("handballat", out sDatei);
            // Starts two seconds before half time; with myHalb 30 that is 30 * 60 - 2 = 1798 game
            // seconds.
            s.myAnzeigeSpielsekunden = s.myHalb * 60 - 2;
            LfdSpiel f = Zeige(s);
            Klick(f, "HeimDataGrid", 1, "HeimTorButton");
            Ctl<Button>(f, "StartStopButton").PerformClick();
            // The timeout stops the clock, so the button reads "Start" again and the timeout is
            // saved at the current game time.
            Ctl<Button>(f, "HeimAuszeitButton").PerformClick();
            Assert.Equal("Start", s.myAnzeige.Rows[0]["ButtonText"]);
            Assert.Equal(s.myAnzeige.Rows[0]["SpielZeit"], Lade(sDatei).myHeimAuszeit1.Trim());

            List<string> lMeldungen = new List<string>();
            Fenster.Mit(lMeldungen, delegate
            {
                // The clock is restarted and messages are pumped for up to 10 seconds, until the
                // half-time message has been collected.
                Ctl<Button>(f, "StartStopButton").PerformClick();
                DateTime dtEnde = DateTime.Now.AddSeconds(10);
                while (lMeldungen.Count == 0 && DateTime.Now < dtEnde)
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                }
            }, null);
            f.Close();
            Assert.Equal(new string[] { "Halbzeit: 1:0" }, lMeldungen);
            // After half time the saved status is "HAL".
            Assert.Equal("HAL", Lade(sDatei).myStatus);
        }

        [Fact]
        public void ZweiMinuten_StornoNachGelaufenerZeit_ZweiMinutenErneut()
        {
            string sDatei;
            Spiel s = NeuesSpiel("handballat", out sDatei);
            LfdSpiel f = Zeige(s);
            Klick(f, "GastDataGrid", 1, "GastZweiMinButton");
            // Zwei Sekunden der Hinausstellung sind abgelaufen.
            s.myGastMannschaft.Rows[1]["Restsekunden"] = 118;
            Ctl<Button>(f, "StornoButton").PerformClick();
            // Storno resets Restsekunden to 0 even after part of the suspension has run.
            Assert.Equal("0", s.myGastMannschaft.Rows[1]["Restsekunden"].ToString());
            Klick(f, "GastDataGrid", 1, "GastZweiMinButton");
            Assert.Equal("1", s.myGastMannschaft.Rows[1][7]);
            // A new suspension starts again from the full 120 seconds.
            Assert.Equal("120", s.myGastMannschaft.Rows[1]["Restsekunden"].ToString());
            f.Close();
        }

        [Fact]
        public void GastZweiMinuten_HaeltLaufendeUhrAn()
        {
            string sDatei;
            Spiel s = NeuesSpiel("handballat", out sDatei);
            LfdSpiel f = Zeige(s);
            Ctl<Button>(f, "StartStopButton").PerformClick();
            Assert.True(s.myTimerRunning);
            Klick(f, "GastDataGrid", 1, "GastZweiMinButton");
            // Giving a guest two minutes stops a running clock.
            Assert.False(s.myTimerRunning);
            f.Close();
        }

        [Fact]
        public void TimerClassClient_ZeigtTorBeiStehenderUhr()
        {
            string sDatei;
            // These tests use "handball" and close the channel and dispose the game in finally, so
            // the port is released even when an assert fails.
            Spiel s = NeuesSpiel("handball", out sDatei);
            try
            {
                LfdSpiel f = Zeige(s);
                Klick(f, "HeimDataGrid", 1, "HeimTorButton");
                // GetObject only makes a proxy; the server is contacted when a member is read.
                TimerClass.TimerClass client = (TimerClass.TimerClass)Activator.GetObject(typeof(TimerClass.TimerClass), "tcp://127.0.0.1:50050/Timer");
                Assert.False(s.myTimerRunning);
                // The goal reaches the remote score at once, even though the clock was never
                // started.
                Assert.Equal(" 1:0 ", client.sSpielstand);
                f.Close();
            }
            finally
            {
                s.CloseChannel();
                s.Dispose();
            }
        }

        [Fact]
        public void TimerClassClient_LiestUhrUndSpielstand()
        {
            string sDatei;
            Spiel s = NeuesSpiel("handball", out sDatei);
            try
            {
                // Row 0 column 1 holds the home team name; it is sent along by
                // setStatistikdaten(true) before the form is shown.
                s.myHeimMannschaft.Rows[0][1] = "TV Heim";
                s.setStatistikdaten(true);
                LfdSpiel f = Zeige(s);
                Klick(f, "HeimDataGrid", 1, "HeimTorButton");
                Ctl<Button>(f, "StartStopButton").PerformClick();
                // Waits up to 5 seconds for the running clock to reach 2 game seconds, pumping
                // messages so the timer can tick.
                DateTime dtEnde = DateTime.Now.AddSeconds(5);
                while (s.myAnzeigeSpielsekunden < 2 && DateTime.Now < dtEnde)
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                }
                TimerClass.TimerClass client = (TimerClass.TimerClass)Activator.GetObject(typeof(TimerClass.TimerClass), "tcp://127.0.0.1:50050/Timer");
                Assert.True(Convert.ToInt32(client.getTime()) >= 2);
                Assert.Equal(" 1:0 ", client.sSpielstand);
                Assert.Equal("TV Heim", client.sHeim);
                // The clock is stopped before the form closes.
                Ctl<Button>(f, "StartStopButton").PerformClick();
                f.Close();
            }
            finally
            {
                s.CloseChannel();
                s.Dispose();
            }
        }

        [Fact]
        public void SpielerHinzufuegen_PassivAktivGespeichertUndHoechstens14Aktiv()
        {
            string sDatei;
            Spiel s = NeuesSpiel("handballat", out sDatei);
            // Fills rows 1–15 with active players (column 9 true), one more than the 14 the dialog
            // allows at closing.
            for (int i = 1; i <= 15; i++)
            {
                s.myHeimMannschaft.Rows[i][0] = (i + 3).ToString();
                s.myHeimMannschaft.Rows[i][1] = "Heim, Spieler" + i;
                s.myHeimMannschaft.Rows[i][9] = true;
            }
            SpielerHinzufuegen f = new SpielerHinzufuegen();
            // Edits home row 2; each change of the active box is saved at once, as both reloads
            // show.
            f.Init(s, 2, "H");
            f.Show();
            CheckBox chkAktiv = Ctl<CheckBox>(f, "chk_status");
            chkAktiv.Checked = false;
            Assert.False((bool)Lade(sDatei).myHeimMannschaft.Rows[2][9]);
            chkAktiv.Checked = true;
            Assert.True((bool)Lade(sDatei).myHeimMannschaft.Rows[2][9]);

            // 15 active players: closing is refused with a message, which the test closes.
            string sMeldung = null;
            // Catches the caption of the first other visible form, the refusal message, and closes
            // it so Close can return.
            EventHandler schliesseMeldung = null;
            schliesseMeldung = delegate
            {
                foreach (Form m in Application.OpenForms)
                {
                    if (m != f && m.Visible)
                    {
                        sMeldung = m.Text;
                        m.Close();
                        return;
                    }
                }
            };
            Application.Idle += schliesseMeldung;
            try
            {
                f.Close();
            }
            finally
            {
                Application.Idle -= schliesseMeldung;
            }
            Assert.NotNull(sMeldung);
            // Closing with 15 active players is refused, so the dialog stays open.
            Assert.True(f.Visible);

            // Making row 2 passive leaves 14 active players, and closing then succeeds.
            chkAktiv.Checked = false;
            f.Close();
            Assert.False(f.Visible);
        }

        [Fact]
        public void SpielerHinzufuegen_NeueTrikotNr_AendertNurEreignisseDesSpielers()
        {
            string sDatei;
            Spiel s = NeuesSpiel("handballat", out sDatei);
            // Row 2 gets shirt 14, so the two goals below are logged as events for shirts 4 and
            // 14.
            s.myHeimMannschaft.Rows[2][0] = "14";
            LfdSpiel f = Zeige(s);
            Klick(f, "HeimDataGrid", 1, "HeimTorButton");
            Klick(f, "HeimDataGrid", 2, "HeimTorButton");
            f.Close();

            SpielerHinzufuegen h = new SpielerHinzufuegen();
            h.Init(s, 1, "H");
            h.Show();
            // Row 1 changes from shirt 4 to 7; only the event of that player changes, the other
            // keeps "H 14".
            Ctl<TextBox>(h, "TrikotNrTextBox").Text = "7";
            Ctl<Button>(h, "AendernButton").PerformClick();
            h.Close();
            Assert.Equal("H 7", s.myEreignis.Rows[1][3]);
            Assert.Equal("H 14", s.myEreignis.Rows[2][3]);
        }

        [Fact]
        public void TorStornoNachSpielende_NimmtTorZurueck()
        {
            string sDatei;
            Spiel s = NeuesSpiel("handballat", out sDatei);
            LfdSpiel f = Zeige(s);
            // Halbzeit- und Endstand, wie die Uhr sie setzt, mit einem Tor in der zweiten Halbzeit.
            s.myTorfolge.Rows[46][0] = s.myAnzeige.Rows[0]["SpielStand"];
            Klick(f, "HeimDataGrid", 1, "HeimTorButton");
            s.myTorfolge.Rows[46][1] = s.myAnzeige.Rows[0]["SpielStand"];
            List<string> lMeldungen = new List<string>();
            // Storno of a goal after the end must not show any message, since none is collected.
            Fenster.Mit(lMeldungen, delegate { Ctl<Button>(f, "StornoButton").PerformClick(); }, null);
            f.Close();
            Assert.Empty(lMeldungen);
            Assert.Equal("", s.myHeimMannschaft.Rows[1][4]);
            Assert.Equal(" 0:0 ", s.myAnzeige.Rows[0]["SpielStand"]);
            // The goal is taken back: player column 4 is empty, the score is 0:0 and the end score
            // again equals the half-time score.
            Assert.Equal(s.myTorfolge.Rows[46][0], s.myTorfolge.Rows[46][1]);
        }
    }
}
