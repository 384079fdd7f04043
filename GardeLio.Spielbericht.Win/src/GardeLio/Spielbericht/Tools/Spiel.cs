/*
 * Keeps one match report in memory and drives it through play: public fields hold metadata,
 * officials and costs, while two 25-row team tables, an event log, a goal-sequence table and a
 * one-row display table hold the game. Action methods such as ButtonClick, StartStopClick and
 * StornoClick add or remove events, recompute the team columns by rescanning the log, save through
 * writeToFile and post to a server on new threads. A one-second timer derives game seconds from
 * the last start and ends the halves. readFromFile prepares the markers and the placeholder event
 * row that this logic relies on, and getFileText writes the same layout back.
 */
using System;
using System.Data;
using System.Windows.Forms ;
using System.Threading;
using System.Net;
using System.Text;
using System.IO;
using TimerClass;
using System.Collections.Specialized;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using GardeLio.VELTEVIK.Klassen;

namespace GardeLio.Spielbericht.Tools 
{
    /// <summary>
    /// Derives from MarshalByRefObject and implements ITimeInterface; the constructor publishes a
    /// separate TimerClass instance over TCP remoting, not this object.
    /// </summary>
    public class Spiel : MarshalByRefObject, ITimeInterface
	{
        public GardeLio.Spielbericht.Win.LfdSpiel frmSpiel;
        /// <summary>
        /// Starts as OFF; doTransfer sets UPDATING while a request runs and then OK or ERROR, and
        /// the OnlineState setter resets it to OK or ERROR.
        /// </summary>
        public OnlineStatus myOnlineStatus  ;
        public string myLigaName = "" ;
	    public string mySpielnummer  = "" ;
	    public string myLigaNr  = "" ;
	    public string myStatus  = "" ;
	    public string myAm  = "" ;
	    public string myUm  = "" ;
	    /// <summary>
	    /// Backing value of myHalb; assign through the property so that the half-time and end
	    /// second limits used by doTimer are derived together with it.
	    /// </summary>
	    private int myHalbP  = 0 ;
	    public string myHalle  = "" ;
        public double mySpielLeitungKosten = 0 ;
        public double myZeitNehmerKosten = 0 ;
        public double mySekretaerKosten = 0 ;
        public double mySchiriBeobachterKosten = 0 ;
        public string mySpielLeitung  = "" ;
	    public string myZeitNehmer1  = "" ;
	    public string mySekretaer1  = "" ;
	    public string mySchiriBeobachter1  = "" ;
	    public string mySchiriTxt11  = "" ;
	    public string mySchiriTxt12  = "" ;
	    public long mySchiri1KM  = 0 ;
	    public double mySchiri1FK  = 0 ;
        public double mySchiri1AUS = 0;
        public string mySchiriAbfahrt1  = "" ;
	    public string mySchiriHeimkehr1  = "" ;
	    public string mySchiriTxt21  = "" ;
	    public string mySchiriTxt22  = "" ;
	    public long mySchiri2KM  = 0 ;
	    public double mySchiri2FK  = 0 ;
        public double mySchiri2AUS = 0;
        public string mySchiriAbfahrt2  = "" ;
	    public string mySchiriHeimkehr2  = "" ;
	    public string mySpielfeldaufbau  = "" ;
	    public string myAnzahlOrdner  = "" ;
	    public string mySpielkleidung  = "" ;
	    public string myBaelle  = "" ;
	    public string myZuschauer  = "" ;
	    public string mySpielausweiskontrolle  = "" ;
	    /// <summary>
	    /// Signature images as raw bytes; getFileText writes each through HexEncoding.ToString as
	    /// one line, and the readers restore it with HexEncoding.GetBytes, leaving the field
	    /// untouched when that line is empty.
	    /// </summary>
	    public byte[] myUnterschriftHeim  ;
	    public byte[] myUnterschriftGast  ;
	    public byte[]myUnterschriftMVHeim  ;
	    public byte[] myUnterschriftMVGast  ;
	    public byte[] myUnterschriftSchiri1  ;
	    public byte[] myUnterschriftSchiri2  ;
        public byte[] myUnterschriftDelegierter;
	    /// <summary>
	    /// Home team sheet with 25 rows from the constructor. Row 0 holds team data (column 1 the
	    /// club name, column 3 the value sent by getHeimString, the birth-date column the team
	    /// penalty times), rows 1 onward players, and rows 21 to 24 get the labels OA to OD from
	    /// readVersionZwei. Most code addresses columns by position: 0 number, 1 name, 4 goals, 5
	    /// seven-metre text a/b, 6 warning count, 7 two-minute count, 8 disqualification text, 9
	    /// Aktiv.
	    /// </summary>
	    public DataTable myHeimMannschaft = new DataTable("myHeimMannschaft");
	    /// <summary>
	    /// Guest team sheet, built and indexed like myHeimMannschaft; the team methods take H or G
	    /// and pick one of the two tables from it.
	    /// </summary>
	    public DataTable myGastMannschaft = new DataTable("myGastMannschaft");
	    private int myHeimToreP  = 0 ;
	    private int myGastToreP  = 0 ;
	    public string myBeginn  = "" ;
	    public string myPauseVon  = "" ;
	    public string myPauseBis  = "" ;
	    public string myEndeUm  = "" ;
        /// <summary>
        /// One row per doTransfer call: number, title, and the stripped server reply filled in once
        /// it arrives. Transfers run on their own threads, so row creation and the reply update
        /// happen under a lock on this table.
        /// </summary>
        public DataTable myTransferLog = new DataTable("TransferLog");
        /// <summary>
        /// Single-row display model: 0 score, 1 clock, 2 start button caption, 3 and 4 the latest
        /// timeout text per team, 5 online label, 6 last event, 7 possession. The caption in column
        /// 2 also encodes the clock state: the StartButton text means stopped, the StopButton text
        /// running, the SchliessenButton text finished.
        /// </summary>
        public DataTable myAnzeige = new DataTable("Anzeige");
        /// <summary>
        /// Goal sequence: rows 0 to 45 hold the score after each goal, column 0 for the first half
        /// and column 1 for the second; row 46 holds the half-time score in column 0 and the final
        /// score in column 1. The readers fill empty cells with "  :  ", and that text in row 46
        /// column 0 is how addSpielstand, subSpielstand and doTimer know the first half is still
        /// running.
        /// </summary>
        public DataTable myTorfolge = new DataTable("Torfolge");
        /// <summary>
        /// Event log with columns player row index, wall time, game clock m:ss, who and event code.
        /// readFromFile leaves a placeholder at row 0, so events occupy rows 1 to myEreignisNr and
        /// addRow keeps the last row index equal to the counter.
        /// </summary>
        public DataTable myEreignis = new DataTable("Ereignis");

        /// <summary>
        /// Backing fields for the six timeout slots; the public setters copy the trimmed value into
        /// display column 3 or 4, so the display shows whichever slot of a team was set last.
        /// </summary>
        private string myHeimAuszeit1p = "";
        private string myHeimAuszeit2p = "";
        private string myHeimAuszeit3p = "";
        private string myGastAuszeit1p = "";
        private string myGastAuszeit2p = "";
        private string myGastAuszeit3p = "";
       
	    public string myBericht  = "" ;
	    public string myEinspruchDurch  = "" ;
	    public string myEinspruch  = "" ;
	    public string myUnterschriftHeimMD5  = "" ;
	    public string myUnterschriftGastMD5  = "" ;
	    public string myUnterschriftS01MD5  = "" ;
	    public string myUnterschriftS02MD5  = "" ;
	    /// <summary>
	    /// Carried through the file as free text; readVersionZwei stores whatever line it finds in
	    /// that position.
	    /// </summary>
	    public string myIsNotversiegelt  = "" ;
        /// <summary>
        /// Set by makeOVR when the user wants to make further changes; while true, each later event
        /// action calls makeOVR again through makeEreignisseWennNoetig.
        /// </summary>
        private bool bNochEreignisseNachtragen;

        /// <summary>
        /// With myMitVerlaengerung set, makeOVR on a drawn score records extra-time events instead
        /// of closing the match; mySiebenmeter keeps the seven-metre question from being asked a
        /// second time.
        /// </summary>
        public bool myMitVerlaengerung = false;
        public bool mySiebenmeter = false;
        /// <summary>
        /// Set to the wall time by the first extra-time tick; once it is not empty,
        /// setStatistikdaten sends myVerlaengerungSek instead of the regular game seconds.
        /// </summary>
        public string myVerlaengerungStart  = "";
        public string myVerlaengerungEnde = "";
        public bool isVerlaengerung = false;
        /// <summary>
        /// Seconds of extra time counted by doVerlaengerungsTimer: at 300 that timer stops, at 600
        /// the count resets to 0 and makeOVR runs.
        /// </summary>
        public int myVerlaengerungSek = 0;
        /// <summary>
        /// Compared case-insensitively: "handball" enables the remoting timer and the statistics
        /// copy, "handballat" makes sendCmd post to URLAT, and any other value posts to URLDE.
        /// </summary>
        public string mySportArt = "handball";
        public static string URLAT = "http://www.scores-at.example/live/";
        public static string URLDE = "http://staging.scores-de.example/";
        /// <summary>
        /// Written as its own line by getFileText; readVersionEins compares the value read back to
        /// decide which trailing fields the file contains.
        /// </summary>
        private string VERSIONSNUMMER = "v2.06";

        /// <summary>
        /// Side currently in possession, "H" or "G"; doTimer adds one second per tick to the
        /// matching counter below, and berechneBallbesitz turns the two counters into percentages.
        /// </summary>
        public string myBallbesitz = "";
        private int myBallbesitzHeimSekunden = 0;
        private int myBallbesitzGastSekunden = 0;
        /// <summary>
        /// Row indices of the current goalkeepers, set by setTorwart and restored by StornoClick
        /// when a keeper change is undone.
        /// </summary>
        public int myAktiverTWHeimIndex = 0;
        public int myAktiverTWGastIndex = 0;

        /// <summary>
        /// These flags raise the number of player lines getSpielBerichtText prints from 14 to 16,
        /// 18 or 20; myIsFrauenLiga is set by readFromFile from the league number.
        /// </summary>
        public bool myIsFreundschaftsSpiel2 = false;
        public bool myIsFrauenLiga = false;
        public bool myIsEHF = false;

        /// <summary>
        /// Both timers are created stopped; the myTimerRunning and myVeraengerungsTimerRunning
        /// properties switch them between a one-second period and disabled.
        /// </summary>
        private System.Threading.Timer myTimer;
        private System.Threading.Timer myVerlaengerungsTimer;
        private bool myTimerRunningP = false;
        private bool myVerlaengerungsTimerRunningP = false;

        /// <summary>
        /// Raised without arguments after each StartStopClick and at the end of each clock tick;
        /// handlers run on the caller's thread, which for ticks is a thread-pool thread.
        /// </summary>
        public event HalbzeitEndeEventHandler HalbzeitEnde;
        /// <summary>
        /// Raised by the extra-time timer at 300 and 600 seconds, before that timer is stopped.
        /// </summary>
        public event HalbzeitEndeEventHandler VerlaengerungStop;
        /// <summary>
        /// Raised each time myAnzeigeSpielsekunden is assigned, which happens mostly from the timer
        /// callback.
        /// </summary>
        public event EventHandler UpdateGui;
        /// <summary>
        /// Next free row of myTorfolge in the first-half and second-half columns; addSpielstand
        /// advances them, subSpielstand moves them back, and both are saved in the file.
        /// </summary>
        private int myHalb1Index  ;
        private int myHalb2Index  ;
        private int myAnzeigeSpielsekundenP = 0 ;
        /// <summary>
        /// Game seconds at the moment the clock was last started; doTimer adds the wall time
        /// elapsed since myStartNow to it.
        /// </summary>
        private int myStartSpielsekundenP = 0;
        /// <summary>
        /// Derived by the myHalb setter: half length in minutes times 60, and twice that for the
        /// end of regular time.
        /// </summary>
        private int myHalbzeitSpielsekunden = 0 ;
        private int mySpielEndeSpielsekunden = 0 ;
        /// <summary>
        /// Number of real events; equals the index of the last row of myEreignis.
        /// </summary>
        private int myEreignisNr = 0 ;
        /// <summary>
        /// Sent as KEY with every request and written as the first file line; readFromFile builds a
        /// default from the file name and a timestamp and replaces it with the stored first line
        /// when that line is not empty.
        /// </summary>
        public string myLigaKey = "" ;
        private bool OnlineStateP  = false;
        /// <summary>
        /// Target of writeToFile(); empty until readFromFile or writeToFile(string) sets it.
        /// </summary>
        private string sFilename = "";
        /// <summary>
        /// Last text written or read; writeToFile compares against it and skips the disk write when
        /// nothing changed.
        /// </summary>
        private string sLastFileText = "";
        /// <summary>
        /// Left margin printed at the start of most report lines.
        /// </summary>
        private string sollLeer = " ";
        /// <summary>
        /// Frame characters used by the report and by hinausstellung; getSpielBerichtText sets them
        /// to +, | and - or to spaces, and they keep that choice afterwards, so penalty strings
        /// built later carry the same frame character.
        /// </summary>
        private string txtKreuz = " ";
        private string txtVstrich = " ";
        private string txtHstrich = " ";
        /// <summary>
        /// Extra width added to the name column of the report; frame widths are written as a base
        /// plus fill, so changing it widens the framed rows together.
        /// </summary>
        private int fill = 6;
        /// <summary>
        /// Wall-clock time of the last start as DateTime.ToString text; doTimer parses it back with
        /// Convert.ToDateTime, so it must stay in a form the current culture accepts.
        /// </summary>
        private string myStartNow = "";

        /// <summary>
        /// Remoted object published under the URI "Timer" on TCP port 50050 by the constructor;
        /// setStatistikdaten copies clock, score, last event and team lists into it, where remoting
        /// clients can read them.
        /// </summary>
        [NonSerialized]
        public TimerClass.TimerClass rm_Timer;
        /// <summary>
        /// Channel registered by the constructor; CloseChannel unregisters it.
        /// </summary>
        private TcpChannel tcp;
        private somSettings mySettings = new somSettings();
        /// <summary>
        /// Language table loaded by ladeSprache; besides labels it supplies several team and event
        /// column names, so code reaches those columns through getEintrag keys rather than fixed
        /// names.
        /// </summary>
        private veltevikLanguageTools myLang = new veltevikLanguageTools();

        /// <summary>
        /// Builds the empty tables, optionally publishes the remoting timer and leaves both timers
        /// stopped. readFromFile is needed afterwards, since it creates the event placeholder row
        /// and the "  :  " markers the game logic compares against.
        /// </summary>
        public Spiel(string sSportArt)
        {
            mySportArt = sSportArt;
            // Only the handball sport registers the channel, so for other sports tcp and rm_Timer
            // stay null and setStatistikdaten does nothing.
            if (sSportArt.ToLower() == "handball")
            {
                try
                {
                    // eigener Kanalname: nach einem Remoting-Aufruf (Anmeldung, Spieldaten) ist der Client-Kanal "tcp" schon angemeldet
                    TcpChannel channel = new TcpChannel(new System.Collections.Hashtable { { "name", "Timer" }, { "port", 50050 } }, null, null);
                    // Any exception from channel creation, registration or marshaling is
                    // swallowed, leaving tcp or rm_Timer null; CloseChannel and setStatistikdaten
                    // check for null before use.
                    ChannelServices.RegisterChannel(channel);
                    tcp = channel;
                    rm_Timer = new TimerClass.TimerClass();
                    RemotingServices.Marshal(rm_Timer, "Timer");
                }
                catch
                {
                }
            }
            // The language file must be loaded before the columns are created, because several
            // column names come from it.
            ladeSprache();
            myTransferLog.Columns.Add("Nr", typeof(Int32));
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
            // The single display row starts with score 0:0, clock 00:00 and the start caption;
            // only seven values are given, so column 7 (possession) stays DBNull until
            // berechneBallbesitz runs.
            myAnzeige.Rows.Add(new object[] { "0:0", "00:00", myLang.getEintrag("StartButton"), "", "", myLang.getEintrag("OnlineOffLabel"), myLang.getEintrag("LetztesEreignisLabel") + " " + myLang.getEintrag("EreignisKeins") });
            myEreignis.Columns.Add("Nr", typeof(Int32));
            myEreignis.Columns.Add(myLang.getEintrag("ZeitSpaltenKopf"));
            myEreignis.Columns.Add(myLang.getEintrag("SpielminuteSpaltenKopf"));
            myEreignis.Columns.Add(myLang.getEintrag("WerSpaltenKopf"));
            myEreignis.Columns.Add(myLang.getEintrag("WasSpaltenKopf"));
            myTorfolge.Columns.Add("1.H.");
            myTorfolge.Columns.Add("2.H.");
            myTorfolge.Columns.Add("leer");
            // Creates 47 rows, 0 to 46, matching the layout described at the field; the cells
            // start empty, not with the "  :  " marker.
            for (int i = 0; i <= 46; i++)
            {
                myTorfolge.Rows.Add(new object[] { "", "", "" });
            }
            myHeimMannschaft.Columns.Add("Nr");
            myHeimMannschaft.Columns.Add(myLang.getEintrag("NameSpaltenKopf"));
            myHeimMannschaft.Columns.Add(myLang.getEintrag("GebSpaltenKopf"));
            myHeimMannschaft.Columns.Add(myLang.getEintrag("PassNrSpaltenKopf"));
            myHeimMannschaft.Columns.Add(myLang.getEintrag("ToreSpaltenKopf"));
            myHeimMannschaft.Columns.Add(myLang.getEintrag("SiebenMeterSpaltenKopf"));
            myHeimMannschaft.Columns.Add(myLang.getEintrag("VerwSpaltenKopf"));
            myHeimMannschaft.Columns.Add(myLang.getEintrag("ZweiMinSpaltenKopf"));
            myHeimMannschaft.Columns.Add(myLang.getEintrag("DASpaltenKopf"));
            // Aktiv and Torwart are Boolean columns, so their ToString gives "True" or "False";
            // the readers and the report compare that text case-insensitively.
            myHeimMannschaft.Columns.Add("Aktiv", typeof(Boolean));
            myHeimMannschaft.Columns.Add("Torwart", typeof(Boolean));
            myHeimMannschaft.Columns.Add("2mZeit");
            myHeimMannschaft.Columns.Add("Strafzeit");
            myHeimMannschaft.Columns.Add("Restsekunden");
            myGastMannschaft.Columns.Add("Nr");
            myGastMannschaft.Columns.Add(myLang.getEintrag("NameSpaltenKopf"));
            myGastMannschaft.Columns.Add(myLang.getEintrag("GebSpaltenKopf"));
            myGastMannschaft.Columns.Add(myLang.getEintrag("PassNrSpaltenKopf"));
            myGastMannschaft.Columns.Add(myLang.getEintrag("ToreSpaltenKopf"));
            myGastMannschaft.Columns.Add(myLang.getEintrag("SiebenMeterSpaltenKopf"));
            myGastMannschaft.Columns.Add(myLang.getEintrag("VerwSpaltenKopf"));
            myGastMannschaft.Columns.Add(myLang.getEintrag("ZweiMinSpaltenKopf"));
            myGastMannschaft.Columns.Add(myLang.getEintrag("DASpaltenKopf"));
            myGastMannschaft.Columns.Add("Aktiv", typeof(Boolean));
            myGastMannschaft.Columns.Add("Torwart", typeof(Boolean));
            myGastMannschaft.Columns.Add("2mZeit");
            myGastMannschaft.Columns.Add("Strafzeit");
            myGastMannschaft.Columns.Add("Restsekunden");
            // 25 rows per team, 0 to 24; the 11 values fill Nr through Torwart, and the last three
            // columns (2mZeit, Strafzeit, Restsekunden) start as DBNull, whose ToString is an
            // empty string.
            for (int i = 0; i <= 24; i++)
            {
                myHeimMannschaft.Rows.Add(new object[] { "", "", "", "", "", "", "", "", "", false, false });
                myGastMannschaft.Rows.Add(new object[] { "", "", "", "", "", "", "", "", "", false, false });
            }
            // Thirty-minute halves by default, which sets the half-time limit to 1800 seconds and
            // the end limit to 3600.
            myHalb = 30;
            // Due time -1 creates the timers disabled; they start only through the running
            // properties.
            myTimer = new System.Threading.Timer(new TimerCallback(doTimer), null, -1, -1);
            myVerlaengerungsTimer = new System.Threading.Timer(new TimerCallback(doVerlaengerungsTimer), null, -1, -1);
            myStatus = "UPC";
            myLigaNr = "0";
            VERSIONSNUMMER = "v2.06";
        }

        /// <summary>
        /// Current local time in the culture's long time format.
        /// </summary>
        public string getTime()
        {
            return DateTime.Now.ToLongTimeString();
        }

        /// <summary>
        /// Releases the remoting side only; the timers are stopped separately by Dispose.
        /// </summary>
        public void CloseChannel()
        {
            if (tcp != null)
                ChannelServices.UnregisterChannel(tcp);
            if (rm_Timer != null)
                RemotingServices.Disconnect(rm_Timer);
        }

        /// <summary>
        /// Stops and frees both timers and nulls the fields; the running properties must not be set
        /// afterwards because they call Change on these fields.
        /// </summary>
        public void Dispose()
        {
            if (myTimer != null)
            {
                myTimer.Change(-1, -1);
                myTimer.Dispose();
                myTimer = null;
            }
            if (myVerlaengerungsTimer != null)
            {
                myVerlaengerungsTimer.Change(-1, -1);
                myVerlaengerungsTimer.Dispose();
                myVerlaengerungsTimer = null;
            }
        }

        /// <summary>
        /// Concatenates the decimal value of each byte with no separator, so {1, 23} and {12, 3}
        /// both give "123"; null gives an empty string.
        /// </summary>
        public string ByteArrayToCString(byte[] bild)
        {
            string imgStr = "";
            if (bild != null)
            {
                for (int iByte = 0; iByte < bild.Length; iByte++)
                {
                    imgStr += bild[iByte];
                }
            }
            return imgStr;
        }

        /// <summary>
        /// Loads Deutsch.lang from the lang\spielbericht folder beside the executable.
        /// </summary>
        private void ladeSprache()
        {
            myLang.loadSprachdatei(System.Windows.Forms.Application.StartupPath + "\\lang\\spielbericht\\Deutsch.lang");
        }
        /// <summary>
        /// Turns each character into one byte of its code; Convert.ToByte throws an
        /// OverflowException for characters above 255.
        /// </summary>
        private byte[] CStringToByteArray(string sbild)
        {
            byte[] returnArray = new byte[sbild.Length];
            for (int i = 0; i < returnArray.Length; i++)
            {
                returnArray[i] = Convert.ToByte(sbild[i]);
            }
            return returnArray;
        }
        /// <summary>
        /// Returns the toggled activity text for a player row: "true" when the Aktiv cell's text is
        /// exactly "false", otherwise "false"; a team code other than H or G returns an empty
        /// string. The row itself is not changed.
        /// </summary>
        string ChangeSpielerStatus(int index, string Mannschaft)
        {
            string ret = "";
            switch (Mannschaft)
            {
                case "H":
                    if (myHeimMannschaft.Rows[index][9].ToString() == "false")
                        ret = "true";
                    else
                        ret = "false";
                    break;
                case "G":
                    if (myGastMannschaft.Rows[index][9].ToString() == "false")
                        ret = "true";
                    else
                        ret = "false";
                    break;
            }
            return ret;
        }
        /// <summary>
        /// The public send methods share this pattern: when online, a new thread runs the matching
        /// call method and the caller returns at once. Threads are not joined or ordered, so two
        /// sends started close together can reach the server in either order.
        /// </summary>
        public void sendErg()
        {
            if (OnlineStateP == true)
            {
                Thread impl = new System.Threading.Thread(callSendErg);
                impl.Start();
            }
        }
        /// <summary>
        /// Sends the compact event string built by getEreignisString under the command ERG.
        /// </summary>
        private void callSendErg()
        {
            doTransfer(myLang.getEintrag("UpdateEreignisse"), "ERG", getEreignisString());
        }
        /// <summary>
        /// Starts sending the league number on its own thread when online.
        /// </summary>
        public void sendHtm()
        {
            if (OnlineStateP == true)
            {
                Thread impl = new System.Threading.Thread(callSendHtm);
                impl.Start();                
            }
        }
        /// <summary>
        /// Posts myLigaNr as the value of a field named Htm.
        /// </summary>
        private void callSendHtm()
        {
          doTransfer(myLang.getEintrag("UpdateLiganummer"), "Htm", getHtmString());
        }
        /// <summary>
        /// Starts sending the home value from getHeimString when online.
        /// </summary>
        public void sendHeim()
        {
            if (OnlineStateP == true)
            {
                Thread impl = new System.Threading.Thread(callSendHeim);
                impl.Start();
            }
        }
        /// <summary>
        /// The value is column 3 of the home team row, cut to 10 characters by getHeimString.
        /// </summary>
        private void callSendHeim()
        {
            doTransfer(myLang.getEintrag("UpdateHeimNr"), "HEIM", getHeimString());            
        }
        /// <summary>
        /// Starts sending the guest value from getGastString when online.
        /// </summary>
        public void sendGast()
        {
            if (OnlineStateP == true)
            {
                Thread impl = new System.Threading.Thread(callSendGast);
                impl.Start();
            }
        }
        /// <summary>
        /// The value is column 3 of the guest team row, cut to 10 characters.
        /// </summary>
        private void callSendGast()
        {
            doTransfer(myLang.getEintrag("UpdateGastNr"), "GAST", getGastString());            
        }

