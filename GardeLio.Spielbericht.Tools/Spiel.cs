/*
 * Holds the whole state of one match and turns it into a saved file, a printed report and live
 * result posts. Handlers such as ButtonClick, HeimAuszeitClick, TeamStrafe and StornoClick add or
 * remove event rows through addRow and EreignisWeg and recount the affected player cells. They
 * then save through writeToFile and, when online, post the event string on a new thread. A
 * one-second System.Threading.Timer derives the match clock from wall time, stops it at halftime
 * and full time, and raises HalbzeitEnde so the form can redraw from myAnzeige. readFromFile and
 * getFileText share one positional line format, and the text "  :  " in row 46 of myTorfolge
 * decides which half most methods act on.
 */
using System;
using System.Data;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Net;
using System.Collections.Specialized;
using System.Threading;

using GardeLio.VELTEVIK.Klassen;
using GardeLio.Tools.Data;

namespace GardeLio.Spielbericht.Tools
{
    public class Spiel
    {
        /// <summary>
        /// Base addresses for the live result posts. sendCmd uses URLAT when mySportArt is
        /// "handballat", in any letter case, and URLDE for every other sport. It appends
        /// simeintragen.aspx for the VELTEVIK command and simpad.asp for all other commands.
        /// </summary>
        public static string URLAT = "http://www.live-results.example/live/"; 
        public static string URLDE = "http://203.0.113.80/live/"; 

        /// <summary>
        /// HalbzeitEnde is raised on every tick of the match timer and at the end of each
        /// StartStopClick. VerlaengerungStop is raised when the overtime counter reaches 300 or 600
        /// seconds. Both are invoked with no arguments, so the delegate type must take none.
        /// </summary>
        public event HalbzeitEndeEventHandler HalbzeitEnde;
        public event HalbzeitEndeEventHandler VerlaengerungStop;

        /// <summary>
        /// Header texts of the match. They are printed in the report header, and myAm, myUm,
        /// mySpielnummer and myLigaName also start the 60-character first field of the name block.
        /// myLigaNr is sent on its own by getHtmString and becomes "0" when a loaded value is
        /// empty.
        /// </summary>
        public string myLigaName = "";
        public string mySpielnummer = "";
        public string myLigaNr = "";
        /// <summary>
        /// Match status text posted by getStatusString. In the shown code the constructor and an
        /// empty file give "UPC", starting the clock gives "LIV", reaching the halftime mark in
        /// doTimer gives "HAL", and makeOVR gives "OVR".
        /// </summary>
        public string myStatus = "";
        public string myAm = "";
        public string myUm = "";
        public string myHalle = "";

        /// <summary>
        /// Names and cost amounts of the officials. Each name goes to its own report line, and the
        /// four cost amounts are added to the two referee totals in the report's grand total. The
        /// costs are saved as plain numbers, one per line, with the current culture's number
        /// format.
        /// </summary>
        public string mySpielLeitung = "";
        public double mySpielLeitungKosten = 0.0;
        public string myZeitNehmer1 = "";
        public double myZeitNehmerKosten = 0.0;
        public string mySekretaer1 = "";
        public double mySekretaerKosten = 0.0;
        public string mySchiriBeobachter1 = "";
        public double mySchiriBeobachterKosten = 0.0;
        /// <summary>
        /// Per-referee data, with the *1 fields for the first referee and the *2 fields for the
        /// second. They hold two free text lines, the kilometres, the travel cost, other expenses,
        /// and the departure and return times. Empty departure and return times become "00:00" on
        /// load. getNamenString sends only the part of the first text line before its first comma.
        /// </summary>
        public string mySchiriTxt11 = "";
        public string mySchiriTxt12 = "";
        public long mySchiri1KM = 0;
        public double mySchiri1FK = 0.0;
        public double mySchiri1AUS = 0.0;
        public string mySchiriAbfahrt1 = "";
        public string mySchiriHeimkehr1 = "";
        public string mySchiriTxt21 = "";
        public string mySchiriTxt22 = "";
        public long mySchiri2KM = 0;
        public double mySchiri2FK = 0.0;
        public double mySchiri2AUS = 0.0;
        public string mySchiriAbfahrt2 = "";
        public string mySchiriHeimkehr2 = "";
        /// <summary>
        /// Free texts for the report lines on court setup, stewards, kit, balls, spectators and
        /// pass checks. They are saved and printed exactly as entered, with no padding or checks.
        /// </summary>
        public string mySpielfeldaufbau = "";
        public string myAnzahlOrdner = "";
        public string mySpielkleidung = "";
        public string myBaelle = "";
        public string myZuschauer = "";
        public string mySpielausweiskontrolle = "";

        /// <summary>
        /// Signature images as raw bytes. They are saved through HexEncoding, one line each. They
        /// stay null until readFromFile finds a non-empty line or a caller assigns them.
        /// </summary>
        public byte[] myUnterschriftHeim = null;
        public byte[] myUnterschriftGast = null;
        public byte[] myUnterschriftMVHeim = null;
        public byte[] myUnterschriftMVGast = null;
        public byte[] myUnterschriftSchiri1 = null;
        public byte[] myUnterschriftSchiri2 = null;
        public byte[] myUnterschriftDelegierter = null;

        /// <summary>
        /// Both team tables have 21 rows and 11 columns. Row 0 is the team itself: name in column
        /// 1, team code in column 3, and team penalty times in the birth-date column. Rows 1 to 16
        /// are players and rows 17 to 20 are the officials OA to OD. By index the columns are
        /// number, name, birth date, pass number, goals, 7m "tries/goals", warning count,
        /// two-minute count, disqualification text, Aktiv and Torwart.
        /// </summary>
        public DataTable myHeimMannschaft = new DataTable("myHeimMannschaft");
        public DataTable myGastMannschaft = new DataTable("myGastMannschaft");

        /// <summary>
        /// Wall-clock texts from DateTime.ToLongTimeString. StartStopClick sets the begin on the
        /// first start and the break end on the first start after the break. doTimer sets the break
        /// start at the halftime mark and the end at the full-time mark. Each is taken only while
        /// it still holds the eight-space value.
        /// </summary>
        public string myBeginn = "";
        public string myPauseVon = "";
        public string myPauseBis = "";
        public string myEndeUm = "";

        /// <summary>
        /// One row per server transfer: a running number, the title, and the stripped server
        /// answer. Sends run on their own threads, so doTransfer locks this table around every
        /// change.
        /// </summary>
        public DataTable myTransferLog = new DataTable("TransferLog");
        /// <summary>
        /// A single row that the form shows. It holds the score, the clock, the start/stop button
        /// caption, the home and guest timeout, the online status, the last event and the
        /// ball-possession percentages. The caption in column 2 also serves as the clock state: it
        /// is saved to file and compared against the language's start, stop and close captions.
        /// </summary>
        public DataTable myAnzeige = new DataTable("Anzeige");
        /// <summary>
        /// 47 rows. Rows 0 to 45 hold the score after each goal, column 0 for the first half and
        /// column 1 for the second. Row 46 holds the halftime score in column 0 and the final score
        /// in column 1. Column 2 is never filled in the shown code.
        /// </summary>
        public DataTable myTorfolge = new DataTable("Torfolge");
        /// <summary>
        /// Event list with columns for the player row index, wall time, match time, who and what.
        /// The row index equals the event number only while row 0 is the placeholder that
        /// readFromFile creates.
        /// </summary>
        public DataTable myEreignis = new DataTable("Ereignis");

        /// <summary>
        /// Report and protest texts. They can span several lines, and getFileText stores each one
        /// after a line count. myEinspruchDurch holds "" for no protest, "H" or "G" for one team,
        /// and any other text for both teams.
        /// </summary>
        public string myBericht = "";
        public string myEinspruchDurch = "";
        public string myEinspruch = "";
        /// <summary>
        /// Wall-clock text of the first overtime tick, set once by doVerlaengerungsTimer. makeOVR
        /// checks it to decide whether an overtime-end event is recorded before the next overtime
        /// is announced.
        /// </summary>
        public string myVerlaengerungStart = "";

        /// <summary>
        /// Chooses the server: only "handballat" selects URLAT. The constructor sets it from its
        /// argument.
        /// </summary>
        public string mySportArt = "handball";
        /// <summary>
        /// readFromFile replaces this with the file's version line. An empty line gives "v1.05",
        /// and an exception while reading the trailer gives "n.a.". getFileText compares against
        /// exactly "v1.04" and "v1.05".
        /// </summary>
        string VERSIONSNUMMER = "v1.05"; // wenn sich das Datenformat ändert, hier unbedingt den Vergleichswert mitangeben

        /// <summary>
        /// Side that has the ball: "H", "G" or anything else, for neither. Each running timer tick
        /// adds one second to that side's counter. Only setBallbesitz changes it during play, and
        /// only when statistics are on.
        /// </summary>
        public string myBallbesitz = "";
        /// <summary>
        /// Team-table row of each side's active goalkeeper. setTorwart sets it, and the file
        /// trailer saves it for v1.04 and v1.05.
        /// </summary>
        public int myAktiverTWHeimIndex = 0;
        public int myAktiverTWGastIndex = 0;

        /// <summary>
        /// myIsFreundschaftsSpiel is only loaded and saved in the shown code. myMitVerlaengerung
        /// makes a draw at the end lead to overtime events instead of the result dialog.
        /// myMitStatistik turns setBallbesitz on.
        /// </summary>
        public bool myIsFreundschaftsSpiel = false;
        public bool myMitVerlaengerung = false;
        public bool myMitStatistik = false;
        /// <summary>
        /// Set to UPDATING while a transfer runs and to OK or ERROR by its result. The OnlineState
        /// setter changes it as well.
        /// </summary>
        public OnlineStatus myOnlineStatus;
        /// <summary>
        /// Backing texts of the four timeout properties. A recorded timeout is the display time
        /// right-aligned to six characters, and six spaces mean no timeout.
        /// </summary>
        private string myHeimAuszeit1p = "";
        private string myHeimAuszeit2p = "";
        private string myGastAuszeit1p = "";
        private string myGastAuszeit2p = "";

        /// <summary>
        /// sFilename is the target of the parameterless writeToFile, set by readFromFile and
        /// writeToFile(string). sLastFileText is the text last written or loaded, used to skip
        /// identical saves.
        /// </summary>
        private string sFilename = "";
        private string sLastFileText = "";
        public bool isVerlaengerung = false;
        /// <summary>
        /// Seconds of overtime counted by doVerlaengerungsTimer. It goes back to 0 only at 600, so
        /// a restart after the first 300 seconds continues counting.
        /// </summary>
        public int myVerlaengerungSek = 0;
        /// <summary>
        /// Set when the user answers Yes to "make more changes" in makeOVR. While it is true, every
        /// later event calls makeOVR again.
        /// </summary>
        private bool bNochEreignisseNachtragen = false;

        /// <summary>
        /// Left margin written before every report line. Its length of one character is part of
        /// every width calculation in getSpielBerichtText.
        /// </summary>
        private string sollLeer = " ";
        /// <summary>
        /// Frame characters for the report. getSpielBerichtText sets them to "+", "|" and "-" or to
        /// spaces. hinausstellung and the row builders also use txtVstrich, so their output follows
        /// the frame mode of the last report call.
        /// </summary>
        private string txtKreuz = " ";
        private string txtVstrich = " ";
        private string txtHstrich = " ";
        /// <summary>
        /// Extra width added to the name column and to every full-width row, so all row widths move
        /// together. With 6, a full report line is 114 characters.
        /// </summary>
        private int fill = 6; // führende Zeichen 60-6=54

        /// <summary>
        /// Key that identifies this match to the server. It is sent as the KEY form field with
        /// every post and is the first line of the match file.
        /// </summary>
        string myLigaKey = "";

        bool OnlineStateP = false;

        /// <summary>
        /// Created stopped in the constructor. Only the myTimerRunning and
        /// myVeraengerungsTimerRunning setters start and stop them.
        /// </summary>
        System.Threading.Timer myTimer;
        System.Threading.Timer myVerlaengerungsTimer;
        bool myTimerRunningP = false;
        bool myVerlaengerungsTimerRunningP = false;

        /// <summary>
        /// Backing fields of the score properties. Their setters rewrite the score text in the
        /// display row, so code uses the properties rather than these fields.
        /// </summary>
        int myHeimToreP = 0;
        int myGastToreP = 0;
        /// <summary>
        /// Half length in minutes, set through myHalb so that the halftime and end seconds follow
        /// it.
        /// </summary>
        int myHalbP = 0;
        /// <summary>
        /// The clock in match seconds, and the match seconds at the last clock start. doTimer adds
        /// the elapsed wall time to the start value.
        /// </summary>
        int myAnzeigeSpielsekundenP = 0;
        int myStartSpielsekundenP = 0;
        /// <summary>
        /// Wall time of the last clock start, as DateTime.ToString text. doTimer parses it back
        /// with Convert.ToDateTime, so it has to stay in the same culture's format.
        /// </summary>
        string myStartNow = "";

        /// <summary>
        /// Possession seconds per side, counted in doTimer and turned into percentages by
        /// berechneBallbesitz.
        /// </summary>
        int myBallbesitzHeimSekunden = 0;
        int myBallbesitzGastSekunden = 0;
        /// <summary>
        /// Halftime and end marks in match seconds, derived from myHalb. With 30 minutes they are
        /// 1800 and 3600.
        /// </summary>
        int myHalbzeitSpielsekunden = 0;
        int mySpielEndeSpielsekunden = 0;

        /// <summary>
        /// Next free goal-sequence row for each half. addSpielstand writes at the index and then
        /// increments it, and subSpielstand decrements it and then clears.
        /// </summary>
        private int myHalb1Index = 0;
        private int myHalb2Index = 0;
        /// <summary>
        /// Number of events, which is also the index of the newest event row.
        /// </summary>
        private int myEreignisNr = 0;
        /// <summary>
        /// Settings reader and language table. Nearly every visible text and column header comes
        /// from myLang.getEintrag.
        /// </summary>
        somSettings mySettings = new somSettings();
        veltevikLanguageTools myLang = new veltevikLanguageTools();

    #region Spiel

        /// <summary>
        /// Builds empty tables with headers from the language file, one display row, 47
        /// goal-sequence rows and 21 rows per team. It then sets a 30-minute half and creates both
        /// timers stopped.
        /// </summary>
        public Spiel(string sSportArt)
        {
            mySportArt = sSportArt;
            // The language must be loaded before any table is built, because most column headers
            // and the first display texts are looked up in it.
            ladeSprache();

            // Only the Nr column is typed Int32. Every other column holds strings, which is why
            // numbers elsewhere are parsed with a "0" prefix.
            myTransferLog.Columns.Add("Nr", Type.GetType("System.Int32"));
            myTransferLog.Columns.Add(myLang.getEintrag("VorgangSpaltenKopf"));
            myTransferLog.Columns.Add(myLang.getEintrag("ErgebnisSpaltenKopf"));

            myAnzeige.Columns.Add("SpielStand");
            myAnzeige.Columns.Add("SpielZeit");
            myAnzeige.Columns.Add("ButtonText");
            myAnzeige.Columns.Add("HeimAusZeit");
            myAnzeige.Columns.Add("GastAusZeit");
            myAnzeige.Columns.Add("OnlineStatus");
            myAnzeige.Columns.Add("LetztesEreignis");
            myAnzeige.Columns.Add("Ballbesitz");
            myOnlineStatus = OnlineStatus.OFF;
            // Seven values for eight display columns, so Ballbesitz starts without a value until
            // berechneBallbesitz fills it.
            myAnzeige.Rows.Add(new Object[]{"0:0","00:00", myLang.getEintrag("StartButton"), "","", myLang.getEintrag("OnlineOffLabel"), myLang.getEintrag("LetztesEreignisLabel") +" "+ myLang.getEintrag("EreignisKeins")});

            myEreignis.Columns.Add("Nr", Type.GetType("System.Int32"));
            myEreignis.Columns.Add(myLang.getEintrag("ZeitSpaltenKopf"));
            myEreignis.Columns.Add(myLang.getEintrag("SpielminuteSpaltenKopf"));
            myEreignis.Columns.Add(myLang.getEintrag("WerSpaltenKopf"));
            myEreignis.Columns.Add(myLang.getEintrag("WasSpaltenKopf"));

            myTorfolge.Columns.Add("1.H.");
            myTorfolge.Columns.Add("2.H.");
            myTorfolge.Columns.Add("leer");
            // i from 0 to 46 gives 47 rows: 46 goal slots per half plus the score row 46.
            for (int i = 0; i <= 46; i++) {
                myTorfolge.Rows.Add(new Object[]{"", "", ""});
            }

            // "Nr", "Aktiv" and "Torwart" keep fixed names. The report and the name block look up
            // "Aktiv" by name, and TeamStrafe and the report address the birth-date column by its
            // language header. Other cells are addressed by index, so the column order here must
            // not change.
            myHeimMannschaft.Columns.Add("Nr");
            myHeimMannschaft.Columns.Add(myLang.getEintrag("NameSpaltenKopf"));
            myHeimMannschaft.Columns.Add(myLang.getEintrag("GebSpaltenKopf"));
            myHeimMannschaft.Columns.Add(myLang.getEintrag("PassNrSpaltenKopf"));
            myHeimMannschaft.Columns.Add(myLang.getEintrag("ToreSpaltenKopf"));
            myHeimMannschaft.Columns.Add(myLang.getEintrag("SiebenMeterSpaltenKopf"));
            myHeimMannschaft.Columns.Add(myLang.getEintrag("VerwSpaltenKopf"));
            myHeimMannschaft.Columns.Add(myLang.getEintrag("ZweiMinSpaltenKopf"));
            myHeimMannschaft.Columns.Add(myLang.getEintrag("DASpaltenKopf"));
            myHeimMannschaft.Columns.Add("Aktiv");
            myHeimMannschaft.Columns.Add("Torwart");

            myGastMannschaft.Columns.Add("Nr");
            myGastMannschaft.Columns.Add(myLang.getEintrag("NameSpaltenKopf"));
            myGastMannschaft.Columns.Add(myLang.getEintrag("GebSpaltenKopf"));
            myGastMannschaft.Columns.Add(myLang.getEintrag("PassNrSpaltenKopf"));
            myGastMannschaft.Columns.Add(myLang.getEintrag("ToreSpaltenKopf"));
            myGastMannschaft.Columns.Add(myLang.getEintrag("SiebenMeterSpaltenKopf"));
            myGastMannschaft.Columns.Add(myLang.getEintrag("VerwSpaltenKopf"));
            myGastMannschaft.Columns.Add(myLang.getEintrag("ZweiMinSpaltenKopf"));
            myGastMannschaft.Columns.Add(myLang.getEintrag("DASpaltenKopf"));
            myGastMannschaft.Columns.Add("Aktiv");
            myGastMannschaft.Columns.Add("Torwart");
            // 21 rows per team: the team row 0, players 1 to 16 and officials 17 to 20. Every loop
            // over the team tables assumes exactly this count.
            for (int i = 0; i <= 20; i++) {
                myHeimMannschaft.Rows.Add(new Object[] { "", "", "", "", "", "", "", "", "", "", "" });
                myGastMannschaft.Rows.Add(new Object[] { "", "", "", "", "", "", "", "", "", "", "" });
            }
            // Through the property this also sets the halftime mark to 1800 and the end mark to
            // 3600 match seconds.
            myHalb = 30;
            // A due time and period of -1 create the timers disabled. Their callbacks run on
            // thread-pool threads once started.
            myTimer = new System.Threading.Timer(new System.Threading.TimerCallback(doTimer), null, -1, -1);
            myVerlaengerungsTimer = new System.Threading.Timer(new System.Threading.TimerCallback(doVerlaengerungsTimer), null, -1, -1);
            // Defaults for a new match. readFromFile sets the same values when the file leaves
            // these lines empty.
            myStatus = "UPC";
            myLigaNr = "0";
            // A new match is set to the current format, so its first save writes the full trailer
            // with possession, goalkeeper and flag data.
            VERSIONSNUMMER = "v1.05";
        }

        /// <summary>
        /// Stops and releases both timers. Setting them to null makes a second call do nothing.
        /// Setting myTimerRunning or myVeraengerungsTimerRunning afterwards would use the null
        /// timer, so this must be the last call on the instance.
        /// </summary>
        public void Dispose()
        {
            if (myTimer != null) {
                myTimer.Change(-1, -1);
                myTimer.Dispose();
                myTimer = null;
            }
            if (myVerlaengerungsTimer != null) {
                myVerlaengerungsTimer.Change(-1, -1);
                myVerlaengerungsTimer.Dispose();
                myVerlaengerungsTimer = null;
            }
        }