        /// <summary>
        /// Starts sending the fixed-width names record when online.
        /// </summary>
        public void sendNME()
        {
            if (OnlineStateP == true)
            {
                Thread impl = new System.Threading.Thread(callSendNME);
                impl.Start();
            }
        }
        /// <summary>
        /// getNamenString builds a 1670-character record, the largest payload of the threaded
        /// sends.
        /// </summary>
        private void callSendNME()
        {
            doTransfer(myLang.getEintrag("UpdateNamen"), "NME", getNamenString());
        }
        /// <summary>
        /// Starts sending the status code (UPC, LIV, HAL or OVR as set in this class) when online.
        /// </summary>
        public void sendStatus()
        {
            if (OnlineStateP == true)
            {
                Thread impl = new System.Threading.Thread(callSendStatus);
                impl.Start();
            }
        }
        private void callSendStatus()
        {
            doTransfer(myLang.getEintrag("UpdateStatus"), "STATUS", getStatusString());
        }
        /// <summary>
        /// Sends events and status one after the other on one thread, so their order is fixed:
        /// events first.
        /// </summary>
        public void sendStatusErg()
        {
            if (OnlineStateP == true)
            {
                Thread impl = new System.Threading.Thread(callSendStatusErg);
                impl.Start();
            }
        }
        /// <summary>
        /// Each doTransfer is synchronous on the worker thread; a failed first transfer does not
        /// prevent the second one.
        /// </summary>
        private void callSendStatusErg()
        {
            doTransfer(myLang.getEintrag("UpdateEreignisse"), "ERG", getEreignisString());
            doTransfer(myLang.getEintrag("UpdateStatus"), "STATUS", getStatusString());
        }
        /// <summary>
        /// Starts a VELTEVIK transfer with the value "none" when online.
        /// </summary>
        public void sendSIM()
        {
            if (OnlineStateP == true)
            {
                Thread impl = new System.Threading.Thread(callSendSIM);
                impl.Start();
            }
        }
        /// <summary>
        /// The command VELTEVIK makes sendCmd post to simeintragen.aspx instead of simpad.aspx.
        /// </summary>
        private void callSendSIM()
        {
            doTransfer(myLang.getEintrag("UpdateVELTEVIK"), "VELTEVIK", "none");
        }
        /// <summary>
        /// Same as sendSIM but with the value "erg".
        /// </summary>
        public void sendSISerg()
        {
            if (OnlineStateP == true)
            {
                Thread impl = new System.Threading.Thread(callSendSISerg);
                impl.Start();
            }
        }
        private void callSendSISerg()
        {
            doTransfer(myLang.getEintrag("UpdateVELTEVIK"), "VELTEVIK", "erg");
        }
        /// <summary>
        /// Performs one blocking request and records it. It returns an empty string when the reply
        /// starts with the VELTEVIK-Status prefix and contains no "Fehler" after position 0,
        /// otherwise the stripped reply; sendAll chains on that. A reply body "VELTEVIK-Status: OK"
        /// gives status OK and "", while a network exception arrives as "FEHLER: ...", lacks the
        /// prefix and gives ERROR with that text returned.
        /// </summary>
        private string doTransfer(string sTitle, string sCmd, string sValue)
        {
            int index;
            string ret;
            string val;
            // The row number is taken under the lock so concurrent transfers get distinct rows; it
            // is kept in index because other threads may add rows before the reply arrives.
            lock (myTransferLog)
            {
                index = myTransferLog.Rows.Count;
                myTransferLog.Rows.Add(new object[] { index, sTitle, "" });
            }
            // The display shows the transfer title while the request runs; it is replaced by the
            // success or error label below.
            myOnlineStatus = OnlineStatus.UPDATING;
            myAnzeige.Rows[0][5] = sTitle;
            // sendCmd returns network errors as text instead of throwing, so failures are detected
            // only by the prefix test.
            val = stripHTMLbody(sendCmd(sCmd, sValue));
            lock (myTransferLog)
                myTransferLog.Rows[index][2] = val;
            if (!val.StartsWith("VELTEVIK-Status:"))
            {
                myOnlineStatus = OnlineStatus.ERROR;
                ret = myLang.getEintrag("OnlineERRORLabel");
            }
            else
            {
                // IndexOf is case-sensitive and only matches after the first character, which the
                // prefix occupies anyway.
                if (val.IndexOf("Fehler") > 0)
                {
                    myOnlineStatus = OnlineStatus.ERROR;
                    ret = myLang.getEintrag("OnlineERRORLabel");
                }
                else
                {
                    myOnlineStatus = OnlineStatus.OK;
                    ret = myLang.getEintrag("OnlineErfolgLabel");
                }
                // Clearing val makes a successful transfer return an empty string.
                val = "";
            }
            // The label is written only when it differs, so repeated successes leave the display
            // cell untouched.
            if (myAnzeige.Rows[0][5].ToString() != ret)
            {
                myAnzeige.Rows[0][5] = ret;
            }
            return  val;
        }
        /// <summary>
        /// Posts two form fields, KEY and one named after sCmd, to a page chosen by sport and
        /// command, and decodes the reply as UTF-8. Any exception, including HTTP errors raised by
        /// WebClient, becomes the text "FEHLER: " plus the exception, so callers receive a string
        /// in every case.
        /// </summary>
        private string sendCmd(string sCmd, string sValue)
        {
            string sRet = "";
            string url="";
            // "handballat" selects URLAT and every other sport, "handball" included, selects
            // URLDE; within either, VELTEVIK goes to simeintragen.aspx and all other commands to
            // simpad.aspx.
            if (mySportArt.ToLower() == "handballat")
            {
                if (sCmd == "VELTEVIK")
                    url = URLAT + "simeintragen.aspx";
                else
                    url = URLAT + "simpad.aspx";
            }
            else
            {
                if (sCmd == "VELTEVIK")
                    url = URLDE + "simeintragen.aspx";
                else
                    url = URLDE + "simpad.aspx";
            }            

            try
            {
                WebClient wuClient = new WebClient();
                NameValueCollection req = new NameValueCollection();
                // The key is trimmed and ß becomes ss, the same form getFileText writes.
                req.Add("KEY", myLigaKey.Trim().Replace("ß", "ss"));
                // Accented vowels are replaced by the plain letter plus _Abs and a number, e.g. É
                // becomes E_Abs1, È E_Abs2 and à A_Abs4; only the listed characters change, so
                // other accented letters pass through.
                req.Add(sCmd, sValue.Replace("É", "E_Abs1").Replace("È", "E_Abs2").Replace("Ê", "E_Abs3").Replace("Í", "I_Abs1").Replace("Ì", "I_Abs2").Replace("Î", "I_Abs3").Replace("Ú", "U_Abs1").Replace("Ù", "U_Abs2").Replace("Û", "U_Abs3").Replace("Á", "A_Abs1").Replace("À", "A_Abs2").Replace("Â", "A_Abs3").Replace("à", "A_Abs4"));
                Byte[] resByte = wuClient.UploadValues(url, "POST", req);               
                sRet = Encoding.UTF8.GetString(resByte);
            }
            catch (Exception ex)
            {
                sRet = "FEHLER: " + ex.ToString();
            }
            return sRet;
        }
        /// <summary>
        /// Reduces an HTML reply to its text. When both &lt;BODY and &lt;/BODY occur
        /// (case-insensitive), only the part between them is kept; CRLF becomes a space, each tag
        /// from &lt; to the next &gt; is dropped, and the pieces are trimmed and joined without
        /// separators. "&lt;html&gt;&lt;body&gt;&lt;p&gt;VELTEVIK-Status:
        /// OK&lt;/p&gt;&lt;/body&gt;&lt;/html&gt;" yields "VELTEVIK-Status: OK", and "a&lt;br&gt;b"
        /// yields "ab".
        /// </summary>
        private string stripHTMLbody(string inString)
        {
            int iPos1 = 0;
            int iPos2 = 0;
            string sTmp1 = inString.ToUpper();
            string sTmp = "";
            StringBuilder sb = new StringBuilder();
            iPos1 = sTmp1.IndexOf("<BODY");
            iPos2 = sTmp1.IndexOf("</BODY");
            if (iPos1 > -1 & iPos2 > -1)
            {
                // The kept part starts at the <body tag itself; the loop below removes that tag.
                sTmp = inString.Substring(iPos1, iPos2 - iPos1).Trim();
            }
            else
            {
                sTmp = inString.Trim();
            }
            sTmp = sTmp.Replace("\r\n", " ").Trim();
            iPos1 = 0;
            // The loop ends when no < remains, after appending the rest; a < without a closing >
            // drops only that character.
            while (iPos1 > -1)
            {
                iPos1 = sTmp.IndexOf("<");
                if (iPos1 > -1)
                {
                    if (iPos1 > 0)
                        sb.Append(sTmp.Substring(0, iPos1).Trim());
                    iPos2 = sTmp.IndexOf(">");
                    if (iPos2 > -1)
                        sTmp = sTmp.Substring(iPos2 + 1).Trim();
                    else
                        sTmp = sTmp.Substring(iPos1 + 1).Trim();
                }
                else
                {
                    sb.Append(sTmp.Trim());
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// Two-digit uppercase hex for one byte: 171 gives high nibble 10 and low nibble 11, i.e.
        /// "AB"; 5 gives "05".
        /// </summary>
        private string HexString(byte inByte)
        {

            byte bytHi = (byte)(inByte / 16);
            byte bytLo = (byte)(inByte - (bytHi * 16));
            return HexChar(bytHi) + HexChar(bytLo);
        }
        /// <summary>
        /// Maps 1 to 15 to their hex digit; 0 and any value above 15 fall to the default "0".
        /// HexString passes nibbles only, so the default serves 0.
        /// </summary>
        private string HexChar(byte inByte)
        {
            string sTmp = "";
            switch (inByte)
            {
                case 1:
                    sTmp = "1";
                    break;
                case 2:
                    sTmp = "2";
                    break;
                case 3:
                    sTmp = "3";
                    break;
                case 4:
                    sTmp = "4";
                    break;
                case 5:
                    sTmp = "5";
                    break;
                case 6:
                    sTmp = "6";
                    break;
                case 7:
                    sTmp = "7";
                    break;
                case 8:
                    sTmp = "8";
                    break;
                case 9:
                    sTmp = "9";
                    break;
                case 10:
                    sTmp = "A";
                    break;
                case 11:
                    sTmp = "B";
                    break;
                case 12:
                    sTmp = "C";
                    break;
                case 13:
                    sTmp = "D";
                    break;
                case 14:
                    sTmp = "E";
                    break;
                case 15:
                    sTmp = "F";
                    break;
                default:
                    sTmp = "0";
                    break;
            }
            return sTmp;
        }
        /// <summary>
        /// Builds the compact text sent as ERG: a header of half-time score, current score and
        /// clock, then 10 characters per kept event. Colons are removed and spaces become z, so in
        /// the first half with score " 3:2 " and clock "12:05" the header is "zzzzz32zz1205".
        /// </summary>
        private string getEreignisString()
        {
            UTF8Encoding utf8 = new UTF8Encoding();
            Byte[] chars = new Byte[1];
            int i1;
            int element;
            string inString;
            // The clock m:ss loses its colon and becomes a number: "12:05" gives 1205, "0:07"
            // gives 7 and then "007". A clock text that is not digits around a colon throws here.
            inString = myAnzeige.Rows[0][1].ToString().Replace(":", "");
            inString = System.Convert.ToInt32(inString).ToString("000");
            // Rset pads the clock number on the left to five characters.
            inString = myTorfolge.Rows[46][0].ToString() + myAnzeige.Rows[0][0].ToString() + Rset(inString, 5);
            StringBuilder sb = new StringBuilder();
            sb.Append(inString.Replace(":", "").Replace(" ", "z"));
            bool bAuszeit = false;
            if (myEreignisNr > 0)
            {
                // Walks events 1 to myEreignisNr; the placeholder row 0 is excluded.
                for (i1 = 1; i1 <= myEreignisNr; i1++)
                {
                    // The four nested tests skip an event coded VA, 7F, VE or VH when those two
                    // characters already occur anywhere in the text built so far.
                    if (!sb.ToString().Contains("VA") || !(myEreignis.Rows[i1][4].ToString() == "VA"))
                    {
                        if (!sb.ToString().Contains("7F") || !(myEreignis.Rows[i1][4].ToString() == "7F"))
                        {
                            if (!sb.ToString().Contains("VE") || !(myEreignis.Rows[i1][4].ToString() == "VE"))
                            {
                                if (!sb.ToString().Contains("VH") || !(myEreignis.Rows[i1][4].ToString() == "VH"))
                                {
                                    // The appended "z" guarantees one character even for an empty
                                    // who, so H, G, S (from "Spiel") or 0 is taken.
                                    inString = myEreignis.Rows[i1][3].ToString() + "z";
                                    sb.Append(inString.Substring(0, 1));
                                    // The player row index becomes one character: index plus 65 as
                                    // a single byte decoded as UTF-8, so index 0 gives A, 7 gives
                                    // H and 24 gives Y.
                                    element = System.Convert.ToInt32(myEreignis.Rows[i1][0]) + 65;                                    
                                    chars[0] = (byte)element;
                                    inString = utf8.GetString(chars);
                                    sb.Append(inString);
                                    // After a VF event has been passed, clock numbers below 2000
                                    // get 6000 added: "5:30" becomes 530 and is sent as "6530z".
                                    if (bAuszeit && System.Convert.ToInt32(myEreignis.Rows[i1][2].ToString().Replace(":", "")) < 2000)
                                    {
                                        inString = (System.Convert.ToInt32(myEreignis.Rows[i1][2].ToString().Replace(":", "")) + 6000).ToString() + "zzzzz";
                                    }
                                    else
                                    {
                                        // Clock without colon, padded with z and cut to five
                                        // characters: "12:05" gives "1205z".
                                        inString = myEreignis.Rows[i1][2].ToString().Replace(":", "") + "zzzzz";
                                    }
                                    sb.Append(inString.Substring(0, 5));
                                    // The code is padded with z to three characters: T gives
                                    // "Tzz", T7 gives "T7z".
                                    inString = myEreignis.Rows[i1][4].ToString() + "zzz";
                                    sb.Append(inString.Substring(0, 3));
                                    if (myEreignis.Rows[i1][4].ToString() == "VF")
                                    {
                                        bAuszeit = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return sb.ToString();
        }
        private string getHtmString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(myLigaNr);
            return sb.ToString();
        }
        /// <summary>
        /// Column 3 of the home team row, cut to its first 10 characters.
        /// </summary>
        private string getHeimString()
        {
            StringBuilder sb = new StringBuilder();
            if (myHeimMannschaft.Rows[0][3].ToString().Length > 10)
                sb.Append(myHeimMannschaft.Rows[0][3].ToString().Substring(0, 10));
            else
                sb.Append(myHeimMannschaft.Rows[0][3].ToString());
            return sb.ToString();
        }
        /// <summary>
        /// Column 3 of the guest team row, cut to its first 10 characters.
        /// </summary>
        private string getGastString()
        {
            StringBuilder sb = new StringBuilder();
            if (myGastMannschaft.Rows[0][3].ToString().Length > 10)
                sb.Append(myGastMannschaft.Rows[0][3].ToString().Substring(0, 10));
            else
                sb.Append(myGastMannschaft.Rows[0][3].ToString());
            return sb.ToString();
        }
        private string getStatusString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(myStatus.ToString());
            return sb.ToString();
        }
        /// <summary>
        /// Builds the fixed-width names record: match line and hall in 60 characters each, five
        /// officials in 30 each (text before any comma), 23 lines of 30 per team, and the two
        /// column-3 values in 10 each, 1670 characters in total. Lset pads or cuts each part to its
        /// width, so the receiver can slice by position.
        /// </summary>
        private string getNamenString()
        {
            int i;
            string inString;
            StringBuilder sb = new StringBuilder();
            sb.Append(Lset(myAm + " " + myUm + " Spiel " + mySpielnummer + " " + myLigaName, 60));
            sb.Append(Lset(myHalle, 60));
            sb.Append(Lset(firstName(mySpielLeitung), 30));
            sb.Append(Lset(firstName(mySchiriTxt11), 30));
            sb.Append(Lset(firstName(mySchiriTxt21), 30));
            sb.Append(Lset(firstName(mySekretaer1), 30));
            sb.Append(Lset(firstName(myZeitNehmer1), 30));
            // Rows 19 and 20 are left out and the other rows 0 to 24 written; row 0 has no number,
            // so its line is a space and the club name.
            for (i = 0; i <= 24; i++)
            {
                if (i == 0)
                {
                    inString = "";
                }
                else
                {
                    inString = myHeimMannschaft.Rows[i][0].ToString().PadLeft(2);
                    // Rows 1 to 18 get an activity letter and "Nr." in front. A Boolean cell gives
                    // "True" or "False", which the case-insensitive test turns into a or p; the
                    // switch changes the letter only for exact lower or upper case words, upper
                    // case giving A or P. Row 3 with number 7 and active gives "aNr. 7 " followed
                    // by the name.
                    if (i < 19)
                    {
                        string _aktiv = "a";  // 'a' ist aktiv - 'p' ist passiv
                        if (myHeimMannschaft.Rows[i]["Aktiv"].ToString().ToLower() != "aktiv" && myHeimMannschaft.Rows[i]["Aktiv"].ToString().ToLower() != "true")
                            _aktiv = "p";
                        switch (myHeimMannschaft.Rows[i]["Aktiv"].ToString())
                        {
                            case "aktiv": _aktiv = "a"; break;
                            case "AKTIV": _aktiv = "A"; break;
                            case "true": _aktiv = "a"; break;
                            case "TRUE": _aktiv = "A"; break;
                            case "passiv": _aktiv = "p"; break;
                            case "PASSIV": _aktiv = "P"; break;
                            case "false": _aktiv = "p"; break;
                            case "FALSE": _aktiv = "P"; break;
                        }
                        inString = _aktiv + "Nr." + inString;
                    }
                }
                if (myIsEHF)
                {
                    if (i < 19 || i > 20)
                    {
                        sb.Append(Lset(inString + " " + myHeimMannschaft.Rows[i][1], 30));
                    }
                }
                else if(i < 19 || i > 20)
                {
                    sb.Append(Lset(inString + " " + myHeimMannschaft.Rows[i][1], 30));
                }
            }
            for (i = 0; i <= 24; i++)
            {
                if (i == 0)
                {
                    inString = "";
                }
                else
                {
                    inString = myGastMannschaft.Rows[i][0].ToString().PadLeft(2);
                    if (i < 19)
                    {
                        string _aktiv = "a";  // 'a' ist aktiv - 'p' ist passiv
                        if (myGastMannschaft.Rows[i]["Aktiv"].ToString().ToLower() != "aktiv" && myGastMannschaft.Rows[i]["Aktiv"].ToString().ToLower() != "true")
                            _aktiv = "p";
                        switch (myGastMannschaft.Rows[i]["Aktiv"].ToString())
                        {
                            case "aktiv": _aktiv = "a"; break;
                            case "AKTIV": _aktiv = "A"; break;
                            case "true": _aktiv = "a"; break;
                            case "TRUE": _aktiv = "A"; break;
                            case "passiv": _aktiv = "p"; break;
                            case "PASSIV": _aktiv = "P"; break;
                            case "false": _aktiv = "p"; break;
                            case "FALSE": _aktiv = "P"; break;
                        }
                        inString = _aktiv + "Nr." + inString;
                    }
                }
                if (myIsEHF)
                {
                    if (i < 19 || i > 20)
                    {
                        sb.Append(Lset(inString + " " + myGastMannschaft.Rows[i][1], 30));
                    }
                }
                else
                {
                    if (i < 19 || i > 20)
                    {
                        sb.Append(Lset(inString + " " + myGastMannschaft.Rows[i][1], 30));
                    }
                }
            }
            // The record ends with the two column-3 values of the team rows, 10 characters each.
            sb.Append(Lset(myHeimMannschaft.Rows[0][3].ToString(), 10));
            sb.Append(Lset(myGastMannschaft.Rows[0][3].ToString(), 10));
            return sb.ToString();
        }
        /// <summary>
        /// Returns the text before the first comma: "Abc, Def" gives "Abc". Without a comma, or
        /// with the comma at position 0, the whole text is returned.
        /// </summary>
        private string firstName(string inString)
        {
            int iEnd = inString.IndexOf(",");
            string sRet = "";
            if (iEnd > 0)
            {
                sRet = inString.Substring(0, iEnd);
            }
            else
            {
                sRet = inString;
            }
            return sRet;
        }
        /// <summary>
        /// Serializes the whole match into CRLF-separated lines in the exact order readVersionZwei
        /// reads them; any added, removed or reordered line here must be matched there, or every
        /// later field shifts. The same text drives writeToFile's change check, which compares it
        /// with the previous result.
        /// </summary>
        private string getFileText()
        {

            int i;
            int iPos;
            string inString = "";
            string outString = "";
            StringBuilder sb = new StringBuilder();

            // The first file line is the key, which readFromFile reads before choosing a reader.
            sb.Append(myLigaKey.Trim().Replace("ß", "ss"));
            sb.Append("\r\n");
            sb.Append(myLigaName);
            sb.Append("\r\n");
            sb.Append(mySpielnummer);
            sb.Append("\r\n");
            sb.Append(myLigaNr);
            sb.Append("\r\n");
            sb.Append(myStatus);
            sb.Append("\r\n");
            sb.Append(myAm);
            sb.Append("\r\n");
            sb.Append(myUm);
            sb.Append("\r\n");
            sb.Append(myHalb.ToString());
            sb.Append("\r\n");
            sb.Append(myHalle);
            sb.Append("\r\n");
            sb.Append(myMitVerlaengerung.ToString());
            sb.Append("\r\n");

            sb.Append(mySpielLeitung);
            sb.Append("\r\n");
            sb.Append(mySpielLeitungKosten);
            sb.Append("\r\n");

            sb.Append(myZeitNehmer1);
            sb.Append("\r\n");
            sb.Append(myZeitNehmerKosten);
            sb.Append("\r\n");
            sb.Append(mySekretaer1);
            sb.Append("\r\n");
            sb.Append(mySekretaerKosten);
            sb.Append("\r\n");
            sb.Append(mySchiriBeobachter1);
            sb.Append("\r\n");
            sb.Append(mySchiriBeobachterKosten);
            sb.Append("\r\n");
            sb.Append(mySchiriTxt11);
            sb.Append("\r\n");
            sb.Append(mySchiriTxt12);
            sb.Append("\r\n");
            sb.Append(mySchiri1KM.ToString());
            sb.Append("\r\n");
            sb.Append(mySchiri1FK.ToString());
            sb.Append("\r\n");
            sb.Append(mySchiri1AUS.ToString());
            sb.Append("\r\n");
            sb.Append(mySchiriAbfahrt1);
            sb.Append("\r\n");
            sb.Append(mySchiriHeimkehr1);
            sb.Append("\r\n");
            sb.Append(mySchiriTxt21);
            sb.Append("\r\n");
            sb.Append(mySchiriTxt22);
            sb.Append("\r\n");
            sb.Append(mySchiri2KM.ToString());
            sb.Append("\r\n");
            sb.Append(mySchiri2FK.ToString());
            sb.Append("\r\n");
            sb.Append(mySchiri2AUS.ToString());
            sb.Append("\r\n");
            sb.Append(mySchiriAbfahrt2);
            sb.Append("\r\n");
            sb.Append(mySchiriHeimkehr2);
            sb.Append("\r\n");
            sb.Append(mySpielfeldaufbau);
            sb.Append("\r\n");
            sb.Append(myAnzahlOrdner);
            sb.Append("\r\n");
            sb.Append(mySpielkleidung);
            sb.Append("\r\n");
            sb.Append(myBaelle);
            sb.Append("\r\n");
            sb.Append(myZuschauer);
            sb.Append("\r\n");
            sb.Append(mySpielausweiskontrolle);
            sb.Append("\r\n");
            // Each signature becomes one line through HexEncoding.ToString; an empty line on
            // reading leaves the field unchanged.
            sb.Append(HexEncoding.ToString(myUnterschriftHeim));
            sb.Append("\r\n");
            sb.Append(HexEncoding.ToString(myUnterschriftGast));
            sb.Append("\r\n");
            sb.Append(HexEncoding.ToString(myUnterschriftSchiri1));
            sb.Append("\r\n");
            sb.Append(HexEncoding.ToString(myUnterschriftSchiri2));
            sb.Append("\r\n");
            sb.Append(HexEncoding.ToString(myUnterschriftMVHeim));
            sb.Append("\r\n");
            sb.Append(HexEncoding.ToString(myUnterschriftMVGast));
            sb.Append("\r\n");
            sb.Append(HexEncoding.ToString(myUnterschriftDelegierter));
            sb.Append("\r\n");
            // Team columns are written one column at a time for all 25 rows, alternating home and
            // guest: names, then numbers, birth dates, pass numbers and Aktiv.
            for (i = 0; i <= 24; i++)
            {
                sb.Append(myHeimMannschaft.Rows[i][1]);
                sb.Append("\r\n");
                sb.Append(myGastMannschaft.Rows[i][1]);
                sb.Append("\r\n");
            }
            for (i = 0; i <= 24; i++)
            {
                sb.Append(myHeimMannschaft.Rows[i][0]);
                sb.Append("\r\n");
                sb.Append(myGastMannschaft.Rows[i][0]);
                sb.Append("\r\n");
            }
            for (i = 0; i <= 24; i++)
            {
                sb.Append(myHeimMannschaft.Rows[i][2]);
                sb.Append("\r\n");
                sb.Append(myGastMannschaft.Rows[i][2]);
                sb.Append("\r\n");
            }
            for (i = 0; i <= 24; i++)
            {
                sb.Append(myHeimMannschaft.Rows[i][3]);
                sb.Append("\r\n");
                sb.Append(myGastMannschaft.Rows[i][3]);
                sb.Append("\r\n");
            }
            for (i = 0; i <= 24; i++)
            {
                // Aktiv is a Boolean column, so these lines read True or False, which
                // readVersionZwei maps back.
                sb.Append(myHeimMannschaft.Rows[i][9]);
                sb.Append("\r\n");
                sb.Append(myGastMannschaft.Rows[i][9]);
                sb.Append("\r\n");
            }
            // Goals, the first two timeouts per team and the four time stamps follow; the third
            // timeouts come much later in the file.
            sb.Append(myHeimTore.ToString());
            sb.Append("\r\n");
            sb.Append(myGastTore.ToString());
            sb.Append("\r\n");
            sb.Append(myHeimAuszeit1);
            sb.Append("\r\n");
            sb.Append(myHeimAuszeit2);
            sb.Append("\r\n");
            sb.Append(myGastAuszeit1);
            sb.Append("\r\n");
            sb.Append(myGastAuszeit2);
            sb.Append("\r\n");
            sb.Append(myBeginn);
            sb.Append("\r\n");
            sb.Append(myPauseVon);
            sb.Append("\r\n");
            sb.Append(myPauseBis);
            sb.Append("\r\n");
            sb.Append(myEndeUm);
            sb.Append("\r\n");
            // The clock is restored from these values: the goal-sequence positions, the displayed
            // seconds and the start seconds.
            sb.Append(myHalb1Index.ToString());
            sb.Append("\r\n");
            sb.Append(myHalb2Index.ToString());
            sb.Append("\r\n");
            sb.Append(myAnzeigeSpielsekunden.ToString());
            sb.Append("\r\n");
            sb.Append(myStartSpielsekunden.ToString());
            sb.Append("\r\n");
            // Half-time and final score from row 46 precede rows 0 to 45 of the goal sequence.
            sb.Append(myTorfolge.Rows[46][0]);
            sb.Append("\r\n");
            sb.Append(myTorfolge.Rows[46][1]);
            sb.Append("\r\n");
            for (i = 0; i <= 45; i++)
            {
                sb.Append(myTorfolge.Rows[i][0]);
                sb.Append("\r\n");
                sb.Append(myTorfolge.Rows[i][1]);
                sb.Append("\r\n");
            }
            for (i = 0; i <= 15; i++)
            {
                inString = myHeimMannschaft.Rows[i + 1][5].ToString();
                iPos = inString.IndexOf("/");
                if (iPos > 0)
                {
                    outString = inString.Substring(iPos + 1).Trim();
                    inString = inString.Substring(0, iPos).Trim();
                }
                else
                {
                    inString = "0";
                    outString = "0";
                }
                sb.Append(outString);
                sb.Append("\r\n");
                sb.Append(inString);
                sb.Append("\r\n");
                inString = myGastMannschaft.Rows[i + 1][5].ToString();
                iPos = inString.IndexOf("/");
                if (iPos > 0)
                {
                    outString = inString.Substring(iPos + 1).Trim();
                    inString = inString.Substring(0, iPos).Trim();
                }
                else
                {
                    inString = "0";
                    outString = "0";
                }
                sb.Append(outString);
                sb.Append("\r\n");
                sb.Append(inString);
                sb.Append("\r\n");
                sb.Append(myHeimMannschaft.Rows[i + 1][4].ToString());
                sb.Append("\r\n");
                sb.Append(myGastMannschaft.Rows[i + 1][4].ToString());
                sb.Append("\r\n");
            }
            // The event count, then five lines per event for rows 0 to myEreignisNr, placeholder
            // included.
            sb.Append(myEreignisNr.ToString());
            sb.Append("\r\n");
            for (i = 0; i <= myEreignisNr; i++)
            {
                sb.Append(myEreignis.Rows[i][0].ToString());
                sb.Append("\r\n");
                sb.Append(myEreignis.Rows[i][1].ToString());
                sb.Append("\r\n");
                sb.Append(myEreignis.Rows[i][2].ToString());
                sb.Append("\r\n");
                sb.Append(myEreignis.Rows[i][3].ToString());
                sb.Append("\r\n");
                sb.Append(myEreignis.Rows[i][4].ToString());
                sb.Append("\r\n");
            }
            // The start button caption is saved so that a match saved while running restarts its
            // timer on reading.
            sb.Append(myAnzeige.Rows[0][2].ToString());
            sb.Append("\r\n");
            // Multi-line texts are stored as their CRLF count followed by the text; "a\r\nb\r\nc"
            // gives 2, and the reader appends two more lines to the first one.
            sb.Append(countLf(myBericht).ToString());
            sb.Append("\r\n");
            sb.Append(myBericht);
            sb.Append("\r\n");
            sb.Append(myEinspruchDurch);
            sb.Append("\r\n");
            sb.Append(countLf(myEinspruch).ToString());
            sb.Append("\r\n");
            sb.Append(myEinspruch);
            sb.Append("\r\n");
            sb.Append(myStartNow);
            sb.Append("\r\n");
            // Written so readVersionEins can tell which optional trailing fields exist.
            sb.Append(VERSIONSNUMMER);
            sb.Append("\r\n");
            sb.Append(myBallbesitzHeimSekunden);
            sb.Append("\r\n");
            sb.Append(myBallbesitzGastSekunden);
            sb.Append("\r\n");
            sb.Append(myBallbesitz);
            sb.Append("\r\n");
            for (i = 0; i <= 24; i++)
            {
                // Torwart column per row, again alternating home and guest.
                sb.Append(myHeimMannschaft.Rows[i][10]);
                sb.Append("\r\n");
                sb.Append(myGastMannschaft.Rows[i][10]);
                sb.Append("\r\n");
            }
            sb.Append(myAktiverTWHeimIndex);
            sb.Append("\r\n");
            sb.Append(myAktiverTWGastIndex);
            sb.Append("\r\n");
            sb.Append(myIsFreundschaftsSpiel2.ToString());
            sb.Append("\r\n");
            sb.Append(myIsEHF.ToString());
            sb.Append("\r\n");
            sb.Append(myIsNotversiegelt.ToString());
            sb.Append("\r\n");
            sb.Append(myHeimAuszeit3.ToString());
            sb.Append("\r\n");
            sb.Append(myGastAuszeit3.ToString());
            sb.Append("\r\n");
            // The four signature checksum strings close the file; readVersionZwei reads them last.
            sb.Append(myUnterschriftHeimMD5.ToString());
            sb.Append("\r\n");
            sb.Append(myUnterschriftGastMD5.ToString());
            sb.Append("\r\n");
            sb.Append(myUnterschriftS01MD5.ToString());
            sb.Append("\r\n");
            sb.Append(myUnterschriftS02MD5.ToString());
            sb.Append("\r\n");

            return sb.ToString();
        }
        /// <summary>
        /// Removes the last event row and decrements the counter. Rows already accepted are only
        /// marked by Delete; AcceptChanges removes them from the collection so row indices stay
        /// aligned with myEreignisNr.
        /// </summary>
        private void EreignisWeg()
        {
            myEreignis.Rows[myEreignisNr].Delete();
            myEreignis.AcceptChanges();
            myEreignisNr--;
        }
        /// <summary>
        /// Undoes the last event. It reads code, team letter (first character of who) and row index
        /// from the last row, removes the row, then repairs what the event changed. Derived columns
        /// are recomputed by rescanning the log, which is why EreignisWeg runs before those
        /// recomputations. Afterwards the last-event label, the file and the server are updated;
        /// the returned text is empty on success or an error label.
        /// </summary>
        public string StornoClick()
        {
            string strMessage = "";
            string charLast;
            string sHG = "";
            int iIndex = 0;
            int iAnz = 0;


            // With only the placeholder row left there is nothing to undo.
            if (myEreignisNr > 0)
            {
                charLast = myEreignis.Rows[myEreignisNr][4].ToString();
                // An empty who leaves sHG empty, which the branches below treat as guest.
                if (myEreignis.Rows[myEreignisNr][3].ToString().Length > 0)
                {
                    sHG = myEreignis.Rows[myEreignisNr][3].ToString().Substring(0, 1);
                }
                iIndex = System.Convert.ToInt32(myEreignis.Rows[myEreignisNr][0]);
                switch (charLast)
                {
                    // The disqualification text is rebuilt from the remaining D and A events of
                    // this player.
                    case "A":
                        EreignisWeg();
                        if (sHG == "H")
                            myHeimMannschaft.Rows[iIndex][8] = DISaus(iIndex, "H").Trim();
                        else
                            myGastMannschaft.Rows[iIndex][8] = DISaus(iIndex, "G").Trim();
                        break;
                    // A D is undone like an A, and the Z2 that ButtonClick records together with
                    // an automatic D is undone too: when the player still has three two-minute
                    // times and the event now last is a Z2 of the same team and row, StornoClick
                    // calls itself once more.
                    case "D":
                        EreignisWeg();
                        if (sHG == "H")
                        {
                            myHeimMannschaft.Rows[iIndex][8] = DISaus(iIndex, "H").Trim();
                            iAnz = countString(hinausstellung(iIndex, "H"), ":");
                        }
                        else
                        {
                            myGastMannschaft.Rows[iIndex][8] = DISaus(iIndex, "G").Trim();
                            iAnz = countString(hinausstellung(iIndex, "G"), ":");
                        }
                        if (iAnz == 3 && myEreignis.Rows[myEreignisNr][3].ToString().Substring(0, 1) == sHG && iIndex == System.Convert.ToInt32(myEreignis.Rows[myEreignisNr][0]) && myEreignis.Rows[myEreignisNr][4].ToString() == "Z2")
                            strMessage = StornoClick();
                        break;
                    // Team penalties are stored as "mm:ss;" entries of six characters in the
                    // birth-date column of the team row, so the last six characters are cut:
                    // "05:10;12:30;" becomes "05:10;".
                    case "ZT":
                        EreignisWeg();
                        if (sHG == "H")
                        {
                            if (myHeimMannschaft.Rows[0][myLang.getEintrag("GebSpaltenKopf")].ToString().Length >= 6)
                                myHeimMannschaft.Rows[0][myLang.getEintrag("GebSpaltenKopf")] = myHeimMannschaft.Rows[0][myLang.getEintrag("GebSpaltenKopf")].ToString().Substring(0, (myHeimMannschaft.Rows[0][myLang.getEintrag("GebSpaltenKopf")].ToString().Length - 6));
                            else
                                myHeimMannschaft.Rows[0][myLang.getEintrag("GebSpaltenKopf")] = "";
                        }
                        else
                        {
                            if (myGastMannschaft.Rows[0][myLang.getEintrag("GebSpaltenKopf")].ToString().Length >= 6)
                                myGastMannschaft.Rows[0][myLang.getEintrag("GebSpaltenKopf")] = myGastMannschaft.Rows[0][myLang.getEintrag("GebSpaltenKopf")].ToString().Substring(0, (myGastMannschaft.Rows[0][myLang.getEintrag("GebSpaltenKopf")].ToString().Length - 6));
                            else
                                myGastMannschaft.Rows[0][myLang.getEintrag("GebSpaltenKopf")] = "";
                        }
                        break;

                    // The warning count is rebuilt from the remaining V events of this player.
                    case "V":
                        EreignisWeg();
                        if (sHG == "H")
                            myHeimMannschaft.Rows[iIndex][6] = keineNull(countString(verwarnung(iIndex, "H"), ":"));
                        else
                            myGastMannschaft.Rows[iIndex][6] = keineNull(countString(verwarnung(iIndex, "G"), ":"));
                        break;
                    // Besides recounting, the two minutes are taken back from the remaining
                    // penalty seconds, not below zero: 240 becomes 120 and 60 becomes 0.
                    case "Z2":
                        EreignisWeg();
                        if (sHG == "H")
                        {
                            myHeimMannschaft.Rows[iIndex][7] = keineNull(countString(hinausstellung(iIndex, "H"), ":"));
                            if (myHeimMannschaft.Rows[iIndex]["Restsekunden"].ToString() != "")
                                myHeimMannschaft.Rows[iIndex]["Restsekunden"] = Math.Max(System.Convert.ToInt32(myHeimMannschaft.Rows[iIndex]["Restsekunden"]) - 120, 0);
                        }
                        else
                        {
                            myGastMannschaft.Rows[iIndex][7] = keineNull(countString(hinausstellung(iIndex, "G"), ":"));
                            if (myGastMannschaft.Rows[iIndex]["Restsekunden"].ToString() != "")
                                myGastMannschaft.Rows[iIndex]["Restsekunden"] = Math.Max(System.Convert.ToInt32(myGastMannschaft.Rows[iIndex]["Restsekunden"]) - 120, 0);
                        }
                        break;
                    // HeimTorStorno and GastTorStorno remove the last goal-sequence entry and
                    // decrement the counters; their message is returned when nothing can be
                    // removed.
                    case "T":
                        EreignisWeg();
                        if (sHG == "H")
                        {
                            strMessage = HeimTorStorno(iIndex);
                        }
                        else
                        {
                            strMessage = GastTorStorno(iIndex);
                        }
                        break;
                    // Both parts of the seven-metre text drop by one, matching ButtonClick's +1/+1
                    // for T7.
                    case "T7":
                        EreignisWeg();
                        if (sHG == "H")
                        {
                            myHeimMannschaft.Rows[iIndex][5] = change7m(myHeimMannschaft.Rows[iIndex][5].ToString(), -1, -1);
                            strMessage = HeimTorStorno(iIndex);
                        }
                        else
                        {
                            myGastMannschaft.Rows[iIndex][5] = change7m(myGastMannschaft.Rows[iIndex][5].ToString(), -1, -1);
                            strMessage = GastTorStorno(iIndex);
                        }
                        break;
                    // Only the first part drops, matching ButtonClick's +1/0 for 7.
                    case "7":
                        EreignisWeg();
                        if (sHG == "H")
                            myHeimMannschaft.Rows[iIndex][5] = change7m(myHeimMannschaft.Rows[iIndex][5].ToString(), -1, 0);
                        else
                            myGastMannschaft.Rows[iIndex][5] = change7m(myGastMannschaft.Rows[iIndex][5].ToString(), -1, 0);
                        break;
                    // These codes change nothing outside the log.
                    case "TF":
                        EreignisWeg();
                        break;
                    case "WG":
                        EreignisWeg();
                        break;
                    case "WV":
                        EreignisWeg();
                        break;
                    case "WL":
                        EreignisWeg();
                        break;
                    case "WD":
                        EreignisWeg();
                        break;
                    case "WB":
                        EreignisWeg();
                        break;
                    case "BB":
                        EreignisWeg();
                        break;
                    // A keeper change is undone only when the team has at least two TW events: the
                    // second-to-last one becomes current again. Its Nr is the row index plus one
                    // (see setTorwart), and its who text minus the first two characters is the
                    // shirt number, "H 12" giving "12". setTorwart runs without logging, then the
                    // TW event is removed. With a single TW event nothing is removed and no
                    // message returned.
                    case "TW":
                        DataTable dt = myEreignis.Copy();
                        // The filter uses the language-dependent column names the log was built
                        // with; LIKE 'H%' selects home entries.
                        dt.DefaultView.RowFilter = myLang.getEintrag("WasSpaltenKopf") + "='TW' AND " + myLang.getEintrag("WerSpaltenKopf") + " LIKE '" + sHG + "%'";

                        if (dt.DefaultView.Count > 1)
                        {
                            if (sHG.StartsWith("H"))
                                myAktiverTWHeimIndex = (Convert.ToInt32(dt.DefaultView[dt.DefaultView.Count - 2][0]) - 1);
                            else if (sHG.StartsWith("G"))
                                myAktiverTWGastIndex = (Convert.ToInt32(dt.DefaultView[dt.DefaultView.Count - 2][0]) - 1);
                            setTorwart(sHG, dt.DefaultView[dt.DefaultView.Count - 2][3].ToString().Substring(2), (Convert.ToInt32(dt.DefaultView[dt.DefaultView.Count - 2][0]) - 1), false);
                            EreignisWeg();
                        }
                        break;
                    // The highest filled timeout slot of that team is cleared, so three undos free
                    // slots 3, 2 and 1 in that order.
                    case "TO":
                        EreignisWeg();
                        if (sHG == "H")
                        {
                            if (myHeimAuszeit3.Trim() != "")
                                myHeimAuszeit3 = "";
                            else if (myHeimAuszeit2.Trim() != "")
                                myHeimAuszeit2 = "";
                            else if (myHeimAuszeit1.Trim() != "")
                                myHeimAuszeit1 = "";
                        }
                        else
                        {
                            if (myGastAuszeit3.Trim() != "")
                                myGastAuszeit3 = "";
                            else if (myGastAuszeit2.Trim() != "")
                                myGastAuszeit2 = "";
                            else if (myGastAuszeit1.Trim() != "")
                                myGastAuszeit1 = "";
                        }
                        break;
                    // Codes without a case here, such as H2, VA, VH, VE, VF or 7F, are not undone
                    // and the event stays.
                    default:
                        strMessage = myLang.getEintrag("ErrorKeinStorno");
                        break;
                }
                // Rebuilt after every undo attempt, including one that reached the default case.
                myAnzeige.Rows[0]["LetztesEreignis"] = getLetztesEreignis();
                writeToFile();
                sendErg();
            }
            else
            {
                strMessage = myLang.getEintrag("ErrorKeinStorno");
            }
            return strMessage;
        }
        /// <summary>
        /// Records the current display score in the goal sequence. Callers must update the goal
        /// totals first, because the score is read from display column 0, which the total setters
        /// rebuild. In the first half the entry goes to column 0; in the second half to column 1,
        /// and an existing final score in row 46 moves to this newest score.
        /// </summary>
        private void addSpielstand()
        {
            if (myTorfolge.Rows[46][0].ToString() == "  :  ")
            {
                myTorfolge.Rows[myHalb1Index][0] = myAnzeige.Rows[0][0].ToString();
                myHalb1Index++;
            }
            else
            {
                myTorfolge.Rows[myHalb2Index][1] = myAnzeige.Rows[0][0].ToString();
                if (myTorfolge.Rows[46][1].ToString() != "  :  ")
                {
                    myTorfolge.Rows[46][1] = myTorfolge.Rows[myHalb2Index][1].ToString();
                }
                myHalb2Index++;
            }
        }
        /// <summary>
        /// Reverses addSpielstand: clears the latest entry of the running half and steps its index
        /// back. In the second half an existing final score moves to the previous second-half
        /// entry, or to the half-time score when none is left. With no second-half entry it returns
        /// "kein weiteres Storno möglich !" and changes nothing.
        /// </summary>
        private string subSpielstand()
        {
            string sRet = "";
            if (myTorfolge.Rows[46][0].ToString() == "  :  ")
            {
                myHalb1Index--;
                myTorfolge.Rows[myHalb1Index][0] = "  :  ";
            }
            else if (myHalb2Index > 0)
            {
                myHalb2Index--;
                myTorfolge.Rows[myHalb2Index][1] = "  :  ";
                if (myTorfolge.Rows[46][1].ToString() != "  :  ")
                {
                    if (myHalb2Index > 0)
                    {
                        myTorfolge.Rows[46][1] = myTorfolge.Rows[myHalb2Index - 1][1].ToString();
                    }
                    else
                    {
                        myTorfolge.Rows[46][1] = myTorfolge.Rows[46][0];
                    }
                }
            }
            else
            {
                sRet = "kein weiteres Storno möglich !";
            }
            return sRet;
        }

        /// <summary>
        /// Appends an event stamped with wall time and the current game clock from the display,
        /// incrementing the counter first so it equals the new row's index. index is a team row
        /// index, or 0 for team and game events.
        /// </summary>
        public void addRow(int index, string wer, string was)
        {
            myEreignisNr++;
            myEreignis.Rows.Add(new object[] { index, DateTime.Now.ToLongTimeString(), myAnzeige.Rows[0][1].ToString(), wer, was });
        }
        /// <summary>
        /// Returns an empty string at end of stream or on a read error, so the readers can run past
        /// the end of a short file and fall back to their defaults.
        /// </summary>
        private string readLine(StreamReader sr)
        {
            string rs = "";
            try
            {
                rs = sr.ReadLine();
                if (rs == null)
                    rs = "";
            }
            catch (Exception)
            {

            }
            return rs;
        }

        /// <summary>
        /// Loads a match file, creating it with only a key line when it does not exist. The content
        /// is scanned once for "v1.06" to pick the old or new reader, and the stream is reopened so
        /// reading starts at the top. On success the serialized text becomes the last written text,
        /// so an immediate writeToFile writes nothing unless state changed; on failure the message
        /// is returned and fields read so far remain.
        /// </summary>
        public string readFromFile(string FileName) 
        {
            string rs = "";
            int i = 0;
            int i1 = 0;
            StreamReader sr;
            string inString = "";
            string s = "";
            string str1 = "";
            string s1 = "";
            string s2 = "";
            string s3 = "";
			
            sFilename = FileName;
            // The default key is the file name plus the current DateTime text with spaces, colons
            // and dots removed, cut to the part after the last backslash and to its last 255
            // characters, then with umlauts, ß, spaces and hyphens replaced.
            inString = sFilename + DateTime.Now.ToString().Replace(" ", "").Replace(":", "");
            inString = inString.Replace(".", "");
            i = inString.LastIndexOfAny(new char[] { '\\', Path.DirectorySeparatorChar });
            if (i > -1)
                inString = inString.Substring(i + 1);
            i = inString.Length;
            if (i > 255)
                inString = inString.Substring(i - 255);
            myLigaKey = inString.Trim().Replace("ß", "ss").Replace(" ", "").Replace("Ö", "Oe").Replace("ö", "oe").Replace("Ü", "Ue").Replace("ü", "ue").Replace("Ä", "Ae").Replace("ä", "ae").Replace("-", "_");
            i = 0;
            if (!File.Exists(FileName))
            {
                // A new file gets only the key line, so every later read returns empty strings and
                // the readers apply their defaults.
                StreamWriter sw1 = new StreamWriter(FileName, false, System.Text.Encoding.Default);
                sw1.WriteLine(myLigaKey.ToString());
                sw1.Close();
            }
            sr = new StreamReader(FileName, System.Text.Encoding.Default);
            string sContent = sr.ReadToEnd();
            sr.Close();
            sr = new StreamReader(FileName, System.Text.Encoding.Default);
            // The first line, the key, is read here and handed to the reader through inString.
            inString = readLine(sr);

            try
            {
                // Any occurrence of "v1.06" in the content selects the old reader, which also
                // shows a message box.
                if (sContent.Contains("v1.06"))
                {
                    MessageBox.Show("Altes Format! Datei muss konvertiert werden!");
                    readVersionEins(ref i, ref i1, ref inString, ref s, ref str1, ref s1, ref s2, ref s3, sr);
                }
                else
                    readVersionZwei(ref i, ref i1, ref inString, ref s, ref str1, ref s1, ref s2, ref s3, sr);
            }
            catch (Exception ex)
            {
                rs = "Die Datei " + FileName + " kann nicht gelesen werden: " + ex.Message;
            }
            // These league-number fragments set the flag that lets the report print 16 player
            // lines; it is not reset here, so it stays set for later files loaded into the same
            // object.
            if (myLigaNr.Contains("412501") || myLigaNr.Contains("000000000000000000000000000004") || myLigaNr.Contains("000000000000000000000000000011") || myLigaNr.Contains("000000000000000000000000000017"))
            {
                myIsFrauenLiga = true;
            }
            sr.Close();
            if (rs == "")
                sLastFileText = getFileText();
            return rs;
        }
        /// <summary>
        /// Reads the older layout with 21 rows per team (officials at rows 17 to 20) and optional
        /// trailing fields gated by the version string in the file. After the fields it fills
        /// defaults, sets row labels, recomputes penalty columns from the events and restarts the
        /// timer when the saved caption says the clock was running.
        /// </summary>
        private void readVersionEins(ref int i, ref int i1, ref string inString, ref string str, ref string azh1, ref string azh2, ref string azg1, ref string azg2, StreamReader sr)
        {
            // An empty first line keeps the key built by readFromFile.
            if (inString != "")
            {
                myLigaKey = inString.Trim().Replace("ß", "ss");
            }
            myLigaName = readLine(sr);
            mySpielnummer = readLine(sr);
            myLigaNr = readLine(sr);
            // Empty league number and status fall back to "0" and "UPC", the constructor's values.
            if (myLigaNr == "")
            {
                myLigaNr = "0";
            }
            myStatus = readLine(sr);
            if ((myStatus == ""))
            {
                myStatus = "UPC";
            }

            myAm = readLine(sr);
            myUm = readLine(sr);
            // Prefixing "0" lets an empty line parse as 0 and leaves digits unchanged ("30"
            // becomes "030", then 30); a negative or non-numeric line throws, which readFromFile
            // reports as unreadable. Assigning myHalb also sets the half-time and end limits.
            myHalb = Convert.ToInt32("0" + readLine(sr));
            myHalle = readLine(sr);
            string s = readLine(sr);
            // Convert.ToBoolean accepts True or False in any case and throws on other text.
            if (s != "")
                myMitVerlaengerung = Convert.ToBoolean(s);
            else
                myMitVerlaengerung = Convert.ToBoolean(false);

            mySpielLeitung = readLine(sr);
            // Amounts get the same "0" prefix and are parsed by the current culture.
            mySpielLeitungKosten = Convert.ToDouble("0" + readLine(sr));
            myZeitNehmer1 = readLine(sr);
            myZeitNehmerKosten = Convert.ToDouble("0" + readLine(sr));
            mySekretaer1 = readLine(sr);
            mySekretaerKosten = Convert.ToDouble("0" + readLine(sr));
            mySchiriBeobachter1 = readLine(sr);
            mySchiriBeobachterKosten = Convert.ToDouble("0" + readLine(sr));
            mySchiriTxt11 = readLine(sr);
            mySchiriTxt12 = readLine(sr);
            mySchiri1KM = Convert.ToInt32("0" + readLine(sr));
            mySchiri1FK = Convert.ToDouble("0" + readLine(sr));
            mySchiri1AUS = Convert.ToDouble("0" + readLine(sr));
            mySchiriAbfahrt1 = readLine(sr);
            mySchiriHeimkehr1 = readLine(sr);
            mySchiriTxt21 = readLine(sr);
            mySchiriTxt22 = readLine(sr);
            mySchiri2KM = Convert.ToInt32("0" + readLine(sr));
            mySchiri2FK = Convert.ToDouble("0" + readLine(sr));
            mySchiri2AUS = Convert.ToDouble("0" + readLine(sr));
            mySchiriAbfahrt2 = readLine(sr);
            mySchiriHeimkehr2 = readLine(sr);
            mySpielfeldaufbau = readLine(sr);
            myAnzahlOrdner = readLine(sr);
            mySpielkleidung = readLine(sr);
            myBaelle = readLine(sr);
            myZuschauer = readLine(sr);
            mySpielausweiskontrolle = readLine(sr);
            string s2 = readLine(sr);
            Int32 i2 = 0;

            // Each signature line is decoded only when present; i2 receives HexEncoding's out
            // value and is not used.
            if (s2 != "")
            {
                myUnterschriftHeim = HexEncoding.GetBytes(s2, out i2);
            }
            s2 = readLine(sr);
            i2 = 0;
            if (s2 != "")
            {
                myUnterschriftGast = HexEncoding.GetBytes(s2, out i2);
            }
            s2 = readLine(sr);
            i2 = 0;
            if (s2 != "")
            {
                myUnterschriftSchiri1 = HexEncoding.GetBytes(s2, out i2);
            }
            s2 = readLine(sr);
            i2 = 0;
            if (s2 != "")
            {
                myUnterschriftSchiri2 = HexEncoding.GetBytes(s2, out i2);
            }
            s2 = readLine(sr);
            i2 = 0;
            if (s2 != "")
            {
                myUnterschriftMVHeim = HexEncoding.GetBytes(s2, out i2);
            }
            s2 = readLine(sr);
            i2 = 0;
            if (s2 != "")
            {
                myUnterschriftMVGast = HexEncoding.GetBytes(s2, out i2);
            }
            s2 = readLine(sr);
            i2 = 0;
            if (s2 != "")
            {
                myUnterschriftDelegierter = HexEncoding.GetBytes(s2, out i2);
            }
            // Only rows 0 to 20 exist in this layout; rows 21 to 24 keep their previous contents.
            for (i = 0; i <= 20; i++)
            {
                myHeimMannschaft.Rows[i][1] = readLine(sr);
                myGastMannschaft.Rows[i][1] = readLine(sr);
            }
            for (i = 0; i <= 20; i++)
            {
                myHeimMannschaft.Rows[i][0] = readLine(sr);
                myGastMannschaft.Rows[i][0] = readLine(sr);
            }
            for (i = 0; i <= 20; i++)
            {
                myHeimMannschaft.Rows[i][2] = readLine(sr);
                myGastMannschaft.Rows[i][2] = readLine(sr);
            }
            for (i = 0; i <= 20; i++)
            {
                myHeimMannschaft.Rows[i][3] = readLine(sr);
                myGastMannschaft.Rows[i][3] = readLine(sr);
            }
            for (i = 0; i <= 20; i++)
            {
                // The old format keeps "aktiv"/"passiv" here; the column holds a Boolean.
                myHeimMannschaft.Rows[i][9] = readLine(sr).ToUpper() == "AKTIV";
                myGastMannschaft.Rows[i][9] = readLine(sr).ToUpper() == "AKTIV";
            }
            myHeimTore = Convert.ToInt32("0" + readLine(sr));
            myGastTore = Convert.ToInt32("0" + readLine(sr));
            // The first two timeouts per team go into the ref strings and are assigned to the
            // properties after the half-time score.
            azh1 = readLine(sr);
            azh2 = readLine(sr);
            azg1 = readLine(sr);
            azg2 = readLine(sr);
            myBeginn = readLine(sr);
            myPauseVon = readLine(sr);
            myPauseBis = readLine(sr);
            myEndeUm = readLine(sr);
            // These restore the goal-sequence positions and the clock; setting
            // myAnzeigeSpielsekunden also updates the display and raises UpdateGui.
            myHalb1Index = Convert.ToInt32("0" + readLine(sr));
            myHalb2Index = Convert.ToInt32("0" + readLine(sr));
            myAnzeigeSpielsekunden = Convert.ToInt32("0" + readLine(sr));
            myStartSpielsekunden = Convert.ToInt32("0" + readLine(sr));

            // Empty goal-sequence cells become "  :  ", the marker the rest of the class compares
            // against.
            inString = readLine(sr);
            if (inString == "")
            {
                inString = "  :  ";
            }
            myTorfolge.Rows[46][0] = inString;
            myHeimAuszeit1 = azh1;
            myHeimAuszeit2 = azh2;
            myGastAuszeit1 = azg1;
            myGastAuszeit2 = azg2;
            inString = readLine(sr);
            if ((inString == ""))
            {
                inString = "  :  ";
            }
            myTorfolge.Rows[46][1] = inString;
            for (i = 0; i <= 45; i++)
            {
                inString = readLine(sr);
                if (inString == "")
                {
                    inString = "  :  ";
                }
                myTorfolge.Rows[i][0] = inString;
                inString = readLine(sr);
                if (inString == "")
                {
                    inString = "  :  ";
                }
                myTorfolge.Rows[i][1] = inString;
            }
            // Seven-metre lines come in the order getFileText writes them (second part, then
            // first) and are joined as first/second, with 0/0 becoming empty; goal counts of 0
            // become empty to match keineNull.
            for (i = 0; i <= 15; i++)
            {
                inString = readLine(sr);
                if (inString == "")
                    inString = "0";

                str = readLine(sr);
                if (str == "")
                    str = "0";
                inString = str + "/" + inString;
                if (inString.Trim() == "0/0")
                    inString = "";
                myHeimMannschaft.Rows[i + 1][5] = inString;
                inString = readLine(sr);
                if (inString == "")
                    inString = "0";
                str = readLine(sr);
                if (str == "")
                    str = "0";
                inString = str + "/" + inString;
                if (inString.Trim() == "0/0")
                    inString = "";
                myGastMannschaft.Rows[i + 1][5] = inString;
                inString = readLine(sr);
                if ((inString == "0")) { inString = ""; }
                myHeimMannschaft.Rows[i + 1][4] = inString;
                inString = readLine(sr);
                if ((inString == "0")) { inString = ""; }
                myGastMannschaft.Rows[i + 1][4] = inString;
            }
            // The saved count is followed by count + 1 rows including placeholder row 0, which
            // restores the rule that the last row index equals myEreignisNr.
            myEreignisNr = Convert.ToInt32("0" + readLine(sr));
            myEreignis.Rows.Clear();
            for (i = 0; i <= myEreignisNr; i++) 
            {
                myEreignis.Rows.Add(new object[]
                {
                    System.Convert.ToInt32("0" + readLine(sr)),
                    readLine(sr),
                    readLine(sr),
                    readLine(sr),
                    readLine(sr)
                });
            }
            // The last-event label is rebuilt from the log, and the possession text from the
            // counters as they stand at this point.
            myAnzeige.Rows[0]["LetztesEreignis"] = getLetztesEreignis();
            berechneBallbesitz();
            myAnzeige.Rows[0][2] = readLine(sr);
            // Report and protest texts are stored as a count n followed by n + 1 lines, rejoined
            // here with CRLF.
            i1 = System.Convert.ToInt32("0" + readLine(sr));
            StringBuilder sb = new StringBuilder();
            sb.Append(readLine(sr));
            if (i1 > 0)
            {
                for (i = 1; i <= i1; i++)
                {
                    sb.Append("\r\n");
                    sb.Append(readLine(sr));
                }
            }
            myBericht = sb.ToString();
            myEinspruchDurch = readLine(sr);
            i1 = System.Convert.ToInt32("0" + readLine(sr));
            StringBuilder sb1 = new StringBuilder();
            sb1.Append(readLine(sr));
            if (i1 > 0)
            {
                for (i = 1; i <= i1; i++)
                {
                    sb1.Append("\r\n");
                    sb1.Append(readLine(sr));
                }
            }
            myEinspruch = sb1.ToString();
            myStartNow = readLine(sr);

            // Trailing fields exist only in newer files: possession and keepers from v1.04, the
            // two flags from v1.05, and the sealing text and third timeouts from v1.06. An empty
            // version line counts as v1.06, and any parse failure here sets the version to "n.a."
            // without failing the read.
            try
            {
                VERSIONSNUMMER = readLine(sr);
                if (VERSIONSNUMMER == "")
                    VERSIONSNUMMER = "v1.06";
                //ab V1.04 wurde die Ballbesitzzeit im File hinzugefügt deswegen muss man es hier vernünftig behandeln
                if (VERSIONSNUMMER == "v1.04" || VERSIONSNUMMER == "v1.05" || VERSIONSNUMMER == "v1.06")
                {
                    myBallbesitzHeimSekunden = Convert.ToInt32("0" + readLine(sr));
                    myBallbesitzGastSekunden = Convert.ToInt32("0" + readLine(sr));
                    myBallbesitz = readLine(sr);
                    for (i = 0; i <= 20; i++)
                    {
                        myHeimMannschaft.Rows[i][10] = readLine(sr);
                        myGastMannschaft.Rows[i][10] = readLine(sr);
                    }
                    myAktiverTWHeimIndex = Convert.ToInt32("0" + readLine(sr));
                    myAktiverTWGastIndex = Convert.ToInt32("0" + readLine(sr));

                }
                if (VERSIONSNUMMER == "v1.05" || VERSIONSNUMMER == "v1.06")
                {
                    string val = readLine(sr);
                    if (val != "")
                        myIsFreundschaftsSpiel2 = Convert.ToBoolean(val);
                    else
                        myIsFreundschaftsSpiel2 = false;
                    val = readLine(sr);
                    if (val != "")
                        myIsEHF = Convert.ToBoolean(val);
                    else
                        myIsEHF = false;
                }
                if (VERSIONSNUMMER == "v1.06")
                {
                    string val = readLine(sr);
                    if (val != "")
                        myIsNotversiegelt = val;
                    else
                        myIsNotversiegelt = "";
                    //Das ist der 3.Team Offiziellen Timeout
                    myHeimAuszeit3 = readLine(sr);
                    myGastAuszeit3 = readLine(sr);
                }
   
            }
            catch (Exception)
            {
                VERSIONSNUMMER = "n.a.";
            }
            // Defaults for missing values: 30-minute halves, 00:00 travel times, six spaces per
            // timeout slot and eight spaces per time stamp. The blank forms matter: the timeout
            // methods treat a slot as free when it trims to empty, and StartStopClick compares the
            // time stamps with exactly eight spaces.
            if ((System.Convert.ToInt32(myHalb) == 0)) { myHalb = 30; }
            if (mySchiriAbfahrt1 == "") { mySchiriAbfahrt1 = "00:00"; }
            if (mySchiriHeimkehr1 == "") { mySchiriHeimkehr1 = "00:00"; }
            if (mySchiriAbfahrt2 == "") { mySchiriAbfahrt2 = "00:00"; }
            if (mySchiriHeimkehr2 == "") { mySchiriHeimkehr2 = "00:00"; }
            if (myHeimAuszeit1 == "") { myHeimAuszeit1 = "      "; }
            if (myHeimAuszeit2 == "") { myHeimAuszeit2 = "      "; }
            if (myHeimAuszeit3 == "") { myHeimAuszeit3 = "      "; }
            if (myGastAuszeit1 == "") { myGastAuszeit1 = "      "; }
            if (myGastAuszeit2 == "") { myGastAuszeit2 = "      "; }
            if (myGastAuszeit3 == "")  { myGastAuszeit3 = "      "; }
            if (myBeginn == "") { myBeginn = "        "; }
            if (myPauseVon == "") { myPauseVon = "        "; }
            if (myPauseBis == "") { myPauseBis = "        "; }
            if (myEndeUm == "") { myEndeUm = "        "; }
            // An empty caption becomes the literal "Start".
            if (myAnzeige.Rows[0][2].ToString() == "") { myAnzeige.Rows[0][2] = "Start"; }
            if (myStartNow == "") { myStartNow = DateTime.Now.ToString(); }
            if (myBericht == "")
            {
                // An empty report becomes two spaces.
                myBericht = sollLeer + " ";
            }
            // Row labels are fixed after reading: H or G in the team row and OA to OD in the
            // official rows 17 to 20 of this layout.
            myHeimMannschaft.Rows[0][0] = "H";
            myHeimMannschaft.Rows[17][0] = "OA";
            myHeimMannschaft.Rows[18][0] = "OB";
            myHeimMannschaft.Rows[19][0] = "OC";
            myHeimMannschaft.Rows[20][0] = "OD";
            myGastMannschaft.Rows[0][0] = "G";
            myGastMannschaft.Rows[17][0] = "OA";
            myGastMannschaft.Rows[18][0] = "OB";
            myGastMannschaft.Rows[19][0] = "OC";
            myGastMannschaft.Rows[20][0] = "OD";
            // Warning, two-minute and disqualification columns are not taken from the file but
            // recomputed from the event log.
            for (i = 0; i <= 20; i++)
            {
                myHeimMannschaft.Rows[i][6] = keineNull(countString(verwarnung(i, "H"), ":"));
                myGastMannschaft.Rows[i][6] = keineNull(countString(verwarnung(i, "G"), ":"));
                myHeimMannschaft.Rows[i][7] = keineNull(countString(hinausstellung(i, "H"), ":"));
                myGastMannschaft.Rows[i][7] = keineNull(countString(hinausstellung(i, "G"), ":"));
                myHeimMannschaft.Rows[i][8] = DISaus(i, "H").Trim();
                myGastMannschaft.Rows[i][8] = DISaus(i, "G").Trim();
            }
            // A stop caption means the clock was running when saved; starting the timer resumes
            // from the restored start seconds and myStartNow, so the time the file was closed
            // counts as played.
            if (myAnzeige.Rows[0][2].ToString() == myLang.getEintrag("StopButton"))
             {
                 myTimerRunning = true;
             }
            else
                myTimerRunning = false;
        }

        /// <summary>
        /// Reads the current layout written by getFileText: 25 rows per team, officials at rows 21
        /// to 24, and all trailing fields present without version checks. After the fields it
        /// applies the same defaults, labels, recomputation and timer restart as the old reader.
        /// </summary>
        private void readVersionZwei(ref int i, ref int i1, ref string inString, ref string str, ref string azh1, ref string azh2, ref string azg1, ref string azg2, StreamReader sr)
        {
            // An empty key line keeps the generated key.
            if (inString != "")
            {
                myLigaKey = inString.Trim().Replace("ß", "ss");
            }
            myLigaName = readLine(sr);
            mySpielnummer = readLine(sr);
            myLigaNr = readLine(sr);
            if (myLigaNr == "")
            {
                myLigaNr = "0";
            }
            myStatus = readLine(sr);
            if ((myStatus == ""))
            {
                myStatus = "UPC";
            }

            myAm = readLine(sr);
            myUm = readLine(sr);
            // myHalb is assigned through the property, so the half-time and end limits follow the
            // file.
            myHalb = Convert.ToInt32("0" + readLine(sr));
            myHalle = readLine(sr);
            string s = readLine(sr);
            if (s != "")
                myMitVerlaengerung = Convert.ToBoolean(s);
            else
                myMitVerlaengerung = Convert.ToBoolean(false);

            mySpielLeitung = readLine(sr);
            mySpielLeitungKosten = Convert.ToDouble("0" + readLine(sr));
            myZeitNehmer1 = readLine(sr);
            myZeitNehmerKosten = Convert.ToDouble("0" + readLine(sr));
            mySekretaer1 = readLine(sr);
            mySekretaerKosten = Convert.ToDouble("0" + readLine(sr));
            mySchiriBeobachter1 = readLine(sr);
            mySchiriBeobachterKosten = Convert.ToDouble("0" + readLine(sr));
            mySchiriTxt11 = readLine(sr);
            mySchiriTxt12 = readLine(sr);
            mySchiri1KM = Convert.ToInt32("0" + readLine(sr));
            mySchiri1FK = Convert.ToDouble("0" + readLine(sr));
            mySchiri1AUS = Convert.ToDouble("0" + readLine(sr));
            mySchiriAbfahrt1 = readLine(sr);
            mySchiriHeimkehr1 = readLine(sr);
            mySchiriTxt21 = readLine(sr);
            mySchiriTxt22 = readLine(sr);
            mySchiri2KM = Convert.ToInt32("0" + readLine(sr));
            mySchiri2FK = Convert.ToDouble("0" + readLine(sr));
            mySchiri2AUS = Convert.ToDouble("0" + readLine(sr));
            mySchiriAbfahrt2 = readLine(sr);
            mySchiriHeimkehr2 = readLine(sr);
            mySpielfeldaufbau = readLine(sr);
            myAnzahlOrdner = readLine(sr);
            mySpielkleidung = readLine(sr);
            myBaelle = readLine(sr);
            myZuschauer = readLine(sr);
            mySpielausweiskontrolle = readLine(sr);
            string s2 = readLine(sr);
            Int32 i2 = 0;

            if (s2 != "")
            {
                myUnterschriftHeim = HexEncoding.GetBytes(s2, out i2);
            }
            s2 = readLine(sr);
            i2 = 0;
            if (s2 != "")
            {
                myUnterschriftGast = HexEncoding.GetBytes(s2, out i2);
            }
            s2 = readLine(sr);
            i2 = 0;
            if (s2 != "")
            {
                myUnterschriftSchiri1 = HexEncoding.GetBytes(s2, out i2);
            }
            s2 = readLine(sr);
            i2 = 0;
            if (s2 != "")
            {
                myUnterschriftSchiri2 = HexEncoding.GetBytes(s2, out i2);
            }
            s2 = readLine(sr);
            i2 = 0;
            if (s2 != "")
            {
                myUnterschriftMVHeim = HexEncoding.GetBytes(s2, out i2);
            }
            s2 = readLine(sr);
            i2 = 0;
            if (s2 != "")
            {
                myUnterschriftMVGast = HexEncoding.GetBytes(s2, out i2);
            }
            s2 = readLine(sr);
            i2 = 0;
            if (s2 != "")
            {
                myUnterschriftDelegierter = HexEncoding.GetBytes(s2, out i2);
            }
            // Team columns are read column by column, home then guest per row, matching
            // getFileText.
            for (i = 0; i <= 24; i++)
            {
                myHeimMannschaft.Rows[i][1] = readLine(sr);
                myGastMannschaft.Rows[i][1] = readLine(sr);
            }
            for (i = 0; i <= 24; i++)
            {
                myHeimMannschaft.Rows[i][0] = readLine(sr);
                myGastMannschaft.Rows[i][0] = readLine(sr);
            }
            for (i = 0; i <= 24; i++)
            {
                myHeimMannschaft.Rows[i][2] = readLine(sr);
                myGastMannschaft.Rows[i][2] = readLine(sr);
            }
            for (i = 0; i <= 24; i++)
            {
                myHeimMannschaft.Rows[i][3] = readLine(sr);
                myGastMannschaft.Rows[i][3] = readLine(sr);
            }
            // The Aktiv line is false when empty, PASSIV or FALSE in any case, and true for
            // anything else, so both the Boolean text and the word aktiv are accepted.
            for (i = 0; i <= 24; i++)
            {
                string val;
                val = readLine(sr);
                if (val == "" || val.ToUpper() == "PASSIV" || val.ToUpper() == "FALSE")
                    myHeimMannschaft.Rows[i][9] = false;
                else
                    myHeimMannschaft.Rows[i][9] = true;

                val = readLine(sr);
                if (val == "" || val.ToUpper() == "PASSIV" || val.ToUpper() == "FALSE")
                    myGastMannschaft.Rows[i][9] = false;
                else
                    myGastMannschaft.Rows[i][9] = true;
            }
            // Goals are set through the properties, which rebuild the display score after each
            // assignment.
            myHeimTore = Convert.ToInt32("0" + readLine(sr));
            myGastTore = Convert.ToInt32("0" + readLine(sr));
            azh1 = readLine(sr);
            azh2 = readLine(sr);
            azg1 = readLine(sr);
            azg2 = readLine(sr);
            myBeginn = readLine(sr);
            myPauseVon = readLine(sr);
            myPauseBis = readLine(sr);
            myEndeUm = readLine(sr);
            myHalb1Index = Convert.ToInt32("0" + readLine(sr));
            myHalb2Index = Convert.ToInt32("0" + readLine(sr));
            myAnzeigeSpielsekunden = Convert.ToInt32("0" + readLine(sr));
            myStartSpielsekunden = Convert.ToInt32("0" + readLine(sr));

            // Row 46 comes first, half-time score then final score, with empty cells turned into "
            // :  ".
            inString = readLine(sr);
            if (inString == "")
            {
                inString = "  :  ";
            }
            myTorfolge.Rows[46][0] = inString;
            myHeimAuszeit1 = azh1;
            myHeimAuszeit2 = azh2;
            myGastAuszeit1 = azg1;
            myGastAuszeit2 = azg2;
            inString = readLine(sr);
            if ((inString == ""))
            {
                inString = "  :  ";
            }
            myTorfolge.Rows[46][1] = inString;
            for (i = 0; i <= 45; i++)
            {
                inString = readLine(sr);
                if (inString == "")
                {
                    inString = "  :  ";
                }
                myTorfolge.Rows[i][0] = inString;
                inString = readLine(sr);
                if (inString == "")
                {
                    inString = "  :  ";
                }
                myTorfolge.Rows[i][1] = inString;
            }
            // Seven-metre and goal columns for player rows 1 to 16, with the same transformation
            // as in the old reader.
            for (i = 0; i <= 15; i++)
            {
                inString = readLine(sr);
                if (inString == "")
                    inString = "0";

                str = readLine(sr);
                if (str == "")
                    str = "0";
                inString = str + "/" + inString;
                if (inString.Trim() == "0/0")
                    inString = "";
                myHeimMannschaft.Rows[i + 1][5] = inString;
                inString = readLine(sr);
                if (inString == "")
                    inString = "0";
                str = readLine(sr);
                if (str == "")
                    str = "0";
                inString = str + "/" + inString;
                if (inString.Trim() == "0/0")
                    inString = "";
                myGastMannschaft.Rows[i + 1][5] = inString;
                inString = readLine(sr);
                if ((inString == "0")) { inString = ""; }
                myHeimMannschaft.Rows[i + 1][4] = inString;
                inString = readLine(sr);
                if ((inString == "0")) { inString = ""; }
                myGastMannschaft.Rows[i + 1][4] = inString;
            }
            // count + 1 event rows, row 0 being the placeholder.
            myEreignisNr = Convert.ToInt32("0" + readLine(sr));
            myEreignis.Rows.Clear();
            for (i = 0; i <= myEreignisNr; i++) 
            {
                myEreignis.Rows.Add(new object[]
                {
                    System.Convert.ToInt32("0" + readLine(sr)),
                    readLine(sr),
                    readLine(sr),
                    readLine(sr),
                    readLine(sr)
                });
            }
            // Rebuilds the last-event label from the events just read.
            myAnzeige.Rows[0]["LetztesEreignis"] = getLetztesEreignis();
            berechneBallbesitz();
            myAnzeige.Rows[0][2] = readLine(sr);
            i1 = System.Convert.ToInt32("0" + readLine(sr));
            StringBuilder sb = new StringBuilder();
            sb.Append(readLine(sr));
            if (i1 > 0)
            {
                for (i = 1; i <= i1; i++)
                {
                    sb.Append("\r\n");
                    sb.Append(readLine(sr));
                }
            }
            myBericht = sb.ToString();
            myEinspruchDurch = readLine(sr);
            i1 = System.Convert.ToInt32("0" + readLine(sr));
            StringBuilder sb1 = new StringBuilder();
            sb1.Append(readLine(sr));
            if (i1 > 0)
            {
                for (i = 1; i <= i1; i++)
                {
                    sb1.Append("\r\n");
                    sb1.Append(readLine(sr));
                }
            }
            myEinspruch = sb1.ToString();
            myStartNow = readLine(sr);

            // Trailing fields: reading past the end yields empty strings that parse to defaults,
            // while a malformed value ends this block and sets the version to "n.a.".
            try
            {
                VERSIONSNUMMER = readLine(sr);
                // An empty version line is treated as the current version.
                if (VERSIONSNUMMER == "")
                    VERSIONSNUMMER = "v2.06";

                myBallbesitzHeimSekunden = Convert.ToInt32("0" + readLine(sr));
                myBallbesitzGastSekunden = Convert.ToInt32("0" + readLine(sr));
                myBallbesitz = readLine(sr);
                for (i = 0; i <= 24; i++)
                {
                    myHeimMannschaft.Rows[i][10] = readLine(sr);
                    myGastMannschaft.Rows[i][10] = readLine(sr);
                }
                myAktiverTWHeimIndex = Convert.ToInt32("0" + readLine(sr));
                myAktiverTWGastIndex = Convert.ToInt32("0" + readLine(sr));

                string val = readLine(sr);
                if (val != "")
                    myIsFreundschaftsSpiel2 = Convert.ToBoolean(val);
                else
                    myIsFreundschaftsSpiel2 = false;
                val = readLine(sr);
                if (val != "")
                    myIsEHF = Convert.ToBoolean(val);
                else
                    myIsEHF = false;

                val = readLine(sr);
                if (val != "")
                    myIsNotversiegelt = val;
                else
                    myIsNotversiegelt = "";
                //Das ist der 3.Team Offiziellen Timeout
                myHeimAuszeit3 = readLine(sr);
                myGastAuszeit3 = readLine(sr);

                myUnterschriftHeimMD5 = readLine(sr);
                myUnterschriftGastMD5 = readLine(sr);
                myUnterschriftS01MD5 = readLine(sr);
                myUnterschriftS02MD5 = readLine(sr);
   
            }
            catch (Exception)
            {
                VERSIONSNUMMER = "n.a.";
            }
            // Same defaults as the old reader; the blank widths matter for the same reasons.
            if ((System.Convert.ToInt32(myHalb) == 0)) { myHalb = 30; }
            if (mySchiriAbfahrt1 == "") { mySchiriAbfahrt1 = "00:00"; }
            if (mySchiriHeimkehr1 == "") { mySchiriHeimkehr1 = "00:00"; }
            if (mySchiriAbfahrt2 == "") { mySchiriAbfahrt2 = "00:00"; }
            if (mySchiriHeimkehr2 == "") { mySchiriHeimkehr2 = "00:00"; }
            if (myHeimAuszeit1 == "") { myHeimAuszeit1 = "      "; }
            if (myHeimAuszeit2 == "") { myHeimAuszeit2 = "      "; }
            if (myHeimAuszeit3 == "") { myHeimAuszeit3 = "      "; }
            if (myGastAuszeit1 == "") { myGastAuszeit1 = "      "; }
            if (myGastAuszeit2 == "") { myGastAuszeit2 = "      "; }
            if (myGastAuszeit3 == "") { myGastAuszeit3 = "      "; }
            if (myBeginn == "") { myBeginn = "        "; }
            if (myPauseVon == "") { myPauseVon = "        "; }
            if (myPauseBis == "") { myPauseBis = "        "; }
            if (myEndeUm == "") { myEndeUm = "        "; }
            if (myAnzeige.Rows[0][2].ToString() == "") { myAnzeige.Rows[0][2] = "Start"; }
            if (myStartNow == "") { myStartNow = DateTime.Now.ToString(); }
            if (myBericht == "")
            {
                myBericht = sollLeer + " ";
            }
            // Labels OA to OD go to rows 21 to 24 in this layout, matching getCmdCaption.
            myHeimMannschaft.Rows[0][0] = "H";
            myHeimMannschaft.Rows[21][0] = "OA";
            myHeimMannschaft.Rows[22][0] = "OB";
            myHeimMannschaft.Rows[23][0] = "OC";
            myHeimMannschaft.Rows[24][0] = "OD";
            myGastMannschaft.Rows[0][0] = "G";
            myGastMannschaft.Rows[21][0] = "OA";
            myGastMannschaft.Rows[22][0] = "OB";
            myGastMannschaft.Rows[23][0] = "OC";
            myGastMannschaft.Rows[24][0] = "OD";
            // Penalty columns are recomputed from the events rather than read.
            for (i = 0; i <= 24; i++)
            {
                myHeimMannschaft.Rows[i][6] = keineNull(countString(verwarnung(i, "H"), ":"));
                myGastMannschaft.Rows[i][6] = keineNull(countString(verwarnung(i, "G"), ":"));
                myHeimMannschaft.Rows[i][7] = keineNull(countString(hinausstellung(i, "H"), ":"));
                myGastMannschaft.Rows[i][7] = keineNull(countString(hinausstellung(i, "G"), ":"));
                myHeimMannschaft.Rows[i][8] = DISaus(i, "H").Trim();
                myGastMannschaft.Rows[i][8] = DISaus(i, "G").Trim();
            }
            // A saved stop caption restarts the clock timer.
            if (myAnzeige.Rows[0][2].ToString() == myLang.getEintrag("StopButton"))
             {
                 myTimerRunning = true;
             }
            else
                myTimerRunning = false;
        }
        /// <summary>
        /// Sets the target file and writes to it; later calls to writeToFile() reuse this name.
        /// </summary>
        public string writeToFile(string FileName) 
        {
			sFilename = FileName;
			return writeToFile();
		}
        /// <summary>
        /// Writes the serialized match to the current file when its text differs from the last
        /// write or read. Returns an error label when no file is set and an empty string otherwise;
        /// I/O exceptions from StreamWriter are not caught here. The file is overwritten in the
        /// system default encoding, the one readFromFile uses.
        /// </summary>
        public string writeToFile() 
        {
			string rs = "";
            if (sFilename == "")
                rs = myLang.getEintrag("ERRORKeineSim");
            else
            {
                string sNewFileText = getFileText();
                if (sLastFileText != sNewFileText)
                {
                    StreamWriter sw1 = new StreamWriter(sFilename, false, System.Text.Encoding.Default);
                    sw1.Write(sNewFileText);
                    sw1.Close();
                    sLastFileText = sNewFileText;
                }
            }
            return rs;
		}

        /// <summary>
        /// Renders the match report as fixed-width text. mitRahmen picks frame characters or
        /// spaces; widths are base plus fill so the framed rows line up. The goal sequence runs
        /// down the right edge, one row per printed line, tracked by iTorIdx. AnzahlRueckZeilen
        /// receives the number of report and protest lines printed; on an exception the message is
        /// returned in place of the report.
        /// </summary>
        public string getSpielBerichtText(bool mitRahmen, ref int AnzahlRueckZeilen)
        {
            int i;
            int iAnz;
            string inString;
            StringBuilder sb;
            int iReturnCount = 0;
            string sLig1;
            string sLig2;
            string sLig3;
            string txt;
            string[] lines;
            int i1;
            int i2;
            try
            {
                 sb = new StringBuilder();
                 iReturnCount = 0;
                // The frame choice is stored in fields, so later calls to hinausstellung also use
                // it.
                if (mitRahmen)
                {
                    txtKreuz = ("+");
                    txtVstrich = ("|");
                    txtHstrich = ("-");
                }
                else
                {

                    txtKreuz = (" ");
                    txtVstrich = (" ");
                    txtHstrich = (" ");

                }

                // Top frame: margin, corner, 111 dashes and corner, 114 characters.
                sb.Append(sollLeer);
                sb.Append(txtKreuz);
                sb.Append(RepTxtHstrich(105 + fill));
                sb.Append(txtKreuz);
                sb.Append("\r\n");

                // Lset to 107 + fill, i.e. 113 characters, then the closing bar makes 114.
                sb.Append(Lset(sollLeer + txtVstrich + myLang.getEintrag("brTxtSpKlasse") + " " + myLigaName, 107 + fill));
                sb.Append(txtVstrich);
                sb.Append("\r\n");
                sb.Append(sollLeer);
                sb.Append(txtKreuz);
                sb.Append(RepTxtHstrich(105 + fill));
                sb.Append(txtKreuz);
                sb.Append("\r\n");

                sb.Append(Lset(sollLeer + txtVstrich + myLang.getEintrag("brTxtSpNummer") + " " + mySpielnummer + " " + myLang.getEintrag("brTxtam") + " " + myAm + " " + myLang.getEintrag("brTxtum") + " " + myUm + " " + myLang.getEintrag("brTxtUhr"), 107 + fill));
                sb.Append(txtVstrich);
                sb.Append("\r\n");

                sb.Append(Lset(sollLeer + txtVstrich + myLang.getEintrag("brTxtSpielOrt") + " " + myHalle, 107 + fill));
                sb.Append(txtVstrich);
                sb.Append("\r\n");

                sb.Append(sollLeer);
                sb.Append(txtKreuz);
                sb.Append(RepTxtHstrich(105 + fill));
                sb.Append(txtKreuz);
                sb.Append("\r\n");

                sb.Append(Lset(sollLeer + txtVstrich + "techn. Delegierter/Spielaufsicht:  " + mySpielLeitung, 107 + fill));
                sb.Append(txtVstrich);
                sb.Append("\r\n");

                sb.Append(Lset(sollLeer + txtVstrich + myLang.getEintrag("brTxtZeitnehmer") + " " + myZeitNehmer1, 107 + fill));
                sb.Append(txtVstrich);
                sb.Append("\r\n");

                sb.Append(Lset(sollLeer + txtVstrich + myLang.getEintrag("brTxtSekretaer") + " " + mySekretaer1, 107 + fill));
                sb.Append(txtVstrich);
                sb.Append("\r\n");

                sb.Append(Lset(sollLeer + txtVstrich + myLang.getEintrag("brTxtSchiriBeobachter") + " " + mySchiriBeobachter1, 107 + fill));
                sb.Append(txtVstrich);
                sb.Append("\r\n");

                sb.Append(sollLeer);
                sb.Append(txtKreuz);
                sb.Append(RepTxtHstrich(50 + fill));
                sb.Append(txtKreuz);
                sb.Append(RepTxtHstrich(10));
                sb.Append(txtKreuz);
                sb.Append(RepTxtHstrich(15));
                sb.Append(txtKreuz);
                sb.Append(RepTxtHstrich(15));
                sb.Append(txtKreuz);
                sb.Append(RepTxtHstrich(11));
                sb.Append(txtKreuz);
                sb.Append("\r\n");



                // Home club line with its timeouts: the first two slots are padded or cut to 8 and
                // 6 characters, the third to 15.
                sb.Append(Lset(sollLeer + txtVstrich + myLang.getEintrag("brTxtHeimverein") + " " + myHeimMannschaft.Rows[0][1].ToString(), 52 + fill));
                sb.Append(txtVstrich);
                sb.Append(myLang.getEintrag("brTxtAuszeiten"));
                sb.Append(txtVstrich);
                sb.Append(Lset(myHeimAuszeit1, 8));
                sb.Append(txtVstrich);
                sb.Append(Lset(myHeimAuszeit2, 6));
                sb.Append(txtVstrich);
                sb.Append(Lset(myHeimAuszeit3, 15));
                sb.Append(txtKreuz);
                sb.Append(" "+ myLang.getEintrag("brTxtTorfolge") +"  ");
                sb.Append(txtKreuz);
                sb.Append("\r\n");

                // Separator rows are built first, their length measured, and RepTxtHstrich(95 +
                // fill - i) fills the gap so the two goal-sequence columns start at the same
                // position; a negative gap yields nothing.
                inString = sollLeer + (txtKreuz) + RepTxtHstrich(2) + txtKreuz + RepTxtHstrich(22 + fill) + txtKreuz + RepTxtHstrich(8) + txtKreuz + RepTxtHstrich(10) + txtKreuz + RepTxtHstrich(4) + txtKreuz + RepTxtHstrich(5) + txtKreuz + RepTxtHstrich(4) + txtKreuz + RepTxtHstrich(15) + txtKreuz + RepTxtHstrich(8) + txtKreuz;
                i = inString.Length;
                sb.Append(inString);
                sb.Append(RepTxtHstrich(95 + fill - i));
                sb.Append(txtKreuz);
                sb.Append(RepTxtHstrich(5));
                sb.Append(txtKreuz);
                sb.Append(RepTxtHstrich(5));
                sb.Append(txtKreuz);

                sb.Append("\r\n");
                sb.Append(Lset(sollLeer + txtVstrich + myLang.getEintrag("brTxtMannReduzierung") + " ", 27 + fill));
                sb.Append(txtVstrich);
                inString = "";
                // Team penalty times from the team row's birth-date column, with the final
                // semicolon dropped and the rest separated by commas: "05:10;12:30;" becomes
                // "05:10, 12:30".
                if (myHeimMannschaft.Rows[0][myLang.getEintrag("GebSpaltenKopf")].ToString().Trim() != "") { inString = myHeimMannschaft.Rows[0][myLang.getEintrag("GebSpaltenKopf")].ToString().Substring(0, (myHeimMannschaft.Rows[0][myLang.getEintrag("GebSpaltenKopf")].ToString().Length - 1)).Replace(";", ", "); }
                sb.Append(Lset(inString, 19));
                sb.Append(txtVstrich);
                sb.Append(Rset(txtVstrich, 60));
                sb.Append("\r\n");

                inString = sollLeer + (txtKreuz) + RepTxtHstrich(2) + txtKreuz + RepTxtHstrich(22 + fill) + txtKreuz + RepTxtHstrich(8) + txtKreuz + RepTxtHstrich(10) + txtKreuz + RepTxtHstrich(4) + txtKreuz + RepTxtHstrich(5) + txtKreuz + RepTxtHstrich(4) + txtKreuz + RepTxtHstrich(15) + txtKreuz + RepTxtHstrich(8) + txtKreuz;
                i = inString.Length;
                sb.Append(inString);
                sb.Append(RepTxtHstrich(95 + fill - i));
                sb.Append(txtKreuz);
                sb.Append(RepTxtHstrich(5));
                sb.Append(txtKreuz);
                sb.Append(RepTxtHstrich(5));
                sb.Append(txtKreuz);
                sb.Append("\r\n");

                sb.Append(sollLeer);
                sb.Append(txtVstrich);
                sb.Append(myLang.getEintrag("brTxtNr"));
                sb.Append(txtVstrich);
                sb.Append(" "+ myLang.getEintrag("brTxtNameHeim") +" ");
                sb.Append(RepTxt(fill, " "));
                sb.Append(txtVstrich);
                sb.Append(" "+ myLang.getEintrag("brTxtGebDat") +" ");
                sb.Append(txtVstrich);
                sb.Append("  " + myLang.getEintrag("brTxtPassNr") + "  ");
                sb.Append(txtVstrich);
                sb.Append(myLang.getEintrag("brTxtTore"));
                sb.Append(txtVstrich);
                sb.Append(" " + myLang.getEintrag("brTxtSiebenM") + " ");
                sb.Append(txtVstrich);
                sb.Append("  " + myLang.getEintrag("brTxtHinaus") + "  ");
                sb.Append(txtVstrich);
                sb.Append(myLang.getEintrag("brTxtDA"));
                sb.Append(txtVstrich);
                sb.Append(" " + myLang.getEintrag("brTxtVerw") + " ");
                sb.Append(txtKreuz);
                sb.Append(" " + myLang.getEintrag("brTxtErsteHalbzeit2") + " ");
                sb.Append(txtVstrich);
                sb.Append(" " + myLang.getEintrag("brTxtZweiteHalbzeit2") + " ");
                sb.Append(txtKreuz);
                sb.Append("\r\n");

                inString = sollLeer + (txtKreuz) + RepTxtHstrich(2) + txtKreuz + RepTxtHstrich(22 + fill) + txtKreuz + RepTxtHstrich(8) + txtKreuz + RepTxtHstrich(10) + txtKreuz + RepTxtHstrich(4) + txtKreuz + RepTxtHstrich(5) + txtKreuz + RepTxtHstrich(20) + txtKreuz + RepTxtHstrich(8) + txtKreuz;
                i = inString.Length;
                sb.Append(inString);
                sb.Append(RepTxtHstrich(95 + fill - i));
                sb.Append(txtKreuz);
                sb.Append(RepTxtHstrich(5));
                sb.Append(txtKreuz);
                sb.Append(RepTxtHstrich(5));
                sb.Append(txtKreuz);
                sb.Append("\r\n");

                //< Spielererfassung
                iAnz = 14;
                // The number of player lines starts at 14; later tests win, so the friendship flag
                // gives 20 even when other conditions hold, EHF or a league number whose text from
                // the seventh character starts with 413 gives 18, and myIsFrauenLiga alone gives
                // 16.
                if (myIsFrauenLiga) iAnz = 16;
                if (myIsEHF || (myLigaNr.Length >= 6 && myLigaNr.Substring(6).StartsWith("413"))) iAnz = 18;
                if (myIsFreundschaftsSpiel2) iAnz = 20;
                int iTorIdx = -1;
                for (i = 1; i <= iAnz; i++)
                {
                    iTorIdx = iTorIdx + 1;
                    sb.Append(SpielerZeileHeim(i, iTorIdx));
                    sb.Append("\r\n");
                }

                //< Offizielle
                for (i = 21; i <= 24; i++)
                {
                    iTorIdx = iTorIdx + 1;
                    sb.Append(OffiziellerZeileHeim(i, iTorIdx));
                    sb.Append("\r\n");
                }
                iTorIdx = iTorIdx + 1;
                // Closing separator of the home block; it consumes one goal-sequence row like
                // every printed line.
                inString = sollLeer + (txtKreuz) + RepTxtHstrich(2) + txtKreuz + RepTxtHstrich(22 + fill) + txtKreuz + RepTxtHstrich(24) + txtKreuz + RepTxtHstrich(10) + txtKreuz + RepTxtHstrich(8) + txtKreuz + RepTxtHstrich(6) + txtKreuz + RepTxtHstrich(8) + txtKreuz;
                i = inString.Length;
                sb.Append(inString);
                sb.Append(RepTxtHstrich(95 + fill - i));
                sb.Append(txtKreuz);
                sb.Append(myTorfolge.Rows[iTorIdx][0]);
                sb.Append(txtVstrich);
                sb.Append(myTorfolge.Rows[iTorIdx][1]);
                sb.Append(txtVstrich);
                sb.Append("\r\n");

                iTorIdx = iTorIdx + 1;
                sb.Append(Lset(sollLeer + txtVstrich + myLang.getEintrag("brTxtGastverein") + " " + myGastMannschaft.Rows[0][1].ToString(), 52 + fill));
                sb.Append(txtVstrich);
                sb.Append(myLang.getEintrag("brTxtAuszeiten"));
                sb.Append(txtVstrich);
                sb.Append(Lset(myGastAuszeit1, 8));
                sb.Append(txtVstrich);
                sb.Append(Lset(myGastAuszeit2, 6));
                sb.Append(txtVstrich);
                sb.Append(Lset(myGastAuszeit3, 15));
                sb.Append(txtVstrich);
                sb.Append(myTorfolge.Rows[iTorIdx][0]);
                sb.Append(txtVstrich);
                sb.Append(myTorfolge.Rows[iTorIdx][1]);
                sb.Append(txtVstrich);
                sb.Append("\r\n");

                iTorIdx = iTorIdx + 1;
                inString = sollLeer + (txtKreuz) + RepTxtHstrich(2) + txtKreuz + RepTxtHstrich(22 + fill) + txtKreuz + RepTxtHstrich(8) + txtKreuz + RepTxtHstrich(10) + txtKreuz + RepTxtHstrich(4) + txtKreuz + RepTxtHstrich(5) + txtKreuz + RepTxtHstrich(4) + txtKreuz + RepTxtHstrich(15) + txtKreuz + RepTxtHstrich(8) + txtKreuz;
                i = inString.Length;
                sb.Append(inString);
                sb.Append(RepTxtHstrich(95 + fill - i));
                sb.Append(txtVstrich);
                sb.Append(myTorfolge.Rows[iTorIdx][0]);
                sb.Append(txtVstrich);
                sb.Append(myTorfolge.Rows[iTorIdx][1]);
                sb.Append(txtVstrich);
                sb.Append("\r\n");

                iTorIdx = iTorIdx + 1;
                sb.Append(Lset(sollLeer + txtVstrich + myLang.getEintrag("brTxtMannReduzierung"), 27 + fill));
                sb.Append(txtVstrich);
                inString = "";
                if (myGastMannschaft.Rows[0][myLang.getEintrag("GebSpaltenKopf")].ToString().Trim() != "") { inString = myGastMannschaft.Rows[0][myLang.getEintrag("GebSpaltenKopf")].ToString().Substring(0, (myGastMannschaft.Rows[0][myLang.getEintrag("GebSpaltenKopf")].ToString().Length - 1)).Replace(";", ", "); }
                sb.Append(Lset(inString, 19));
                sb.Append(txtVstrich);
                sb.Append(Lset("", 47));
                sb.Append(txtVstrich);
                sb.Append(myTorfolge.Rows[iTorIdx][0]);
                sb.Append(txtVstrich);
                sb.Append(myTorfolge.Rows[iTorIdx][1]);
                sb.Append(txtVstrich);
                sb.Append("\r\n");

                iTorIdx = iTorIdx + 1;
                inString = sollLeer + (txtKreuz) + RepTxtHstrich(2) + txtKreuz + RepTxtHstrich(22 + fill) + txtKreuz + RepTxtHstrich(8) + txtKreuz + RepTxtHstrich(10) + txtKreuz + RepTxtHstrich(4) + txtKreuz + RepTxtHstrich(5) + txtKreuz + RepTxtHstrich(4) + txtKreuz + RepTxtHstrich(15) + txtKreuz + RepTxtHstrich(8) + txtKreuz;
                i = inString.Length;
                sb.Append(inString);
                sb.Append(RepTxtHstrich(95 + fill - i));
                sb.Append(txtVstrich);
                sb.Append(myTorfolge.Rows[iTorIdx][0]);
                sb.Append(txtVstrich);
                sb.Append(myTorfolge.Rows[iTorIdx][1]);
                sb.Append(txtVstrich);
                sb.Append("\r\n");

                iTorIdx = iTorIdx + 1;
                sb.Append(sollLeer);
                sb.Append(txtVstrich);
                sb.Append(myLang.getEintrag("brTxtNr"));
                sb.Append(txtVstrich);
                sb.Append(" "+ myLang.getEintrag("brTxtNameGast") +" ");
                sb.Append(RepTxt(fill, " "));
                sb.Append(txtVstrich);
                sb.Append(" " + myLang.getEintrag("brTxtGebDat") + " ");
                sb.Append(txtVstrich);
                sb.Append("  " + myLang.getEintrag("brTxtPassNr") + "  ");
                sb.Append(txtVstrich);
                sb.Append(myLang.getEintrag("brTxtTore"));
                sb.Append(txtVstrich);
                sb.Append(" " + myLang.getEintrag("brTxtSiebenM") + " ");
                sb.Append(txtVstrich);
                sb.Append("  " + myLang.getEintrag("brTxtHinaus") + "  ");
                sb.Append(txtVstrich);
                sb.Append(myLang.getEintrag("brTxtDA"));
                sb.Append(txtVstrich);
                sb.Append(" " + myLang.getEintrag("brTxtVerw") + " ");
                sb.Append(txtVstrich);
                sb.Append(myTorfolge.Rows[iTorIdx][0]);
                sb.Append(txtVstrich);
                sb.Append(myTorfolge.Rows[iTorIdx][1]);
                sb.Append(txtVstrich);
                sb.Append("\r\n");

                iTorIdx = iTorIdx + 1;
                inString = sollLeer + (txtKreuz) + RepTxtHstrich(2) + txtKreuz + RepTxtHstrich(22 + fill) + txtKreuz + RepTxtHstrich(8) + txtKreuz + RepTxtHstrich(10) + txtKreuz + RepTxtHstrich(4) + txtKreuz + RepTxtHstrich(5) + txtKreuz + RepTxtHstrich(20) + txtKreuz + RepTxtHstrich(8) + txtKreuz;
                i = inString.Length;
                sb.Append(inString);
                sb.Append(RepTxtHstrich(95 + fill - i));
                sb.Append(txtVstrich);
                sb.Append(myTorfolge.Rows[iTorIdx][0]);
                sb.Append(txtVstrich);
                sb.Append(myTorfolge.Rows[iTorIdx][1]);
                sb.Append(txtVstrich);
                sb.Append("\r\n");

                // Guest players and officials continue the goal-sequence rows where the header
                // lines stopped.
                for (i = 1; i <= iAnz; i++)
                {
                    iTorIdx = iTorIdx + 1;
                    sb.Append(this.SpielerZeileGast(i, iTorIdx));
                    sb.Append("\r\n");
                }
                for (i = 21; i <= 24; i++)
                {
                    iTorIdx = iTorIdx + 1;
                    sb.Append(this.OffiziellerZeileGast(i, iTorIdx));
                    sb.Append("\r\n");
                }
                inString = sollLeer + (txtKreuz) + RepTxtHstrich(2) + txtKreuz + RepTxtHstrich(22 + fill) + txtKreuz + RepTxtHstrich(44) + txtKreuz + RepTxtHstrich(6) + txtKreuz + RepTxtHstrich(8) + txtKreuz;
                i = inString.Length;
                sb.Append(inString);
                sb.Append(RepTxtHstrich(95 + fill - i));
                sb.Append(txtKreuz);
                sb.Append("     ");
                sb.Append(txtVstrich);
                sb.Append("     ");
                sb.Append(txtVstrich);
                sb.Append("\r\n");


                // Venue facts share one line, cut to 101 characters.
                sb.Append(Lset(sollLeer + txtVstrich + myLang.getEintrag("brTxtSpielfeldAufbau") + " " + mySpielfeldaufbau + " " + myLang.getEintrag("brTxtAnzOrdner") + " " + myAnzahlOrdner + " " + myLang.getEintrag("brTxtSpielkleidung") + " " + mySpielkleidung + " " + myLang.getEintrag("brTxtBaelle") + " " + myBaelle + " " + myLang.getEintrag("brTxtZuschauer") + " " + myZuschauer, 95 + fill));
                sb.Append(txtVstrich);
                sb.Append("     ");
                sb.Append(txtVstrich);
                sb.Append("     ");
                sb.Append(txtVstrich);
                sb.Append("\r\n");

                
                sb.Append(sollLeer);
                sb.Append(txtKreuz);
                sb.Append(RepTxtHstrich(93 + fill));
                sb.Append(txtKreuz);
                sb.Append("     ");
                sb.Append(txtVstrich);
                sb.Append("     ");
                sb.Append(txtVstrich);
                sb.Append("\r\n");

                // The first part of the times line is cut to 46 characters so the pause-end and
                // end times start at a fixed column.
                inString = Lset(sollLeer + txtVstrich+ myLang.getEintrag("brTxtBeginnUm") + " " + myBeginn + "  "+ myLang.getEintrag("brTxtPauseVon") +" " + myPauseVon, 46);
                sb.Append(Lset( inString + myLang.getEintrag("brTxtPauseBis") + " " + myPauseBis + "  "+ myLang.getEintrag("brtxtEndeUm") +" " + myEndeUm, 95 + fill));
                sb.Append(txtVstrich);
                sb.Append("     ");
                sb.Append(txtVstrich);
                sb.Append("     ");
                sb.Append(txtVstrich);
                sb.Append("\r\n");

               
                sb.Append(sollLeer);
                sb.Append(txtKreuz);
                sb.Append(RepTxtHstrich(93 + fill));
                sb.Append(txtKreuz);
                sb.Append(RepTxtHstrich(5));
                sb.Append(txtKreuz);
                sb.Append(RepTxtHstrich(5));
                sb.Append(txtKreuz);
                sb.Append("\r\n");

                inString = sollLeer + txtVstrich + myLang.getEintrag("brTxtSieger") + " ";
               
               
                // A winner is named only once a final score exists; a draw leaves the field empty.
                if (myTorfolge.Rows[46][1].ToString() != "  :  ")
                {
                    
					if (myHeimTore > myGastTore)
					{
                        inString = inString + myHeimMannschaft.Rows[0][1].ToString();						
					}
					if (myHeimTore < myGastTore)
					{
                        inString = inString + myGastMannschaft.Rows[0][1].ToString();
					}
				}
               
                // Result line with the final score from row 46 column 1 and the half-time score
                // from column 0.
                inString = Lset(inString, 46) + myLang.getEintrag("brTxtErgebnis") + " " + myTorfolge.Rows[46][1].ToString() + "     "+ myLang.getEintrag("brTxtHalbzeit") +" " + myTorfolge.Rows[46][0].ToString();
                sb.Append(Lset(inString, 95 + fill));
                sb.Append(txtVstrich);
                sb.Append(myTorfolge.Rows[46][0]);
                sb.Append(txtVstrich);
                sb.Append(myTorfolge.Rows[46][1]);
                sb.Append(txtVstrich);
                sb.Append("\r\n");

               
                sb.Append(sollLeer);
                sb.Append(txtKreuz);
                sb.Append(RepTxtHstrich(93 + fill));
                sb.Append(txtKreuz);
                sb.Append(RepTxtHstrich(5));
                sb.Append(txtKreuz);
                sb.Append(RepTxtHstrich(5));
                sb.Append(txtKreuz);
                sb.Append("\r\n");

                sb.Append("\r\n");
                sb.Append("  " + myLang.getEintrag("brTxtAuswKontrolle") + "\r\n");
                // The pass check text is printed in slices of 98 characters. Substring throws for
                // the last partial slice and the catch prints the remainder instead; a
                // 200-character text gives slices 0–97, 98–195 and, through the catch, 196–199.
                // When the length is a multiple of 98 the extra pass adds nothing.
                for (i1 = 0; i1 <= (mySpielausweiskontrolle.Length / 98); i1++)
                {
                    try
                    {
                        sb.Append("  " + mySpielausweiskontrolle.Trim().Substring(i1 * 98, 98).Trim() + "\r\n");
                    }
                    catch 
                    {
                        if ((mySpielausweiskontrolle.Length % 98) > 0)
                        {
                            sb.Append("  " + mySpielausweiskontrolle.Trim().Substring(i1 * 98).Trim() + "\r\n");
                        }
                    }
                }

                sb.Append("\r\n");
                sb.Append("  " + myLang.getEintrag("BerichtLabel") + "\r\n");
                // Report lines are split on line breaks; lines longer than 98 characters are
                // sliced the same way, and printed lines count toward AnzahlRueckZeilen.
                txt = myBericht.Trim().Replace("\r", "");
                lines = txt.Split('\n');
              
                for (i2 = 0; i2 < lines.Length; i2++)
                {
					if (lines[i2].Length > 98)
					{
						for (int j2 = 0; j2 <= (lines[i2].Trim().Length / 98); j2++)
						{
							try
							{
								sb.Append("  " + lines[i2].Trim().Substring(j2 * 98, 98).Trim() + "\r\n");
                                iReturnCount++;
							}
							catch 
							{
								if ((lines[i2].Trim().Length % 98) > 0)
								{
									sb.Append("  " + lines[i2].Trim().Substring(j2 * 98).Trim() + "\r\n");
								}
							}
						}
					}
					else
					{
                        
                        iReturnCount++;
                        sb.Append("  " + lines[i2].Trim() + "\r\n");
					}
				}
                sb.Append(sollLeer);
                // Protest: empty means none, H or G names that club, and any other value names
                // both clubs.
                switch (myEinspruchDurch) 
                {
                    case "":
                        sb.Append(" " + myLang.getEintrag("brTxtKeinEinspruch"));
                        break;
                    case "H":
                        sb.Append(" " + myLang.getEintrag("brTxtEinspruch") + " ");
                        sb.Append(myHeimMannschaft.Rows[0][1].ToString());
                        break;
                    case "G":
                        sb.Append(" " + myLang.getEintrag("brTxtEinspruch") + " ");
                        sb.Append(myGastMannschaft.Rows[0][1].ToString());
                        break;
                    default:
                        sb.Append(" " + myLang.getEintrag("brTxtEinspruch") + " ");
                        sb.Append(myHeimMannschaft.Rows[0][1].ToString());
                        sb.Append(" " + myLang.getEintrag("brTxtUnd") + " ");
                        sb.Append(myGastMannschaft.Rows[0][1].ToString());
                        break;
                }
                sb.Append(".");
                sb.Append("\r\n");
                // Protest text lines are printed only when a protest party is set, with the same
                // 98-character slicing.
                if (myEinspruchDurch != "")
                {
					if (myEinspruch != "")
					{
                        
						lines = myEinspruch.Replace("\r", "").Split('\n');
						for (i1 = 0; i1 < lines.Length; i1++)
						{
							if (lines[i1].Length > 98)
							{
								for (i2 = 0; i2 <= (lines[i1].Length / 98); i2++)
								{
									try
									{
										sb.Append("  " + lines[i1].Trim().Substring(i2 * 98, 98).Trim() + "\r\n");
										iReturnCount++;
									}
									catch 
									{
										if ((lines[i1].Length % 98) > 0)
										{
											sb.Append("  " + lines[i1].Trim().Substring(i2 * 98).Trim() + "\r\n");
											iReturnCount++;
										}
									}
								}
							}
							else
							{
                                iReturnCount++;
                                sb.Append("  " + lines[i1].Trim() + "\r\n");
							}
						}
					}
				}
                sb.Append("\r\n");

                sb.Append(sollLeer);
                sb.Append(txtKreuz);
                sb.Append(RepTxtHstrich(77 + fill));
                sb.Append(txtKreuz);
                sb.Append(RepTxtHstrich(27));
                sb.Append(txtKreuz);
                sb.Append("\r\n");

                // Referee cost block: names fill the left column up to 85 characters (79 + fill),
                // travel distance and costs the right one; amounts use the culture's currency
                // format.
                sLig1 = sollLeer + txtVstrich + myLang.getEintrag("brTxtSchiriEins")  +" " + mySchiriTxt11;
                sLig2 = Lset(sLig1, 79 + fill) + txtVstrich + myLang.getEintrag("brTxtFahrkosten") + " " + mySchiri1KM + " " + myLang.getEintrag("brTxtKm");
                sLig3 = Lset(sLig2, 99 + fill) + Rset(mySchiri1FK.ToString("C"), 8) + txtVstrich;
                sb.Append(sLig3);
                sb.Append("\r\n");

                sLig2 = sollLeer + txtVstrich + "                   " + mySchiriTxt12;
                sLig3 = Lset(sLig2, 79 + fill) + txtVstrich + myLang.getEintrag("brTxtSonstigeAuslagen") + Rset(mySchiri1AUS.ToString("C"), 10) + txtVstrich;
                sb.Append(sLig3);
                sb.Append("\r\n");
                
                sLig2 = sollLeer + txtVstrich + "                   " + myLang.getEintrag("brTxtAbfahrt") + " " + mySchiriAbfahrt1 + " "+myLang.getEintrag("brTxtUhr")+".";
                // The per-referee sum adds travel and other costs.
                sLig3 = Lset(sLig2, 79 + fill) + txtVstrich +"Summe 1.Schiedsr." + Rset((mySchiri1FK + mySchiri1AUS).ToString("C"), 10) + txtVstrich;
                sb.Append(sLig3);
                sb.Append("\r\n");
                
                sLig2 = sollLeer + txtVstrich + "                   " + myLang.getEintrag("brTxtHeimkehr") +" " + mySchiriHeimkehr1 + " "+ myLang.getEintrag("brTxtUhr") +".";
                sLig3 = Lset(sLig2, 79 + fill) + (txtKreuz)+ RepTxtHstrich(27) +txtKreuz;
                sb.Append(sLig3);
                sb.Append("\r\n");
                
                sLig1 = sollLeer + txtVstrich + myLang.getEintrag("brTxtSchiriZwei") + " " + mySchiriTxt21;
                sLig2 = Lset(sLig1, 79 + fill) + txtVstrich + myLang.getEintrag("brTxtFahrkosten") + " " + mySchiri2KM + " " + myLang.getEintrag("brTxtKm");
                
                sLig3 = Lset(sLig2, 99 + fill) + Rset(mySchiri2FK.ToString("C"), 8) + txtVstrich;
                sb.Append(sLig3);
                sb.Append("\r\n");
                
                sLig2 = sollLeer + txtVstrich + "                   " + mySchiriTxt22;
                sLig3 = Lset(sLig2, 79 + fill) + txtVstrich + myLang.getEintrag("brTxtSonstigeAuslagen") + Rset(mySchiri2AUS.ToString("C"), 10) + txtVstrich;
                sb.Append(sLig3);
                sb.Append("\r\n");
                
                sLig2 = sollLeer + txtVstrich + "                   " + myLang.getEintrag("brTxtAbfahrt") + " " + mySchiriAbfahrt2 + " " + myLang.getEintrag("brTxtUhr") + ".";
                sLig3 = Lset(sLig2, 79 + fill) + txtVstrich + "Summe 2.Schiedsr." + Rset((mySchiri2FK + mySchiri2AUS).ToString("C"), 10) + txtVstrich;
                sb.Append(sLig3);
                sb.Append("\r\n");
                
                sLig2 = sollLeer + txtVstrich + "                   " + myLang.getEintrag("brTxtHeimkehr") + " " + mySchiriHeimkehr2 + " " + myLang.getEintrag("brTxtUhr") + ".";
                sLig3 = Lset(sLig2, 79 + fill) + (txtKreuz) + RepTxtHstrich(27) + txtKreuz;
                sb.Append(sLig3);
                sb.Append("\r\n");
                sb.Append(Lset(Lset(sollLeer + txtVstrich + myLang.getEintrag("brTxtZeitNehmer2") + "       " + myZeitNehmer1, (79 + fill)) + txtVstrich + myLang.getEintrag("brTxtKosten") + " ", (99 + fill)));

                sb.Append(Rset(myZeitNehmerKosten.ToString("C"), 8));
                sb.Append(txtVstrich);
                sb.Append("\r\n");
                sb.Append(Lset(sollLeer + txtVstrich + " ", (79 + fill)));
                sb.Append((txtKreuz));
                sb.Append(RepTxtHstrich(27));
                sb.Append(txtKreuz);
                sb.Append("\r\n");

                sb.Append(Lset(Lset(sollLeer + txtVstrich + myLang.getEintrag("brTxtSchiribeobachter2") + mySchiriBeobachter1, (79 + fill)) + txtVstrich + myLang.getEintrag("brTxtKosten") + " ", (99 + fill)));
                sb.Append(Rset(mySchiriBeobachterKosten.ToString("C"), 8));
                sb.Append(txtVstrich);
                sb.Append("\r\n");
                sb.Append(Lset(sollLeer + txtVstrich + " ", (79 + fill)));
                sb.Append((txtKreuz));
                sb.Append(RepTxtHstrich(27));
                sb.Append(txtKreuz);
                sb.Append("\r\n");

                sb.Append(Lset(Lset(sollLeer + txtVstrich + myLang.getEintrag("brTxtSekretaer2") + "         " + mySekretaer1, (79 + fill)) + txtVstrich + myLang.getEintrag("brTxtKosten") + " ", (99 + fill)));
                sb.Append( Rset(mySekretaerKosten.ToString("C"), 8));
                sb.Append(txtVstrich);
                sb.Append("\r\n");
                sb.Append(Lset(sollLeer + txtVstrich + " ", (79 + fill)));
                sb.Append((txtKreuz));
                sb.Append(RepTxtHstrich(27));
                sb.Append(txtKreuz);
                sb.Append("\r\n");

                sb.Append(Lset(Lset(sollLeer + txtVstrich + myLang.getEintrag("brTxtTechnDel2") + " " + mySpielLeitung, (79 + fill)) + txtVstrich + myLang.getEintrag("brTxtKosten") + " ", (99 + fill)));
                sb.Append(Rset(mySpielLeitungKosten.ToString("C"), 8));
                sb.Append(txtVstrich);
                sb.Append("\r\n");
                sb.Append(Lset(sollLeer + txtVstrich + " ", (79 + fill)));
                sb.Append((txtKreuz));
                sb.Append(RepTxtHstrich(27));
                sb.Append(txtKreuz);
                sb.Append("\r\n");

                sb.Append(sollLeer);
                sb.Append(txtVstrich);
                sb.Append(RepTxt(83 + fill, " "));
                sb.Append(txtVstrich);
                sb.Append(myLang.getEintrag("brTxtGesammtSumme"));
                // The grand total adds both referees' travel and other costs and the four official
                // costs.
                sb.Append(Rset((mySchiri1FK + mySchiri1AUS + mySchiri2FK + mySchiri2AUS + mySekretaerKosten + myZeitNehmerKosten + mySchiriBeobachterKosten + mySpielLeitungKosten).ToString("C"), 9));
                sb.Append(txtVstrich);
                sb.Append("\r\n");
                sb.Append(sollLeer);
                sb.Append(txtVstrich);
                sb.Append(RepTxt(83 + fill, " "));
                sb.Append((txtKreuz));
                sb.Append(RepTxtHstrich(21));
                sb.Append(txtKreuz);
                sb.Append("\r\n");
                sb.Append(sollLeer);
                sb.Append(txtVstrich);
                sb.Append(RepTxt(105 + fill, " "));
                sb.Append(txtVstrich);
                sb.Append("\r\n");
                sb.Append(sollLeer);
                sb.Append(txtVstrich);
                sb.Append(RepTxt(105 + fill, " "));
                sb.Append(txtVstrich);
                sb.Append("\r\n");
                sb.Append(sollLeer);
                sb.Append(txtVstrich);
                sb.Append(RepTxt(105 + fill, " "));
                sb.Append(txtVstrich);
                sb.Append("\r\n");
                sb.Append(sollLeer);
                sb.Append(txtVstrich);
                sb.Append(RepTxt(105 + fill, " "));
                sb.Append(txtVstrich);
                sb.Append("\r\n");
                sb.Append(sollLeer);
                sb.Append(txtVstrich);
                sb.Append(RepTxt(105 + fill, " "));
                sb.Append(txtVstrich);
                sb.Append("\r\n");
                sb.Append(sollLeer);
                sb.Append(txtVstrich);
               
                sb.Append(myLang.getEintrag("brTxtSchiriEinsUschrift"));
                sb.Append(RepTxt(20, " "));
                sb.Append(myLang.getEintrag("brTxtSchiriZweiUschrift"));
                sb.Append(RepTxt(23 + fill, " "));
                sb.Append(txtVstrich);
                sb.Append("\r\n");
                sb.Append(sollLeer);
                sb.Append(txtKreuz);
                sb.Append(RepTxtHstrich(105 + fill));
                sb.Append(txtKreuz);
                sb.Append("\r\n");
                
                sb.Append(sollLeer);
                sb.Append(txtVstrich);
                sb.Append(myLang.getEintrag("brTxtKenntnisnahme")+" ");
                sb.Append(RepTxt(49 + fill, " "));
                sb.Append(txtVstrich);
                sb.Append("\r\n");
                sb.Append(sollLeer);
                sb.Append(txtVstrich);
                sb.Append(RepTxt(105 + fill, " "));
                sb.Append(txtVstrich);
                sb.Append("\r\n");
                sb.Append(sollLeer);
                sb.Append(txtVstrich);
                sb.Append(RepTxt(105 + fill, " "));
                sb.Append(txtVstrich);
                sb.Append("\r\n");
                sb.Append(sollLeer);
                sb.Append(txtVstrich);
                sb.Append(RepTxt(105 + fill, " "));
                sb.Append(txtVstrich);
                sb.Append("\r\n");
                sb.Append(sollLeer);
                sb.Append(txtVstrich);
                sb.Append(myLang.getEintrag("brTxtHeimUschrift"));
                sb.Append(RepTxt(26, " "));
                sb.Append(myLang.getEintrag("brTxtGastUschrift"));
                sb.Append(RepTxt(29 + fill, " "));
                sb.Append(txtVstrich);
                sb.Append("\r\n");
                sb.Append(sollLeer);
                sb.Append(txtKreuz);
                sb.Append(RepTxtHstrich(105 + fill));
                sb.Append(txtKreuz);
                sb.Append("\r\n");
                sb.Append(" ");
                sb.Append(sollLeer);
                sb.Append("\r\n");
                sb.Append(sollLeer + " "+ myLang.getEintrag("VerlaufLabel") + "\r\n");
                

                // The event history is appended from getEreignisse when any event exists.
                iAnz = myEreignisNr;
                if (iAnz > 0)
                {
                    DataTable dtEreignis = getEreignisse();
                    for (i = 0; i < dtEreignis.Rows.Count; i++)
                    {
                        sb.Append(" " + dtEreignis.Rows[i][0].ToString() + "\r\n");
                    }
                }
                AnzahlRueckZeilen = iReturnCount;
                return sb.ToString();

            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Builds the full event text list and returns the label plus its last entry, or the
        /// no-event text while the log holds only the placeholder row.
        /// </summary>
        public string getLetztesEreignis()
        {
            string sRet = myLang.getEintrag("LetztesEreignisLabel") + " ";
            DataTable dt = getEreignisse();
            if (myEreignis.Rows.Count > 1)
                sRet = sRet + dt.Rows[dt.Rows.Count - 1][0].ToString();
            else
                sRet = sRet + myLang.getEintrag("EreignisKeins");
            
            return sRet;
        }

        /// <summary>
        /// Turns each logged event into a readable sentence from a language template. Placeholders
        /// {nr}, {min}, {name}, {verein} and {stand} are replaced with the caption, clock, player
        /// or team name, club name and the score from the goal sequence. The goal counter i follows
        /// goals per half so a goal shows the score it produced.
        /// </summary>
        public DataTable getEreignisse()
        {
			
			int index =  -1;
			string sEreignis = "";
            string who = "";
            string what = "";
            string what1 = "";
            string what2 = "";
            string what3 = "";
            string nr = "";
			string time = "";
            string stand = "";
            int i = 0;
            bool b2mDone = false;
            int iTorIndex = 0;
            DataTable dtRet = new DataTable( "Ereignisse");
            dtRet.Columns.Add("Ereignisse");

            if (myEreignisNr > 0)
            {
                for (int i2 = 1 ; i2 <= myEreignisNr ; i2++)
                {
                    // The first event whose clock is past the half-time limit switches the score
                    // lookup to column 1 and restarts the goal counter; with 30-minute halves
                    // "31:00" is 1860 seconds, past 1800. A clock equal to the limit still counts
                    // as first half.
                    if (b2mDone == false && System.Convert.ToInt32(myEreignis.Rows[i2][2].ToString().Split(':')[0]) * 60 + System.Convert.ToInt32(myEreignis.Rows[i2][2].ToString().Split(':')[1]) > myHalbzeitSpielsekunden)
                    {
                        b2mDone = true;
                        iTorIndex = 1;
                        i = 0;
                    }
                    sEreignis = "";
                    index = (int)myEreignis.Rows[i2][0];
                    time = myEreignis.Rows[i2][2].ToString();
                    who = myEreignis.Rows[i2][3].ToString();
                    what = myEreignis.Rows[i2][4].ToString();
                    // The score is read before the counter advances, so the k-th goal of a half
                    // shows row k − 1; past row 46 the previous value is kept.
                    if (i <= 46)
                        stand = myTorfolge.Rows[i][iTorIndex].ToString();
                    // "5:07" becomes "05:07".
                    if (time.Trim().Length == 4)
                        time = "0" + time;

                    // A non-zero index is a player or official row: who starting with "H " means
                    // home, anything else guest, and getCmdCaption supplies the number or OA to
                    // OD.
                    if (index != 0)
                    {
                        if (who.StartsWith("H "))
                        {
                            what1 = myHeimMannschaft.Rows[(int)myEreignis.Rows[i2][0]][1].ToString();
                            what2 = myHeimMannschaft.Rows[0][1].ToString();
                            nr = getCmdCaption(index, "H");
                        }
                        else
                        {
                            what1 = myGastMannschaft.Rows[(int)myEreignis.Rows[i2][0]][1].ToString();
                            what2 = myGastMannschaft.Rows[0][1].ToString();
                            nr = getCmdCaption(index, "G");
                        }
                    }
                    else
                    {
                        // Index 0 marks team or game events: H or G use the club name, anything
                        // else, such as "Spiel" or "0", is shown as it is.
                        if (who.Trim() == "H")
                        {
                            what1 = myHeimMannschaft.Rows[0][1].ToString();
                            what2 = myHeimMannschaft.Rows[0][1].ToString();
                        }
                        else if (who.Trim() == "G")
                        {
                            what1 = myGastMannschaft.Rows[0][1].ToString();
                            what2 = myGastMannschaft.Rows[0][1].ToString();
                        }
                        else
                        {
                            what1 = who.ToString();
                            what2 = who.ToString();
                        }
                    }

                    // Only T and T7 advance the goal counter.
                    if (what == "T" || what == "T7")
                        i++;
                    switch (what)
                    {
                        case "T":
                            what3 = "tplTor";
                            break;
                        case "T7":
                            what3 = "tplSiebenMTor";
                            break;
                        case "7":
                            what3 = "tplSiebenMVersuch";
                            break;
                        // Rows below 17 use the player templates and higher rows the official
                        // templates.
                        case "D":
                            if (index < 17)
                            {
                                what3 = "tplSpielerDis";
                            }
                            else
                            {
                                what3 = "tplOffizielerDis";
                            }
                            break;
                        case "A":
                            if (index < 17)
                            {
                                what3 = "tplSpielerA";
                            }
                            else
                            {
                                what3 = "tplOffizielerA";
                            }
                            break;
                        case "V":
                            if (index < 17)
                            {
                                what3 = "tplSpielerVerw";
                            }
                            else
                            {
                                what3 = "tplOffizielerVerw";
                            }
                            break;
                        case "Z2":
                            if (index < 17)
                            {
                                what3 = "tplSpielerZweiMin";
                            }
                            else
                            {
                                what3 = "tplOffizielerZweiMin";
                            }
                            break;
                        case "TO":
                            what3 = "tplTeamTimeout";
                            break;
                        case "VA":
                             what3 = "tplVerlAnfang";
                            break;
                        case "VH":
                            what3 = "tplVerlHalbzeit";
                            break;
                        case "VE":
                            what3 = "tplVerlEnde";
                            break;
                        // 7F and VF set fixed German sentences, which are then passed to
                        // getEintrag as the key like the other values.
                        case "7F":
                            what3 = "Es geht ins 7. Meter werfen!";
                            break;
                        case "VF":
                            what3 = "Eine Verlängerung findet statt!";
                            break;
                        case "ZT":
                            what3 = "tplTeamZeitstrafe";
                            break;
                        case "VP":
                            what3 = "tplIstVerlaengerung";
                            break;
                        case "TF":
                            what3 = "tplTechnischerFehler";
                            break;
                        case "WV1":
                            what3 = "tplWurfGehalten";
                            break;
                        case "WG":
                            what3 = "tplWurfGehalten";
                            break;
                        case "WV2":
                            what3 = "tplWurfDaneben";
                            break;
                        case "WV":
                            what3 = "tplWurfDaneben";
                            break;
                        case "BB":
                            what3 = "tblBallBesitzWechsel";
                            break;
                        case "TW":
                            what3 = "tblTorwartWechsel";
                            break;
                        case "H2":
                            what3 = "tplZweiteHalbzeit";
                            break;
                    }

                    // VP is the one code whose sentence bypasses getEintrag.
                    if (what3 == "tplIstVerlaengerung")
                        sEreignis = "Es findet eine Verlängerung statt.";
                    else
                        sEreignis = myLang.getEintrag(what3);

                    sEreignis = sEreignis.Replace("{nr}", nr);
                    sEreignis = sEreignis.Replace("{min}", time);
                    sEreignis = sEreignis.Replace("{name}", what1);
                    sEreignis = sEreignis.Replace("{verein}", what2);
                    sEreignis = sEreignis.Replace("{stand}", stand);
                    dtRet.Rows.Add(sEreignis);
                }
            }
            return dtRet;

        }
        /// <summary>
        /// Toggles the clock by the caption in display column 2. Starting sets status LIV and
        /// records the start seconds and wall time that doTimer measures from; the first start sets
        /// the begin time, and a start after the pause began but before it ended closes the pause,
        /// logs H2, stores the half-time score and shows the second timeouts. Stopping disables the
        /// timer and restores the start caption. Both paths raise HalbzeitEnde, save and send.
        /// </summary>
        public string StartStopClick()
        {
            string Message = "";
            string c1 = DateTime.Now.ToLongTimeString();

            if (myAnzeige.Rows[0][2].ToString() == myLang.getEintrag("StartButton"))
            {
                myStatus = "LIV";
                // doTimer adds the wall time since myStartNow to these seconds: stopped at 754 and
                // restarted, after 10 seconds the clock shows 764, i.e. 12:44.
                myStartSpielsekunden = myAnzeigeSpielsekunden;
                myStartNow = DateTime.Now.ToString();
                // Unset time stamps are exactly eight spaces, as the readers store them.
                if (myPauseVon == "        ")
                {
                    if (myBeginn == "        ")
                    {
                        myBeginn = c1;
                    }
                }
                else
                {
                    if (myPauseBis == "        ")
                    {
                        myPauseBis = c1;
                        addRow(0, "0", "H2");
                        // Filling row 46 column 0 is what marks the second half for addSpielstand,
                        // subSpielstand and doTimer.
                        myTorfolge.Rows[46][0] = myAnzeige.Rows[0][0].ToString();
                        myAnzeige.Rows[0][3] = myHeimAuszeit2p.Trim();
                        myAnzeige.Rows[0][4] = myGastAuszeit2p.Trim();
                    }
                }
                myAnzeige.Rows[0][2] = myLang.getEintrag("StopButton");
                // The timer fires at once and then each second.
                myTimerRunning = true;
            }
            else
            {
                myTimerRunning = false;
                myAnzeige.Rows[0][2] = myLang.getEintrag("StartButton");


            }
            if (this.HalbzeitEnde != null)
                this.HalbzeitEnde();
            writeToFile();
            sendStatusErg();
            return Message;
        }
        /// <summary>
        /// Logs a home timeout, stops a running clock and stores the clock, right-aligned to six
        /// characters, in the first free of three slots; "12:34" becomes " 12:34". A fourth timeout
        /// is logged but no slot changes. The event is added before the clock stops, so it carries
        /// the running time.
        /// </summary>
        public string HeimAuszeitClick()
        {
            string Message = "";
            addRow(0, "H", "TO");
            string val6m = myAnzeige.Rows[0][1].ToString().PadLeft(6);
            // The clock counts as running when the caption is neither the start nor the closing
            // text.
            if (myAnzeige.Rows[0][2].ToString() != myLang.getEintrag("StartButton") & myAnzeige.Rows[0][2].ToString() != myLang.getEintrag("SchliessenButton"))
            {
                Message = StartStopClick();
            }
            if (myHeimAuszeit1.Trim() == "")
            {
                myHeimAuszeit1 = val6m;
            }
            else if (myHeimAuszeit2.Trim() == "")
            {
                myHeimAuszeit2 = val6m;
            }
            else if (myHeimAuszeit3.Trim() == "")
            {
                myHeimAuszeit3 = val6m;
            }

            myAnzeige.Rows[0]["LetztesEreignis"] = getLetztesEreignis();
            writeToFile();
            sendErg();
            // Asks again about closing the match when the user chose to make further changes.
            makeEreignisseWennNoetig();
            return Message;
        }
        /// <summary>
        /// Guest counterpart of HeimAuszeitClick, writing the slots myGastAuszeit1 to 3.
        /// </summary>
        public string GastAuszeitClick()
        {
            string Message = "";
            addRow(0, "G", "TO");
            string val6m = myAnzeige.Rows[0][1].ToString().PadLeft(6);
            if (myAnzeige.Rows[0][2].ToString() != myLang.getEintrag("StartButton") & myAnzeige.Rows[0][2].ToString() != myLang.getEintrag("SchliessenButton"))
            {
                Message = StartStopClick();
            }
            if (myGastAuszeit1.Trim() == "")
            {
                myGastAuszeit1 = val6m;
            }
            else if (myGastAuszeit2.Trim() == "")
            {
                myGastAuszeit2 = val6m;
            }
            else if (myGastAuszeit3.Trim() == "")
            {
                myGastAuszeit3 = val6m;
            }

            myAnzeige.Rows[0]["LetztesEreignis"] = getLetztesEreignis();
            writeToFile();
            sendErg();
            makeEreignisseWennNoetig();
            return Message;
        }

        /// <summary>
        /// Calls makeOVR again only while an earlier makeOVR left changes pending.
        /// </summary>
        private void makeEreignisseWennNoetig()
        {
            if (bNochEreignisseNachtragen)
                makeOVR();
        }
        /// <summary>
        /// Records a team penalty for H or G: the clock, zero-padded to five characters ("5:10"
        /// becomes "05:10"), plus a semicolon is appended to the birth-date column of the team row,
        /// a ZT event is logged and a running clock is stopped. Any other team code changes nothing
        /// but the last-event label.
        /// </summary>
        public string TeamStrafe(string sMannschaft)
        {
            string s = "";
            if (sMannschaft == "H")
            {
                string val6m = myAnzeige.Rows[0][1].ToString();
                if (val6m.Length == 4)
                    val6m = "0" + val6m;
                myHeimMannschaft.Rows[0][myLang.getEintrag("GebSpaltenKopf")] = myHeimMannschaft.Rows[0][myLang.getEintrag("GebSpaltenKopf")].ToString() + val6m + ";";
                addRow(0, "H", "ZT");
                if (myAnzeige.Rows[0][2].ToString() != myLang.getEintrag("StartButton") & myAnzeige.Rows[0][2].ToString() != myLang.getEintrag("SchliessenButton"))
                {
                    s = StartStopClick();
                }
                writeToFile();
                sendErg();
            }
            else if (sMannschaft == "G")
            {
                string val6m = myAnzeige.Rows[0][1].ToString();
                if (val6m.Length == 4)
                    val6m = "0" + val6m;
                myGastMannschaft.Rows[0][myLang.getEintrag("GebSpaltenKopf")] = myGastMannschaft.Rows[0][myLang.getEintrag("GebSpaltenKopf")].ToString() + val6m + ";";
                addRow(0, "G", "ZT");
                if (myAnzeige.Rows[0][2].ToString() != myLang.getEintrag("StartButton") & myAnzeige.Rows[0][2].ToString() != myLang.getEintrag("SchliessenButton"))
                {
                    s = StartStopClick();
                }
                writeToFile();
                sendErg();
            }
            myAnzeige.Rows[0]["LetztesEreignis"] = getLetztesEreignis();
            makeEreignisseWennNoetig();
            return s;
        }
        /// <summary>
        /// Handles a player or official action. The event is logged first with who set to team
        /// letter and caption, e.g. "H 7" or "G OA", because the counting helpers rescan the log
        /// and must see it. Goal codes update goals and the seven-metre text, Z2 manages penalty
        /// seconds and can add an automatic D, and Z2, D and A stop a running clock. The label,
        /// file and server are updated last.
        /// </summary>
        public string ButtonClick(int index, string HG, string lastBut)
        {
            string strMessage = "";
            string sEr;
            addRow(index, HG + " " + getCmdCaption(index, HG), lastBut);
            if (HG == "H")
            {
                switch (lastBut)
                {
                    case "T":
                        HeimTor(index);
                        break;
                    case "T7":
                        myHeimMannschaft.Rows[index][5] = change7m(myHeimMannschaft.Rows[index][5].ToString(), 1, 1);
                        HeimTor(index);
                        break;
                    case "7":
                        myHeimMannschaft.Rows[index][5] = change7m(myHeimMannschaft.Rows[index][5].ToString(), 1, 0);
                        break;
                    case "Z2":
                        // Penalty seconds grow only while fewer than three two-minute penalties
                        // are counted; this reads the count from before the new event, since the
                        // column is recomputed below. With no remaining seconds the current clock
                        // goes to 2mZeit; the value grows by 120: empty gives 120, 45 gives 165.
                        if ((System.Convert.ToInt32("0" + myHeimMannschaft.Rows[index][7]) < 3))
                        {
                            if ((System.Convert.ToInt32("0" + myHeimMannschaft.Rows[index]["Restsekunden"]) <= 0))
                            {
                                myHeimMannschaft.Rows[index]["2mZeit"] = myAnzeige.Rows[0][1].ToString().PadLeft(6);
                            }
                            myHeimMannschaft.Rows[index]["Restsekunden"] = (System.Convert.ToInt32("0" + myHeimMannschaft.Rows[index]["Restsekunden"]) + 120);
                        }
                        // hinausstellung lists one m:ss per Z2, so counting colons gives the
                        // number of penalties; a third one triggers a D through a recursive call,
                        // which logs its own event and saves and sends by itself.
                        sEr = hinausstellung(index, HG);
                        myHeimMannschaft.Rows[index][7] = keineNull(countString(sEr, ":"));
                        if (countString(sEr, ":") > 2)
                        {
                            ButtonClick(index, HG, "D");
                        }
                        // If the recursive D already stopped the clock, myTimerRunning is false
                        // here and nothing more happens.
                        if (myTimerRunning == true)
                            StartStopClick();
                        break;
                    case "V":
                        // verwarnung returns only the latest V time, so the count shown is 1 or
                        // empty.
                        myHeimMannschaft.Rows[index][6] = keineNull(countString(verwarnung(index, "H"), ":"));
                        break;
                    case "D":
                        myHeimMannschaft.Rows[index][8] = DISaus(index, "H").Trim();
                        if (myTimerRunning == true)
                            StartStopClick();
                        break;
                    case "A":
                        myHeimMannschaft.Rows[index][8] = DISaus(index, "H").Trim();
                        if (myTimerRunning == true)
                            StartStopClick();
                        break;
                }
            }
            else
            {
                // Guest branch, identical to the home branch but on myGastMannschaft.
                switch (lastBut)
                {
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
                        if ((System.Convert.ToInt32("0" + myGastMannschaft.Rows[index][7]) < 3))
                        {
                            if ((System.Convert.ToInt32("0" + myGastMannschaft.Rows[index]["Restsekunden"]) <= 0))
                            {
                                myGastMannschaft.Rows[index]["2mZeit"] = myAnzeige.Rows[0][1].ToString().PadLeft(6);
                            }
                            myGastMannschaft.Rows[index]["Restsekunden"] = (System.Convert.ToInt32("0" + myGastMannschaft.Rows[index]["Restsekunden"]) + 120);
                        }
                        sEr = hinausstellung(index, HG);
                        myGastMannschaft.Rows[index][7] = keineNull(countString(sEr, ":"));
                        if (countString(sEr, ":") > 2)
                        {
                            ButtonClick(index, HG, "D");
                        }
                        if (myTimerRunning == true)
                            StartStopClick();
                        break;
                    case "V":
                        myGastMannschaft.Rows[index][6] = keineNull(countString(verwarnung(index, "G"), ":"));
                        break;
                    case "D":
                        myGastMannschaft.Rows[index][8] = DISaus(index, "G").Trim();
                        if (myTimerRunning == true)
                            StartStopClick();
                        break;
                    case "A":
                        myGastMannschaft.Rows[index][8] = DISaus(index, "G").Trim();
                        if (myTimerRunning == true)
                            StartStopClick();
                        break;
                }
            }
            myAnzeige.Rows[0]["LetztesEreignis"] = getLetztesEreignis();
            writeToFile();
            sendErg();
            makeEreignisseWennNoetig();
            return strMessage;
        }
        /// <summary>
        /// Sends everything synchronously in a fixed order: file text, names, events, league
        /// number, home, guest, status and VELTEVIK. Each step runs only when the previous one
        /// returned an empty string, so the first failing reply is returned and the rest is
        /// skipped. OnlineState is not checked here.
        /// </summary>
        public string sendAll()
        {
            string sRet = "";

            sRet = doTransfer(myLang.getEintrag("UpdateSim"), "SIM", getFileText());
            if (sRet == "")
            {
                sRet = doTransfer(myLang.getEintrag("UpdateNamen"), "NME", getNamenString());
                if (sRet == "")
                {
                    sRet = doTransfer(myLang.getEintrag("UpdateEreignisse"), "ERG", getEreignisString());
                    if (sRet == "")
                    {
                        sRet = doTransfer(myLang.getEintrag("UpdateLiganummer"), "HTM", getHtmString());
                        if (sRet == "")
                        {
                            sRet = doTransfer(myLang.getEintrag("UpdateHeimNr"), "HEIM", getHeimString());
                            if (sRet == "")
                            {
                                sRet = doTransfer(myLang.getEintrag("UpdateGastNr"), "GAST", getGastString());
                                if (sRet == "")
                                {
                                    sRet = doTransfer(myLang.getEintrag("UpdateStatus"), "STATUS", getStatusString());
                                    if (sRet == "")
                                    {
                                        sRet = doTransfer(myLang.getEintrag("UpdateVELTEVIK"), "VELTEVIK", "none");
                                    }
                                }
                            }
                        }
                    }
                }
            } 

            return sRet;
        }
        /// <summary>
        /// Extra-time tick, once per second. The first tick stamps the start and logs VA; each tick
        /// advances myVerlaengerungSek and shows it as m:ss, 65 giving "1:05". At 300 seconds
        /// VerlaengerungStop is raised, the timer stops and VH is logged; at 600 the count resets
        /// to 0, the timer stops and makeOVR runs. The remoted statistics update each tick.
        /// </summary>
        private void doVerlaengerungsTimer(object state)
        {
            if (myVerlaengerungStart == "")
                myVerlaengerungStart = DateTime.Now.ToString();
            // Only a count of 0 logs VA, so resuming after the 300-second stop continues without a
            // second VA, while a start after the reset at 600 logs VA again.
            if( myVerlaengerungSek == 0)
            {
                addRow(0, "Spiel", "VA");
                sendErg();
            }
            myVerlaengerungSek = myVerlaengerungSek + 1;
            int Min = myVerlaengerungSek / 60;
            int iTmp = myVerlaengerungSek - (Min* 60);
            string Sek = iTmp.ToString().Trim();
            if (Sek.Length == 1)
            {
                Sek = "0" + Sek;
            }
            myAnzeige.Rows[0][1] = Min.ToString() + ":" + Sek.ToString();
            myAnzeige.Rows[0][1] = Min.ToString() + ":" + Sek.ToString();
            if (myVerlaengerungSek == 300)
            {
                if (this.VerlaengerungStop != null)
                {
                    this.VerlaengerungStop();
                }
                myVeraengerungsTimerRunning = false;
                addRow(0, "Spiel", "VH");
                sendErg();
            }
            if (myVerlaengerungSek == 600)
            {
                myVerlaengerungSek = 0;
                if (this.VerlaengerungStop != null)
                {
                    this.VerlaengerungStop();
                }
                myVeraengerungsTimerRunning = false;
                makeOVR();
                
            }
            setStatistikdaten(false);
        }
        /// <summary>
        /// Adds diff1 and diff2 to the two numbers of an "a/b" text: "2/1" with +1, 0 gives "3/1".
        /// Without a slash, or with it first, the old text is ignored and the result is
        /// "diff1/diff2", so "" with +1, +1 gives "1/1". A result of "0/0" becomes empty;
        /// non-numeric parts throw.
        /// </summary>
        private string change7m(string old, int diff1, int diff2)
        {
            string ret = "";
            int idx = old.IndexOf("/");
            string str1;
            int i1;
            int i2;

            if (idx > 0)
            {
                str1 = old.Substring(0, idx);
                string str2 = old.Substring(idx + 1);
                i1 = System.Convert.ToInt32(str1);
                i2 = System.Convert.ToInt32(str2);
                i1 = i1 + diff1;
                i2 = i2 + diff2;
                ret = i1.ToString() + "/" + i2.ToString();
            }
            else
            {
                ret = diff1.ToString() + "/" + diff2.ToString();
            }
            if (ret.Trim() == "0/0")
                ret = "";
            return ret;
        }
        /// <summary>
        /// Adds a goal to the player row and to the home total. The total's setter rebuilds the
        /// display score before addSpielstand copies it, so this order is required.
        /// </summary>
        private void HeimTor(int index)
        {
            int i = System.Convert.ToInt32("0" + myHeimMannschaft.Rows[index][4].ToString());
            i++;
            myHeimMannschaft.Rows[index][4] = i.ToString();
            myHeimTore = myHeimTore + 1;
            addSpielstand();
        }
        private void GastTor(int index)
        {
            int i = System.Convert.ToInt32("0" + myGastMannschaft.Rows[index][4].ToString());
            i++;
            myGastMannschaft.Rows[index][4] = i.ToString();
            myGastTore = myGastTore + 1;
            addSpielstand();
        }
        /// <summary>
        /// Takes the last goal-sequence entry back first; only when that succeeds are the player's
        /// goal count (empty instead of 0) and the home total reduced.
        /// </summary>
        private string HeimTorStorno(int index)
        {
            string strMessage = subSpielstand();
            if (strMessage == "")
            {
                int i = System.Convert.ToInt32("0" + myHeimMannschaft.Rows[index][4].ToString());
                i--;
                myHeimMannschaft.Rows[index][4] = keineNull(i);
                myHeimTore = myHeimTore - 1;
            }
            return strMessage;
        }
        /// <summary>
        /// Guest counterpart of HeimTorStorno.
        /// </summary>
        private string GastTorStorno(int index)
        {
            string strMessage = subSpielstand();
            if (strMessage == "")
            {
                int i = System.Convert.ToInt32("0" + myGastMannschaft.Rows[index][4].ToString());
                i--;
                myGastMannschaft.Rows[index][4] = keineNull(i);
                myGastTore = myGastTore - 1;
            }
            return strMessage;
        }

        /// <summary>
        /// Turns 0 into an empty string so zero counts print as blanks; other values keep their
        /// digits, negatives included.
        /// </summary>
        private string keineNull(int Zahl)
        {
            string sRet = Zahl.ToString().Trim();
            if (sRet == "0")
                sRet = "";
            return sRet;
        }
        /// <summary>
        /// Number of CRLF pairs, as stored before multi-line texts in the file.
        /// </summary>
        private int countLf(string inString)
        {
            return countString(inString, "\r\n");
        }
        /// <summary>
        /// Counts occurrences of suchString: one for a match at position 0, then a search from
        /// position 1 that steps one past each hit. For "a\r\nb\r\nc" and CRLF the hits at 1 and 4
        /// give 2. An empty input skips the search.
        /// </summary>
        private int countString(string inString, string suchString)
        {
            int iAnz = inString.StartsWith(suchString) ? 1 : 0;
            int iStart = 1;
            int iPos = 1;
            int iLen = inString.Length;
            if (iLen > 0)
            {
                while (iPos > 0)
                {
                    iPos = inString.IndexOf(suchString, iStart);
                    if (iPos > -1)
                    {
                        iAnz++;
                        iStart = iPos + 1;
                        if (iStart > iLen)
                            iPos = 0;
                    }
                    else
                    {
                        iPos = 0;
                    }
                }
            }
            return iAnz;
        }
        /// <summary>
        /// Caption for a team row: rows 21 to 24 are OA to OD regardless of content, other rows use
        /// the number in column 0. This text builds the who value of events, so verwarnung,
        /// hinausstellung and DISaus find a player's events only while the number stays unchanged.
        /// </summary>
        private string getCmdCaption(int index, string HG)
        {
            string sRet;
            if (HG == "G")
            {
                switch (index)
                {
                    case 21: sRet = "OA"; break;
                    case 22: sRet = "OB"; break;
                    case 23: sRet = "OC"; break;
                    case 24: sRet = "OD"; break;
                    default: sRet = myGastMannschaft.Rows[index][0].ToString(); break;
                }
            }
            else
            {
                switch (index)
                {
                    case 21: sRet = "OA"; break;
                    case 22: sRet = "OB"; break;
                    case 23: sRet = "OC"; break;
                    case 24: sRet = "OD"; break;
                    default: sRet = myHeimMannschaft.Rows[index][0].ToString(); break;
                }
            }
            return sRet;
        }
        /// <summary>
        /// Returns the clock of the last V event of this row and who, right-aligned to six
        /// characters: "12:05" gives " 12:05", none gives six spaces.
        /// </summary>
        private string verwarnung(int index, string HG)
        {
            string sRet = "";
            int i;
            string sWer = HG + " " + getCmdCaption(index, HG);
            if (myEreignisNr > 0)
            {
                for (i = 1; i <= myEreignisNr; i++)
                {
                    if (index == (int)myEreignis.Rows[i][0] && myEreignis.Rows[i][4].ToString() == "V" && myEreignis.Rows[i][3].ToString() == sWer)
                    {
                        sRet = myEreignis.Rows[i][2].ToString();
                    }
                }
            }
            return Rset(sRet, 6);
        }
        /// <summary>
        /// Lists the clocks of the Z2 events of this row: the first after a frame character and
        /// padded to 6, later ones padded to 7. With framing, "5:10" and "18:02" give "|  5:10
        /// 18:02". Rows below 17 are padded or cut to 21 characters, which fits exactly three
        /// entries; other rows keep their first 7 characters. Without events the result is the
        /// frame character plus six spaces.
        /// </summary>
        private string hinausstellung(int index, string HG)
        {
            string inString;
            string sRet = "";
            int i;
            int iLen;
            int iSoll;
            string sWer = HG + " " + getCmdCaption(index, HG);
            if (myEreignisNr > 0)
            {
                for (i = 1; i <= myEreignisNr; i++)
                {
                    if (index == (int)myEreignis.Rows[i][0] && myEreignis.Rows[i][4].ToString() == "Z2" && myEreignis.Rows[i][3].ToString() == sWer)
                    {
                        inString = myEreignis.Rows[i][2].ToString();
                        iLen = inString.Length;
                        if (sRet == "")
                        {
                            iSoll = 6;
                            sRet = txtVstrich;
                        }
                        else
                        {
                            iSoll = 7;
                        }
                        if (iLen < iSoll)
                            inString = RepTxt(iSoll - iLen, " ") + inString;
                        sRet = sRet + inString;
                    }
                }
            }
            if (sRet == "")
                sRet = txtVstrich + "      ";
            if (index < 17)
                return Lset(sRet, 21);
            return Rset(sRet, 7);
        }
        /// <summary>
        /// Text for the last D or A event of this row, eight characters wide: D at "45:10" gives
        /// "D* 45:10", A gives "D+B45:10", none gives eight spaces, which callers trim to empty.
        /// </summary>
        private string DISaus(int index, string HG)
        {
            string sRet = "";
            int i;
            string sWer = HG + " " + getCmdCaption(index, HG);
            if (myEreignisNr > 0)
            {
                for (i = 1; i <= myEreignisNr; i++)
                {
                    if (index == (int)myEreignis.Rows[i][0] && (myEreignis.Rows[i][4].ToString() == "D" | myEreignis.Rows[i][4].ToString() == "A") && myEreignis.Rows[i][3].ToString() == sWer)
                    {
                        if (myEreignis.Rows[i][4].ToString() == "D")
                            sRet = "D*" + Rset(myEreignis.Rows[i][2].ToString(), 6);
                        else
                            sRet = "D+B" + Rset(myEreignis.Rows[i][2].ToString(), 5);
                    }
                }
            }
            return Rset(sRet, 8);
        }
        /// <summary>
        /// One report line for a guest official: caption and name in 31 characters, a 44-character
        /// field (row 21 a confirmation note, row 24 the row-21 name after the MV signature label),
        /// then penalties, disqualification, warning and two goal-sequence cells, which are blank
        /// from row 46 on.
        /// </summary>
        private string OffiziellerZeileGast(int index, int tindex)
        {
            string inString = Lset(myGastMannschaft.Rows[index][0] + txtVstrich + myGastMannschaft.Rows[index][1], 25 + fill) + txtVstrich;
            StringBuilder sb = new StringBuilder();
            switch (index)
            {
                case 21:
                    inString = inString + RepTxtHstrich(5) + "Für die Richtigkeit der Eintragung" + RepTxtHstrich(5);
                    break;
                case 24:
                    inString = inString + "Unterschrift MV: " + Rset(myGastMannschaft.Rows[21][1].ToString(), 27);
                    break;
                default:
                    inString = inString + RepTxt(44, " ");
                    break;
            }
            sb.Append(sollLeer);
            sb.Append(txtVstrich);
            sb.Append(Lset(inString, 70 + fill));
            sb.Append(hinausstellung(index, "G"));
            sb.Append(txtVstrich);
            sb.Append(DISaus(index, "G"));
            sb.Append(txtVstrich);
            sb.Append(verwarnung(index, "G"));
            sb.Append(txtVstrich);
            if (tindex < 46)
            {
                sb.Append(myTorfolge.Rows[tindex][0]);
                sb.Append(txtVstrich);
                sb.Append(myTorfolge.Rows[tindex][1]);
            }
            else
            {
                sb.Append("     ");
                sb.Append(txtVstrich);
                sb.Append("     ");
            }
            sb.Append(txtVstrich);
            return sb.ToString();
        }
        /// <summary>
        /// One report line for a guest player. Active rows (Aktiv text true or aktiv, any case)
        /// print number, name, birth date, pass number, goals, the seven-metre text and the penalty
        /// columns; inactive rows print blanks of the same widths so the frame stays aligned.
        /// Goal-sequence cells from row 47 on print the empty marker.
        /// </summary>
        private string SpielerZeileGast(int index, int tindex)
        {
            int iLen;
            string inString = myGastMannschaft.Rows[index][0].ToString();
            if (inString.Length < 2)
                inString = " " + inString;
            StringBuilder sb = new StringBuilder();
            sb.Append(sollLeer);
            sb.Append(txtVstrich);
            if (myGastMannschaft.Rows[index]["Aktiv"].ToString().ToLower() == "aktiv" || myGastMannschaft.Rows[index]["Aktiv"].ToString().ToLower() == "true")
            {
                sb.Append(Lset(inString + txtVstrich + myGastMannschaft.Rows[index][1], 25 + fill));
                sb.Append(txtVstrich);
                sb.Append(Rset(myGastMannschaft.Rows[index][2].ToString(), 8));
                sb.Append(txtVstrich);
                sb.Append(Rset(myGastMannschaft.Rows[index][3].ToString(), 10));
                sb.Append(txtVstrich);
                if (myGastMannschaft.Rows[index][4].ToString() != "")
                    inString = Rset(myGastMannschaft.Rows[index][4].ToString(), 3);
                else
                    inString = "   ";
                sb.Append(inString);
                sb.Append(" ");
                // A seven-metre text shorter than five characters gets the frame character and
                // padding to four: "3/2" gives "| 3/2".
                inString = myGastMannschaft.Rows[index][5].ToString();
                iLen = inString.Length;
                if (iLen < 5)
                    inString = txtVstrich + RepTxt(4 - iLen, " ") + inString;
                sb.Append(inString);
                sb.Append(" ");
                sb.Append(hinausstellung(index, "G"));
                sb.Append(txtVstrich);
                sb.Append(DISaus(index, "G"));
                sb.Append(txtVstrich);
                sb.Append(verwarnung(index, "G"));
                sb.Append(txtVstrich);
                if (tindex < 47)
                {
                    sb.Append(myTorfolge.Rows[tindex][0]);
                    sb.Append(txtVstrich);
                    sb.Append(myTorfolge.Rows[tindex][1]);
                }
                else
                {
                    sb.Append("  :  ");
                    sb.Append(txtVstrich);
                    sb.Append("  :  ");
                }
                sb.Append(txtVstrich);
            }
            else
            {
                sb.Append(Lset("  " + txtVstrich, 25 + fill));
                sb.Append(txtVstrich);
                sb.Append(Rset("", 8));
                sb.Append(txtVstrich);
                sb.Append(Rset("", 10));
                sb.Append(txtVstrich);
                sb.Append("    ");
                sb.Append(txtVstrich);
                sb.Append("     ");
                sb.Append(txtVstrich);
                sb.Append("                    ");
                sb.Append(txtVstrich);
                sb.Append("        ");
                sb.Append(txtVstrich);
                sb.Append("      ");
                sb.Append(txtVstrich);
                if (tindex < 47)
                {
                    sb.Append(myTorfolge.Rows[tindex][0]);
                    sb.Append(txtVstrich);
                    sb.Append(myTorfolge.Rows[tindex][1]);
                }
                else
                {
                    sb.Append("  :  ");
                    sb.Append(txtVstrich);
                    sb.Append("  :  ");
                }
                sb.Append(txtVstrich);
            }
            return sb.ToString();
        }
        /// <summary>
        /// Home counterpart of OffiziellerZeileGast; home lines use goal-sequence rows up to 23,
        /// and this method prints those cells directly.
        /// </summary>
        private string OffiziellerZeileHeim(int index, int tindex)
        {
            string inString = Lset(myHeimMannschaft.Rows[index][0] + txtVstrich + myHeimMannschaft.Rows[index][1], 25 + fill) + txtVstrich;
            StringBuilder sb = new StringBuilder();
            switch (index)
            {
                case 21:
                    inString = inString + RepTxtHstrich(5) + "Für die Richtigkeit der Eintragung" + RepTxtHstrich(5);
                    break;
                case 24:
                    inString = inString + "Unterschrift MV: " + Rset(myHeimMannschaft.Rows[21][1].ToString(), 27);
                    break;
                default:
                    inString = inString + RepTxt(44, " ");
                    break;
            }
            sb.Append(sollLeer);
            sb.Append(txtVstrich);
            sb.Append(Lset(inString, 70 + fill));
            sb.Append(hinausstellung(index, "H"));
            sb.Append(txtVstrich);
            sb.Append(DISaus(index, "H"));
            sb.Append(txtVstrich);
            sb.Append(verwarnung(index, "H"));
            sb.Append(txtVstrich);
            sb.Append(myTorfolge.Rows[tindex][0]);
            sb.Append(txtVstrich);
            sb.Append(myTorfolge.Rows[tindex][1]);
            sb.Append(txtVstrich);
            return sb.ToString();
        }
        /// <summary>
        /// Home counterpart of SpielerZeileGast; the goal-sequence cells are appended after the
        /// if/else for active and inactive rows alike.
        /// </summary>
        private string SpielerZeileHeim(int index, int tindex)
        {
            int iLen;
            string inString = myHeimMannschaft.Rows[index][0].ToString();
            if (inString.Length < 2)
                inString = " " + inString;
            StringBuilder sb = new StringBuilder();
            sb.Append(sollLeer);
            sb.Append(txtVstrich);
            if (myHeimMannschaft.Rows[index]["Aktiv"].ToString().ToLower() == "aktiv" || myHeimMannschaft.Rows[index]["Aktiv"].ToString().ToLower() == "true")
            {
                sb.Append(Lset(inString + txtVstrich + myHeimMannschaft.Rows[index][1], 25 + fill));
                sb.Append(txtVstrich);
                sb.Append(Rset(myHeimMannschaft.Rows[index][2].ToString(), 8));
                sb.Append(txtVstrich);
                sb.Append(Rset(myHeimMannschaft.Rows[index][3].ToString(), 10));
                sb.Append(txtVstrich);
                if (myHeimMannschaft.Rows[index][4].ToString() != "")
                    inString = Rset(myHeimMannschaft.Rows[index][4].ToString(), 3);
                else
                    inString = "   ";
                sb.Append(inString);
                sb.Append(" ");
                inString = myHeimMannschaft.Rows[index][5].ToString();
                iLen = inString.Length;
                if (iLen < 5)
                    inString = txtVstrich + RepTxt(4 - iLen, " ") + inString;
                sb.Append(inString);
                sb.Append(" ");
                sb.Append(hinausstellung(index, "H"));
                sb.Append(txtVstrich);
                sb.Append(DISaus(index, "H"));
                sb.Append(txtVstrich);
                sb.Append(verwarnung(index, "H"));
            }
            else
            {
                sb.Append(Lset("  " + txtVstrich, 25 + fill));
                sb.Append(txtVstrich);
                sb.Append(Rset("", 8));
                sb.Append(txtVstrich);
                sb.Append(Rset("", 10));
                sb.Append(txtVstrich);
                sb.Append("    ");
                sb.Append(txtVstrich);
                sb.Append("     ");
                sb.Append(txtVstrich);
                sb.Append("                    ");
                sb.Append(txtVstrich);
                sb.Append("        ");
                sb.Append(txtVstrich);
                sb.Append("      ");
            }
            sb.Append(txtVstrich);
            sb.Append(myTorfolge.Rows[tindex][0]);
            sb.Append(txtVstrich);
            sb.Append(myTorfolge.Rows[tindex][1]);
            sb.Append(txtVstrich);
            return sb.ToString();
        }
        /// <summary>
        /// Left-aligns to exactly anz characters: "abc" with 5 gives "abc  ", "abcdef" with 3 gives
        /// "abc".
        /// </summary>
        private string Lset(string inString, int anz)
        {
            string sRet;
            if (inString.Length >= anz)
                sRet = inString.Substring(0, anz);
            else
                sRet = inString.PadRight(anz);
            return sRet;
        }
        /// <summary>
        /// Right-aligns to anz characters by padding on the left; longer text keeps its first anz
        /// characters: "45" with 4 gives "  45", "abcdef" with 3 gives "abc".
        /// </summary>
        private string Rset(string inString, int anz)
        {
            string sRet;
            if (inString.Length >= anz)
                sRet = inString.Substring(0, anz);
            else
                sRet = inString.PadLeft(anz);
            return sRet;
        }
        /// <summary>
        /// Uses the current horizontal frame character, a space until getSpielBerichtText sets a
        /// frame.
        /// </summary>
        private string RepTxtHstrich(int anz)
        {
            return RepTxt(anz, txtHstrich);
        }
        /// <summary>
        /// Repeats txt anz times; zero or a negative count gives an empty string, which absorbs
        /// negative gap widths in the report.
        /// </summary>
        private string RepTxt(int anz, string txt)
        {
            int i;
            StringBuilder sb = new StringBuilder();
            if (anz > 0)
            {
                for (i = 1; i <= anz; i++)
                {
                    sb.Append(txt);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Clock tick on a thread-pool thread, once per second while running. It recomputes game
        /// seconds from the start seconds plus wall time since myStartNow, counts possession, and
        /// caps the clock at the half-time limit in the first half or the end limit in the second.
        /// Reaching a limit records the pause start or, at the end, end time, final score and
        /// closing dialog, then stops the clock. Each tick updates statistics and raises
        /// HalbzeitEnde.
        /// </summary>
        private void doTimer(object state)
        {
            int secs = 0;
            bool Halbzeit = false;
            if (myTimerRunning == true)
            {
                try
                {
                    DateTime startTime = System.Convert.ToDateTime(myStartNow);
                    // Both times pass through DateTime text, so the difference is in whole
                    // seconds.
                    TimeSpan ts = System.Convert.ToDateTime(DateTime.Now.ToString()) - startTime;
                    secs = myStartSpielsekunden + (int)ts.TotalSeconds;

                    // Possession grows by one per tick, not by elapsed seconds.
                    if (myBallbesitz == "H")
                        myBallbesitzHeimSekunden += 1;
                    else if (myBallbesitz == "G")
                        myBallbesitzGastSekunden += 1;

                    berechneBallbesitz();

                    string time = System.DateTime.Now.ToLongTimeString();

                    // "  :  " in row 46 column 0 means first half. With 30-minute halves, start
                    // seconds 1790 and 15 seconds elapsed give 1805, capped to 1800 with status
                    // HAL.
                    if (myTorfolge.Rows[46][0].ToString() == "  :  ")
                    {

                        if (secs >= myHalbzeitSpielsekunden)
                        {
                            secs = myHalbzeitSpielsekunden;
                            myStatus = "HAL";
                            Halbzeit = true;
                        }
                    }
                    else
                    {
                        if (secs >= mySpielEndeSpielsekunden)
                        {
                            secs = mySpielEndeSpielsekunden;
                            Halbzeit = true;
                        }
                    }
                    if (Halbzeit)
                    {

                        if (myTorfolge.Rows[46][0].ToString() == "  :  ")
                        {
                            if (myPauseVon == "        ")
                            {
                                myPauseVon = time;
                            }
                        }
                        else
                        {
                            // The final score is written before makeOVR, whose dialogs block this
                            // thread; ticks arriving meanwhile find the final score set and skip
                            // this block.
                            if (secs == mySpielEndeSpielsekunden && myTorfolge.Rows[46][1].ToString() == "  :  ")
                            {
                                myEndeUm = time;
                                myTorfolge.Rows[46][1] = myAnzeige.Rows[0][0].ToString();
                                makeOVR();
                            }
                        }
                        if (myAnzeigeSpielsekunden != secs)
                        {
                            myAnzeigeSpielsekunden = secs;

                        }
                        // A running clock is stopped through StartStopClick so begin, pause and
                        // status handling stay in one place.
                        if (myAnzeige.Rows[0][2].ToString() != myLang.getEintrag("StartButton") & myAnzeige.Rows[0][2].ToString() != myLang.getEintrag("SchliessenButton"))
                        {
                            StartStopClick();
                        }
                        // At the end the caption becomes the closing text, after which the timeout
                        // and penalty methods no longer call StartStopClick.
                        if (secs == mySpielEndeSpielsekunden)
                        {
                            if (myAnzeige.Rows[0][2].ToString() != myLang.getEintrag("SchliessenButton"))
                            {
                                myAnzeige.Rows[0][2] = myLang.getEintrag("SchliessenButton");
                            }
                        }

                    }
                    else
                    {
                        if (myAnzeigeSpielsekunden != secs)
                        {
                            myAnzeigeSpielsekunden = secs;
                        }
                    }
                }
                catch
                {
                    // A failure, such as an unparsable myStartNow, is swallowed and the clock does
                    // not advance on this tick.
                    secs = 0;
                }
            }
            // Runs on every tick, whether the clock runs or not.
            setStatistikdaten(false);
            try
            {
                if (this.HalbzeitEnde != null)
                    HalbzeitEnde();
            }
            catch { }
        }
        /// <summary>
        /// Copies clock, score and last event into the remoted timer, and with bkomplett also
        /// league, club names and the active numbered players. The clock is the regular display
        /// seconds until extra time has started, then the extra-time seconds. Players are rows 1 to
        /// Count − 5 (1 to 20 for 25 rows) whose column 0 parses as a short and whose Aktiv text is
        /// true or aktiv.
        /// </summary>
        public void setStatistikdaten(bool bkomplett)
        {
            if (mySportArt.ToLower() == "handball")
            {
                if (rm_Timer != null)
                {
                    if (myVerlaengerungStart == "")
                        rm_Timer.setTime(myAnzeigeSpielsekunden.ToString());
                    else
                        rm_Timer.setTime(myVerlaengerungSek.ToString());
                    rm_Timer.sSpielstand = myAnzeige.Rows[0][0].ToString();
                    rm_Timer.sLastEreignis = myAnzeige.Rows[0][6].ToString();
                    if (bkomplett)
                    {
                        rm_Timer.sLigaName = myLigaName;
                        rm_Timer.sLiga = myLigaNr;
                        rm_Timer.sHeim = myHeimMannschaft.Rows[0][1].ToString();
                        rm_Timer.sGast = myGastMannschaft.Rows[0][1].ToString();
                        rm_Timer.HeimSpieler.Clear();
                        rm_Timer.GastSpieler.Clear();
                        short iNr = 0;
                        DataTable dtSpieler = myHeimMannschaft.Clone();
                        for (int i = 1; i < myHeimMannschaft.Rows.Count - 4; i++)
                        {
                            iNr = 0;
                            if (short.TryParse(myHeimMannschaft.Rows[i][0].ToString(), out iNr))
                            {
                                if (myHeimMannschaft.Rows[i][9].ToString().Trim().ToUpper() == "AKTIV" || myHeimMannschaft.Rows[i][9].ToString().Trim().ToUpper() == "TRUE")
                                {
                                    dtSpieler.Rows.Add(myHeimMannschaft.Rows[i].ItemArray);
                                    // The list is replaced by a fresh copy after each added
                                    // player; when no player qualifies, the cleared list stays.
                                    rm_Timer.HeimSpieler = dtSpieler.Copy();
                                }
                            }
                        }
                        dtSpieler.Clear();
                        dtSpieler = myGastMannschaft.Clone();
                        for (int i = 1; i < myGastMannschaft.Rows.Count - 4; i++)
                        {
                            iNr = 0;
                            if (short.TryParse(myGastMannschaft.Rows[i][0].ToString(), out iNr))
                            {
                                if (myGastMannschaft.Rows[i][9].ToString().Trim().ToUpper() == "AKTIV" || myGastMannschaft.Rows[i][9].ToString().Trim().ToUpper() == "TRUE")
                                {
                                    dtSpieler.Rows.Add(myGastMannschaft.Rows[i].ItemArray);
                                    rm_Timer.GastSpieler = dtSpieler.Copy();
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Setting true starts ticks at once and then every second, false disables them; other
        /// methods read it to know whether the clock runs.
        /// </summary>
        public bool myTimerRunning
        {
            get
            {
                return myTimerRunningP;
            }
            set
            {
                myTimerRunningP = value;
				if (myTimerRunningP)
				{
                    myTimer.Change(0, 1000);
				}
				else
				{
                    myTimer.Change(-1, -1);
				}
            }
        }
        /// <summary>
        /// Same switch for the extra-time timer.
        /// </summary>
        public bool myVeraengerungsTimerRunning
        {
            get
            {
                return myVerlaengerungsTimerRunningP;
            }
            set
            {
                myVerlaengerungsTimerRunningP = value;
                if (myVerlaengerungsTimerRunningP)
                {
                    myVerlaengerungsTimer.Change(0, 1000);
                }
                else
                {
                    myVerlaengerungsTimer.Change(-1, -1);
                }
            }
        }
        /// <summary>
        /// Switches sending on or off; the send methods check the backing field. Setting it resets
        /// myOnlineStatus to OK or ERROR and the display label to the active or off text.
        /// </summary>
        public bool OnlineState
        {
			get
			{
				return OnlineStateP;
			}
			set
			{
				OnlineStateP = value;
                myOnlineStatus = OnlineStatus.ERROR;
                string label4 = myLang.getEintrag("OnlineOffLabel");
                if (OnlineStateP)
                {
                    myOnlineStatus = OnlineStatus.OK;
                    label4 = myLang.getEintrag("OnlineAktivLabel");
                }
                if (myAnzeige.Rows[0][5].ToString() != label4)
                {
                    myAnzeige.Rows[0][5] = label4;
                }

            }
        }
        /// <summary>
        /// Half length in minutes; setting it derives the limits: 30 gives 1800 and 3600 seconds,
        /// 25 gives 1500 and 3000.
        /// </summary>
        public int myHalb
        {
            get
            {
                return myHalbP;

            }
            set
            {
                myHalbP = value;
                myHalbzeitSpielsekunden = myHalbP * 60;
                mySpielEndeSpielsekunden = myHalbP * 60 * 2;
            }
        }
        /// <summary>
        /// Each timeout slot setter mirrors the trimmed value into its team's display column, so
        /// the display shows the slot written last and clearing a slot shows an empty text.
        /// </summary>
        public string myHeimAuszeit1
        {
            get
            {
                return myHeimAuszeit1p;
            }
            set
            {
                myHeimAuszeit1p = value;
                myAnzeige.Rows[0][3] = myHeimAuszeit1p.Trim();
            }
        }
        public string myHeimAuszeit2
        {
            get
            {
                return myHeimAuszeit2p;
            }
            set
            {
                myHeimAuszeit2p = value;
                myAnzeige.Rows[0][3] = myHeimAuszeit2p.Trim();
            }
        }
        public string myHeimAuszeit3
        {
            get
            {
                return myHeimAuszeit3p;
            }
            set
            {
                myHeimAuszeit3p = value;
                myAnzeige.Rows[0][3] = myHeimAuszeit3p.Trim();
            }
        }
        public string myGastAuszeit1
        {
            get
            {
                return myGastAuszeit1p;
            }
            set
            {
                myGastAuszeit1p = value;
                myAnzeige.Rows[0][4] = myGastAuszeit1p.Trim();
            }
        }
        public string myGastAuszeit2
        {
            get
            {
                return myGastAuszeit2p;
            }
            set
            {
                myGastAuszeit2p = value;
                myAnzeige.Rows[0][4] = myGastAuszeit2p.Trim();
            }
        }
        public string myGastAuszeit3
        {
            get
            {
                return myGastAuszeit3p;
            }
            set
            {
                myGastAuszeit3p = value;
                myAnzeige.Rows[0][4] = myGastAuszeit3p.Trim();
            }
        }
        /// <summary>
        /// Setting either total rebuilds the display score with the home total right-aligned and
        /// the guest total left-aligned in two characters: 3 and 2 give " 3:2 ", 12 and 10 give
        /// "12:10".
        /// </summary>
        public int myHeimTore
        {
            get
            {
                return myHeimToreP;
            }
            set
            {
                myHeimToreP = value;
                myAnzeige.Rows[0][0] = myHeimTore.ToString().PadLeft(2) + ":" + myGastTore.ToString().PadRight(2);
            }
        }
        public int myGastTore
        {
            get
            {
                return myGastToreP;
            }
            set
            {
                myGastToreP = value;
                myAnzeige.Rows[0][0] = myHeimTore.ToString().PadLeft(2) + ":" + myGastTore.ToString().PadRight(2);
            }
        }
        /// <summary>
        /// Setting it formats the display clock as minutes:seconds, 754 giving "12:34" and 65
        /// giving "1:05", and raises UpdateGui on the setting thread.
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
                int i3 = myAnzeigeSpielsekundenP / 60;
                int iTmp = (myAnzeigeSpielsekundenP - i3 * 60);
                string Sekunden = iTmp.ToString().Trim();
                if (Sekunden.Length == 1)
                {
                    Sekunden = "0" + Sekunden;
                }
                myAnzeige.Rows[0][1] = i3.ToString() + ":" + Sekunden;
                if (this.UpdateGui != null)
                {
                    this.UpdateGui(this, null);
                }
            }
        }
        private int myStartSpielsekunden
        {
            get
            {
                return myStartSpielsekundenP;
            }
            set
            {
                myStartSpielsekundenP = value;
            }
        }
        

        /// <summary>
        /// Makes a row the current keeper of H or G. With bMitEreignis a TW event is logged with Nr
        /// = index + 1 and who = team and shirt number, e.g. "H 12"; StornoClick subtracts the 1
        /// again. Label, file and server are updated either way.
        /// </summary>
        public void setTorwart(string sHG, string sTrikotNr, int index, bool bMitEreignis)
        {
            if(bMitEreignis)
                addRow(index + 1, sHG + " " + sTrikotNr, "TW");

            if (sHG == "H")
                myAktiverTWHeimIndex = index;
            if (sHG == "G")
                myAktiverTWGastIndex = index;

            myAnzeige.Rows[0]["LetztesEreignis"] = getLetztesEreignis();
            writeToFile();
            sendErg();
            makeEreignisseWennNoetig();
        }

        /// <summary>
        /// Switches possession to H or G; doTimer credits seconds to that side from the next tick.
        /// With bMitEreignis a BB event is logged and saved. Exceptions are returned as text
        /// prefixed with "Fehler: ".
        /// </summary>
        public string setBallbesitz(string sHG, bool bMitEreignis)
        {
            string ret = "";
            try
            {
                myBallbesitz = sHG;
                if (bMitEreignis)
                {
                    this.addRow(0, sHG, "BB");
                    myAnzeige.Rows[0]["LetztesEreignis"] = getLetztesEreignis();
                    writeToFile();
                    this.sendErg();
                    this.makeEreignisseWennNoetig();
                }
            }
            catch (Exception e)
            {
                ret = "Fehler: " + e.Message;
            }
            return ret;
        }
        public string getBallbesitz()
        {
            return myBallbesitz;
        }

        /// <summary>
        /// Each side's share is its seconds over the total times 100, shown rounded with two
        /// digits: 90 and 30 give "75%/25%". A side with no seconds shows 00, so before any
        /// possession the text is "00%/00%".
        /// </summary>
        private void berechneBallbesitz() 
        {
            double ret1 = 50;
            double ret2 = 50;
            if (Convert.ToInt32(myBallbesitzHeimSekunden) > 0)
                ret1 = 100.0 / (Convert.ToInt32(myBallbesitzHeimSekunden) + Convert.ToInt32(myBallbesitzGastSekunden)) * Convert.ToInt32(myBallbesitzHeimSekunden);
            else
                ret1 = 0;
            if (Convert.ToInt32(myBallbesitzGastSekunden) > 0)
                ret2 = 100.0 / (Convert.ToInt32(myBallbesitzHeimSekunden) + Convert.ToInt32(myBallbesitzGastSekunden)) * Convert.ToInt32(myBallbesitzGastSekunden);
            else
                ret2 = 0;
            myAnzeige.Rows[0]["Ballbesitz"] = ret1.ToString("00") + "%/" + ret2.ToString("00") + "%";
        }

        /// <summary>
        /// Closing dialog for the end of play. Yes to further changes marks them pending and
        /// returns; later actions call back. Otherwise a draw with extra time configured logs
        /// extra-time events instead of closing: VF before extra time, or VE once and, on request,
        /// 7F after it. Without a draw, online use asks whether to submit and then sets OVR and
        /// sends status and result; offline it asks whether to set OVR locally.
        /// </summary>
        public void makeOVR()
        {
            if (MessageBox.Show("Möchten Sie noch Änderungen vornehmen?", "Noch Änderungen machen?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                bNochEreignisseNachtragen = true;
                return;
            }
            else
                bNochEreignisseNachtragen = false;


            if ((myMitVerlaengerung  && myGastTore == myHeimTore))
            {

                if (myVerlaengerungStart != "")
                {
                    if (myVerlaengerungEnde == "")
                    {
                        // The extra-time end is stamped and logged once, on the first call after
                        // extra time started.
                        myVerlaengerungEnde = DateTime.Now.ToString();
                        addRow(0, "Spiel", "VE");
                    }
                    if (mySiebenmeter == false)
                    {
                        if (MessageBox.Show("Findet ein 7.Meter werfen statt?", "7.Meter werfen?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                        {
                            mySiebenmeter = true;
                            addRow(0, "Spiel", "7F");
                        }
                    }
                }
                else
                {
                    addRow(0, "Spiel", "VF");
                }

                // Only events are sent here; the status stays unchanged.
                sendErg();

                return;
            }


            if (OnlineStateP)
            {
                if (MessageBox.Show(myLang.getEintrag("InfoErgebnisEintragen"), myLang.getEintrag("InfoErgebnisEintragenTitle"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    // These calls run on the current thread, unlike the threaded send methods, so
                    // makeOVR returns only after both transfers.
                    myStatus = "OVR";
                    callSendStatus();
                    callSendSISerg();
                }
                else
                {
                    MessageBox.Show(myLang.getEintrag("InfoErgebnisNachtragen"));
                }
            }
            else
            {
                if (MessageBox.Show("Möchten Sie das Spiel auf vorbei (OVR) setzen? Das Spiel ist damit noch nicht versiegelt!", "Spiel auf OVR setzen?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    myStatus = "OVR";
                }
            }


        }
	}
}