        /// <summary>
        /// Loads every field of the match from FileName and then rebuilds the derived values: score
        /// text, last event, per-player warning, suspension and disqualification cells, and a
        /// running clock. The path is kept, so later parameterless writeToFile calls save to the
        /// same file.
        /// </summary>
        public string readFromFile(string FileName)
        {
            string ret = "";
            int p = 0;
            int j = 0;
            string x = "";
            string y = "";
            string z = "";
            string sa = "";
            string sb = "";
            string sc = "";
            string sd = "";
            sFilename = FileName;
            // Liga-Key ist ein Dateiname, in dem der Dateipfad sowie alle Nicht-Buchstaben und
            // Ziffern-Zeichen entfernt wurden.
            x = sFilename + DateTime.Now.ToString().Replace(" ", "").Replace(":", "");
            // The dots are removed here, so the file extension's dot disappears while the
            // backslashes stay for the LastIndexOf below. The appended time text depends on the
            // current culture; only its spaces and colons are dropped above.
            x = x.Replace(".","");
            p = x.LastIndexOf("\\");
            if (p > -1) {
                x = x.Substring(p + 1);
            }
            // Only the last 50 characters are kept, so for a long file name the time digits at the
            // end survive and the start of the name is dropped.
            p = x.Length;
            if (p > 50) {
                x = x.Substring(p - 50);
            }

            // Umlauts and ß are spelled out and spaces and hyphens replaced, because this key is
            // sent as the KEY form field to the results server.
            myLigaKey = x.Trim().Replace("ß","ss").Replace(" ","").Replace("Ö","Oe").Replace("ö","oe").Replace("Ü","Ue").Replace("ü","ue").Replace("Ä","Ae").Replace("ä","ae").Replace("-","_");
            p = 0;
            if (!File.Exists(FileName)) {
                StreamWriter fout = new StreamWriter(FileName, false, System.Text.Encoding.Default);
                fout.Write(myLigaKey);
                fout.Close();
            }
            // The file is read with the same encoding that writeToFile uses, so umlauts in names
            // round-trip.
            StreamReader fin = new StreamReader(FileName, System.Text.Encoding.Default);
            x = readLine(fin);
            // A key stored in the file always wins over the freshly built one, so a match keeps
            // its server key across sessions.
            if (x != "") {
                // A stored key only gets the ß replacement. The umlaut and hyphen rules above
                // apply only to a freshly built key.
                myLigaKey = x.Trim().Replace("ß", "ss");
            }
            myLigaName = readLine(fin);
            mySpielnummer = readLine(fin);
            myLigaNr = readLine(fin);
            if (myLigaNr == "") {
                myLigaNr = "0";
            }
            myStatus = readLine(fin);
            if (myStatus == "") {
                myStatus = "UPC";
            }
            myAm = readLine(fin);
            myUm = readLine(fin);
            // myHalb is the half length in minutes. Setting it also recomputes the halftime and
            // end second marks. A zero read here is replaced by 30 further down.
            myHalb = Convert.ToInt32("0" + readLine(fin));
            myHalle = readLine(fin);
            // A non-empty value must read "True" or "False", which is what bool.ToString writes in
            // getFileText.
            x = readLine(fin);
            if (x != "") {
                myMitVerlaengerung = Convert.ToBoolean(x);
            } else {
                myMitVerlaengerung = Convert.ToBoolean(false);
            }
            mySpielLeitung = readLine(fin);
            mySpielLeitungKosten = Convert.ToDouble("0" + readLine(fin));
            myZeitNehmer1 = readLine(fin);
            myZeitNehmerKosten = Convert.ToDouble("0" + readLine(fin));
            mySekretaer1 = readLine(fin);
            mySekretaerKosten = Convert.ToDouble("0" + readLine(fin));
            mySchiriBeobachter1 = readLine(fin);
            mySchiriBeobachterKosten = Convert.ToDouble("0" + readLine(fin));
            mySchiriTxt11 = readLine(fin);
            mySchiriTxt12 = readLine(fin);
            mySchiri1KM = Convert.ToInt32("0" + readLine(fin));
            mySchiri1FK = Convert.ToDouble("0" + readLine(fin));
            mySchiri1AUS = Convert.ToDouble("0" + readLine(fin));
            mySchiriAbfahrt1 = readLine(fin);
            mySchiriHeimkehr1 = readLine(fin);
            mySchiriTxt21 = readLine(fin);
            mySchiriTxt22 = readLine(fin);
            mySchiri2KM = Convert.ToInt32("0" + readLine(fin));
            mySchiri2FK = Convert.ToDouble("0" + readLine(fin));
            mySchiri2AUS = Convert.ToDouble("0" + readLine(fin));
            mySchiriAbfahrt2 = readLine(fin);
            mySchiriHeimkehr2 = readLine(fin);
            mySpielfeldaufbau = readLine(fin);
            myAnzahlOrdner = readLine(fin);
            mySpielkleidung = readLine(fin);
            myBaelle = readLine(fin);
            myZuschauer = readLine(fin);
            mySpielausweiskontrolle = readLine(fin);

            // The signatures are stored as hex text, one line each. An empty line leaves the field
            // as it was, which is null in a new instance.
            x = readLine(fin);
            int anz = 0;
            if (x != "") {
                myUnterschriftHeim = HexEncoding.GetBytes(x, out anz);
            }

            x = readLine(fin);
            if (x != "") {
                myUnterschriftGast = HexEncoding.GetBytes(x, out anz);
            }

            x = readLine(fin);
            if (x != "") {
                myUnterschriftSchiri1 = HexEncoding.GetBytes(x, out anz);
            }

            x = readLine(fin);
            if (x != "") {
                myUnterschriftSchiri2 = HexEncoding.GetBytes(x, out anz);
            }

            x = readLine(fin);
            if (x != "") {
                myUnterschriftMVHeim = HexEncoding.GetBytes(x, out anz);
            }
            x = readLine(fin);
            if (x != "") {
                myUnterschriftMVGast = HexEncoding.GetBytes(x, out anz);
            }

            x = readLine(fin);
            if (x != "") {
                myUnterschriftDelegierter = HexEncoding.GetBytes(x, out anz);
            }

            // The team sheets are stored column by column: all 21 names, then numbers, birth
            // dates, pass numbers and the Aktiv flag, with home and away alternating on each row.
            p = 0;
            for (p = 0; p <= 20; p++) {
                myHeimMannschaft.Rows[p][1] = readLine(fin);
                myGastMannschaft.Rows[p][1] = readLine(fin);
            }
            p = 0;
            for (p = 0; p <= 20; p++) {
                myHeimMannschaft.Rows[p][0] = readLine(fin);
                myGastMannschaft.Rows[p][0] = readLine(fin);
            }
            p = 0;
            for (p = 0; p <= 20; p++) {
                myHeimMannschaft.Rows[p][2] = readLine(fin);
                myGastMannschaft.Rows[p][2] = readLine(fin);
            }
            p = 0;
            for (p = 0; p <= 20; p++) {
                myHeimMannschaft.Rows[p][3] = readLine(fin);
                myGastMannschaft.Rows[p][3] = readLine(fin);
            }
            p = 0;
            for (p = 0; p <= 20; p++) {
                myHeimMannschaft.Rows[p][9] = readLine(fin);
                myGastMannschaft.Rows[p][9] = readLine(fin);
            }

            // Setting the goals through the properties also rewrites the score text in myAnzeige
            // row 0.
            myHeimTore = Convert.ToInt32("0" + readLine(fin));
            myGastTore = Convert.ToInt32("0" + readLine(fin));
            // The timeout values are held in locals and only assigned after row 46 of myTorfolge
            // is loaded. The timeout setters look at the halftime score in that row to decide
            // which display column to refresh.
            sa = readLine(fin);
            sb = readLine(fin);
            sc = readLine(fin);
            sd = readLine(fin);
            myBeginn = readLine(fin);
            myPauseVon = readLine(fin);
            myPauseBis = readLine(fin);
            myEndeUm = readLine(fin);
            // The goal-slot indexes and the clock base are restored, so addSpielstand and doTimer
            // continue where the saved session stopped.
            myHalb1Index = Convert.ToInt32("0" + readLine(fin));
            myHalb2Index = Convert.ToInt32("0" + readLine(fin));
            // Through the property this also rewrites the clock text in the display row, for
            // example 1865 as "31:05".
            myAnzeigeSpielsekunden = Convert.ToInt32("0" + readLine(fin));
            myStartSpielsekunden = Convert.ToInt32("0" + readLine(fin));

            x = readLine(fin);
            if (x == "") {
                x = "  :  ";
            }
            // Row 46 of myTorfolge holds the halftime score in column 0 and the final score in
            // column 1. The value "  :  " means that mark has not been reached yet. Much of the
            // class branches on exactly this string.
            myTorfolge.Rows[46][0] = x;
            myHeimAuszeit1 = sa;
            myHeimAuszeit2 = sb;
            myGastAuszeit1 = sc;
            myGastAuszeit2 = sd;

            x = readLine(fin);
            if (x == "") {
                x = "  :  ";
            }
            myTorfolge.Rows[46][1] = x;
            // Rows 0 to 45 are read as first-half and second-half pairs, in the same order as the
            // write loop in getFileText. Empty lines become the "  :  " placeholder.
            for (p = 0; p <= 45; p++) {
                x = readLine(fin);
                if (x == "") {
                    x = "  :  ";
                }
                myTorfolge.Rows[p][0] = x;
                x = readLine(fin);
                if (x == "") {
                    x = "  :  ";
                }
                myTorfolge.Rows[p][1] = x;
            }

            // The 7m values are stored as two numbers, the second first, and joined here as "y/x".
            // "0/0" becomes empty. Only player rows 1 to 16 take part. Goals of "0" are shown as
            // empty.
            p = 0;
            for (p = 0; p <= 15; p++) {
                x = readLine(fin);
                if (x == "") {
                    x = "0";
                }
                y = readLine(fin);
                if (y == "") {
                    y = "0";
                }
                // The file holds the part after the slash first. For example, the lines "2" and
                // "3" give x = "2" and y = "3", so the cell becomes "3/2" again.
                x = y + "/" + x;
                if (x.Trim() == "0/0") {
                    x = "";
                }
                myHeimMannschaft.Rows[p + 1][5] = x;
                x = readLine(fin);
                if (x == "") {
                    x = "0";
                }
                y = readLine(fin);
                if (y == "") {
                    y = "0";
                }
                x = y + "/" + x;
                if (x.Trim() == "0/0") {
                    x = "";
                }
                myGastMannschaft.Rows[p + 1][5] = x;
                x = readLine(fin);
                if (x == "0") {
                    x = "";
                }
                myHeimMannschaft.Rows[p + 1][4] = x;
                x = readLine(fin);
                if (x == "0") {
                    x = "";
                }
                myGastMannschaft.Rows[p + 1][4] = x;
            }

            // Row 0 of myEreignis is a placeholder row, so myEreignisNr + 1 rows are read. Event
            // numbers run from 1 to myEreignisNr.
            myEreignisNr = Convert.ToInt32("0" + readLine(fin));
            myEreignis.Rows.Clear();
            for (p = 0; p <= myEreignisNr; p++) {
                // The array elements are evaluated left to right, so the five readLine calls fill
                // Nr, wall time, match time, who and what in file order.
                myEreignis.Rows.Add(new Object[]{Convert.ToInt32("0" + readLine(fin)),
                    readLine(fin),
                    readLine(fin),
                    readLine(fin),
                    readLine(fin)});
            }

            // The last-event text is built from the events just loaded, before the remaining lines
            // are read.
            myAnzeige.Rows[0]["LetztesEreignis"] = getLetztesEreignis();
            berechneBallbesitz();
            // This restores the start/stop button caption. Further down it also decides whether
            // the clock is restarted.
            myAnzeige.Rows[0][2] = readLine(fin);
            // The report is stored as a line count followed by that many additional lines. A count
            // of j means j + 1 lines in total.
            j = Convert.ToInt32("0" + readLine(fin));
            StringBuilder a = new StringBuilder();
            a.Append(readLine(fin));
            if (j > 0) {
                for (p = 1; p <= j; p++) {
                    a.Append("\r\n");
                    a.Append(readLine(fin));
                }
            }
            myBericht = a.ToString();
            myEinspruchDurch = readLine(fin);
            j = Convert.ToInt32("0" + readLine(fin));
            StringBuilder b = new StringBuilder();
            b.Append(readLine(fin));
            if (j > 0) {
                for (p = 1; p <= j; p++) {
                    b.Append("\r\n");
                    b.Append(readLine(fin));
                }
            }
            myEinspruch = b.ToString();


            // The wall time of the last clock start. If the clock was running when the file was
            // saved, doTimer measures from this value after the restart below.
            myStartNow = readLine(fin);

            // This is the optional trailer of the file. Files without a version line are read as
            // v1.05. Anything that fails while reading here marks the version as "n.a.".
            // getFileText then writes no trailer at all, so ball possession, goalkeeper and
            // statistics data are dropped from the next save.
            try {
                VERSIONSNUMMER = readLine(fin);
                if (VERSIONSNUMMER == "") {
                    VERSIONSNUMMER = "v1.05";
                }
                // v1.04 and v1.05 share the possession and goalkeeper block. Only v1.05 adds the
                // two flags after it.
                if (VERSIONSNUMMER == "v1.04" || VERSIONSNUMMER == "v1.05") {
                    myBallbesitzHeimSekunden = Convert.ToInt32("0" + readLine(fin));
                    myBallbesitzGastSekunden = Convert.ToInt32("0" + readLine(fin));
                    myBallbesitz = readLine(fin);

                    for (p = 0; p <= 20; p++) {
                        myHeimMannschaft.Rows[p][10] = readLine(fin);
                        myGastMannschaft.Rows[p][10] = readLine(fin);
                    }

                    myAktiverTWHeimIndex = Convert.ToInt32("0" + readLine(fin));
                    myAktiverTWGastIndex = Convert.ToInt32("0" + readLine(fin));
                }
                if (VERSIONSNUMMER == "v1.05") {
                    x = readLine(fin);
                    if (x != "") {
                        myIsFreundschaftsSpiel = Convert.ToBoolean(x);
                    } else {
                        myIsFreundschaftsSpiel = false;
                    }

                    x = readLine(fin);
                    if (x != "") {
                        myMitStatistik = Convert.ToBoolean(x);
                    } else {
                        myMitStatistik = false;
                    }
                }
            } catch (Exception) {
                VERSIONSNUMMER = "n.a.";
            }
            fin.Close();
            // These defaults bring fields left empty in the file back to the fixed-width
            // placeholders that the rest of the class compares against, for example eight spaces
            // for the clock-time fields.
            if (myHalb == 0) {
                myHalb = 30;
            }
            if (mySchiriAbfahrt1 == "") {
                mySchiriAbfahrt1 = "00:00";
            }
            if (mySchiriHeimkehr1 == "") {
                mySchiriHeimkehr1 = "00:00";
            }
            if (mySchiriAbfahrt2 == "") {
                mySchiriAbfahrt2 = "00:00";
            }
            if (mySchiriHeimkehr2 == "") {
                mySchiriHeimkehr2 = "00:00";
            }
            if (myHeimAuszeit1 == "") {
                // Six spaces match the width of a recorded timeout, which is the display time
                // right-aligned to six characters, such as "  4:05".
                myHeimAuszeit1 = "      ";
            }
            if (myHeimAuszeit2 == "") {
                myHeimAuszeit2 = "      ";
            }
            if (myGastAuszeit1 == "") {
                myGastAuszeit1 = "      ";
            }
            if (myGastAuszeit2 == "") {
                myGastAuszeit2 = "      ";
            }
            if (myBeginn == "") {
                // Eight spaces are the unset value that StartStopClick and doTimer test before
                // they fill in a clock time.
                myBeginn = "        ";
            }
            if (myPauseVon == "") {
                myPauseVon = "        ";
            }
            if (myPauseBis == "") {
                myPauseBis = "        ";
            }
            if (myEndeUm == "") {
                myEndeUm = "        ";
            }
            // An empty caption becomes the literal "Start". StartStopClick compares against the
            // language's start caption, so this only starts the clock when the two texts are
            // equal.
            if (myAnzeige.Rows[0][2].ToString() == "") {
                myAnzeige.Rows[0][2] = "Start";
            }
            // Convert.ToDateTime in doTimer needs a parseable time, so an empty start time is
            // replaced by the current time.
            if (myStartNow.ToString() == "") {
                myStartNow = DateTime.Now.ToString();
            }
            if (myBericht == "") {
                myBericht = sollLeer.ToString() + " ";
            }

            // Row 0 is the team row and rows 17 to 20 are the officials OA to OD. Their number
            // cells are always overwritten here, whatever the file held.
            myHeimMannschaft.Rows[0][0] = "H"; // A B C+D
            myHeimMannschaft.Rows[17][0] = "OA";
            myHeimMannschaft.Rows[18][0] = "OB";
            myHeimMannschaft.Rows[19][0] = "OC";
            myHeimMannschaft.Rows[20][0] = "OD";
            myGastMannschaft.Rows[0][0] = "G"; // A B C+D
            myGastMannschaft.Rows[17][0] = "OA";
            myGastMannschaft.Rows[18][0] = "OB";
            myGastMannschaft.Rows[19][0] = "OC";
            myGastMannschaft.Rows[20][0] = "OD";

            // Warnings, two-minute suspensions and disqualifications are not stored as such. They
            // are rebuilt from the event list.
            for (p = 0; p <= 20; p++) {
                // countString counts the colons in the time texts, so one warning at "  5:07"
                // gives 1. keineNull then shows 0 as an empty cell.
                myHeimMannschaft.Rows[p][6] = keineNull(countString(verwarnung(p, "H"), ":"));
                myGastMannschaft.Rows[p][6] = keineNull(countString(verwarnung(p, "G"), ":"));
                myHeimMannschaft.Rows[p][7] = keineNull(countString(hinausstellung(p, "H"), ":"));
                myGastMannschaft.Rows[p][7] = keineNull(countString(hinausstellung(p, "G"), ":"));
                myHeimMannschaft.Rows[p][8] = DISaus(p, "H").Trim();
                myGastMannschaft.Rows[p][8] = DISaus(p, "G").Trim();
            }
            // If the file was saved while the clock was running, loading it starts the timer
            // again. doTimer then measures from the stored myStartNow, so the time spent while the
            // program was closed is counted as match time.
            if (myAnzeige.Rows[0][2].ToString() == myLang.getEintrag("StopButton")) {
                // The caption was restored from the file above. Equal to the stop caption means
                // the clock was running, and setting the property starts the timer at once.
                myTimerRunning = true;
            } else {
                myTimerRunning = false;
            }
            // Remembering the loaded text lets writeToFile skip writing while nothing has changed.
            if (ret == "") {
                sLastFileText = getFileText();
            }
            return ret;
        }

        /// <summary>
        /// Stores the path for later parameterless saves and saves through the same change check.
        /// </summary>
        public string writeToFile(string FileName)
        {
            sFilename = FileName;
            return writeToFile();
        }

        /// <summary>
        /// Writes the file only when its text differs from the last text written or loaded. It
        /// returns an error text when no file name has been set yet.
        /// </summary>
        public string writeToFile()
        {
            string ret = "";
            if (sFilename == "") {
                ret = myLang.getEintrag("ERRORKeineSim");
            } else {
                string atext = getFileText();
                if (sLastFileText != atext) {
                    // sLastFileText is only updated after the writer has closed without an
                    // exception, so a failed write is tried again on the next call.
                    StreamWriter fout = new StreamWriter(sFilename, false, System.Text.Encoding.Default);
                    fout.Write(atext);
                    fout.Close();
                    sLastFileText = atext;
                }
            }
            return ret;
        }

        /// <summary>
        /// Builds the printable match report as fixed-width text. The widths are tuned to each
        /// other: 105 + fill for full rows, with fill = 6. mitRahmen switches the frame characters
        /// between +|- and spaces. AnzahlRueckZeilen receives the number of report and protest
        /// lines. Any exception is returned as the result text in place of the report.
        /// </summary>
        public string getSpielBerichtText(bool mitRahmen, ref int AnzahlRueckZeilen)
        {
            string retstr;
            int i = 0;
            int j = 0;
            string a = "";
            StringBuilder bericht;
            int anzBerichtZeilen = 0;
            try {
                bericht = new StringBuilder();
                anzBerichtZeilen = 0;
                // The frame characters are fields, not locals, so they also change the output of
                // later hinausstellung calls until the next report call.
                if (mitRahmen) {
                    txtKreuz = "+";
                    txtVstrich = "|";
                    txtHstrich = "-";
                } else {
                    txtKreuz = " ";
                    txtVstrich = " ";
                    txtHstrich = " ";
                }

                // generieren des Berichts

                j = 0;
                // Top frame: margin, corner, 105 + fill dashes and corner, which is 114 characters
                // with fill 6.
                bericht.Append(sollLeer);
                bericht.Append(txtKreuz);
                bericht.Append(RepTxtHstrich(105 + fill));
                bericht.Append(txtKreuz);
                bericht.Append("\r\n");
                // Lset to 107 + fill, which is 113, covers the margin, the bar and the text. The
                // closing bar then sits at position 114, under the right corner.
                bericht.Append(Lset(sollLeer + txtVstrich + myLang.getEintrag("brTxtSpKlasse") + " " + myLigaName, 107 + fill));
                bericht.Append(txtVstrich);
                bericht.Append("\r\n");
                bericht.Append(sollLeer);
                bericht.Append(txtKreuz);
                bericht.Append(RepTxtHstrich(105 + fill));
                bericht.Append(txtKreuz);
                bericht.Append("\r\n");
                bericht.Append(Lset(sollLeer + txtVstrich + myLang.getEintrag("brTxtSpNummer") + " " + mySpielnummer + " " + myLang.getEintrag("brTxtam") + " " + myAm + " " + myLang.getEintrag("brTxtum") + " " + myUm + " " + myLang.getEintrag("brTxtUhr"), 107 + fill));
                bericht.Append(txtVstrich);
                bericht.Append("\r\n");
                bericht.Append(Lset(sollLeer + txtVstrich + myLang.getEintrag("brTxtSpielOrt") + " " + myHalle, 107 + fill));
                bericht.Append(txtVstrich);
                bericht.Append("\r\n");
                bericht.Append(sollLeer);
                bericht.Append(txtKreuz);
                bericht.Append(RepTxtHstrich(105 + fill));
                bericht.Append(txtKreuz);
                bericht.Append("\r\n");
                bericht.Append(Lset(sollLeer + txtVstrich + myLang.getEintrag("brTxttechnDelegierter") + " " + mySpielLeitung, 107 + fill));
                bericht.Append(txtVstrich);
                bericht.Append("\r\n");
                bericht.Append(Lset(sollLeer + txtVstrich + myLang.getEintrag("brTxtZeitnehmer") + " " + myZeitNehmer1, 107 + fill));
                bericht.Append(txtVstrich);
                bericht.Append("\r\n");
                bericht.Append(Lset(sollLeer + txtVstrich + myLang.getEintrag("brTxtSekretaer") + " " + mySekretaer1, 107 + fill));
                bericht.Append(txtVstrich);
                bericht.Append("\r\n");
                bericht.Append(Lset(sollLeer + txtVstrich + myLang.getEintrag("brTxtSchiriBeobachter") + " " + mySchiriBeobachter1, 107 + fill));
                bericht.Append(txtVstrich);
                bericht.Append("\r\n");
                // Separator above the home block, split into widths of 50 + fill, 10, 15, 15 and
                // 11. The team, timeout and goal-sequence cells of the next line must match these
                // widths.
                bericht.Append(sollLeer);
                bericht.Append(txtKreuz);
                bericht.Append(RepTxtHstrich(50 + fill));
                bericht.Append(txtKreuz);
                bericht.Append(RepTxtHstrich(10));
                bericht.Append(txtKreuz);
                bericht.Append(RepTxtHstrich(15));
                bericht.Append(txtKreuz);
                bericht.Append(RepTxtHstrich(15));
                bericht.Append(txtKreuz);
                bericht.Append(RepTxtHstrich(11));
                bericht.Append(txtKreuz);
                bericht.Append("\r\n");
                // 52 + fill, which is 58, spans the margin, the bar and the first 56-wide cell, so
                // the next bar lands on the first split of the separator above.
                bericht.Append(Lset(sollLeer + txtVstrich + myLang.getEintrag("brTxtHeimverein") + " " + myHeimMannschaft.Rows[0][1], 52 + fill));
                bericht.Append(txtVstrich);
                bericht.Append(myLang.getEintrag("brTxtAuszeiten"));
                bericht.Append(txtVstrich);
                bericht.Append(myLang.getEintrag("brTxtErsteHalbzeit"));
                bericht.Append(myHeimAuszeit1);
                bericht.Append(txtVstrich);
                bericht.Append(myLang.getEintrag("brTxtZweiteHalbzeit"));
                bericht.Append(myHeimAuszeit2);
                bericht.Append(txtKreuz);
                bericht.Append(" " + myLang.getEintrag("brTxtTorfolge") + "  ");
                bericht.Append(txtKreuz);
                bericht.Append("\r\n");
                // The separator is padded with dashes up to 95 + fill characters, so that the two
                // five-wide score columns on the right line up with the rows below.
                a = sollLeer + txtKreuz + RepTxtHstrich(2) + txtKreuz + RepTxtHstrich(22 + fill) + txtKreuz + RepTxtHstrich(8) + txtKreuz + RepTxtHstrich(10) + txtKreuz + RepTxtHstrich(4) + txtKreuz + RepTxtHstrich(5) + txtKreuz + RepTxtHstrich(4) + txtKreuz + RepTxtHstrich(15) + txtKreuz + RepTxtHstrich(8) + txtKreuz;
                i = a.Length;
                bericht.Append(a);
                // Here a is 95 characters long, so 95 + fill - 95 = 6 more dashes follow. Two
                // five-wide cells and three corners then bring the line to 114.
                bericht.Append(RepTxtHstrich(95 + fill - i));
                bericht.Append(txtKreuz);
                bericht.Append(RepTxtHstrich(5));
                bericht.Append(txtKreuz);
                bericht.Append(RepTxtHstrich(5));
                bericht.Append(txtKreuz);
                bericht.Append("\r\n");
                bericht.Append(Lset(sollLeer + txtVstrich + myLang.getEintrag("brTxtMannReduzierung") + " ", 27 + fill));
                bericht.Append(txtVstrich);
                a = "";
                // The team penalty times are stored in the birth-date column of row 0 as
                // "time;time;". The trailing ";" is cut off and the rest is joined with commas.
                if (myHeimMannschaft.Rows[0][myLang.getEintrag("GebSpaltenKopf")].ToString().Trim() != "") {
                    a = myHeimMannschaft.Rows[0][myLang.getEintrag("GebSpaltenKopf")].ToString().Substring(0, myHeimMannschaft.Rows[0][myLang.getEintrag("GebSpaltenKopf")].ToString().Length - 1).Replace(";", ", ");
                }
                // The penalty list gets 19 characters. Later times are cut off by Lset when the
                // list is longer.
                bericht.Append(Lset(a, 19));
                bericht.Append(txtVstrich);
                // 33 + 1 + 19 + 1 + 60 = 114. The single bar right-aligned in 60 characters closes
                // the row.
                bericht.Append(Rset(txtVstrich, 60));
                bericht.Append("\r\n");
                a = sollLeer + txtKreuz + RepTxtHstrich(2) + txtKreuz + RepTxtHstrich(22 + fill) + txtKreuz + RepTxtHstrich(8) + txtKreuz + RepTxtHstrich(10) + txtKreuz + RepTxtHstrich(4) + txtKreuz + RepTxtHstrich(5) + txtKreuz + RepTxtHstrich(4) + txtKreuz + RepTxtHstrich(15) + txtKreuz + RepTxtHstrich(8) + txtKreuz;
                i = a.Length;
                bericht.Append(a);
                bericht.Append(RepTxtHstrich(95 + fill - i));
                bericht.Append(txtKreuz);
                bericht.Append(RepTxtHstrich(5));
                bericht.Append(txtKreuz);
                bericht.Append(RepTxtHstrich(5));
                bericht.Append(txtKreuz);
                bericht.Append("\r\n");
                bericht.Append(sollLeer);
                bericht.Append(txtVstrich);
                // The column headings come unpadded from the language file, so their entries must
                // keep the widths of the columns below for the frame to line up.
                bericht.Append(myLang.getEintrag("brTxtNr"));
                bericht.Append(txtVstrich);
                bericht.Append(" " + myLang.getEintrag("brTxtNameHeim") + " ");
                bericht.Append(RepTxt(fill, " "));
                bericht.Append(txtVstrich);
                bericht.Append(" " + myLang.getEintrag("brTxtGebDat") + " ");
                bericht.Append(txtVstrich);
                bericht.Append("  " + myLang.getEintrag("brTxtPassNr") + "  ");
                bericht.Append(txtVstrich);
                bericht.Append(myLang.getEintrag("brTxtTore"));
                bericht.Append(txtVstrich);
                bericht.Append(" " + myLang.getEintrag("brTxtSiebenM") + " ");
                bericht.Append(txtVstrich);
                bericht.Append("  " + myLang.getEintrag("brTxtHinaus") + "  ");
                bericht.Append(txtVstrich);
                bericht.Append(myLang.getEintrag("brTxtDA"));
                bericht.Append(txtVstrich);
                bericht.Append(" " + myLang.getEintrag("brTxtVerw") + " ");
                bericht.Append(txtKreuz);
                bericht.Append(" " + myLang.getEintrag("brTxtErsteHalbzeit2") + " ");
                bericht.Append(txtVstrich);
                bericht.Append(" " + myLang.getEintrag("brTxtZweiteHalbzeit2") + " ");
                bericht.Append(txtKreuz);
                bericht.Append("\r\n");
                a = sollLeer + txtKreuz + RepTxtHstrich(2) + txtKreuz + RepTxtHstrich(22 + fill) + txtKreuz + RepTxtHstrich(8) + txtKreuz + RepTxtHstrich(10) + txtKreuz + RepTxtHstrich(4) + txtKreuz + RepTxtHstrich(5) + txtKreuz + RepTxtHstrich(20) + txtKreuz + RepTxtHstrich(8) + txtKreuz;
                i = a.Length;
                bericht.Append(a);
                bericht.Append(RepTxtHstrich(95 + fill - i));
                bericht.Append(txtKreuz);
                bericht.Append(RepTxtHstrich(5));
                bericht.Append(txtKreuz);
                bericht.Append(RepTxtHstrich(5));
                bericht.Append(txtKreuz);
                bericht.Append("\r\n");

                // j indexes myTorfolge. Each printed row carries one pair of goal-sequence entries
                // beside it, so j has to advance exactly once per printed row to keep the goal
                // sequence continuous down the page.
                j = -1;
                // Home rows 1 to 16 are players and 17 to 20 officials. Each row also prints goal
                // slot j of both halves, with j running from 0 to 19.
                for (int k = 1; k <= 16; k++) {
                    j = j + 1;
                    bericht.Append(SpielerZeileHeim(k, j));
                    bericht.Append("\r\n");
                }
                for (int k = 17; k <= 20; k++) {
                    j = j + 1;
                    bericht.Append(OffiziellerZeileHeim(k, j));
                    bericht.Append("\r\n");
                }

                // After the 20 home rows, j runs from 20 to 26 across the rows between the teams.
                // The guest rows then take 27 to 46, and OffiziellerZeileGast prints blanks for
                // 46, so slots 0 to 45 each appear once.
                j = j + 1;
                a = sollLeer + txtKreuz + RepTxtHstrich(2) + txtKreuz + RepTxtHstrich(22 + fill) + txtKreuz + RepTxtHstrich(24) + txtKreuz + RepTxtHstrich(10) + txtKreuz + RepTxtHstrich(8) + txtKreuz + RepTxtHstrich(6) + txtKreuz + RepTxtHstrich(8) + txtKreuz;
                i = a.Length;
                bericht.Append(a);
                bericht.Append(RepTxtHstrich(95 + fill - i));
                bericht.Append(txtKreuz);
                bericht.Append(myTorfolge.Rows[j][0]);
                bericht.Append(txtVstrich);
                bericht.Append(myTorfolge.Rows[j][1]);
                bericht.Append(txtVstrich);
                bericht.Append("\r\n");
                j = j + 1;
                // The guest team line mirrors the home team line and carries goal slot 21 at its
                // right end.
                bericht.Append(Lset(sollLeer + txtVstrich + myLang.getEintrag("brTxtGastverein") + " " + myGastMannschaft.Rows[0][1], 52 + fill));
                bericht.Append(txtVstrich);
                bericht.Append(myLang.getEintrag("brTxtAuszeiten"));
                bericht.Append(txtVstrich);
                bericht.Append(myLang.getEintrag("brTxtErsteHalbzeit"));
                bericht.Append(myGastAuszeit1);
                bericht.Append(txtVstrich);
                bericht.Append(myLang.getEintrag("brTxtZweiteHalbzeit"));
                bericht.Append(myGastAuszeit2);
                bericht.Append(txtVstrich);
                bericht.Append(myTorfolge.Rows[j][0]);
                bericht.Append(txtVstrich);
                bericht.Append(myTorfolge.Rows[j][1]);
                bericht.Append(txtVstrich);
                bericht.Append("\r\n");
                j = j + 1;
                a = sollLeer + txtKreuz + RepTxtHstrich(2) + txtKreuz + RepTxtHstrich(22 + fill) + txtKreuz + RepTxtHstrich(8) + txtKreuz + RepTxtHstrich(10) + txtKreuz + RepTxtHstrich(4) + txtKreuz + RepTxtHstrich(5) + txtKreuz + RepTxtHstrich(4) + txtKreuz + RepTxtHstrich(15) + txtKreuz + RepTxtHstrich(8) + txtKreuz;
                i = a.Length;
                bericht.Append(a);
                bericht.Append(RepTxtHstrich(95 + fill - i));
                bericht.Append(txtVstrich);
                bericht.Append(myTorfolge.Rows[j][0]);
                bericht.Append(txtVstrich);
                bericht.Append(myTorfolge.Rows[j][1]);
                bericht.Append(txtVstrich);
                bericht.Append("\r\n");
                j = j + 1;
                // Unlike the home line, the guest line has no trailing space after the label. The
                // Lset to 27 + fill pads both to the same width.
                bericht.Append(Lset(sollLeer + txtVstrich + myLang.getEintrag("brTxtMannReduzierung"), 27 + fill));
                bericht.Append(txtVstrich);
                a = "";
                if (myGastMannschaft.Rows[0][myLang.getEintrag("GebSpaltenKopf")].ToString().Trim() != "") {
                    a = myGastMannschaft.Rows[0][myLang.getEintrag("GebSpaltenKopf")].ToString().Substring(0, myGastMannschaft.Rows[0][myLang.getEintrag("GebSpaltenKopf")].ToString().Length - 1).Replace(";", ", ");
                }
                bericht.Append(Lset(a, 19));
                bericht.Append(txtVstrich);
                // The 47-character blank fills the area below the timeouts, so that the goal slots
                // stay at the right edge.
                bericht.Append(Lset("", 47));
                bericht.Append(txtVstrich);
                bericht.Append(myTorfolge.Rows[j][0]);
                bericht.Append(txtVstrich);
                bericht.Append(myTorfolge.Rows[j][1]);
                bericht.Append(txtVstrich);
                bericht.Append("\r\n");
                j = j + 1;
                a = sollLeer + txtKreuz + RepTxtHstrich(2) + txtKreuz + RepTxtHstrich(22 + fill) + txtKreuz + RepTxtHstrich(8) + txtKreuz + RepTxtHstrich(10) + txtKreuz + RepTxtHstrich(4) + txtKreuz + RepTxtHstrich(5) + txtKreuz + RepTxtHstrich(4) + txtKreuz + RepTxtHstrich(15) + txtKreuz + RepTxtHstrich(8) + txtKreuz;
                i = a.Length;
                bericht.Append(a);
                bericht.Append(RepTxtHstrich(95 + fill - i));
                bericht.Append(txtVstrich);
                bericht.Append(myTorfolge.Rows[j][0]);
                bericht.Append(txtVstrich);
                bericht.Append(myTorfolge.Rows[j][1]);
                bericht.Append(txtVstrich);
                bericht.Append("\r\n");
                j = j + 1;
                bericht.Append(sollLeer);
                bericht.Append(txtVstrich);
                bericht.Append(myLang.getEintrag("brTxtNr"));
                bericht.Append(txtVstrich);
                bericht.Append(" " + myLang.getEintrag("brTxtNameGast") + " ");
                bericht.Append(RepTxt(fill, " "));
                bericht.Append(txtVstrich);
                bericht.Append(" " + myLang.getEintrag("brTxtGebDat") + " ");
                bericht.Append(txtVstrich);
                bericht.Append("  " + myLang.getEintrag("brTxtPassNr") + "  ");
                bericht.Append(txtVstrich);
                bericht.Append(myLang.getEintrag("brTxtTore"));
                bericht.Append(txtVstrich);
                bericht.Append(" " + myLang.getEintrag("brTxtSiebenM") + " ");
                bericht.Append(txtVstrich);
                bericht.Append("  " + myLang.getEintrag("brTxtHinaus") + "  ");
                bericht.Append(txtVstrich);
                bericht.Append(myLang.getEintrag("brTxtDA"));
                bericht.Append(txtVstrich);
                bericht.Append(" " + myLang.getEintrag("brTxtVerw") + " ");
                bericht.Append(txtVstrich);
                bericht.Append(myTorfolge.Rows[j][0]);
                bericht.Append(txtVstrich);
                bericht.Append(myTorfolge.Rows[j][1]);
                bericht.Append(txtVstrich);
                bericht.Append("\r\n");
                j = j + 1;
                a = sollLeer + txtKreuz + RepTxtHstrich(2) + txtKreuz + RepTxtHstrich(22 + fill) + txtKreuz + RepTxtHstrich(8) + txtKreuz + RepTxtHstrich(10) + txtKreuz + RepTxtHstrich(4) + txtKreuz + RepTxtHstrich(5) + txtKreuz + RepTxtHstrich(20) + txtKreuz + RepTxtHstrich(8) + txtKreuz;
                i = a.Length;
                bericht.Append(a);
                bericht.Append(RepTxtHstrich(95 + fill - i));
                bericht.Append(txtVstrich);
                bericht.Append(myTorfolge.Rows[j][0]);
                bericht.Append(txtVstrich);
                bericht.Append(myTorfolge.Rows[j][1]);
                bericht.Append(txtVstrich);
                bericht.Append("\r\n");
                // Guest rows use the same builders as the home rows. The goal slot passed in
                // continues from j = 26.
                for (int k = 1; k <= 16; k++) {
                    j = j + 1;
                    bericht.Append(SpielerZeileGast(k, j));
                    bericht.Append("\r\n");
                }
                for (int k = 17; k <= 20; k++) {
                    j = j + 1;
                    bericht.Append(OffiziellerZeileGast(k, j));
                    bericht.Append("\r\n");
                }

                // The closing separator leaves the two score cells blank with spaces. The totals
                // are printed further down in the result line.
                a = sollLeer + txtKreuz + RepTxtHstrich(2) + txtKreuz + RepTxtHstrich(22 + fill) + txtKreuz + RepTxtHstrich(44) + txtKreuz + RepTxtHstrich(6) + txtKreuz + RepTxtHstrich(8) + txtKreuz;
                i = a.Length;
                bericht.Append(a);
                bericht.Append(RepTxtHstrich(95 + fill - i));
                bericht.Append(txtKreuz);
                bericht.Append("     ");
                bericht.Append(txtVstrich);
                bericht.Append("     ");
                bericht.Append(txtVstrich);
                bericht.Append("\r\n");
                // The whole line is cut to 95 + fill. Long field texts lose their ends instead of
                // pushing the frame out of place.
                bericht.Append(Lset(sollLeer + txtVstrich + myLang.getEintrag("brTxtSpielfeldAufbau") + " " + mySpielfeldaufbau + " " + myLang.getEintrag("brTxtAnzOrdner") + " " + myAnzahlOrdner + " " + myLang.getEintrag("brTxtSpielkleidung") + " " + mySpielkleidung + " " + myLang.getEintrag("brTxtBaelle") + " " + myBaelle + " " + myLang.getEintrag("brTxtZuschauer") + " " + myZuschauer, 95 + fill));
                bericht.Append(txtVstrich);
                bericht.Append("     ");
                bericht.Append(txtVstrich);
                bericht.Append("     ");
                bericht.Append(txtVstrich);
                bericht.Append("\r\n");
                bericht.Append(Lset(sollLeer + txtVstrich + myLang.getEintrag("brTxtAuswKontrolle") + " " + mySpielausweiskontrolle, 95 + fill));
                bericht.Append(txtVstrich);
                bericht.Append("     ");
                bericht.Append(txtVstrich);
                bericht.Append("     ");
                bericht.Append(txtVstrich);
                bericht.Append("\r\n");
                bericht.Append(sollLeer);
                bericht.Append(txtKreuz);
                bericht.Append(RepTxtHstrich(93 + fill));
                bericht.Append(txtKreuz);
                bericht.Append("     ");
                bericht.Append(txtVstrich);
                bericht.Append("     ");
                bericht.Append(txtVstrich);
                bericht.Append("\r\n");
                // The begin and break-start part is padded to 46, so the break-end text starts in
                // a fixed column whatever the times look like.
                a = Lset(sollLeer + txtVstrich + myLang.getEintrag("brTxtBeginnUm") + " " + myBeginn + "  " + myLang.getEintrag("brTxtPauseVon") + " " + myPauseVon, 46);
                bericht.Append(Lset(a + myLang.getEintrag("brTxtPauseBis") + " " + myPauseBis + "  " + myLang.getEintrag("brtxtEndeUm") + " " + myEndeUm, 95 + fill));
                bericht.Append(txtVstrich);
                bericht.Append("     ");
                bericht.Append(txtVstrich);
                bericht.Append("     ");
                bericht.Append(txtVstrich);
                bericht.Append("\r\n");
                bericht.Append(sollLeer);
                bericht.Append(txtKreuz);
                bericht.Append(RepTxtHstrich(93 + fill));
                bericht.Append(txtKreuz);
                bericht.Append(RepTxtHstrich(5));
                bericht.Append(txtKreuz);
                bericht.Append(RepTxtHstrich(5));
                bericht.Append(txtKreuz);
                bericht.Append("\r\n");
                a = sollLeer + txtVstrich + myLang.getEintrag("brTxtSieger") + " ";
                // A winner is only printed once a final score exists and only when the goals
                // differ, so a draw prints no name.
                if (myTorfolge.Rows[46][1].ToString() != "  :  ") {
                    if (myHeimTore > myGastTore) {
                        a = a + myHeimMannschaft.Rows[0][1];
                    }
                    if (myHeimTore < myGastTore) {
                        a = a + myGastMannschaft.Rows[0][1];
                    }
                }
                // The winner part is padded to 46, so the result label starts in a fixed column.
                // The final score and the halftime score are printed both here and in the two
                // right-hand cells.
                a = Lset(a, 46) + myLang.getEintrag("brTxtErgebnis") + " " + myTorfolge.Rows[46][1].ToString() + "     " + myLang.getEintrag("brTxtHalbzeit") + " " + myTorfolge.Rows[46][0].ToString();
                bericht.Append(Lset(a, 95 + fill));
                bericht.Append(txtVstrich);
                bericht.Append(myTorfolge.Rows[46][0]);
                bericht.Append(txtVstrich);
                bericht.Append(myTorfolge.Rows[46][1]);
                bericht.Append(txtVstrich);
                bericht.Append("\r\n");
                bericht.Append(sollLeer);
                bericht.Append(txtKreuz);
                bericht.Append(RepTxtHstrich(93 + fill));
                bericht.Append(txtKreuz);
                bericht.Append(RepTxtHstrich(5));
                bericht.Append(txtKreuz);
                bericht.Append(RepTxtHstrich(5));
                bericht.Append(txtKreuz);
                bericht.Append("\r\n");
                bericht.Append(sollLeer);
                bericht.Append(txtVstrich);
                bericht.Append(myLang.getEintrag("brTxtFehlendeAusweise") + " ");
                // The label is followed by 80 + fill blanks and no padding of its own, so the
                // label's length decides where the closing bar falls.
                bericht.Append(RepTxt(80 + fill, " "));
                bericht.Append(txtVstrich);
                bericht.Append("\r\n");
                bericht.Append(sollLeer);
                bericht.Append(txtKreuz);
                bericht.Append(RepTxtHstrich(105 + fill));
                bericht.Append(txtKreuz);
                bericht.Append("\r\n");
                // From here on the report and the protest are plain text lines with a two-space
                // indent and no frame.
                bericht.Append("  " + myLang.getEintrag("BerichtLabel") + "\r\n");
                string[] berichtlinien;
                // Trim drops empty lines at the start and end of the report. Removing "\r" first
                // lets the split on "\n" handle both line-break styles.
                berichtlinien = myBericht.Trim().Replace("\r", "").Split('\n');
                for (j = 0; j < berichtlinien.Length; j++) {
                    // Lines longer than 98 characters are wrapped into 98-character pieces. The
                    // last, shorter piece makes Substring throw, and that piece is written from
                    // the catch block.
                    if (berichtlinien[j].Length > 98) {
                        // A 200-character line gives k = 0, 1 and 2. The pieces at 0 and 98 are
                        // written, Substring(196, 98) then throws, and the catch writes the
                        // 4-character rest.
                        for (int k = 0; k <= (berichtlinien[j].Length / 98); k++) {
                            try {
                                bericht.Append("  " + berichtlinien[j].Trim().Substring(k * 98, 98).Trim() + "\r\n");
                                anzBerichtZeilen++;
                            } catch {
                                if (berichtlinien[j].Length % 98 > 0) {
                                    bericht.Append("  " + berichtlinien[j].Trim().Substring(k * 98).Trim() + "\r\n");
                                }
                            }
                        }
                    } else {
                        anzBerichtZeilen++;
                        bericht.Append("  " + berichtlinien[j].Trim() + "\r\n");
                    }
                }

                bericht.Append(sollLeer);
                // An empty value means no protest. "H" or "G" names one team. Any other value
                // names both teams.
                switch (myEinspruchDurch) {
                    case "":
                        bericht.Append(" " + myLang.getEintrag("brTxtKeinEinspruch"));
                        break;
                    case "H":
                        bericht.Append(" " + myLang.getEintrag("brTxtEinspruch") + " ");
                        bericht.Append(myHeimMannschaft.Rows[0][1]);
                        break;
                    case "G":
                        bericht.Append(" " + myLang.getEintrag("brTxtEinspruch") + " ");
                        bericht.Append(myGastMannschaft.Rows[0][1]);
                        break;
                    default:
                        bericht.Append(" " + myLang.getEintrag("brTxtEinspruch") + " ");
                        bericht.Append(myHeimMannschaft.Rows[0][1]);
                        bericht.Append(" " + myLang.getEintrag("brTxtUnd") + " ");
                        bericht.Append(myGastMannschaft.Rows[0][1]);
                        break;
                }
                bericht.Append(".");
                bericht.Append("\r\n");
                // Protest text is only printed when a protesting side is set, even if myEinspruch
                // holds text.
                if ((myEinspruchDurch != "")) {
                    if ((myEinspruch != "")) {
                        string[] einspruchlinien;
                        // Protest lines are split without an overall Trim, so leading and trailing
                        // empty lines are printed as empty indented lines.
                        einspruchlinien = myEinspruch.Replace("\r", "").Split('\n');
                        for (j = 0; j < einspruchlinien.Length; j++) {
                            if (einspruchlinien[j].Length > 98) {
                                for (int k = 0; k <= (einspruchlinien[j].Length / 98); k++) {
                                    try {
                                        bericht.Append("  " + einspruchlinien[j].Trim().Substring(k * 98, 98).Trim() + "\r\n");
                                        anzBerichtZeilen++;
                                    } catch {
                                        if (einspruchlinien[j].Length % 98 > 0) {
                                            bericht.Append("  " + einspruchlinien[j].Trim().Substring(k * 98).Trim() + "\r\n");
                                            anzBerichtZeilen++;
                                        }
                                    }
                                }
                            } else {
                                anzBerichtZeilen++;
                                bericht.Append("  " + einspruchlinien[j].Trim() + "\r\n");
                            }
                        }
                    }
                }
                // A blank line separates the texts from the cost block, whose left part is 77 +
                // fill wide and whose right part is 27 wide.
                bericht.Append("\r\n");

                bericht.Append(sollLeer);
                bericht.Append(txtKreuz);
                bericht.Append(RepTxtHstrich(77 + fill));
                bericht.Append(txtKreuz);
                bericht.Append(RepTxtHstrich(27));
                bericht.Append(txtKreuz);
                bericht.Append("\r\n");
                // The inner Lset pads the referee to 85 characters: margin, bar and 83. After the
                // bar, the outer Lset brings the line to 105, and the 8-wide amount and the
                // closing bar make 114.
                bericht.Append(Lset(Lset(sollLeer + txtVstrich + myLang.getEintrag("brTxtSchiriEins") + " " + mySchiriTxt11, 79 + fill) + txtVstrich + myLang.getEintrag("brTxtFahrkosten") + " " + mySchiri1KM + " " + myLang.getEintrag("brTxtKm"), 99 + fill));
                // ToString("C") uses the current culture's currency format. An amount that is
                // longer than 8 characters keeps only its first 8 characters through Rset.
                bericht.Append(Rset(mySchiri1FK.ToString("C"), 8));
                bericht.Append(txtVstrich);
                bericht.Append("\r\n");
                bericht.Append(Lset(sollLeer + txtVstrich + "                   " + mySchiriTxt12, 79 + fill));
                bericht.Append(txtVstrich);
                bericht.Append(myLang.getEintrag("brTxtSonstigeAuslagen"));
                bericht.Append(Rset(mySchiri1AUS.ToString("C"), 10));
                bericht.Append(txtVstrich);
                bericht.Append("\r\n");
                bericht.Append(Lset(sollLeer + txtVstrich + "                   " + myLang.getEintrag("brTxtAbfahrt") + " " + mySchiriAbfahrt1 + " " + myLang.getEintrag("brTxtUhr") + ".", 79 + fill));
                bericht.Append(txtVstrich);
                // These two sum labels are fixed texts, not language entries, and each is 17
                // characters wide to fit the 27-wide cell with the 10-wide amount.
                bericht.Append("Summe 1.Schiedsr.");
                bericht.Append(Rset((mySchiri1FK + mySchiri1AUS).ToString("C"), 10));
                bericht.Append(txtVstrich);
                bericht.Append("\r\n");
                bericht.Append(Lset(sollLeer + txtVstrich + "                   " + myLang.getEintrag("brTxtHeimkehr") + " " + mySchiriHeimkehr1 + " " + myLang.getEintrag("brTxtUhr") + ".", 79 + fill));
                bericht.Append(txtKreuz);
                bericht.Append(RepTxtHstrich(27));
                bericht.Append(txtKreuz);
                bericht.Append("\r\n");
                bericht.Append(Lset(Lset(sollLeer + txtVstrich + myLang.getEintrag("brTxtSchiriZwei") + " " + mySchiriTxt21, 79 + fill) + txtVstrich + myLang.getEintrag("brTxtFahrkosten") + " " + mySchiri2KM + " " + myLang.getEintrag("brTxtKm"), 99 + fill));
                bericht.Append(Rset(mySchiri2FK.ToString("C"), 8));
                bericht.Append(txtVstrich);
                bericht.Append("\r\n");
                bericht.Append(Lset(sollLeer + txtVstrich + "                   " + mySchiriTxt22, 79 + fill));
                bericht.Append(txtVstrich);
                bericht.Append(myLang.getEintrag("brTxtSonstigeAuslagen"));
                bericht.Append(Rset(mySchiri2AUS.ToString("C"), 10));
                bericht.Append(txtVstrich);
                bericht.Append("\r\n");
                bericht.Append(Lset(sollLeer + txtVstrich + "                   " + myLang.getEintrag("brTxtAbfahrt") + " " + mySchiriAbfahrt2 + " " + myLang.getEintrag("brTxtUhr") + ".", 79 + fill));
                bericht.Append(txtVstrich);
                bericht.Append("Summe 2.Schiedsr.");
                bericht.Append(Rset((mySchiri2FK + mySchiri2AUS).ToString("C"), 10));
                bericht.Append(txtVstrich);
                bericht.Append("\r\n");
                bericht.Append(Lset(sollLeer + txtVstrich + "                   " + myLang.getEintrag("brTxtHeimkehr") + " " + mySchiriHeimkehr2 + " " + myLang.getEintrag("brTxtUhr") + ".", 79 + fill));
                bericht.Append(txtKreuz);
                bericht.Append(RepTxtHstrich(27));
                bericht.Append(txtKreuz);
                bericht.Append("\r\n");
                bericht.Append(Lset(Lset(sollLeer + txtVstrich + myLang.getEintrag("brTxtZeitNehmer2") + "       " + myZeitNehmer1, 79 + fill) + txtVstrich + myLang.getEintrag("brTxtKosten") + " ", 99 + fill));
                bericht.Append(Rset(myZeitNehmerKosten.ToString("C"), 8));
                bericht.Append(txtVstrich);
                bericht.Append("\r\n");
                bericht.Append(Lset(sollLeer + txtVstrich + " ", 79 + fill));
                bericht.Append(txtKreuz);
                bericht.Append(RepTxtHstrich(27));
                bericht.Append(txtKreuz);
                bericht.Append("\r\n");
                bericht.Append(Lset(Lset(sollLeer + txtVstrich + myLang.getEintrag("brTxtSchiribeobachter2") + mySchiriBeobachter1, 79 + fill) + txtVstrich + myLang.getEintrag("brTxtKosten") + " ", 99 + fill));
                bericht.Append(Rset(mySchiriBeobachterKosten.ToString("C"), 8));
                bericht.Append(txtVstrich);
                bericht.Append("\r\n");
                bericht.Append(Lset(sollLeer + txtVstrich + " ", 79 + fill));
                bericht.Append(txtKreuz);
                bericht.Append(RepTxtHstrich(27));
                bericht.Append(txtKreuz);
                bericht.Append("\r\n");
                bericht.Append(Lset(Lset(sollLeer + txtVstrich + myLang.getEintrag("brTxtSekretaer2") + "         " + mySekretaer1, 79 + fill) + txtVstrich + myLang.getEintrag("brTxtKosten") + " ", 99 + fill));
                bericht.Append(Rset(mySekretaerKosten.ToString("C"), 8));
                bericht.Append(txtVstrich);
                bericht.Append("\r\n");
                bericht.Append(Lset(sollLeer + txtVstrich + " ", 79 + fill));
                bericht.Append(txtKreuz);
                bericht.Append(RepTxtHstrich(27));
                bericht.Append(txtKreuz);
                bericht.Append("\r\n");
                bericht.Append(Lset(Lset(sollLeer + txtVstrich + myLang.getEintrag("brTxtTechnDel2") + " " + mySpielLeitung, 79 + fill) + txtVstrich + myLang.getEintrag("brTxtKosten") + " ", 99 + fill));
                bericht.Append(Rset(mySpielLeitungKosten.ToString("C"), 8));
                bericht.Append(txtVstrich);
                bericht.Append("\r\n");
                bericht.Append(Lset(sollLeer + txtVstrich + " ", 79 + fill));
                bericht.Append(txtKreuz);
                bericht.Append(RepTxtHstrich(27));
                bericht.Append(txtKreuz);
                bericht.Append("\r\n");
                bericht.Append(sollLeer);
                bericht.Append(txtVstrich);
                bericht.Append(RepTxt(83 + fill, " "));
                bericht.Append(txtVstrich);
                bericht.Append(myLang.getEintrag("brTxtGesammtSumme"));
                // The grand total adds all eight amounts. For example, 40 + 5 + 40 + 5 + 20 + 20 +
                // 0 + 0 gives 130, formatted as currency in 9 characters.
                bericht.Append(Rset((mySchiri1FK + mySchiri1AUS + mySchiri2FK + mySchiri2AUS + mySekretaerKosten + myZeitNehmerKosten + mySchiriBeobachterKosten + mySpielLeitungKosten).ToString("C"), 9));
                bericht.Append(txtVstrich);
                bericht.Append("\r\n");
                bericht.Append(sollLeer);
                bericht.Append(txtVstrich);
                bericht.Append(RepTxt(83 + fill, " "));
                bericht.Append(txtKreuz);
                bericht.Append(RepTxtHstrich(21));
                bericht.Append(txtKreuz);
                bericht.Append("\r\n");
                bericht.Append(sollLeer);
                bericht.Append(txtVstrich);
                bericht.Append(RepTxt(105 + fill, " "));
                bericht.Append(txtVstrich);
                bericht.Append("\r\n");
                bericht.Append(sollLeer);
                bericht.Append(txtVstrich);
                bericht.Append(RepTxt(105 + fill, " "));
                bericht.Append(txtVstrich);
                bericht.Append("\r\n");
                bericht.Append(sollLeer);
                bericht.Append(txtVstrich);
                bericht.Append(RepTxt(105 + fill, " "));
                bericht.Append(txtVstrich);
                bericht.Append("\r\n");
                bericht.Append(sollLeer);
                bericht.Append(txtVstrich);
                bericht.Append(RepTxt(105 + fill, " "));
                bericht.Append(txtVstrich);
                bericht.Append("\r\n");
                bericht.Append(sollLeer);
                bericht.Append(txtVstrich);
                bericht.Append(RepTxt(105 + fill, " "));
                bericht.Append(txtVstrich);
                bericht.Append("\r\n");
                bericht.Append(sollLeer);
                bericht.Append(txtVstrich);
                // Signature captions for both referees, followed by blanks. Their total width
                // depends on the lengths of the two language entries.
                bericht.Append(myLang.getEintrag("brTxtSchiriEinsUschrift"));
                bericht.Append(RepTxt(20, " "));
                bericht.Append(myLang.getEintrag("brTxtSchiriZweiUschrift"));
                bericht.Append(RepTxt(23 + fill, " "));
                bericht.Append(txtVstrich);
                bericht.Append("\r\n");
                bericht.Append(sollLeer);
                bericht.Append(txtKreuz);
                bericht.Append(RepTxtHstrich(105 + fill));
                bericht.Append(txtKreuz);
                bericht.Append("\r\n");
                bericht.Append(sollLeer);
                bericht.Append(txtVstrich);
                bericht.Append(myLang.getEintrag("brTxtKenntnisnahme") + " ");
                bericht.Append(RepTxt(49 + fill, " "));
                bericht.Append(txtVstrich);
                bericht.Append("\r\n");
                bericht.Append(sollLeer);
                bericht.Append(txtVstrich);
                bericht.Append(RepTxt(105 + fill, " "));
                bericht.Append(txtVstrich);
                bericht.Append("\r\n");
                bericht.Append(sollLeer);
                bericht.Append(txtVstrich);
                bericht.Append(RepTxt(105 + fill, " "));
                bericht.Append(txtVstrich);
                bericht.Append("\r\n");
                bericht.Append(sollLeer);
                bericht.Append(txtVstrich);
                bericht.Append(RepTxt(105 + fill, " "));
                // Reads a match file written by getFileText. The format is positional, one value
                // per line, so this read order must stay step for step the same as the write order
                // in getFileText. A missing file is first created with only the key line. Missing
                // trailing lines read as empty strings, because readLine turns null and read
                // errors into "". Numeric fields are prefixed with "0" so that an empty line
                // converts to zero. The return value is always empty.
                bericht.Append(txtVstrich);
                bericht.Append("\r\n");
                bericht.Append(sollLeer);
                bericht.Append(txtVstrich);
                bericht.Append(myLang.getEintrag("brTxtHeimUschrift"));
                bericht.Append(RepTxt(26, " "));
                bericht.Append(myLang.getEintrag("brTxtGastUschrift"));
                bericht.Append(RepTxt(29 + fill, " "));
                bericht.Append(txtVstrich);
                bericht.Append("\r\n");
                bericht.Append(sollLeer);
                bericht.Append(txtKreuz);
                bericht.Append(RepTxtHstrich(105 + fill));
                bericht.Append(txtKreuz);
                bericht.Append("\r\n");
                bericht.Append(" ");
                bericht.Append(sollLeer);
                bericht.Append("\r\n");
                bericht.Append(sollLeer + " " + myLang.getEintrag("VerlaufLabel") + "\r\n");
                // The event history follows only when at least one event exists. Each caption from
                // getEreignisse gets one line with a one-space indent.
                i = myEreignisNr;
                if (i > 0) {
                    DataTable ereignis = getEreignisse();
                    for (int k = 0; k < ereignis.Rows.Count; k++) {
                        bericht.Append(" " + ereignis.Rows[k][0].ToString() + "\r\n");
                    }
                }
                // Only report and protest lines are counted. The caller receives the count only on
                // success, so after an exception its value stays unchanged.
                AnzahlRueckZeilen = anzBerichtZeilen;
                retstr = bericht.ToString();
            } catch (Exception e) {
                // Any exception during building, such as a missing language entry used as a column
                // name, returns its message in place of the report.
                retstr = e.Message;
            }
            return retstr;
        }

        /// <summary>
        /// Returns the label followed by the newest event text. With only the placeholder row
        /// present it returns the "no event" text.
        /// </summary>
        public string getLetztesEreignis()
        {
            string retstr;
            retstr = myLang.getEintrag("LetztesEreignisLabel") + " ";
            DataTable ereignis = getEreignisse();
            // The count includes the placeholder row, so more than one row means at least one real
            // event. Every call rebuilds all captions through getEreignisse, so the work grows
            // with the number of events.
            if (myEreignis.Rows.Count > 1) {
                retstr = retstr + ereignis.Rows[ereignis.Rows.Count - 1][0].ToString();
            } else {
                retstr = retstr + myLang.getEintrag("EreignisKeins");
            }
            return retstr;
        }

        /// <summary>
        /// Turns events 1 to myEreignisNr into caption texts from the language file. {nr}, {min},
        /// {name}, {verein} and {stand} are filled in. The score is taken from myTorfolge, walking
        /// along the goals. Once an event time lies past the halftime second, the walk switches to
        /// the second-half column and restarts at index 0.
        /// </summary>
        public DataTable getEreignisse()
        {
            int id = -1;
            string hgt = "";
            string zeit = "";
            string wer = "";
            string was = "";
            string nr = "";
            string para = "";
            string caption = "";
            string vereine = "";
            string stand = "";
            int torindex = 0;
            int spalte = 0;
            bool bHZ2 = false;
            int rzeit = 0;

            DataTable rereignis = new DataTable("Ereignisse");
            rereignis.Columns.Add("Ereignisse");
            // Only rows 1 to myEreignisNr are read, so the placeholder row 0 never produces a
            // caption.
            if (myEreignisNr > 0) {
                for (int i = 1; i <= myEreignisNr; i++) {
                    caption = "";
                    // Once the second half is detected, times are no longer compared, so the walk
                    // never switches back to the first-half column.
                    if (!bHZ2) {
                        // Event times are "m:ss" texts from the display, so this yields seconds.
                        // For example, "31:05" gives 1865.
                        rzeit = (Convert.ToInt32(myEreignis.Rows[i][2].ToString().Split(':')[0]) * 60) + Convert.ToInt32(myEreignis.Rows[i][2].ToString().Split(':')[1]);
                        // With a 30-minute half the mark is 1800, so "30:00" still counts as first
                        // half and "30:01" starts the second.
                        if (rzeit > Convert.ToInt32(myHalbzeitSpielsekunden)) {
                            bHZ2 = true;
                            spalte = 1;
                            torindex = 0;
                        }
                    }

                    // id is the team-table row of the player or official. It is 0 for team and
                    // match events, whose who text is "H", "G" or "Spiel".
                    id = Convert.ToInt32(myEreignis.Rows[i][0]);
                    zeit = myEreignis.Rows[i][2].ToString();
                    hgt = myEreignis.Rows[i][3].ToString();
                    was = myEreignis.Rows[i][4].ToString();
                    // Row 46 holds the totals, so the index is only used while it stays within the
                    // 47 rows. Past that, the previous score text stays.
                    if (torindex < 47) {
                        stand = myTorfolge.Rows[torindex][spalte].ToString();
                    }

                    // A four-character time such as "5:07" gets a leading zero so all minutes show
                    // two digits.
                    if (zeit.Trim().Length == 4) {
                        zeit = "0" + zeit;
                    }
                    // Index 0 marks team-level events such as timeouts, goalkeeper changes, ball
                    // possession or match events. Their "wer" column holds only "H", "G" or
                    // another text.
                    if (id != 0) {
                        if (hgt.StartsWith("H ")) {
                            // The player's name comes from the row stored in the event, and {nr}
                            // is filled with the shirt number or the OA to OD code of that row.
                            wer = myHeimMannschaft.Rows[Convert.ToInt32(myEreignis.Rows[i][0])][1].ToString();
                            vereine = myHeimMannschaft.Rows[0][1].ToString();
                            nr = getCmdCaption(id, "H");
                        } else {
                            wer = myGastMannschaft.Rows[Convert.ToInt32(myEreignis.Rows[i][0])][1].ToString();
                            vereine = myGastMannschaft.Rows[0][1].ToString();
                            nr = getCmdCaption(id, "G");
                        }
                    } else { // TW oder Auszeit
                        if (hgt.Trim() == "H") {
                            wer = myHeimMannschaft.Rows[0][1].ToString();
                            vereine = myHeimMannschaft.Rows[0][1].ToString();
                        } else if (hgt.Trim() == "G") {
                            wer = myGastMannschaft.Rows[0][1].ToString();
                            vereine = myGastMannschaft.Rows[0][1].ToString();
                        } else { // Offizieller
                            // Match events carry "Spiel" as who text, so {name} and {verein} both
                            // show that text.
                            wer = hgt;
                            vereine = hgt;
                        }
                    }

                    // The index is advanced after the score has been read. A goal event therefore
                    // shows the score entry that addSpielstand wrote for that goal.
                    if (was == "T" | was == "T7") { // TOR
                        torindex++;
                    }
                    switch (was) {
                        case "T":
                            para = "tplTor";
                            break;
                        case "T7":
                            para = "tplSiebenMTor";
                            break;
                        case "7":
                            para = "tplSiebenMVersuch";
                            break;
                        case "D":
                            // Rows 17 and above are officials, so disqualifications, A events,
                            // warnings and two-minute suspensions get the official templates
                            // there.
                            if (id >= 17) {
                                para = "tplOffizielerDis";
                            } else {
                                para = "tplSpielerDis";
                            }
                            break;
                        case "A":
                            if (id >= 17) {
                                para = "tplOffizielerA";
                            } else {
                                para = "tplSpielerA";
                            }
                            break;
                        case "V":
                            if (id >= 17) {
                                para = "tplOffizielerVerw";
                            } else {
                                para = "tplSpielerVerw";
                            }
                            break;
                        case "Z2":
                            if (id >= 17) {
                                para = "tplOffizielerZweiMin";
                            } else {
                                para = "tplSpielerZweiMin";
                            }
                            break;
                        case "TO":
                            para = "tplTeamTimeout";
                            break;
                        case "VA":
                            para = "tplVerlAnfang";
                            break;
                        case "VH":
                            para = "tplVerlHalbzeit";
                            break;
                        case "VE":
                            para = "tplVerlEnde";
                            break;
                        case "ZT":
                            para = "tplTeamZeitstrafe";
                            break;
                        case "VP":
                            para = "tplIstVerlaengerung";
                            break;
                        case "TF":
                            para = "tplTechnischerFehler";
                            break;
                        case "WG":
                            para = "tplWurfGehalten";
                            break;
                        case "WL":
                            para = "tplWurfLatte";
                            break;
                        case "WD":
                            para = "tplWurfDaneben";
                            break;
                        case "WB":
                            para = "tplWurfBlock";
                            break;
                        case "BB":
                            para = "tblBallBesitzWechsel";
                            break;
                        case "TW":
                            para = "tblTorwartWechsel";
                            break;
                    }

                    // This one caption is fixed German text instead of a language entry, so it is
                    // not translated.
                    if (para == "tplIstVerlaengerung") {
                        caption = "Es findet eine Verlängerung statt.";
                    } else {
                        caption = myLang.getEintrag(para);
                    }
                    // Each placeholder is replaced wherever it appears. A template without a
                    // placeholder keeps its text, and an empty value removes the placeholder.
                    caption = caption.Replace("{nr}", nr);
                    caption = caption.Replace("{min}", zeit);
                    caption = caption.Replace("{name}", wer);
                    caption = caption.Replace("{verein}", vereine);
                    caption = caption.Replace("{stand}", stand);

                    rereignis.Rows.Add(new Object[] {caption});
                }
            }
            return rereignis;
        }

        /// <summary>
        /// Undoes the newest event and rolls back the counters it changed. Saving the file and
        /// sending the result follow. Event types with no rule here leave the event in place and
        /// return an error text.
        /// </summary>
        public string StornoClick()
        {
            string ret = "";
            string was = "";
            string vonhg = "";
            int wernr = 0;
            int anzstraf = 0;
            // Nothing is undone when no event exists. The final else returns the "no undo" text
            // and does not save.
            if (myEreignisNr > 0) {
                // Type, side letter and row are read from the newest event before EreignisWeg
                // deletes it. The recount calls below then scan only the remaining events.
                was = myEreignis.Rows[myEreignisNr][4].ToString();
                if (myEreignis.Rows[myEreignisNr][3].ToString().Length > 0) {
                    // vonhg is the first character of the who text: "H" or "G" for team events.
                    // Match events with the who text "Spiel" have types that match no case below,
                    // so they are not undone.
                    vonhg = myEreignis.Rows[myEreignisNr][3].ToString().Substring(0, 1);
                }
                wernr = Convert.ToInt32(myEreignis.Rows[myEreignisNr][0]);
                switch (was) {
                    case "A":
                        EreignisWeg(); // A = Abzug
                        if (vonhg == "H") {
                            // DISaus runs after the deletion, so the cell shows an earlier
                            // disqualification of the same row if there is one, and otherwise an
                            // empty text.
                            myHeimMannschaft.Rows[wernr][8] = DISaus(wernr, "H").Trim();
                        } else {
                            myGastMannschaft.Rows[wernr][8] = DISaus(wernr, "G").Trim();
                        }
                        break;

                    case "D":
                        EreignisWeg(); // D = rote Karte
                        if (vonhg == "H") {
                            myHeimMannschaft.Rows[wernr][8] = DISaus(wernr, "H").Trim();
                            anzstraf = countString(hinausstellung(wernr, "H"), ":");
                        } else {
                            myGastMannschaft.Rows[wernr][8] = DISaus(wernr, "G").Trim();
                            anzstraf = countString(hinausstellung(wernr, "G"), ":");
                        }
                        // When this disqualification came from a third two-minute suspension, the
                        // suspension sits just before it and is undone as well, through a
                        // recursive call.
                        if ((anzstraf == 3) && (vonhg == myEreignis.Rows[myEreignisNr][3].ToString().Substring(0, 1)) && (wernr == Convert.ToInt32(myEreignis.Rows[myEreignisNr][0])) && (myEreignis.Rows[myEreignisNr][4].ToString() == "Z2")) {
                            // For example, after three Z2 events and the automatic D for row 5,
                            // undoing removes the D. It finds three suspensions and the third Z2
                            // on top, and recurses to remove that Z2 as well.
                            ret = StornoClick();
                        }
                        break;

                    case "V": // V=gelbe Karte
                        EreignisWeg();
                        if (vonhg == "H") {
                            // verwarnung now finds only the remaining warnings, so the count drops
                            // by one or the cell becomes empty.
                            myHeimMannschaft.Rows[wernr][6] = keineNull(countString(verwarnung(wernr, "H"), ":"));
                        } else {
                            myGastMannschaft.Rows[wernr][6] = keineNull(countString(verwarnung(wernr, "G"), ":"));
                        }
                        break;

                    case "Z2": // 2 Minuten
                        EreignisWeg();
                        if (vonhg == "H") {
                            // Recounting from the remaining events also corrects the cell after
                            // the recursive undo of a Z2 that led to a disqualification.
                            myHeimMannschaft.Rows[wernr][7] = keineNull(countString(hinausstellung(wernr, "H"), ":"));
                        } else {
                            myGastMannschaft.Rows[wernr][7] = keineNull(countString(hinausstellung(wernr, "G"), ":"));
                        }
                        break;

                    case "T":
                        EreignisWeg();
                        if (vonhg == "H") {
                            // With statistics on, undoing a goal gives the ball back to the
                            // scoring side without recording an event. Without statistics
                            // setBallbesitz does nothing.
                            setBallbesitz("H", false);
                            // The goal sequence is shortened first. The player's and the team's
                            // goal counts only drop when that succeeds, and otherwise the error
                            // text is returned after the event has been removed.
                            ret = HeimTorStorno(wernr);
                        } else {
                            setBallbesitz("G", false);
                            ret = GastTorStorno(wernr);
                        }
                        break;

                    case "T7": // 7m-Tor
                        EreignisWeg();
                        if (vonhg == "H") {
                            setBallbesitz("H", false);
                            // Both numbers drop by one: "3/2" becomes "2/1", and "1/1" becomes
                            // "0/0", which is shown as empty.
                            myHeimMannschaft.Rows[wernr][5] = change7m(myHeimMannschaft.Rows[wernr][5].ToString(), -1, -1);
                            ret = HeimTorStorno(wernr);
                        } else {
                            setBallbesitz("G", false);
                            myGastMannschaft.Rows[wernr][5] = change7m(myGastMannschaft.Rows[wernr][5].ToString(), -1, -1);
                            ret = GastTorStorno(wernr);
                        }
                        break;

                    case "7": // 7m gegeben
                        EreignisWeg();
                        if (vonhg == "H") {
                            // Only the tries drop: "3/2" becomes "2/2".
                            myHeimMannschaft.Rows[wernr][5] = change7m(myHeimMannschaft.Rows[wernr][5].ToString(), -1, 0);
                        } else {
                            myGastMannschaft.Rows[wernr][5] = change7m(myGastMannschaft.Rows[wernr][5].ToString(), -1, 0);
                        }
                        break;

                    case "TF":
                        EreignisWeg();
                        // Undoing a throw or turnover event only resets possession to the side
                        // that recorded it. There is no counter to roll back.
                        if (vonhg == "H") {
                            setBallbesitz("H", false);
                        } else {
                            setBallbesitz("G", false);
                        }
                        break;

                    case "WV":
                        EreignisWeg();
                        if (vonhg == "H") {
                            setBallbesitz("H", false);
                        } else {
                            setBallbesitz("G", false);
                        }
                        break;

                    case "WG":
                        EreignisWeg();
                        if (vonhg == "H") {
                            setBallbesitz("H", false);
                        } else {
                            setBallbesitz("G", false);
                        }
                        break;

                    case "WL":
                        EreignisWeg();
                        if (vonhg == "H") {
                            setBallbesitz("H", false);
                        } else {
                            setBallbesitz("G", false);
                        }
                        break;

                    case "WD":
                        EreignisWeg();
                        if (vonhg == "H") {
                            setBallbesitz("H", false);
                        } else {
                            setBallbesitz("G", false);
                        }
                        break;

                    case "WB":
                        EreignisWeg();
                        if (vonhg == "H") {
                            setBallbesitz("H", false);
                        } else {
                            setBallbesitz("G", false);
                        }
                        break;

                    case "BB":
                        EreignisWeg();
                        if (vonhg == "H") {
                            setBallbesitz("H", false);
                        } else {
                            setBallbesitz("G", false);
                        }
                        break;

                    case "TW":
                        // Undoing a goalkeeper change only works when an earlier change for the
                        // same side exists, and the goalkeeper falls back to that earlier one. The
                        // filter uses the localized column headers, so the language file must keep
                        // those names.
                        DataTable tmpet = myEreignis.Copy();
                        DataView vet = tmpet.DefaultView;
                        vet.RowFilter = myLang.getEintrag("WasSpaltenKopf") + "='TW' AND " + myLang.getEintrag("WerSpaltenKopf") + "='" + vonhg + "'";
                        if (vet.Count > 1) {
                            EreignisWeg();
                            // The second-newest filtered row is the previous change. For example,
                            // with changes to rows 1, 12 and 16 for "H", the goalkeeper goes back
                            // to row 12. No event is recorded for this reset.
                            setTorwart(vonhg, Convert.ToInt32(vet[vet.Count - 2][0]), false);
                        }
                        break;

                    // A timeout is cleared from the second half if one was recorded there.
                    // Otherwise it is cleared from the first half, but only while halftime has not
                    // been reached yet.
                    case "TO":
                        EreignisWeg();
                        if (vonhg == "H") {
                            if (myHeimAuszeit2.Trim() == "") {
                                if (myTorfolge.Rows[46][0].ToString() == "  :  ") {
                                    myHeimAuszeit1 = "      ";
                                }
                            } else {
                                myHeimAuszeit2 = "      ";
                            }
                            // Undoing a timeout resets possession to that side without recording
                            // an event.
                            setBallbesitz("H", false);
                        } else {
                            if (myGastAuszeit2.Trim() == "") {
                                if (myTorfolge.Rows[46][0].ToString() == "  :  ") {
                                    myGastAuszeit1 = "      ";
                                }
                            } else {
                                myGastAuszeit2 = "      ";
                            }
                            setBallbesitz("G", false);
                        }
                        break;

                    default:
                        // Unknown types leave the event in place. The last-event text is still
                        // refreshed, and the match is saved and sent below.
                        ret = myLang.getEintrag("ErrorKeinStorno");
                        break;
                }

                // Each successful undo refreshes the last-event text, saves and posts the events,
                // even after a recursive call has already done so.
                myAnzeige.Rows[0]["LetztesEreignis"] = getLetztesEreignis();
                writeToFile();
                sendErg();
            } else {
                ret = myLang.getEintrag("ErrorKeinStorno");
            }
            return ret;
        }

        /// <summary>
        /// Toggles the clock. On start the status becomes "LIV" and the current seconds and wall
        /// time are taken as the new base for doTimer. The first start sets the begin time. The
        /// first start after the break sets the break end and freezes the halftime score into row
        /// 46.
        /// </summary>
        public string StartStopClick()
        {
            string ret = "";
            string zeit;
            zeit = DateTime.Now.ToLongTimeString();
            // The start caption means the clock is stopped, so this branch starts it. Any other
            // caption, including the close caption, stops it.
            if (myAnzeige.Rows[0][2].ToString() == myLang.getEintrag("StartButton")) {
                myStatus = "LIV";
                // The shown seconds become the new base, so doTimer counts on from the displayed
                // time instead of from zero.
                myStartSpielsekunden = myAnzeigeSpielsekunden;
                // The start time is taken fresh on each start, so time spent while stopped is not
                // counted.
                myStartNow = DateTime.Now.ToString();
                // Eight spaces are the "not set" value of the clock-time fields, set by
                // readFromFile. A freshly constructed instance still has "" here.
                if (myPauseVon == "        ") {
                    // es ist 1.Halbzeit
                    if (myBeginn == "        ") {
                        myBeginn = zeit;
                    }
                } else {
                    if (myPauseBis == "        ") {
                        myPauseBis = zeit;
                        // The halftime score is the display score at the restart, so goals entered
                        // during the break still count for the first half.
                        myTorfolge.Rows[46][0] = myAnzeige.Rows[0][0].ToString();
                        // The display switches to the second-half timeouts now, because the
                        // timeout setters only do that on their next assignment.
                        myAnzeige.Rows[0][3] = myHeimAuszeit2p.Trim();
                        myAnzeige.Rows[0][4] = myGastAuszeit2p.Trim();
                    }
                }
                myAnzeige.Rows[0][2] = myLang.getEintrag("StopButton");
                myTimerRunning = true;
            } else {
                // Stopping changes only the timer and the caption. The shown seconds stay and
                // become the base of the next start.
                myTimerRunning = false;
                myAnzeige.Rows[0][2] = myLang.getEintrag("StartButton");
            }
            // HalbzeitEnde is raised without a null check, so a handler must be attached before
            // this is called.
            HalbzeitEnde();
            // Every toggle saves the file and, when online, posts events and status on one
            // background thread.
            writeToFile();
            sendStatusErg();
            return ret;
        }

        /// <summary>
        /// Records a home timeout at the current match time and stops a running clock. The timeout
        /// goes to the first or second half depending on whether the halftime score exists. The
        /// time has to be read before StartStopClick runs.
        /// </summary>
        public string HeimAuszeitClick()
        {
            string ret = "";
            string tmpstr;
            // The event is added before the clock is stopped, so it carries the running display
            // time.
            addRow(0, "H", "TO");
            // For example, "4:05" becomes "  4:05". The same six-character text goes to the report
            // and, through the setter, to the display.
            tmpstr = myAnzeige.Rows[0][1].ToString().PadLeft(6);
            // A caption that is neither start nor close means the clock is running, so it is
            // stopped. StartStopClick then saves and sends as well.
            if ((myAnzeige.Rows[0][2].ToString() != myLang.getEintrag("StartButton") & myAnzeige.Rows[0][2].ToString() != myLang.getEintrag("SchliessenButton"))) {
                ret = StartStopClick();
            }
            if (myTorfolge.Rows[46][0].ToString() == "  :  ") {
                myHeimAuszeit1 = tmpstr;
            } else {
                myHeimAuszeit2 = tmpstr;
            }
            myAnzeige.Rows[0]["LetztesEreignis"] = getLetztesEreignis();
            writeToFile();
            sendErg();
            this.makeEreignisseWennNoetig();
            return ret;
        }

        /// <summary>
        /// Same steps as HeimAuszeitClick for the guest side, filling myGastAuszeit1 or
        /// myGastAuszeit2 and display column 4.
        /// </summary>
        public string GastAuszeitClick()
        {
            string ret = "";
            string tmpstr;
            addRow(0, "G", "TO");
            tmpstr = myAnzeige.Rows[0][1].ToString().PadLeft(6);
            if ((myAnzeige.Rows[0][2].ToString() != myLang.getEintrag("StartButton") & myAnzeige.Rows[0][2].ToString() != myLang.getEintrag("SchliessenButton"))) {
                ret = StartStopClick();
            }
            if (myTorfolge.Rows[46][0].ToString() == "  :  ") {
                myGastAuszeit1 = tmpstr;
            } else {
                myGastAuszeit2 = tmpstr;
            }
            myAnzeige.Rows[0]["LetztesEreignis"] = getLetztesEreignis();
            writeToFile();
            sendErg();
            this.makeEreignisseWennNoetig();
            return ret;
        }

        /// <summary>
        /// Reopens the end-of-match dialog when the user earlier chose to keep adding events.
        /// </summary>
        private void makeEreignisseWennNoetig()
        {
            if (bNochEreignisseNachtragen) {
                this.makeOVR();
            }
        }
        /// <summary>
        /// A team penalty appends the current match time plus ";" to row 0's birth-date column.
        /// That column is reused as the penalty list which the report prints. Only "H" and "G" are
        /// accepted.
        /// </summary>
        public string TeamStrafe(string sMannschaft)
        {
            string ret = "";
            if (sMannschaft == "H" || sMannschaft == "G") {
                if (sMannschaft == "H") {
                    // For example, a penalty at "15:20" appends "15:20;". The report later cuts
                    // the last ";" and joins the times with commas.
                    myHeimMannschaft.Rows[0][myLang.getEintrag("GebSpaltenKopf")] = myHeimMannschaft.Rows[0][myLang.getEintrag("GebSpaltenKopf")].ToString() + myAnzeige.Rows[0][1].ToString() + ";";
                    addRow(0, "H", "ZT");
                } else {
                    myGastMannschaft.Rows[0][myLang.getEintrag("GebSpaltenKopf")] = myGastMannschaft.Rows[0][myLang.getEintrag("GebSpaltenKopf")].ToString() + myAnzeige.Rows[0][1].ToString() + ";";
                    addRow(0, "G", "ZT");
                }
                // A team penalty stops a running clock, just like a timeout.
                if ((myAnzeige.Rows[0][2].ToString() != myLang.getEintrag("StartButton") & myAnzeige.Rows[0][2].ToString() != myLang.getEintrag("SchliessenButton"))) {
                    ret = StartStopClick();
                }
                writeToFile();
                sendErg();
            }
            // For any side other than "H" or "G", only the last-event text is refreshed. Nothing
            // is recorded, saved or sent.
            myAnzeige.Rows[0]["LetztesEreignis"] = getLetztesEreignis();
            this.makeEreignisseWennNoetig();
            return ret;
        }

        /// <summary>
        /// Records an event for player row index and applies its counters. The "wer" text is the
        /// side letter, a space and the shirt number or official code. verwarnung, hinausstellung
        /// and DISaus later match on exactly this text.
        /// </summary>
        public string ButtonClick(int index, string HG, string lastBut)
        {
            string ret = "";
            string strafe;
            // The event is added first, so the counting helpers below already see it. The who text
            // is, for example, "H 7" for home shirt number 7, or "G OB" for guest official B.
            addRow(index, HG + " " + getCmdCaption(index, HG), lastBut);
            if (HG == "H") {
                switch (lastBut) {
                    case "T":
                        HeimTor(index);
                        break;

                    case "T7":
                        // Both the tries and the goals rise by one, so an empty cell becomes "1/1"
                        // and "2/1" becomes "3/2".
                        myHeimMannschaft.Rows[index][5] = change7m(myHeimMannschaft.Rows[index][5].ToString(), 1, 1);
                        HeimTor(index);
                        break;

                    case "7":
                        // Only the tries rise: an empty cell becomes "1/0".
                        myHeimMannschaft.Rows[index][5] = change7m(myHeimMannschaft.Rows[index][5].ToString(), 1, 0);
                        break;

                    case "Z2":
                        // The text holds the time of every suspension of this row, including the
                        // one just added. For example, three suspensions give three colons.
                        strafe = hinausstellung(index, "H");
                        myHeimMannschaft.Rows[index][7] = keineNull(countString(strafe, ":"));
                        // A third two-minute suspension adds a disqualification event right after
                        // it. StornoClick relies on that order.
                        if (countString(strafe, ":") > 2) {
                            // The recursive call records the D, fills column 8, saves and sends.
                            // It also stops a running clock, so the check below then finds the
                            // clock already stopped.
                            ButtonClick(index,HG,"D");
                        }
                        // A suspension stops a running clock.
                        if (myTimerRunning) {
                            StartStopClick();
                        }
                        break;

                    case "V":
                        // The warning count is recounted from all events, so it also stays right
                        // after an undo.
                        myHeimMannschaft.Rows[index][6] = keineNull(countString(verwarnung(index, "H"), ":"));
                        break;

                    case "D":
                        // D and A both fill the disqualification cell and stop a running clock.
                        // DISaus shows the newest of the two events.
                        myHeimMannschaft.Rows[index][8] = DISaus(index, "H").Trim();
                        if (myTimerRunning) {
                            StartStopClick();
                        }
                        break;

                    case "A":
                        myHeimMannschaft.Rows[index][8] = DISaus(index, "H").Trim();
                        if (myTimerRunning) {
                            StartStopClick();
                        }
                        break;
                }
            } else {
                // Mirror of the home branch for guest rows. The automatic disqualification after a
                // third suspension works the same way.
                switch ((string)lastBut) {
                    case "T":
                        GastTor(index);
                        break;

                    case "T7":
                        myGastMannschaft.Rows[index][5] = change7m(myGastMannschaft.Rows[index][5].ToString(), 1, 1);
                        GastTor(index);
                        break;

                    case "7":
                        myGastMannschaft.Rows[index][5] = change7m(myGastMannschaft.Rows[index][5].ToString(), 1, 0);
                        break;

                    case "Z2":
                        strafe = hinausstellung(index, "G");
                        myGastMannschaft.Rows[index][7] = keineNull(countString(strafe, ":"));
                        if (countString(strafe, ":") > 2) {
                            ButtonClick(index,HG,"D");
                        }
                        if (myTimerRunning) {
                            StartStopClick();
                        }
                        break;

                    case "V":
                        myGastMannschaft.Rows[index][6] = keineNull(countString(verwarnung(index, "G"), ":"));
                        break;

                    case "D":
                        myGastMannschaft.Rows[index][8] = DISaus(index, "G").Trim();
                        if (myTimerRunning) {
                            StartStopClick();
                        }
                        break;

                    case "A":
                        myGastMannschaft.Rows[index][8] = DISaus(index, "G").Trim();
                        if (myTimerRunning) {
                            StartStopClick();
                        }
                        break;
                }
            }
            // After any type, even one without a case above, the last-event text is refreshed, the
            // match is saved and posted, and the end dialog is repeated if requested.
            myAnzeige.Rows[0]["LetztesEreignis"] = getLetztesEreignis();
            writeToFile();
            sendErg();
            this.makeEreignisseWennNoetig();
            return ret;
        }
    #endregion

    #region Online-Kommunikation

        /// <summary>
        /// Sends the whole match in a fixed order and stops at the first failed step. The empty
        /// string means success, because doTransfer returns "" only when the server answer is
        /// accepted.
        /// </summary>
        public string sendAll()
        {
            string sret = "";

            // Runs on the caller's thread. The order is: full file as SIM, names, events, league
            // number, team codes, status, and finally the VELTEVIK command with "none".
            sret = doTransfer(myLang.getEintrag("UpdateSim"), "SIM", getFileText());
            if (sret == "") {
                sret = doTransfer(myLang.getEintrag("UpdateNamen"), "NME", getNamenString());
                if (sret == "") {
                    sret = doTransfer(myLang.getEintrag("UpdateEreignisse"), "ERG", getEreignisString());
                    if (sret == "") {
                        sret = doTransfer(myLang.getEintrag("UpdateLiganummer"), "HTM", getHtmString());
                        if (sret == "") {
                            sret = doTransfer(myLang.getEintrag("UpdateHeimNr"), "HEIM", getHeimString());
                            if (sret == "") {
                                sret = doTransfer(myLang.getEintrag("UpdateGastNr"), "GAST", getGastString());
                                if (sret == "") {
                                    sret = doTransfer(myLang.getEintrag("UpdateStatus"), "STATUS", getStatusString());
                                    if (sret == "") {
                                        sret = doTransfer(myLang.getEintrag("UpdateVELTEVIK"), "VELTEVIK", "none");
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Returns "" when all eight steps succeed, and otherwise the stripped answer of the
            // first failing step.
            return sret;
        }

        private void ladeSprache()
        {
            string sSprache = "";

            // The lang setting picks the language file and falls back to "Deutsch". Both files are
            // looked up below the program's start folder.
            mySettings.loadSetting(Application.StartupPath + @"\sets\options.set");
            sSprache = mySettings.getSetting("lang", "Deutsch");			                                    

            myLang.loadSprachdatei(Application.StartupPath + "\\lang\\" + sSprache + ".lang");
        }

        /// <summary>
        /// Sets the side that has the ball. With bMitEreignis it also records a BB event, saves,
        /// posts and repeats the end dialog if requested. Without statistics nothing changes and ""
        /// is returned.
        /// </summary>
        public string setBallbesitz(string sHG, bool bMitEreignis)
        {
            string ret = "";
            if (myMitStatistik) {
                try {
                    myBallbesitz = sHG;
                    if (bMitEreignis) {
                        this.addRow(0, sHG, "BB");
                        myAnzeige.Rows[0]["LetztesEreignis"] = getLetztesEreignis();
                        writeToFile();
                        this.sendErg();
                        this.makeEreignisseWennNoetig();
                    }
                } catch (Exception e) {
                    // The error is returned as text starting with "Fehler: " and is not rethrown.
                    ret = "Fehler: " + e.Message;
                }
            }
            return ret;
        }
        public string getBallbesitz()
        {
            return myBallbesitz;
        }

        /// <summary>
        /// Appends the decimal value of each byte with no separator. For example, {1, 23} gives
        /// "123". A null array gives "".
        /// </summary>
        public string ByteArrayToCString(byte[] bild)
        {
            string ret = "";
            if (bild != null) {
                for (int i = 0; i < bild.Length; i++) {
                    ret = ret + bild[i];
                }
            }
            return ret;
        }
        /// <summary>
        /// Each character becomes one byte from its character code. Convert.ToByte throws for codes
        /// above 255.
        /// </summary>
        private byte[] CStringToByteArray(string sbild)
        {
            byte[] ret = new Byte[sbild.Length];
            for (int i = 0; i < ret.Length; i++) {
                ret[i] = Convert.ToByte(sbild[i]);
            }
            return ret;
        }
        /// <summary>
        /// Returns the opposite of the Aktiv cell as "true" or "false". Only the exact text "false"
        /// gives "true", and anything else, including "", gives "false". A side other than "H" or
        /// "G" gives "".
        /// </summary>
        private string ChangeSpielerStatus(int index, string Mannschaft)
        {
            string retstr = "";
            switch (Mannschaft) {
                case "H":
                    if (myHeimMannschaft.Rows[index][9].ToString() == "false") {
                        retstr = "true";
                    } else {
                        retstr = "false";
                    }
                    break;
                case "G":
                    if (myGastMannschaft.Rows[index][9].ToString() == "false") {
                        retstr = "true";
                    } else {
                        retstr = "false";
                    }
                    break;
            }

            return retstr;
        }

        // ergebnis eintragen
        public void sendErg()
        {
            // Each send runs on a new thread, so the caller does not wait for the post. doTransfer
            // writes the result into myTransferLog and myAnzeige from that thread. Offline,
            // nothing is sent.
            if (OnlineState == true) {
                Thread call = new Thread(new ThreadStart(callSendErg));
                call.Start();
            }
        }
        private void callSendErg()
        {
            doTransfer(myLang.getEintrag("UpdateEreignisse"), "ERG", getEreignisString());
        }

        // Liga-Nr. ändern
        public void sendHtm()
        {
            // Posts the league number under the command text "Htm" on a new thread, only when
            // online.
            if (OnlineState == true) {
                Thread call = new Thread(new ThreadStart(callSendHtm));
                call.Start();
            }
        }
        private void callSendHtm()
        {
            doTransfer(myLang.getEintrag("UpdateLiganummer"), "Htm", getHtmString());
        }

        // Heim-Nr. ändern
        public void sendHeim()
        {
            // Posts the home team code, cut to 10 characters, on a new thread, only when online.
            if (OnlineState == true) {
                Thread call = new Thread(new ThreadStart(callSendHeim));
                call.Start();
            }
        }
        private void callSendHeim()
        {
            doTransfer(myLang.getEintrag("UpdateHeimNr"), "HEIM", getHeimString());
        }

        // Gast-Nr. ändern
        public void sendGast()
        {
            // Posts the guest team code, cut to 10 characters, on a new thread, only when online.
            if (OnlineState == true) {
                Thread call = new Thread(new ThreadStart(callSendGast));
                call.Start();
            }
        }
        private void callSendGast()
        {
            doTransfer(myLang.getEintrag("UpdateGastNr"), "GAST", getGastString());
        }

        // Namen ändern (heim od. gast)
        public void sendNME()
        {
            // Posts the fixed-width name block on a new thread, only when online.
            if (OnlineState == true) {
                Thread call = new Thread(new ThreadStart(callSendNME));
                call.Start();
            }
        }
        private void callSendNME()
        {
            doTransfer(myLang.getEintrag("UpdateNamen"), "NME", getNamenString());
        }

        // Status ändern
        public void sendStatus()
        {
            // Posts only the status text on a new thread, only when online.
            if (OnlineState == true) {
                Thread call = new Thread(new ThreadStart(callSendStatus));
                call.Start();
            }
        }
        private void callSendStatus()
        {
            doTransfer(myLang.getEintrag("UpdateStatus"), "STATUS", getStatusString());
        }

        /// <summary>
        /// Posts events and then the status, one after the other on the same new thread.
        /// </summary>
        public void sendStatusErg()
        {
            if (OnlineState == true) {
                Thread call = new Thread(new ThreadStart(callSendStatusErg));
                call.Start();
            }
        }
        private void callSendStatusErg()
        {
            doTransfer(myLang.getEintrag("UpdateEreignisse"), "ERG", getEreignisString());
            doTransfer(myLang.getEintrag("UpdateStatus"), "STATUS", getStatusString());
        }

        // SIM
        public void sendSIM()
        {
            // Posts the VELTEVIK command with "none" on a new thread, only when online.
            if (OnlineState == true) {
                Thread call = new Thread(new ThreadStart(callSendSIM));
                call.Start();
            }
        }
        private void callSendSIM()
        {
            doTransfer(myLang.getEintrag("UpdateVELTEVIK"), "VELTEVIK", "none");
        }

        // SIM-Erg
        public void sendSISerg()
        {
            // Posts the VELTEVIK command with "erg" on a new thread, only when online. makeOVR
            // calls the worker directly instead.
            if (OnlineState == true) {
                Thread call = new Thread(new ThreadStart(callSendSISerg));
                call.Start();
            }
        }
        private void callSendSISerg()
        {
            doTransfer(myLang.getEintrag("UpdateVELTEVIK"), "VELTEVIK", "erg");
        }

        /// <summary>
        /// Logs one transfer and returns "" on success. On failure it returns the stripped server
        /// answer. An answer counts as success only when it starts with "VELTEVIK-Status:" and has no
        /// "Fehler" after position 0.
        /// </summary>
        private string doTransfer(string sTitle, string sCmd, string sValue)
        {
            string ret;
            int rowindex;
            // The log row is added and its index remembered under the lock. The answer is written
            // into that same row later, so parallel sends each update their own row.
            lock (myTransferLog) {
                rowindex = myTransferLog.Rows.Count;
                myTransferLog.Rows.Add(new object[] { rowindex, sTitle, "" });
            }
            myOnlineStatus = OnlineStatus.UPDATING;
            // The title stays in the display while the post runs, and the result label replaces it
            // afterwards.
            myAnzeige.Rows[0][5] = sTitle;
            // sendCmd turns exceptions into text, so this call returns a string in every case.
            // stripHTMLbody reduces HTML answers to their plain text.
            string tmpret = stripHTMLbody(sendCmd(sCmd, sValue));
            lock (myTransferLog) {
                myTransferLog.Rows[rowindex][2] = tmpret;
            }
            if (!tmpret.StartsWith("VELTEVIK-Status:")) {
                myOnlineStatus = OnlineStatus.ERROR;
                ret = myLang.getEintrag("OnlineERRORLabel");
            } else {
                // The answer starts with the status prefix here, so "Fehler" cannot sit at index
                // 0, and any occurrence counts as a failure.
                if (tmpret.IndexOf("Fehler") > 0) {
                    myOnlineStatus = OnlineStatus.ERROR;
                    ret = myLang.getEintrag("OnlineERRORLabel");
                } else {
                    myOnlineStatus = OnlineStatus.OK;
                    ret = myLang.getEintrag("OnlineErfolgLabel");
                }
                tmpret = "";
            }
            // The display is only written when the label changes.
            if (myAnzeige.Rows[0][5].ToString() != ret) {
                myAnzeige.Rows[0][5] = ret;
            }
            return tmpret;
        }

        /// <summary>
        /// The site is chosen by sport: "handballat" uses URLAT, everything else URLDE. "VELTEVIK" goes
        /// to simeintragen.aspx and all other commands go to simpad.asp. Accented capitals and "à"
        /// are replaced by fixed token texts before posting. Exceptions come back as text starting
        /// with "FEHLER:", which doTransfer then counts as a failure.
        /// </summary>
        private string sendCmd(string sCmd, string sValue)
        {
            string ret = "";
            string uri = "";

            // The sport comparison ignores letter case. Only the command name decides between the
            // two pages.
            if (mySportArt.ToLower() == "handballat") {
                if (sCmd == "VELTEVIK") {
                    uri = URLAT + "simeintragen.aspx";
                } else {
                    uri = URLAT + "simpad.asp";
                }
            } else {
                if (sCmd == "VELTEVIK") {
                    uri = URLDE + "simeintragen.aspx";
                } else {
                    uri = URLDE + "simpad.asp";
                }
            }

            try {
                WebClient webClient = new WebClient();
                NameValueCollection formData = new NameValueCollection();
                // The key is sent with every command and lets the server assign the post to this
                // match.
                formData.Add("KEY", myLigaKey.Trim().Replace("ß","ss"));
                // The value is posted under a form field named after the command, such as ERG or
                // STATUS. The listed accented letters are replaced by their token texts before
                // posting.
                formData.Add(sCmd, sValue.Replace("É", "E_Abs1").Replace("È", "E_Abs2").Replace("Ê", "E_Abs3").Replace("Í", "I_Abs1").Replace("Ì", "I_Abs2").Replace("Î", "I_Abs3").Replace("Ú", "U_Abs1").Replace("Ù", "U_Abs2").Replace("Û", "U_Abs3").Replace("Á", "A_Abs1").Replace("À", "A_Abs2").Replace("Â", "A_Abs3").Replace("à", "A_Abs4"));
                // UploadValues posts the form URL-encoded and blocks until the answer arrives,
                // which is why the send* methods run it on their own threads.
                byte[] responseBytes = webClient.UploadValues(uri, "POST", formData);
                // The answer is decoded as UTF-8, whatever character set the server declares.
                ret = System.Text.Encoding.UTF8.GetString(responseBytes);
            } catch (Exception e) {
                ret = "FEHLER: " + e.ToString();
            }
            return ret;
        }
        /// <summary>
        /// Keeps the text between &lt;BODY and &lt;/BODY, if both exist. All tags are then removed
        /// and the remaining text pieces are joined without separators.
        /// </summary>
        private string stripHTMLbody(string inString)
        {
            int p1 = 0;
            int p2 = 0;
            string test = inString.ToUpper();
            string tmpstr = "";
            StringBuilder outstr = new StringBuilder();

            // The tags are searched in an upper-case copy, so "<body>" in any case matches. The
            // text is then cut from the original, so it keeps its case.
            p1 = test.IndexOf("<BODY");
            p2 = test.IndexOf("</BODY");
            if (p1 > -1 & p2 > -1) {
                // The kept part starts at "<BODY" itself. The loop below then removes that tag
                // along with all others.
                tmpstr = inString.Substring(p1, p2 - p1).Trim();
            } else {
                tmpstr = inString.Trim();
            }
            // Line breaks become spaces before the tags are removed, so the result is one line for
            // the transfer log.
            tmpstr = tmpstr.Replace("\r\n", " ").Trim();
            p1 = 0;
            while (p1 > -1)  // alle vollen Tags entfernen
            {
                // Each pass appends the text before the next "<" and cuts through the next ">".
                // For example, "<b>A</b> B" gives "AB". With no ">" left, only the "<" is dropped,
                // and the pass that finds no "<" appends the rest and ends the loop.
                p1 = tmpstr.IndexOf("<");
                if (p1 > -1) {
                    if (p1 > 0) {
                        outstr.Append(tmpstr.Substring(0, p1).Trim());
                    }
                    p2 = tmpstr.IndexOf(">");
                    if (p2 > -1) {
                        tmpstr = tmpstr.Substring(p2 + 1).Trim();
                    } else {
                        tmpstr = tmpstr.Substring(p1 + 1).Trim();
                    }
                } else {
                    outstr.Append(tmpstr.Trim());
                }
            }

            return outstr.ToString();
        }

        /// <summary>
        /// Two hex digits of a byte. For example, 171 gives x = 10 and y = 11, so the result is
        /// "AB".
        /// </summary>
        private string HexString(byte inByte)
        {
            byte x = Convert.ToByte(inByte / 16);
            byte y = Convert.ToByte(inByte - ((byte)(x * 16)));
            return HexChar(x) + HexChar(y);
        }

        /// <summary>
        /// Maps 1 to 15 to a hex digit. 0 and any value above 15 give "0".
        /// </summary>
        private string HexChar(byte inByte)
        {
            string ret = "";
            switch (inByte) {
                case 1:
                    ret = "1";
                    break;

                case 2:
                    ret = "2";
                    break;

                case 3:
                    ret = "3";
                    break;

                case 4:
                    ret = "4";
                    break;

                case 5:
                    ret = "5";
                    break;

                case 6:
                    ret = "6";
                    break;

                case 7:
                    ret = "7";
                    break;

                case 8:
                    ret = "8";
                    break;

                case 9:
                    ret = "9";
                    break;

                case 10:
                    ret = "A";
                    break;

                case 11:
                    ret = "B";
                    break;

                case 12:
                    ret = "C";
                    break;

                case 13:
                    ret = "D";
                    break;

                case 14:
                    ret = "E";
                    break;

                case 15:
                    ret = "F";
                    break;

                default:
                    ret = "0";
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Live result format. First comes the halftime score, the current score and the clock time
        /// as at least 3 digits right-aligned to 5, with colons removed and spaces turned into "z".
        /// Then each event follows as 10 characters: the side letter, the character with code index
        /// + 65, the time padded with "z" to 5, and the type padded with "z" to 3. For example,
        /// index 3 becomes 'D'.
        /// </summary>
        private string getEreignisString()
        {
            System.Text.UTF8Encoding utf8 = new System.Text.UTF8Encoding();
            byte[] BaySe = new Byte[1];
            string tmpstr;
            int i, j;
            StringBuilder retstr = new StringBuilder();

            i = myAnzeigeSpielsekunden / 60;
            j = myAnzeigeSpielsekunden - (i * 60);
            tmpstr = myAnzeige.Rows[0][1].ToString().Replace(":", "");
            // The display time without its colon is read as a number. For example, "5:07" gives
            // 507, and 507 gives "507".
            tmpstr = Convert.ToInt32(tmpstr).ToString("000");

            // For example, no halftime score, the score " 3:2 " and the time 507 give "  :  " + "
            // 3:2 " + "  507". After removing the colons and turning the spaces into "z", that is
            // "zzzzz32zzz507".
            tmpstr = myTorfolge.Rows[46][0].ToString() + myAnzeige.Rows[0][0].ToString() + Rset(tmpstr, 5);
            retstr.Append(tmpstr.Replace(":", "").Replace(" ", "z"));
            // Each event adds exactly 10 characters, so the server can split the list by position.
            if (myEreignisNr > 0) {
                var loopTo = myEreignisNr;
                for (i = 1; i <= loopTo; i++) {
                    // The "z" makes an empty who text give "z". Otherwise only the first letter,
                    // "H", "G" or "S", is kept.
                    tmpstr = myEreignis.Rows[i][3].ToString() + "z";
                    retstr.Append(tmpstr.Substring(0, 1));
                    // The row index plus 65 is taken as one byte and decoded, so rows 0 to 20 give
                    // "A" to "U".
                    j = Convert.ToInt32(myEreignis.Rows[i][0]) + 65;
                    BaySe[0] = Convert.ToByte(j);
                    tmpstr = utf8.GetString(BaySe);
                    retstr.Append(tmpstr);
                    // For example, "12:30" gives "1230zzzzz", of which "1230z" is kept. A type "T"
                    // becomes "Tzz".
                    tmpstr = myEreignis.Rows[i][2].ToString().Replace(":", "") + "zzzzz";
                    retstr.Append(tmpstr.Substring(0, 5));
                    tmpstr = myEreignis.Rows[i][4].ToString() + "zzz";
                    retstr.Append(tmpstr.Substring(0, 3));
                }
            }
            return retstr.ToString();
        }

        /// <summary>
        /// Only the league number text, with no padding.
        /// </summary>
        private string getHtmString()
        {
            StringBuilder retstr = new StringBuilder();
            retstr.Append(myLigaNr);
            return retstr.ToString();
        }

        /// <summary>
        /// Team code from column 3 of row 0, cut to 10 characters.
        /// </summary>
        private string getHeimString()
        {
            StringBuilder retstr = new StringBuilder();
            if (myHeimMannschaft.Rows[0][3].ToString().Length > 10) {
                retstr.Append(myHeimMannschaft.Rows[0][3].ToString().Substring(0, 10));
            } else {
                retstr.Append(myHeimMannschaft.Rows[0][3].ToString());
            }
            return retstr.ToString();
        }
        private string getGastString()
        {
            StringBuilder retstr = new StringBuilder();
            if (myGastMannschaft.Rows[0][3].ToString().Length > 10) {
                retstr.Append(myGastMannschaft.Rows[0][3].ToString().Substring(0, 10));
            } else {
                retstr.Append(myGastMannschaft.Rows[0][3].ToString());
            }
            return retstr.ToString();
        }

        /// <summary>
        /// The current status text, such as "LIV" or "OVR".
        /// </summary>
        private string getStatusString()
        {
            StringBuilder retstr = new StringBuilder();
            retstr.Append(myStatus.ToString());
            return retstr.ToString();
        }

        /// <summary>
        /// Fixed-width name block. The header and the hall take 60 characters each. The officials
        /// and the 21 rows per team take 30 each, followed by 10 for each team code. The first
        /// letter of a player row marks active or passive, and its case follows the Aktiv text's
        /// case.
        /// </summary>
        private string getNamenString()
        {
            int i;
            StringBuilder retstr = new StringBuilder();
            // The header is cut or padded to exactly 60 characters. With 5 officials, 42 team rows
            // of 30 and two 10-character codes, the block always has 1550 characters.
            retstr.Append(Lset(myAm.ToString() + " " + myUm.ToString() + " " + "Spiel " + mySpielnummer + " " + myLigaName, 60));
            retstr.Append(Lset(myHalle, 60));
            // Only the part before the first comma of each official's text is sent.
            retstr.Append(Lset(firstName(mySpielLeitung), 30));
            retstr.Append(Lset(firstName(mySchiriTxt11), 30));
            retstr.Append(Lset(firstName(mySchiriTxt21), 30));
            retstr.Append(Lset(firstName(mySekretaer1), 30));
            retstr.Append(Lset(firstName(myZeitNehmer1), 30));
            for (i = 0; i <= 20; i++) {
                string tret;
                // Row 0 has no prefix, so its field is a space followed by the team name.
                if (i == 0) {
                    tret = "";
                } else {
                    tret = myHeimMannschaft.Rows[i][0].ToString().PadLeft(2);
                    if (i < 17) {
                        string a;
                        a = "a";
                        // Any value other than "aktiv" in any letter case counts as passive. The
                        // exact spellings then set the case, so "Aktiv" gives "a" and "PASSIV"
                        // gives "P".
                        if (myHeimMannschaft.Rows[i]["Aktiv"].ToString().ToLower() != "aktiv") {
                            a = "p";
                        }
                        if (myHeimMannschaft.Rows[i]["Aktiv"].ToString() == "aktiv") {
                            a = "a";
                        } else if (myHeimMannschaft.Rows[i]["Aktiv"].ToString() == "AKTIV") {
                            a = "A";
                        } else if (myHeimMannschaft.Rows[i]["Aktiv"].ToString() == "passiv") {
                            a = "p";
                        } else if (myHeimMannschaft.Rows[i]["Aktiv"].ToString() == "PASSIV") {
                            a = "P";
                        }
                        // For example, active shirt number 7 gives "aNr. 7" followed by a space
                        // and the name. Officials 17 to 20 get only their code, such as "OA".
                        tret = a + "Nr." + tret;
                    }
                }
                retstr.Append(Lset(tret + " " + myHeimMannschaft.Rows[i][1], 30));
            }
            for (i = 0; i <= 20; i++) {
                string tret;
                if (i == 0) {
                    tret = "";
                } else {
                    tret = myGastMannschaft.Rows[i][0].ToString().PadLeft(2);
                    if (i < 17) {
                        string a;
                        a = "a";
                        if (myGastMannschaft.Rows[i]["Aktiv"].ToString().ToLower() != "aktiv") {
                            a = "p";
                        }
                        if (myGastMannschaft.Rows[i]["Aktiv"].ToString() == "aktiv") {
                            a = "a";
                        } else if (myGastMannschaft.Rows[i]["Aktiv"].ToString() == "AKTIV") {
                            a = "A";
                        } else if (myGastMannschaft.Rows[i]["Aktiv"].ToString() == "passiv") {
                            a = "p";
                        } else if (myGastMannschaft.Rows[i]["Aktiv"].ToString() == "PASSIV") {
                            a = "P";
                        }
                        tret = a + "Nr." + tret;
                    }
                }
                retstr.Append(Lset(tret + " " + myGastMannschaft.Rows[i][1], 30));
            }
            // Both team codes come last, each padded or cut to 10 characters.
            retstr.Append(Lset(myHeimMannschaft.Rows[0][3].ToString(), 10));
            retstr.Append(Lset(myGastMannschaft.Rows[0][3].ToString(), 10));
            return retstr.ToString();
        }

        /// <summary>
        /// Returns the text before the first comma, or the whole text when there is none or it
        /// starts with a comma.
        /// </summary>
        private string firstName(string inString)
        {
            int p = inString.IndexOf(",");
            string retstr;
            // For example, "A, B" gives "A". A text that starts with a comma is returned whole.
            if (p > 0) {
                retstr = inString.Substring(0, p);
            } else {
                retstr = inString;
            }
            return retstr;
        }

        /// <summary>
        /// Serializes the match in the exact line order that readFromFile reads. The trailer is
        /// only written for v1.04 and v1.05, and the last two flags only for v1.05.
        /// </summary>
        private string getFileText()
        {
            int i = 0;
            int j;
            string tmpstr = "";
            string tmpstr2 = "";
            StringBuilder retstr = new StringBuilder();
            // The key is written with ß replaced, the same as it is posted, so reading the file
            // back gives the same KEY.
            retstr.Append(myLigaKey.Trim().Replace("ß", "ss"));
            retstr.Append("\r\n");
            retstr.Append(myLigaName);
            retstr.Append("\r\n");
            retstr.Append(mySpielnummer);
            retstr.Append("\r\n");
            retstr.Append(myLigaNr);
            retstr.Append("\r\n");
            retstr.Append(myStatus);
            retstr.Append("\r\n");
            retstr.Append(myAm);
            retstr.Append("\r\n");
            retstr.Append(myUm);
            retstr.Append("\r\n");
            retstr.Append(myHalb.ToString());
            retstr.Append("\r\n");
            retstr.Append(myHalle);
            retstr.Append("\r\n");
            // bool.ToString writes "True" or "False", which Convert.ToBoolean in readFromFile
            // accepts.
            retstr.Append(myMitVerlaengerung.ToString());
            retstr.Append("\r\n");
            retstr.Append(mySpielLeitung);
            retstr.Append("\r\n");
            retstr.Append(mySpielLeitungKosten);
            retstr.Append("\r\n");
            retstr.Append(myZeitNehmer1);
            retstr.Append("\r\n");
            retstr.Append(myZeitNehmerKosten);
            retstr.Append("\r\n");
            retstr.Append(mySekretaer1);
            retstr.Append("\r\n");
            retstr.Append(mySekretaerKosten);
            retstr.Append("\r\n");
            retstr.Append(mySchiriBeobachter1);
            retstr.Append("\r\n");
            retstr.Append(mySchiriBeobachterKosten);
            retstr.Append("\r\n");
            retstr.Append(mySchiriTxt11);
            retstr.Append("\r\n");
            retstr.Append(mySchiriTxt12);
            retstr.Append("\r\n");
            retstr.Append(mySchiri1KM.ToString());
            retstr.Append("\r\n");
            retstr.Append(mySchiri1FK.ToString());
            retstr.Append("\r\n");
            retstr.Append(mySchiri1AUS.ToString());
            retstr.Append("\r\n");
            retstr.Append(mySchiriAbfahrt1);
            retstr.Append("\r\n");
            retstr.Append(mySchiriHeimkehr1);
            retstr.Append("\r\n");
            retstr.Append(mySchiriTxt21);
            retstr.Append("\r\n");
            retstr.Append(mySchiriTxt22);
            retstr.Append("\r\n");
            retstr.Append(mySchiri2KM.ToString());
            retstr.Append("\r\n");
            retstr.Append(mySchiri2FK.ToString());
            retstr.Append("\r\n");
            retstr.Append(mySchiri2AUS.ToString());
            retstr.Append("\r\n");
            retstr.Append(mySchiriAbfahrt2);
            retstr.Append("\r\n");
            retstr.Append(mySchiriHeimkehr2);
            retstr.Append("\r\n");
            retstr.Append(mySpielfeldaufbau);
            retstr.Append("\r\n");
            retstr.Append(myAnzahlOrdner);
            retstr.Append("\r\n");
            retstr.Append(mySpielkleidung);
            retstr.Append("\r\n");
            retstr.Append(myBaelle);
            retstr.Append("\r\n");
            retstr.Append(myZuschauer);
            retstr.Append("\r\n");
            retstr.Append(mySpielausweiskontrolle);
            retstr.Append("\r\n");
            // Null signatures are passed to HexEncoding.ToString as they are. readFromFile leaves
            // the field null for an empty line.
            retstr.Append(HexEncoding.ToString(myUnterschriftHeim));
            retstr.Append("\r\n");
            retstr.Append(HexEncoding.ToString(myUnterschriftGast));
            retstr.Append("\r\n");
            retstr.Append(HexEncoding.ToString(myUnterschriftSchiri1));
            retstr.Append("\r\n");
            retstr.Append(HexEncoding.ToString(myUnterschriftSchiri2));
            retstr.Append("\r\n");
            retstr.Append(HexEncoding.ToString(myUnterschriftMVHeim));
            retstr.Append("\r\n");
            retstr.Append(HexEncoding.ToString(myUnterschriftMVGast));
            retstr.Append("\r\n");
            retstr.Append(HexEncoding.ToString(myUnterschriftDelegierter));
            retstr.Append("\r\n");
            // The team data is written column by column, each time home then guest, in the order
            // that readFromFile reads.
            for (i = 0; i <= 20; i++) {
                retstr.Append(myHeimMannschaft.Rows[i][1]);
                retstr.Append("\r\n");
                retstr.Append(myGastMannschaft.Rows[i][1]);
                retstr.Append("\r\n");
            }
            for (i = 0; i <= 20; i++) {
                retstr.Append(myHeimMannschaft.Rows[i][0]);
                retstr.Append("\r\n");
                retstr.Append(myGastMannschaft.Rows[i][0]);
                retstr.Append("\r\n");
            }
            for (i = 0; i <= 20; i++) {
                retstr.Append(myHeimMannschaft.Rows[i][2]);
                retstr.Append("\r\n");
                retstr.Append(myGastMannschaft.Rows[i][2]);
                retstr.Append("\r\n");
            }
            for (i = 0; i <= 20; i++) {
                retstr.Append(myHeimMannschaft.Rows[i][3]);
                retstr.Append("\r\n");
                retstr.Append(myGastMannschaft.Rows[i][3]);
                retstr.Append("\r\n");
            }
            for (i = 0; i <= 20; i++) {
                retstr.Append(myHeimMannschaft.Rows[i][9]);
                retstr.Append("\r\n");
                retstr.Append(myGastMannschaft.Rows[i][9]);
                retstr.Append("\r\n");
            }
            retstr.Append(myHeimTore.ToString());
            retstr.Append("\r\n");
            retstr.Append(myGastTore.ToString());
            retstr.Append("\r\n");
            retstr.Append(myHeimAuszeit1);
            retstr.Append("\r\n");
            retstr.Append(myHeimAuszeit2);
            retstr.Append("\r\n");
            retstr.Append(myGastAuszeit1);
            retstr.Append("\r\n");
            retstr.Append(myGastAuszeit2);
            retstr.Append("\r\n");
            retstr.Append(myBeginn);
            retstr.Append("\r\n");
            retstr.Append(myPauseVon);
            retstr.Append("\r\n");
            retstr.Append(myPauseBis);
            retstr.Append("\r\n");
            retstr.Append(myEndeUm);
            retstr.Append("\r\n");
            retstr.Append(myHalb1Index.ToString());
            retstr.Append("\r\n");
            retstr.Append(myHalb2Index.ToString());
            retstr.Append("\r\n");
            retstr.Append(myAnzeigeSpielsekunden.ToString());
            retstr.Append("\r\n");
            retstr.Append(myStartSpielsekunden.ToString());
            retstr.Append("\r\n");
            // The halftime and final scores come before the 46 goal-slot pairs, the same as in
            // readFromFile.
            retstr.Append(myTorfolge.Rows[46][0]);
            retstr.Append("\r\n");
            retstr.Append(myTorfolge.Rows[46][1]);
            retstr.Append("\r\n");
            var loopTo = 45;
            for (i = 0; i <= loopTo; i++) {
                retstr.Append(myTorfolge.Rows[i][0]);
                retstr.Append("\r\n");
                retstr.Append(myTorfolge.Rows[i][1]);
                retstr.Append("\r\n");
            }
            var loopTo1 = 15;
            for (i = 0; i <= loopTo1; i++) {
                // For example, "3/2" is written as "2" and then "3". A text without a slash, or
                // one starting with "/", is written as two zeros.
                tmpstr = myHeimMannschaft.Rows[i + 1][5].ToString();
                j = tmpstr.IndexOf("/");
                if (j > 0) {
                    tmpstr2 = tmpstr.Substring(j + 1).Trim();
                    tmpstr = tmpstr.Substring(0, j).Trim();
                } else {
                    tmpstr = "0";
                    tmpstr2 = "0";
                }
                retstr.Append(tmpstr2);
                retstr.Append("\r\n");
                retstr.Append(tmpstr);
                retstr.Append("\r\n");
                tmpstr = myGastMannschaft.Rows[i + 1][5].ToString();
                j = tmpstr.IndexOf("/");
                if (j > 0) {
                    tmpstr2 = tmpstr.Substring(j + 1).Trim();
                    tmpstr = tmpstr.Substring(0, j).Trim();
                } else {
                    tmpstr = "0";
                    tmpstr2 = "0";
                }
                retstr.Append(tmpstr2);
                retstr.Append("\r\n");
                retstr.Append(tmpstr);
                retstr.Append("\r\n");
                // Goals are written as displayed, so an empty cell writes an empty line and
                // readFromFile keeps it empty.
                retstr.Append(myHeimMannschaft.Rows[i + 1][4].ToString());
                retstr.Append("\r\n");
                retstr.Append(myGastMannschaft.Rows[i + 1][4].ToString());
                retstr.Append("\r\n");
            }
            retstr.Append(myEreignisNr.ToString());
            retstr.Append("\r\n");
            var loopTo2 = myEreignisNr;
            // Rows 0 to myEreignisNr are written, so the placeholder row is saved too and
            // readFromFile reads myEreignisNr + 1 rows.
            for (i = 0; i <= loopTo2; i++) {
                retstr.Append(myEreignis.Rows[i][0].ToString());
                retstr.Append("\r\n");
                retstr.Append(myEreignis.Rows[i][1].ToString());
                retstr.Append("\r\n");
                retstr.Append(myEreignis.Rows[i][2].ToString());
                retstr.Append("\r\n");
                retstr.Append(myEreignis.Rows[i][3].ToString());
                retstr.Append("\r\n");
                retstr.Append(myEreignis.Rows[i][4].ToString());
                retstr.Append("\r\n");
            }
            // The caption is saved, so loading the file can tell whether the clock was running.
            retstr.Append(myAnzeige.Rows[0][2].ToString());
            retstr.Append("\r\n");
            // The report is written as its line-break count followed by the text, which matches
            // the count-plus-one read in readFromFile.
            retstr.Append(countLf(myBericht));
            retstr.Append("\r\n");
            retstr.Append(myBericht);
            retstr.Append("\r\n");
            retstr.Append(myEinspruchDurch);
            retstr.Append("\r\n");
            retstr.Append(countLf(myEinspruch));
            retstr.Append("\r\n");
            retstr.Append(myEinspruch);
            retstr.Append("\r\n");
            // The last clock start is saved last in the fixed part, so the clock can continue
            // after a reload.
            retstr.Append(myStartNow);
            retstr.Append("\r\n");
            if (VERSIONSNUMMER == "v1.04" || VERSIONSNUMMER == "v1.05") {
                retstr.Append(VERSIONSNUMMER);
                retstr.Append("\r\n");
                retstr.Append(myBallbesitzHeimSekunden.ToString());
                retstr.Append("\r\n");
                retstr.Append(myBallbesitzGastSekunden.ToString());
                retstr.Append("\r\n");
                retstr.Append(myBallbesitz);
                retstr.Append("\r\n");
                for (i = 0; i <= 20; i++) {
                    retstr.Append(myHeimMannschaft.Rows[i][10]);
                    retstr.Append("\r\n");
                    retstr.Append(myGastMannschaft.Rows[i][10]);
                    retstr.Append("\r\n");
                }
                retstr.Append(myAktiverTWHeimIndex);
                retstr.Append("\r\n");
                retstr.Append(myAktiverTWGastIndex);
                retstr.Append("\r\n");
            }
            if (VERSIONSNUMMER == "v1.05") {
                retstr.Append(myIsFreundschaftsSpiel.ToString());
                retstr.Append("\r\n");
                retstr.Append(myMitStatistik.ToString());
                retstr.Append("\r\n");
            }
            return retstr.ToString();
        }
    #endregion

        #region Ereignisse

        /// <summary>
        /// Removes the newest event. AcceptChanges must follow so that the deleted row really
        /// leaves the table and the row indexes stay equal to event numbers.
        /// </summary>
        private void EreignisWeg()
        {
            myEreignis.Rows[myEreignisNr].Delete();
            myEreignis.AcceptChanges();
            // After the deletion the new newest event is row myEreignisNr.
            myEreignisNr--;
        }

        /// <summary>
        /// Adds to a "tries/goals" text. For example, "3/2" with +1 and +1 gives "4/3". A text
        /// without "/" becomes just the differences, and "0/0" becomes empty.
        /// </summary>
        private string change7m(string old, int diff1, int diff2)
        {
            string ret;
            string txt1;
            string txt2;
            int p = old.IndexOf("/");
            int id1 = 0;
            int id2 = 0;
            if (p > 0) {
                txt1 = old.Substring(0, p);
                txt2 = old.Substring(p + 1);
                // Both parts must be whole numbers, or Convert.ToInt32 throws.
                id1 = Convert.ToInt32(txt1);
                id2 = Convert.ToInt32(txt2);
                id1 += diff1;
                id2 += diff2;
                ret = id1.ToString() + "/" + id2.ToString();
            } else {
                // A text without a slash, such as "", becomes just the differences, so +1 and +1
                // give "1/1".
                ret = diff1.ToString() + "/" + diff2.ToString();
            }
            if (ret.Trim() == "0/0") {
                ret = "";
            }
            return ret;
        }

        private void HeimTor(int index)
        {
            // Goals are kept as text. The "0" prefix reads an empty cell as 0, so the first goal
            // writes "1".
            int wert = Convert.ToInt32("0" + myHeimMannschaft.Rows[index][4].ToString());
            wert += 1;
            myHeimMannschaft.Rows[index][4] = wert.ToString();
            // The score setter rewrites the display score before addSpielstand copies it into the
            // goal sequence, so this order must stay.
            myHeimTore += 1;
            addSpielstand();
        }

        private void GastTor(int index)
        {
            int wert = Convert.ToInt32("0" + myGastMannschaft.Rows[index][4].ToString());
            wert += 1;
            myGastMannschaft.Rows[index][4] = wert.ToString();
            myGastTore += 1;
            addSpielstand();
        }

        private string HeimTorStorno(int index)
        {
            int wert;
            string ret = "";
            ret = subSpielstand();
            if (ret == "") {
                wert = Convert.ToInt32("0" + myHeimMannschaft.Rows[index][4].ToString());
                wert -= 1;
                // keineNull shows a count that falls to 0 as an empty cell, as readFromFile does
                // for "0".
                myHeimMannschaft.Rows[index][4] = keineNull(wert);
                myHeimTore -= 1;
            }
            return ret;
        }

        /// <summary>
        /// Same steps as HeimTorStorno for a guest row.
        /// </summary>
        private string GastTorStorno(int index)
        {
            int wert;
            string ret = "";
            ret = subSpielstand();
            if (ret == "") {
                wert = Convert.ToInt32("0" + myGastMannschaft.Rows[index][4].ToString());
                wert -= 1;
                myGastMannschaft.Rows[index][4] = keineNull(wert);
                myGastTore -= 1;
            }
            return ret;
        }

        /// <summary>
        /// Stores the current score as the next goal-sequence entry of the active half. While a
        /// final score exists, the final score follows the newest entry, so goals added after the
        /// end still update the result.
        /// </summary>
        private void addSpielstand()
        {
            if (myTorfolge.Rows[46][0].ToString() == "  :  ") {
                // For example, after goals to 1:0 and 1:1, first-half slots 0 and 1 hold " 1:0 "
                // and " 1:1 ", and myHalb1Index is 2.
                myTorfolge.Rows[myHalb1Index][0] = myAnzeige.Rows[0][0].ToString();
                myHalb1Index++;
            } else {
                myTorfolge.Rows[myHalb2Index][1] = myAnzeige.Rows[0][0].ToString();
                if (myTorfolge.Rows[46][1].ToString() != "  :  ") {
                    // Without a final score the result row stays untouched until doTimer copies
                    // the display score at the end.
                    myTorfolge.Rows[46][1] = myTorfolge.Rows[myHalb2Index][1].ToString();
                }
                myHalb2Index++;
            }
        }

        /// <summary>
        /// Clears the newest goal-sequence entry of the active half. In the second half, removing
        /// the last goal lets the final score fall back to the halftime score; with no goal left
        /// it returns the "no more undo" text.
        /// </summary>
        private string subSpielstand()
        {
            string ret = "";
            if (myTorfolge.Rows[46][0].ToString() == "  :  ") {
                // In the first half the slot is cleared by index. The second half checks for an
                // empty column and refuses instead.
                myHalb1Index--;
                myTorfolge.Rows[myHalb1Index][0] = "  :  ";
            } else {
                if (myHalb2Index > 0) {
                    myHalb2Index--;
                    myTorfolge.Rows[myHalb2Index][1] = "  :  ";
                    if (myTorfolge.Rows[46][1].ToString() != "  :  ") {
                        if (myHalb2Index > 0) {
                            // For example, with second-half slots 0 and 1 filled and a final score
                            // set, undoing the goal in slot 1 sets the final score to slot 0.
                            myTorfolge.Rows[46][1] = myTorfolge.Rows[myHalb2Index - 1][1].ToString();
                        } else {
                            // With no second-half goal left, the final score falls back to the
                            // halftime score.
                            myTorfolge.Rows[46][1] = myTorfolge.Rows[46][0];
                        }
                    }
                } else {
                    ret = "kein weiteres Storno möglich !2";
                }
            }
            return ret;
        }

        /// <summary>
        /// Appends an event with the current display time. The event number is the row index, which
        /// holds because row 0 is the placeholder.
        /// </summary>
        public void addRow(int index, string wer, string was)
        {
            myEreignisNr += 1;
            // The match time is the display text in column 1, such as "12:30". Everything that
            // counts events later compares this stored text.
            myEreignis.Rows.Add(new object[] {index, DateTime.Now.ToLongTimeString(),
                myAnzeige.Rows[0][1].ToString(), wer, was});
        }

        /// <summary>
        /// Returns "" at the end of the file or on a read error, so shorter files load with empty
        /// fields.
        /// </summary>
        private string readLine(StreamReader sr)
        {
            string ret;
            try {
                ret = sr.ReadLine();
                if (ret == null) {
                    ret = "";
                }
            } catch {
                ret = "";
            }
            return ret;
        }

        /// <summary>
        /// For example, 0 gives "" and 2 gives "2".
        /// </summary>
        private string keineNull(int Zahl)
        {
            string ret = Zahl.ToString().Trim();
            if (ret == "0") {
                ret = "";
            }
            return ret;
        }

        /// <summary>
        /// Counts "\r\n" pairs. For a report with three lines that is 2, and readFromFile reads 2 +
        /// 1 lines.
        /// </summary>
        private int countLf(string inString)
        {
            return countString(inString, "\r\n");
        }

        /// <summary>
        /// Counts the occurrences, a match at index 0 included. The
        /// time lists start with a separator or padding, so their first ':' is never at 0.
        /// </summary>
        private int countString(string inString, string suchString)
        {
            // An empty text gives 0 for both callers.
            int p1 = inString.StartsWith(suchString) ? 1 : 0;
            int p2 = 1;
            int p3 = 1;
            int i1 = inString.Length;
            int i2 = suchString.Length;
            if (i1 > 0) {
                while (p3 > 0) {
                    p3 = inString.IndexOf(suchString, p2);
                    if (p3 > -1) {
                        p1++;
                        // The search resumes one past the start of the match. For example, "
                        // 12:30" counts 1 colon, and "aaa" searched for "aa" counts 2.
                        p2 = p3 + 1;
                        if (p2 > i1) {
                            p3 = 0;
                        }
                    } else {
                        p3 = 0;
                    }
                }
            }
            return p1;
        }

        /// <summary>
        /// Rows 17 to 20 give the official codes OA to OD on both sides. Every other row gives its
        /// number cell, so row 0 gives "H" or "G" after readFromFile.
        /// </summary>
        private string getCmdCaption(int index, string HG)
        {
            string ret;
            if (HG == "G") {
                switch (index) {
                    case 17:
                        ret = "OA";
                        break;
                    case 18:
                        ret = "OB";
                        break;
                    case 19:
                        ret = "OC";
                        break;
                    case 20:
                        ret = "OD";
                        break;
                    default:
                        ret = myGastMannschaft.Rows[index][0].ToString();
                        break;
                }
            } else {
                switch (index) {
                    case 17:
                        ret = "OA";
                        break;
                    case 18:
                        ret = "OB";
                        break;
                    case 19:
                        ret = "OC";
                        break;
                    case 20:
                        ret = "OD";
                        break;
                    default:
                        ret = myHeimMannschaft.Rows[index][0].ToString();
                        break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns the time of the last warning for this row, right-aligned to 6 characters.
        /// </summary>
        private string verwarnung(int index, string HG)
        {
            string ret = "";
            int i;

            string was = HG + " " + getCmdCaption(index, HG);
            if (myEreignisNr > 0) {
                var loopTo = myEreignisNr;
                for (i = 1; i <= loopTo; i++) {
                    // An event counts only when its row, its type V and its full who text all
                    // match. The last match wins, so the newest warning time is returned.
                    if ((index == Convert.ToInt32(myEreignis.Rows[i][0])) && (myEreignis.Rows[i][4].ToString() == "V") && (myEreignis.Rows[i][3].ToString() == was)) {
                        ret = myEreignis.Rows[i][2].ToString();
                    }
                }
            }
            return Rset(ret, 6);
        }

        /// <summary>
        /// Joins the times of all two-minute suspensions of this row: the first one padded to 6,
        /// each further one to 7. Player rows give 21 characters, officials 7. Callers count the
        /// ':' in it to get the number of suspensions.
        /// </summary>
        private string hinausstellung(int index, string HG)
        {
            string ret;
            string tmpstr = "";
            int i, k, m;

            //   es können mehrere 2min sein !
            string was = HG + " " + getCmdCaption(index, HG);
            if (myEreignisNr > 0) {
                var loopTo = myEreignisNr;
                for (i = 1; i <= loopTo; i++) {
                    if ((index == Convert.ToInt32(myEreignis.Rows[i][0])) && (myEreignis.Rows[i][4].ToString() == "Z2") && (myEreignis.Rows[i][3].ToString() == was)) {
                        ret = myEreignis.Rows[i][2].ToString();
                        k = ret.Length;
                        // The first time starts with the bar and is padded to 6, and later times
                        // to 7. For example, 5:07, 12:30 and 40:05 give "|" + "  5:07" + "  12:30"
                        // + "  40:05", which is 21 characters with 3 colons.
                        if (tmpstr == "") {
                            m = 6;
                            tmpstr = txtVstrich;
                        } else {
                            m = 7;
                        }
                        if (k < m) {
                            ret = RepTxt(m - k, " ") + ret;
                        }
                        tmpstr = tmpstr + ret;
                    }
                }
            }
            if (tmpstr == "") {
                tmpstr = txtVstrich + "      ";
            }
            if (index <= 16) { // Spieler
                return Lset(tmpstr, 21);
            } else {
                return Rset(tmpstr, 7);
            }
        }

        /// <summary>
        /// Returns "D*" plus the time for a disqualification or "D+B" plus the time for an "A"
        /// event, right-aligned to 8. The last matching event wins.
        /// </summary>
        private string DISaus(int index, string HG)
        {
            string ret = "";
            int i;
            string was = HG + " " + getCmdCaption(index, HG);
            if (myEreignisNr > 0) {
                var loopTo = myEreignisNr;
                for (i = 1; i <= loopTo; i++) {
                    // For example, "D" at "41:10" gives "D* 41:10", and "A" at the same time gives
                    // "D+B41:10". Both are 8 characters.
                    if ((index == Convert.ToInt32(myEreignis.Rows[i][0])) && (myEreignis.Rows[i][4].ToString() == "D" | myEreignis.Rows[i][4].ToString() == "A") && (myEreignis.Rows[i][3].ToString() == was)) {
                        if (myEreignis.Rows[i][4].ToString() == "D") {
                            ret = "D*" + Rset(myEreignis.Rows[i][2].ToString(), 6);
                        } else {
                            ret = "D+B" + Rset(myEreignis.Rows[i][2].ToString(), 5);
                        }
                    }
                }
            }
            return Rset(ret, 8);
        }

        private string OffiziellerZeileGast(int index, int tindex)
        {
            string tmpstr;
            StringBuilder zeile = new StringBuilder();
            // The code and name are padded to 25 + fill. Row 17 adds a confirmation line, row 20
            // adds the signature line with official A's name from row 17, and rows 18 and 19 add
            // blanks.
            tmpstr = Lset(myGastMannschaft.Rows[index][0] + "" + txtVstrich + myGastMannschaft.Rows[index][1], 25 + fill) + txtVstrich;
            switch (index) {
                case 17:
                    tmpstr = tmpstr + RepTxtHstrich(5) + "Für die Richtigkeit der Eintragung" + RepTxtHstrich(5);
                    break;

                case 20:
                    tmpstr = tmpstr + "Unterschrift MV: " + Rset(myGastMannschaft.Rows[17][1].ToString(), 27);
                    break;

                default:
                    tmpstr = tmpstr + RepTxt(44, " ");
                    break;
            }
            zeile.Append(sollLeer);
            zeile.Append(txtVstrich);
            // Padded to 70 + fill, so the suspension, disqualification and warning cells line up
            // with the player rows.
            zeile.Append(Lset(tmpstr, 70 + fill));
            zeile.Append(hinausstellung(index, "G"));
            zeile.Append(txtVstrich);
            zeile.Append(DISaus(index, "G"));
            zeile.Append(txtVstrich);
            zeile.Append(verwarnung(index, "G"));
            zeile.Append(txtVstrich);
            // The last guest official gets goal index 46, the score row, so blanks are printed
            // there in place of the totals.
            if (tindex < 46) {
                zeile.Append(myTorfolge.Rows[tindex][0]);
                zeile.Append(txtVstrich);
                zeile.Append(myTorfolge.Rows[tindex][1]);
            } else {
                zeile.Append("     ");
                zeile.Append(txtVstrich);
                zeile.Append("     ");
            }
            zeile.Append(txtVstrich);
            return zeile.ToString();
        }

        private string SpielerZeileGast(int index, int tindex)
        {
            int i;
            string tmpstr;
            tmpstr = myGastMannschaft.Rows[index][0].ToString();
            // One-digit numbers get a leading space, so the bar after the number stays in place.
            if (tmpstr.Length < 2) {
                tmpstr = " " + tmpstr;
            }
            StringBuilder zeile = new StringBuilder();
            zeile.Append(sollLeer);
            zeile.Append(txtVstrich);
            // Only rows marked aktiv, in any letter case, print data. Other rows print blanks of
            // the same widths, so the goal slots on the right still line up.
            if (myGastMannschaft.Rows[index]["Aktiv"].ToString().ToLower() == "aktiv") {
                zeile.Append(Lset(tmpstr + "" + txtVstrich + myGastMannschaft.Rows[index][1], 25 + fill));
                zeile.Append(txtVstrich);
                zeile.Append(Rset(myGastMannschaft.Rows[index][2].ToString(), 8));
                zeile.Append(txtVstrich);
                zeile.Append(Rset(myGastMannschaft.Rows[index][3].ToString(), 10));
                zeile.Append(txtVstrich);
                if (myGastMannschaft.Rows[index][4].ToString() != "") {
                    tmpstr = Rset(myGastMannschaft.Rows[index][4].ToString(), 3);
                } else {
                    tmpstr = "   ";
                }
                zeile.Append(tmpstr);
                zeile.Append(" ");
                tmpstr = myGastMannschaft.Rows[index][5].ToString();
                i = tmpstr.Length;
                if (i < 5) {
                    // For example, "3/2" becomes the bar, one space and "3/2", which is 5
                    // characters. An empty cell becomes the bar and 4 spaces.
                    tmpstr = txtVstrich + RepTxt(4 - i, " ") + tmpstr;
                }
                zeile.Append(tmpstr);
                zeile.Append(" ");
                zeile.Append(hinausstellung(index, "G"));
                zeile.Append(txtVstrich);
                zeile.Append(DISaus(index, "G"));
                zeile.Append(txtVstrich);
                zeile.Append(verwarnung(index, "G"));
                zeile.Append(txtVstrich);
                zeile.Append(myTorfolge.Rows[tindex][0]);
                zeile.Append(txtVstrich);
                zeile.Append(myTorfolge.Rows[tindex][1]);
                zeile.Append(txtVstrich);
            } else {
                zeile.Append(Lset("  " + txtVstrich, 25 + fill));
                zeile.Append(txtVstrich);
                zeile.Append(Rset("", 8));
                zeile.Append(txtVstrich);
                zeile.Append(Rset("", 10));
                zeile.Append(txtVstrich);
                zeile.Append("    ");
                zeile.Append(txtVstrich);
                zeile.Append("     ");
                zeile.Append(txtVstrich);
                zeile.Append("                    ");
                zeile.Append(txtVstrich);
                zeile.Append("        ");
                zeile.Append(txtVstrich);
                zeile.Append("      ");
                zeile.Append(txtVstrich);
                zeile.Append(myTorfolge.Rows[tindex][0]);
                zeile.Append(txtVstrich);
                zeile.Append(myTorfolge.Rows[tindex][1]);
                zeile.Append(txtVstrich);
            }
            return zeile.ToString();
        }

        /// <summary>
        /// Home official rows always print their goal slot. The home side only passes indexes 16 to
        /// 19, so row 46 is never reached here.
        /// </summary>
        private string OffiziellerZeileHeim(int index, int tindex)
        {
            string tmpstr;
            StringBuilder zeile = new StringBuilder();
            tmpstr = Lset(myHeimMannschaft.Rows[index][0] + "" + txtVstrich + myHeimMannschaft.Rows[index][1], 25 + fill) + txtVstrich;
            switch (index) {
                case 17:
                    tmpstr = tmpstr + RepTxtHstrich(5) + "Für die Richtigkeit der Eintragung" + RepTxtHstrich(5);
                    break;

                case 20:
                    tmpstr = tmpstr + "Unterschrift MV: " + Rset(myHeimMannschaft.Rows[17][1].ToString(), 27);
                    break;

                default:
                    tmpstr = tmpstr + RepTxt(44, " ");
                    break;
            }
            zeile.Append(sollLeer);
            zeile.Append(txtVstrich);
            zeile.Append(Lset(tmpstr, 70 + fill));
            zeile.Append(hinausstellung(index, "H"));
            zeile.Append(txtVstrich);
            zeile.Append(DISaus(index, "H"));
            zeile.Append(txtVstrich);
            zeile.Append(verwarnung(index, "H"));
            zeile.Append(txtVstrich);
            {
                zeile.Append(myTorfolge.Rows[tindex][0]);
                zeile.Append(txtVstrich);
                zeile.Append(myTorfolge.Rows[tindex][1]);
            }
            zeile.Append(txtVstrich);
            return zeile.ToString();
        }

        private string SpielerZeileHeim(int index, int tindex)
        {
            int i;
            string tmpstr;
            tmpstr = myHeimMannschaft.Rows[index][0].ToString();
            if (tmpstr.Length < 2) {
                tmpstr = " " + tmpstr;
            }
            StringBuilder zeile = new StringBuilder();
            zeile.Append(sollLeer);
            zeile.Append(txtVstrich);
            if (myHeimMannschaft.Rows[index]["Aktiv"].ToString().ToLower() == "aktiv") {
                zeile.Append(Lset(tmpstr + "" + txtVstrich + myHeimMannschaft.Rows[index][1], 25 + fill));
                zeile.Append(txtVstrich);
                zeile.Append(Rset(myHeimMannschaft.Rows[index][2].ToString(), 8));
                zeile.Append(txtVstrich);
                zeile.Append(Rset(myHeimMannschaft.Rows[index][3].ToString(), 10));
                zeile.Append(txtVstrich);
                if (myHeimMannschaft.Rows[index][4].ToString() != "") {
                    tmpstr = Rset(myHeimMannschaft.Rows[index][4].ToString(), 3);
                } else {
                    tmpstr = "   ";
                }
                zeile.Append(tmpstr);
                zeile.Append(" ");
                tmpstr = myHeimMannschaft.Rows[index][5].ToString();
                i = tmpstr.Length;
                if (i < 5) {
                    tmpstr = txtVstrich + RepTxt(4 - i, " ") + tmpstr;
                }
                zeile.Append(tmpstr);
                zeile.Append(" ");
                zeile.Append(hinausstellung(index, "H"));
                zeile.Append(txtVstrich);
                zeile.Append(DISaus(index, "H"));
                zeile.Append(txtVstrich);
                zeile.Append(verwarnung(index, "H"));
            } else {
                zeile.Append(Lset("  " + txtVstrich, 25 + fill));
                zeile.Append(txtVstrich);
                zeile.Append(Rset("", 8));
                zeile.Append(txtVstrich);
                zeile.Append(Rset("", 10));
                zeile.Append(txtVstrich);
                zeile.Append("    ");
                zeile.Append(txtVstrich);
                zeile.Append("     ");
                zeile.Append(txtVstrich);
                zeile.Append("                    ");
                zeile.Append(txtVstrich);
                zeile.Append("        ");
                zeile.Append(txtVstrich);
                zeile.Append("      ");
            }
            // The home row closes the blank and the data variant in one place. The guest builder
            // repeats the closing part in each branch.
            zeile.Append(txtVstrich);
            zeile.Append(myTorfolge.Rows[tindex][0]);
            zeile.Append(txtVstrich);
            zeile.Append(myTorfolge.Rows[tindex][1]);
            zeile.Append(txtVstrich);
            return zeile.ToString();
        }

        /// <summary>
        /// Pads or cuts to exactly anz characters, left-aligned.
        /// </summary>
        private string Lset(string inString, int anz)
        {
            string ret;
            if (inString.Length >= anz) {
                ret = inString.Substring(0, anz);
            } else {
                ret = inString.PadRight(anz);
            }
            return ret;
        }

        /// <summary>
        /// Right-aligns by padding. Text that is too long is cut from the start, keeping its left
        /// part.
        /// </summary>
        private string Rset(string inString, int anz)
        {
            string ret;
            if (inString.Length >= anz) {
                ret = inString.Substring(0, anz);
            } else {
                ret = inString.PadLeft(anz);
            }
            return ret;
        }

        /// <summary>
        /// Uses the current horizontal frame character, so it gives spaces when the report is built
        /// without a frame.
        /// </summary>
        private string RepTxtHstrich(int anz)
        {
            return RepTxt(anz, txtHstrich);
        }
        private string RepTxt(int anz, string txt)
        {
            int i;
            StringBuilder ret = new StringBuilder();
            // A count of 0 or less gives "", which keeps the width arithmetic from failing when a
            // row is already full.
            if (anz > 0) {
                for (i = 1; i <= anz; i++) {
                    ret.Append(txt);
                }
            }
            return ret.ToString();
        }
        #endregion
        /////////////////////////////////////////////////////////////////
        //////////////// Spiel-Timer ////////////////////////////////////
        /////////////////////////////////////////////////////////////////
        #region Timer

        private void doTimer(object state)
        {
            // The clock runs from wall time: match seconds equal the start seconds plus the
            // seconds since myStartNow. Ball possession counts one second per tick. Both rely on a
            // period of 1 s.
            int x = 0;
            bool halbzeit = false;
            if (myTimerRunning) {
                try {
                    // An unparseable start time throws into the catch below, so the clock stays
                    // unchanged for that tick.
                    DateTime dStart = Convert.ToDateTime(myStartNow);
                    // Both times go through DateTime.ToString(), which drops fractions, so the
                    // difference is a whole number of seconds.
                    DateTime dNow = Convert.ToDateTime(DateTime.Now.ToString());
                    TimeSpan tsDelta = dNow - dStart;
                    // For example, a start at 600 match seconds and a tick 45 seconds later give
                    // 645, which is shown as "10:45".
                    x = (int)(myStartSpielsekunden + (int)tsDelta.TotalSeconds);
                    // One possession second per tick, counted only while the clock runs.
                    if (myBallbesitz == "H") {
                        myBallbesitzHeimSekunden++;
                    } else if (myBallbesitz == "G") {
                        myBallbesitzGastSekunden++;
                    }
                    berechneBallbesitz();
                    string zeit = DateTime.Now.ToLongTimeString();
                    if (myTorfolge.Rows[46][0].ToString() == "  :  ") {
                        // The clock stops at the half end, or at the match end once a halftime
                        // score exists. Reaching it stops the clock and, at the end, stores the
                        // final score and opens the end-of-match dialogs.
                        if (x >= myHalbzeitSpielsekunden) {
                            x = myHalbzeitSpielsekunden;
                            myStatus = "HAL";
                            halbzeit = true;
                        }
                    } else {
                        if (x >= mySpielEndeSpielsekunden) {
                            x = mySpielEndeSpielsekunden;
                            halbzeit = true;
                        }
                    }
                    if (halbzeit == true) {
                        if (myTorfolge.Rows[46][0].ToString() == "  :  ") {
                            // The break start is only taken once, even if the half end is reached
                            // again after a restart.
                            if (myPauseVon == "        ") {
                                myPauseVon = zeit;
                            }
                        } else {
                            // The final score and the end time are only set while the final score
                            // is still empty, so the end dialog opens once.
                            if ((x == mySpielEndeSpielsekunden) & (myTorfolge.Rows[46][1].ToString() == "  :  ")) {
                                myEndeUm = zeit;
                                myTorfolge.Rows[46][1] = myAnzeige.Rows[0][0].ToString();
                                this.makeOVR();
                            }
                        }
                        if (myAnzeigeSpielsekunden != x) {
                            myAnzeigeSpielsekunden = x;
                        }
                        // StartStopClick stops the clock, raises HalbzeitEnde, saves and sends the
                        // status.
                        if ((myAnzeige.Rows[0][2].ToString() != myLang.getEintrag("StartButton") & myAnzeige.Rows[0][2].ToString() != myLang.getEintrag("SchliessenButton"))) {
                            StartStopClick();
                        }
                        // At the full-time mark the caption becomes the close caption.
                        // StartStopClick treats it as "not start", so pressing the button again
                        // would stop the clock, not start it.
                        if ((x == mySpielEndeSpielsekunden) & (myAnzeige.Rows[0][2].ToString() != myLang.getEintrag("SchliessenButton"))) {
                            myAnzeige.Rows[0][2] = myLang.getEintrag("SchliessenButton");
                        }
                    } else {
                        if (myAnzeigeSpielsekunden != x) {
                            myAnzeigeSpielsekunden = x;
                        }
                    }
                } catch {
                    // Any exception during the tick leaves the clock where it was.
                    x = 0;
                }
            }

            // ontimer aufrufen
            try {
                // This runs on every tick, even when the clock is stopped, so the display can
                // refresh. Exceptions from handlers are swallowed.
                HalbzeitEnde();
            } catch { }
        }
        /// <summary>
        /// The active index is only set after the save and send. The file written here therefore
        /// still holds the previous goalkeeper index.
        /// </summary>
        public void setTorwart(string sHG, int index, bool bMitEreignis)
        {
            if (bMitEreignis) {
                // Without an event only the active index changes. StornoClick uses that to go back
                // to the previous goalkeeper without recording a change.
                this.addRow(index, sHG, "TW");
            }
            myAnzeige.Rows[0]["LetztesEreignis"] = getLetztesEreignis();
            writeToFile();
            this.sendErg();
            this.makeEreignisseWennNoetig();
            if (sHG == "H") {
                myAktiverTWHeimIndex = index;
            }
            if (sHG == "G") {
                myAktiverTWGastIndex = index;
            }
        }

        /// <summary>
        /// Percentages of the possession seconds. For example, 30 and 10 give "75%/25%". A side
        /// with zero seconds shows 00.
        /// </summary>
        private void berechneBallbesitz()
        {
            double heim = 50.0;
            double gast = 50.0;
            if (myBallbesitzHeimSekunden > 0) {
                // 100 divided by the total, times this side's seconds. The default of 50 only
                // shows for a side with seconds.
                heim = (100.0 / (myBallbesitzHeimSekunden + myBallbesitzGastSekunden)) * myBallbesitzHeimSekunden;
            } else {
                heim = 0;
            }
            if (myBallbesitzGastSekunden > 0) {
                gast = (100.0 / (myBallbesitzHeimSekunden + myBallbesitzGastSekunden)) * myBallbesitzGastSekunden;
            } else {
                gast = 0;
            }
            // The "00" format rounds to whole percents, so 1 and 2 seconds give "33%/67%". With no
            // seconds at all it shows "00%/00%".
            myAnzeige.Rows[0]["Ballbesitz"] = heim.ToString("00") + "%/" + gast.ToString("00") + "%";
        }

        /// <summary>
        /// Asking first lets the user keep entering events. The dialog then reopens after each
        /// further event. A draw with overtime enabled records the overtime events and does not
        /// finish.
        /// </summary>
        public void makeOVR()
        {
            if (MessageBox.Show("Möchten Sie noch Änderungen vornehmen?", "Noch Änderungen machen?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes) {
                this.bNochEreignisseNachtragen = true;
                return;
            }
            this.bNochEreignisseNachtragen = false;

            // A draw with overtime enabled records "VE" when an overtime has already run, then
            // "VP". It returns without setting the status, so the match stays open.
            if (myMitVerlaengerung & (myGastTore == myHeimTore)) {                
                if (myVerlaengerungStart != "") {
                    this.addRow(0, "Spiel", "VE");
                }
                this.addRow(0, "Spiel", "VP");
                if (this.OnlineState) {
                    this.sendErg();
                }
                return;
            }

            if (this.OnlineState) {
                // The user is asked before the result is posted. No sets "OVR" and posts status
                // and the VELTEVIK "erg" command on the calling thread, and the answer is shown.
                // The other choice only shows a note.
                if (MessageBox.Show(myLang.getEintrag("InfoErgebnisEintragen"), myLang.getEintrag("InfoErgebnisEintragenTitle"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes) {
                    int rowindex = myTransferLog.Rows.Count;
                    myStatus = "OVR";
                    this.callSendStatus();
                    this.callSendSISerg();
                } else {
                    MessageBox.Show(myLang.getEintrag("InfoErgebnisNachtragen"));
                }
            } else {
                // Offline, the status becomes "OVR" only locally. It is saved on the next save and
                // is not posted.
                if (MessageBox.Show("Möchten Sie das Spiel auf vorbei (OVR) setzen? Das Spiel ist damit noch nicht versiegelt!", "Spiel auf OVR setzen?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes) {
                    myStatus = "OVR";
                }
            }
        }

        /// <summary>
        /// The overtime clock ticks each second. At 300 s the first overtime period stops. At 600 s
        /// the counter resets and the end-of-match flow runs.
        /// </summary>
        private void doVerlaengerungsTimer(object state)
        {
            // The overtime start is taken on the first tick and kept, so makeOVR later knows that
            // an overtime has run.
            if (myVerlaengerungStart=="") {
                myVerlaengerungStart = System.DateTime.Now.ToString();
            }
            // Only the very first tick records the start event. After the stop at 300 the counter
            // is not 0, so the second period adds no second "VA".
            if (myVerlaengerungSek == 0) {
                this.addRow(0, "Spiel", "VA");
                sendErg();
            }
            myVerlaengerungSek++;
            // For example, 75 seconds give "1:15". The overtime writes directly into the display
            // clock column.
            int minuten = myVerlaengerungSek / 60;
            int sekunden = myVerlaengerungSek - (minuten * 60);
            string tmp = sekunden.ToString().Trim();
            if (tmp.Length == 1) {
                tmp = "0" + tmp;
            }
            myAnzeige.Rows[0][1] = minuten.ToString() + ":" + tmp.ToString();
            myAnzeige.Rows[0][1] = minuten.ToString() + ":" + tmp.ToString();
            if (myVerlaengerungSek == 300) {
                try {
                    VerlaengerungStop();
                } catch { }
                // The first period stops at 5:00, and the user restarts the timer for the second
                // period.
                myVeraengerungsTimerRunning = false;
                sendErg();
            }
            // At 10:00 the counter resets and the end-of-match dialog runs again, which may start
            // a further overtime after another draw.
            if (myVerlaengerungSek == 600) {
                myVerlaengerungSek = 0;
                try {
                    VerlaengerungStop();
                } catch { }
                myVeraengerungsTimerRunning = false;
                this.makeOVR();
            }
        }
    #endregion

    #region Get & Set
        /// <summary>
        /// Turning online on shows OK with the active label. Turning it off sets ERROR with the
        /// offline label. The display is only written when the label changes.
        /// </summary>
        public bool OnlineState
        {
            get
            {
                return OnlineStateP;
            }
            set {
                OnlineStateP = value;
                myOnlineStatus = OnlineStatus.ERROR;
                string ret = myLang.getEintrag("OnlineOffLabel");
                if (OnlineStateP == true) {
                    myOnlineStatus = OnlineStatus.OK;
                    ret = myLang.getEintrag("OnlineAktivLabel");
                }
                if (myAnzeige.Rows[0][5].ToString() != ret) {
                    myAnzeige.Rows[0][5] = ret;
                }
            }

        }
        /// <summary>
        /// Setting the half length in minutes also sets the limits. For example, 30 gives a
        /// halftime at 1800 s and an end at 3600 s.
        /// </summary>
        public int myHalb
        {
            get
            {
                return myHalbP;
            }
            set {
                myHalbP = value;
                myHalbzeitSpielsekunden = myHalbP * 60;
                mySpielEndeSpielsekunden = myHalbP * 60 * 2;
            }
        }

        /// <summary>
        /// Each timeout setter only refreshes the display when its half is current. Halftime is
        /// current once row 46 holds a halftime score.
        /// </summary>
        private string myHeimAuszeit1
        {
            get
            {
                return myHeimAuszeit1p;
            }
            set {
                myHeimAuszeit1p = value;
                if (myTorfolge.Rows[46][0].ToString() == "  :  ") {
                    myAnzeige.Rows[0][3] = myHeimAuszeit1p.Trim();
                }
            }
        }

        private string myHeimAuszeit2
        {
            get
            {
                return myHeimAuszeit2p;
            }
            set {
                myHeimAuszeit2p = value;
                if (myTorfolge.Rows[46][0].ToString() != "  :  ") {
                    myAnzeige.Rows[0][3] = myHeimAuszeit2p.Trim();
                }
            }
        }

        private string myGastAuszeit1
        {
            get
            {
                return myGastAuszeit1p;
            }
            set {
                myGastAuszeit1p = value;
                if (myTorfolge.Rows[46][0].ToString() == "  :  ") {
                    myAnzeige.Rows[0][4] = myGastAuszeit1p.Trim();
                }
            }
        }

        private string myGastAuszeit2
        {
            get
            {
                return myGastAuszeit2p;
            }
            set {
                myGastAuszeit2p = value;
                if (myTorfolge.Rows[46][0].ToString() != "  :  ") {
                    myAnzeige.Rows[0][4] = myGastAuszeit2p.Trim();
                }
            }
        }

        private int myHeimTore
        {
            get
            {
                return myHeimToreP;
            }
            set {
                myHeimToreP = value;
                // For example, 3 and 12 give " 3:12", and 10 and 2 give "10:2 ". The other team's
                // current value is read through its property.
                myAnzeige.Rows[0][0] = myHeimTore.ToString().PadLeft(2) + ":" + myGastTore.ToString().PadRight(2);
            }
        }
        private int myGastTore
        {
            get
            {
                return myGastToreP;
            }
            set {
                myGastToreP = value;
                myAnzeige.Rows[0][0] = myHeimTore.ToString().PadLeft(2) + ":" + myGastTore.ToString().PadRight(2);
            }
        }

        /// <summary>
        /// Setting the seconds always rewrites the display clock. For example, 65 gives "1:05" and
        /// 3600 gives "60:00".
        /// </summary>
        public int myAnzeigeSpielsekunden
        {
            get
            {
                return myAnzeigeSpielsekundenP;
            }
            set
            {
                myAnzeigeSpielsekundenP = value;
                int minuten = myAnzeigeSpielsekundenP / 60;
                int sekunden = myAnzeigeSpielsekundenP - (minuten * 60);
                string tmp = sekunden.ToString().Trim();
                if (tmp.Length == 1) {
                    tmp = "0" + tmp;
                }
                myAnzeige.Rows[0][1] = minuten.ToString() + ":" + tmp.ToString();
            }
        }

        private int myStartSpielsekunden
        {
            get
            {
                return myStartSpielsekundenP;
            }
            set {
                myStartSpielsekundenP = value;
            }
        }

        /// <summary>
        /// True calls Change(0, 1000), so the first tick runs at once and then every second. False
        /// stops the timer without disposing it.
        /// </summary>
        public bool myTimerRunning
        {
            get
            {
                return myTimerRunningP;
            }
            set {
                myTimerRunningP = value;
                if (myTimerRunningP == true) {
                    myTimer.Change(0, 1000);
                } else {
                    myTimer.Change(-1, -1);
                }
            }
        }

        /// <summary>
        /// The same on/off handling as myTimerRunning, for the overtime timer.
        /// </summary>
        public bool myVeraengerungsTimerRunning
        {
            get
            {
                return myVerlaengerungsTimerRunningP;
            }
            set {
                myVerlaengerungsTimerRunningP = value;
                if (myVerlaengerungsTimerRunningP == true) {
                    myVerlaengerungsTimer.Change(0, 1000);
                } else {
                    myVerlaengerungsTimer.Change(-1, -1);
                }
            }
        }
    #endregion
    }
}
