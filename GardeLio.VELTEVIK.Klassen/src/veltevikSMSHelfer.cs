/*
 * Reads mails from a POP3 box and treats their bodies as SMS commands, then answers them. A body
 * starting with A either stores a five-character entry through verarbeiteGewinnspiel or asks for a
 * table: the code in it becomes a 39-character Liga ID, the results page for that ID is fetched,
 * and the ranking and recent games go back by SMS. A body starting with B writes a match result
 * into CLIENTSPIELE. Short codes are decoded locally by expandLiga, using base-N arithmetic over
 * myCodeString and a pruefKey checksum, or looked up in a table when they start with "*". Replies
 * leave through an HTTP gateway via getHtml, and AdminMail writes each step as a mail file into a
 * pickup folder. checkSMSMails and verarbeiteSMSMails each fetch their own DTnewMails, and neither
 * has to be called before the other.
 */
namespace GardeLio.VELTEVIK.Klassen
{   
    using System;
    using System.Text;
    using System.Web.Services.Protocols;
    using System.Runtime.CompilerServices;
    using System.CodeDom.Compiler;
    using System.Web.Services;
    using System.Web;
    using System.Net;
    using System.Data.SqlClient;
    using System.IO;

    #region SMS

    /// <summary>
    /// Keeps no state between mails apart from the configuration read at construction and the last
    /// DTnewMails fetched. Each processing call opens its own database connections and web
    /// requests.
    /// </summary>
    public class veltevikSMSHelfer
    {
        /// <summary>
        /// Replaced on every checkSMSMails or verarbeiteSMSMails call. Its rows are read by index
        /// through the ReturnPath, Body and Subject columns.
        /// </summary>
        private DTnewMails myMails;
        /// <summary>
        /// Digit alphabet for deCode and pruefKey. A character's position in this string is its
        /// digit value, and the string's length is both the radix and the checksum modulus.
        /// Reordering or changing it makes every existing code decode differently and fail its
        /// checksum.
        /// </summary>
        private string myCodeString = "adgkjspy78f2mvz39h0?neo6t4urb5xqi1l!wc";

        /// <summary>
        /// Mailbox settings come from the appSettings keys SMSPop3Server, SMSPop3User and
        /// SMSPop3Passwort, read once per instance when the fields initialise. A missing key falls
        /// back to the built-in value.
        /// </summary>
        private string sPOP3Server = System.Configuration.ConfigurationManager.AppSettings["SMSPop3Server"] ?? "mail.company.example";
        private string sPOP3User = System.Configuration.ConfigurationManager.AppSettings["SMSPop3User"] ?? "sms@company.example";
        private string sPOP3Pass = System.Configuration.ConfigurationManager.AppSettings["SMSPop3Passwort"] ?? "<POP3_PASSWORD>";

        public veltevikSMSHelfer()
        {
        }

        /// <summary>
        /// Reports whether the mailbox holds any mail at all. It builds a DTnewMails with the last
        /// argument false and checks for at least one row. The answer holds only for that moment,
        /// because verarbeiteSMSMails fetches again on its own.
        /// </summary>
        public bool checkSMSMails()
        {
            bool bRv = false;

            myMails = new DTnewMails(sPOP3Server, sPOP3User, sPOP3Pass,false);

            if (myMails.Rows.Count > 0)
            {	
                bRv = true;
                doLog("mails vorhanden!");
            }
            else
            {
                doLog("keine mails vorhanden!");
            }
            return bRv;
        }

        public string verarbeiteSMSMails()
        {
            string sRv = "";
            string smsReturnPath;
            string smsBody;
            string smsSubject;

            doLog("verarbeite mail");

            // Fetches the mails again, this time with the last argument true. Each mail is then
            // dispatched by its sender and by the first letter of its body.
            myMails = new DTnewMails(sPOP3Server, sPOP3User, sPOP3Pass, true);

            for (int imail = 0; imail < myMails.Rows.Count; imail++)
            {
                // Angle brackets are stripped so that a bracketed return path compares equal to
                // the bare sender address tested below.
                smsReturnPath = myMails.Rows[imail]["ReturnPath"].ToString().Replace(">", "").Replace("<", "");
                smsBody = myMails.Rows[imail]["Body"].ToString();
                // The subject is passed on as the reply number (sAntwortNummer) that answers are
                // sent to.
                smsSubject = myMails.Rows[imail]["Subject"].ToString();

                // Only mail from this one fixed sender is handled as a command. Any other sender
                // goes to the last branch, which only forwards the mail to the admins.
                if (smsReturnPath == "robots@company.example")
                {
                    // The letter is matched without regard to case, and Substring(1) removes it,
                    // so the rest of the body is the command text. Bodies starting with any other
                    // letter are skipped and produce no mail.
                    if (smsBody.ToUpper().StartsWith("A"))
                    {  //abfrage tabelle
                        // A payload of exactly five characters after the A goes to
                        // verarbeiteGewinnspiel; any other length, including an empty one, is a
                        // table request. For example, the body "A12345" gives the payload "12345".
                        if (smsBody.Substring(1).Length == 5)
                        {
                            // Each info mail sits in an empty catch, so failing to write it cannot
                            // stop the processing that follows.
                            try
                            {
                                AdminMail((smsBody.Substring(1) + ";" + smsSubject), "SMSInfo Gewinnspiel", imail);

                            }
                            catch
                            {
                            }
                            // Database errors from the insert are caught here and only logged, so
                            // the loop carries on with the next mail.
                            try
                            {
                                verarbeiteGewinnspiel(smsBody.Substring(1), smsSubject);
                            }
                            catch (System.Exception ex)
                            {
                                doLog(ex.ToString());
                            }
                        }//end if
                        else
                        {
                            try
                            {
                                AdminMail((smsBody.Substring(1) + ";" + smsSubject), "SMSInfo Tabellenabruf", imail);

                            }
                            catch
                            {
                            }
                            // No try is needed here, since verarbeiteMailA catches its own
                            // exceptions and returns them as text; that text is discarded at this
                            // point.
                            verarbeiteMailA(smsBody.Substring(1), smsSubject);
                        }
                    }//end if
                    else if (smsBody.ToUpper().StartsWith("B"))
                    {   //ergebniseingabe eines spiels
                        try
                        {
                            AdminMail((smsBody.Substring(1) + ";" + smsSubject), "SMSInfo Ergebniseingabe", imail);

                        }
                        catch
                        {
                        }
                        // The status text from verarbeiteMailB is mailed to the admins. The id is
                        // used only as a file-name suffix and here is the current second plus
                        // millisecond (0 to 1058), not imail.
                        AdminMail(verarbeiteMailB(smsBody.Substring(1), smsSubject), "SMS Meldung", System.DateTime.Now.Second + System.DateTime.Now.Millisecond);
                    }//end if
                }//end if
                else
                {   //evt. mail ist spam, richtige mail vom robot erwarten
                    try
                    {
                        // The sender and body are forwarded with "SPAM" in the subject, and
                        // nothing else is done with the mail.
                        AdminMail("von:" + smsReturnPath + "\r\n\r\n" + smsBody, "SMSInfo SPAM: " + smsSubject, imail);

                    }
                    catch
                    {
                    }
                }

            }//end for

            return sRv;
        }

        /// <summary>
        /// Stores one row: the current time as text in the local culture's format, the reply number
        /// taken from the subject, and the five-character code. A null code or number is stored as
        /// an empty string. Exceptions, for example from Open, propagate to the caller's catch.
        /// </summary>
        private void verarbeiteGewinnspiel(string sCode, string sAntwortNummer)
        {
            SqlConnection conn;
            SqlCommand cmd;

            conn = new SqlConnection(veltevikSQLServer.Verbindung("Data Source=SQLSERVER-A\\MSROBOTS;user id=sa;password=<DB_PASSWORD>;initial catalog=SMS"));
            // The values are passed as parameters, not concatenated into the SQL text.
            cmd = new SqlCommand("INSERT INTO tSMSantworten (datum, telefonnummer, smstext) VALUES (@datum, @telefonnummer, @smstext)", conn);
            cmd.Parameters.AddWithValue("@datum", DateTime.Now.ToString());
            cmd.Parameters.AddWithValue("@telefonnummer", sAntwortNummer ?? "");
            cmd.Parameters.AddWithValue("@smstext", sCode ?? "");
            conn.Open();
            cmd.ExecuteNonQuery();
            conn.Close();
        }

        /// <summary>
        /// Answers a table request. The payload must read "veltevik &lt;code&gt; ...", and the code
        /// must resolve to a 39-character Liga ID ending in "000". The results page for that ID is
        /// then fetched, and up to two SMS go to the reply number: one with the ranking and one
        /// with the latest games. Returns a status starting with "OK" or "FEHLER: ", or the text of
        /// an exception, and also passes it to doLog.
        /// </summary>
        private string verarbeiteMailA(string sCode, string sAntwortNummer)
        {	/* A und dann die Ligageheimzahl
             * SMS -> Eingangspostfach
             * Empfang von 
             * CODE veltevik 
             * Parameter1 smsCode = hsvregionBereichZentralNord1P16
             * SMS <- Ausgangspostfach
            */

            string sRv = "";

            // Lower-cases the text, then turns colons, dots, semicolons, commas, tabs and the
            // quoted-printable space "=20" into plain spaces. As a result "Veltevik:abc" and
            // "veltevik abc" parse the same way.
            string sTmpRv = sCode.ToLower().Trim().Replace(":", " ").Replace(".", " ").Replace(";", " ").Replace(",", " ").Replace("=20", " ").Replace("\t", " ").Trim();

            System.TimeSpan dTS;
            string smsCode = "";
            string sTmpHead = "";
            string sTmpLine = "";
            string sTmpSpiel1 = "";
            string sTmpSpiel2 = "";
            string sTmpSpiel3 = "";
            string sTmpSpiel4 = "";
            string sTmpPunkt1 = "";
            string sTmpXML = "";
            string sTmpTerminB = "";
            int iTmpI1 = 0;
            int iTmpI2 = 0;
            int iTmpI3 = 0;
            int iTmpI5 = 0;
            int iStyle = 1;


            //SMS[veltevik smsCodeInclOptions smsCodeOhneOptions] evt.mehrere beantworten
            try
            {
                // The keyword must open the text. Its length is 8, so Substring(8) leaves the code
                // and whatever follows it.
                if (sTmpRv.StartsWith("veltevik"))
                {

                    iStyle++;
                    // A space is appended so IndexOf finds the end of the first token even when
                    // nothing follows it. An empty remainder gives index 0, which leads to the
                    // "smsCode fehlt" branch.
                    sTmpRv = sTmpRv.Substring(8).Trim() + " ";
                    iTmpI1 = sTmpRv.IndexOf(" ");
                    if (iTmpI1 > 0)
                    {
                        iStyle++;
                        smsCode = sTmpRv.Substring(0, iTmpI1).Trim();
                        // Codes starting with "*" are looked up in ServerTmpSMSCosdes. All others
                        // are decoded locally with the prefix "001".
                        if (smsCode.StartsWith("*"))
                        {
                            sRv = getLigaFromTmpSMS(smsCode); //tmp 
                        }
                        else
                        {                           
                            sRv = expandLiga(smsCode, "001");  //expand
                        }
                        // Any result that is not exactly 39 characters counts as a wrong code.
                        // This covers expandLiga's checksum and exception messages as well as an
                        // empty lookup result.
                        if (sRv.Length == 39)
                        {
                            // Valid IDs that do not end in "000" are rejected with the same
                            // wrong-code message as a bad length, through the else below.
                            if (sRv.EndsWith("000"))
                            {	//rbt01 single sms
                                sTmpTerminB = sRv;
                                // The page URL comes from the appSettings key SMSErgebnisseUrl,
                                // with a built-in fallback, and the ID and a stylesheet are added
                                // to the query string. On failure getHtml returns exception text
                                // instead of throwing, so a failure shows up here as missing
                                // markers.
                                sTmpXML = getHtml((System.Configuration.ConfigurationManager.AppSettings["SMSErgebnisseUrl"] ?? "http://192.168.10.240/veltevik/Handball/View2.aspx") + "?LIGA=" + sTmpTerminB + "&STYLE=/veltevik.css");
                                iTmpI5 = 0;
                                // The page is split at the team column header. The text before it
                                // is kept in sTmpHead for the games list later, and the text from
                                // the header up to the next "</table>" is the ranking table.
                                iTmpI1 = sTmpXML.IndexOf("Mannschaft</th>");
                                if (iTmpI1 > 0)
                                {
                                    sTmpHead = sTmpXML.Substring(0, iTmpI1);
                                    sTmpXML = sTmpXML.Substring(iTmpI1);
                                    iTmpI1 = sTmpXML.IndexOf("</table>");
                                    if (iTmpI1 > 0)
                                    {
                                        sTmpXML.Substring(iTmpI1);
                                        sTmpXML = sTmpXML.Substring(0, iTmpI1);
                                    }
                                }
                                // iTmpI1 is positive only when both markers were found. Otherwise
                                // sRv gets a text that does not start with "SMS", so the sender
                                // gets no error SMS and the status reads "OK http WebServer-Fehler
                                // ...".
                                if (iTmpI1 > 0)
                                {
                                    // The ranking's last row is taken because its first cell gives
                                    // the number read below as the team count.
                                    iTmpI5 = sTmpXML.LastIndexOf("<tr");
                                }
                                else
                                {
                                    sRv = "http WebServer-Fehler (keine Seite)";
                                }

                                if (iTmpI5 > 0)
                                {
                                    sTmpLine = sTmpXML.Substring(iTmpI5);
                                    // Adding 5 skips "nbsp;". The number runs up to the next tag,
                                    // and dots are removed so that "12." parses as 12.
                                    iTmpI5 = sTmpLine.IndexOf("nbsp;") + 5;
                                    sTmpLine = sTmpLine.Substring(iTmpI5);
                                    iTmpI5 = sTmpLine.IndexOf("<");
                                    sTmpLine = sTmpLine.Substring(0, iTmpI5);
                                    // The team count drives the whole layout. A count of 0 makes
                                    // the next division throw; the outer catch catches it and
                                    // returns it as exception text.
                                    iTmpI5 = Convert.ToInt32(sTmpLine.Replace(".", ""));     //anzahl teilnehmer
                                    // iTmpI2 limits how many games the second SMS may list; 8
                                    // teams allow 4.
                                    iTmpI2 = iTmpI5 / 2;          //anzahl spieltage
                                    // Characters per team within 160 characters. With 8 teams,
                                    // 160/8 = 20, minus 3 gives 17 characters per name. With 40
                                    // teams, 160/40 = 4 gives 1, which is raised to the minimum of
                                    // 5.
                                    iTmpI5 = 160 / iTmpI5; ;      //chars pro teilnehmer
                                    iTmpI3 = iTmpI5 - 3;   // -3 rang
                                    if (iTmpI3 < 5)
                                    {
                                        iTmpI3 = 5;
                                    }
                                    sTmpSpiel1 = "";        //string turnierstand
                                    sTmpLine = "";
                                    iTmpI5 = 0;
                                    // Each team name is the text of a link whose markup ends in
                                    // "zeigen\">". Adding 8 below skips exactly that marker.
                                    iTmpI1 = sTmpXML.IndexOf("zeigen\">");
                                    doLog("8");
                                    while (iTmpI1 > 0)
                                    {
                                        iTmpI5++;   //zaehle zeilen
                                        sTmpXML = sTmpXML.Substring(iTmpI1 + 8);
                                        iTmpI1 = sTmpXML.IndexOf("</a>");
                                        sTmpSpiel1 = shrinkName(sTmpXML.Substring(0, iTmpI1).Trim());    //mannschaft
                                        // Ranks 1 to 9 take one digit and ranks from 10 take two,
                                        // so the name limit shrinks by one from rank 10 on.
                                        if (iTmpI5 < 10)
                                        {
                                            if (sTmpSpiel1.Length > iTmpI3) //max. chars 
                                            {
                                                sTmpSpiel1 = sTmpSpiel1.Substring(0, iTmpI3);
                                            }//end if sTmpSpiel1
                                        }//end if itmpi5
                                        else
                                        {
                                            if (sTmpSpiel1.Length > iTmpI3 - 1) //max. chars 
                                            {
                                                sTmpSpiel1 = sTmpSpiel1.Substring(0, iTmpI3 - 1);
                                            }//end if sTmpSpiel1
                                        }//end else if itmpi5


                                        // Builds lines of the form "rank name" joined by newlines,
                                        // for example "1 Nord\n2 Sued\n". The trailing newline is
                                        // removed before sending.
                                        sTmpLine += iTmpI5 + " " + sTmpSpiel1 + "\n";
                                        iTmpI1 = sTmpXML.IndexOf("zeigen\">");        //mannschaft gefunden

                                    }//end while
                                    if (sTmpLine.Length > 1)
                                    {
                                        doLog("Mail wird gesendet...." + sAntwortNummer);
                                        sTmpLine = sTmpLine.Substring(0, sTmpLine.Length - 1);
                                        // Sends only when the reply number has no "@" after its
                                        // first character. Otherwise the text is built but not
                                        // sent, and sRv keeps the Liga ID, so the final status
                                        // becomes "OK " plus the ID.
                                        if (sAntwortNummer.IndexOf("@") <= 0)
                                        {   //keine longmessage bekannt
                                            sTmpRv = "\r\nTabellen-SMS senden an: " + sAntwortNummer + " Inhalt: " + sTmpLine;
                                            sTmpRv += "\r\nErfolg: " + sendSMS(sAntwortNummer, sTmpLine);
                                            sRv = sTmpRv;
                                        }


                                        // Name width for the games SMS: 160 is split among iTmpI2
                                        // games, 8 characters are taken off, and the rest is
                                        // halved for two teams. With 4 games that is 160/4 = 40,
                                        // 40 - 8 = 32, 32/2 = 16, and anything below 4 is raised
                                        // to 4. A team count of 1 makes iTmpI2 zero, so this
                                        // division throws.
                                        iTmpI3 = 160 / iTmpI2;
                                        iTmpI3 -= 8;
                                        iTmpI3 /= 2;
                                        if (iTmpI3 < 4)     //mindestteamnamenlaenge
                                        {
                                            iTmpI3 = 4;
                                        }
                                        // The games list lies in the part before the ranking
                                        // table. It is cut at the end of its nested table and then
                                        // taken from the first end of a header row.
                                        iTmpI1 = sTmpHead.LastIndexOf("</table></td></tr></table>"); //1.spieleliste .... format
                                        if (iTmpI1 > 0)
                                        {
                                            sTmpHead = sTmpHead.Substring(0, iTmpI1);
                                            iTmpI1 = sTmpHead.IndexOf("</th></tr>");
                                            if (iTmpI1 > 0)
                                            {
                                                sTmpXML = sTmpHead.Substring(iTmpI1);
                                                sTmpXML = sTmpXML.Substring(0, sTmpXML.Length - 2);        //abschneiden "</td>"
                                                sTmpHead = "";              //string spiel
                                                // Rows are walked from last to first. The first date
                                                // found (sTmpTerminB) is therefore the bottom row's
                                                // date, and every other row is compared against it.
                                                iTmpI1 = sTmpXML.LastIndexOf("<tr");    //letzte zeile
                                                sTmpTerminB = "";           //spieltagdatum
                                                #region while sTmpXML.LastIndexOf("<tr");
                                                while (iTmpI1 > 0)
                                                {
                                                    sTmpSpiel1 = sTmpXML.Substring(iTmpI1);
                                                    // The date sits between ";" and "&" after the text
                                                    // "RV10" in the row.
                                                    iTmpI5 = sTmpSpiel1.IndexOf("RV10");    //suche RV10...;datum&
                                                    if (iTmpI5 > 0)
                                                    {
                                                        sTmpSpiel1 = sTmpSpiel1.Substring(iTmpI5);
                                                        iTmpI5 = sTmpSpiel1.IndexOf(";");
                                                        if (iTmpI5 > 0)
                                                        {
                                                            sTmpSpiel1 = sTmpSpiel1.Substring(iTmpI5 + 1);
                                                            iTmpI5 = sTmpSpiel1.IndexOf("&");
                                                            if (iTmpI5 > 0)
                                                            {
                                                                sTmpPunkt1 = sTmpSpiel1.Substring(0, iTmpI5);   //spieldatum
                                                                if (sTmpTerminB == "")
                                                                {
                                                                    sTmpTerminB = sTmpPunkt1;
                                                                }//end if
                                                                // Gives the days from this row's date to the
                                                                // reference date, with both parsed in the current
                                                                // culture. For rows 0, 2 and 7 days before the
                                                                // reference, the first two are listed while slots
                                                                // remain and the third is skipped.
                                                                dTS = Convert.ToDateTime(sTmpTerminB).Subtract(Convert.ToDateTime(sTmpPunkt1));
                                                                if (dTS.TotalDays < 4 & iTmpI2 > 0)
                                                                {        //eine spieltage weniger als teilnehmer da 2 teilnehmer je spieltag, noch 4 Tage im voraus
                                                                    // Every row within range takes one slot, even if its
                                                                    // names fail to parse below, so at most iTmpI2 games
                                                                    // are listed.
                                                                    iTmpI2--;   //ein Spieltag gefunden
                                                                    sTmpSpiel1 = sTmpSpiel1.Substring(iTmpI5);
                                                                    iTmpI5 = sTmpSpiel1.IndexOf("zeigen\">");        //mannschaft
                                                                    if (iTmpI5 > 0)
                                                                    {
                                                                        sTmpSpiel1 = sTmpSpiel1.Substring(iTmpI5 + 8);
                                                                        iTmpI5 = sTmpSpiel1.IndexOf("</a>");
                                                                        if (iTmpI5 > 0)
                                                                        {
                                                                            // The first link after the date is read as the home
                                                                            // team and the next as the guest. Both are shortened
                                                                            // by shrinkName.
                                                                            sTmpSpiel4 = shrinkName(sTmpSpiel1.Substring(0, iTmpI5));  //column3 (heim)

                                                                            iTmpI5 = sTmpSpiel1.IndexOf("zeigen\">");        //mannschaft
                                                                            if (iTmpI5 > 0)
                                                                            {
                                                                                sTmpSpiel1 = sTmpSpiel1.Substring(iTmpI5 + 8);
                                                                                iTmpI5 = sTmpSpiel1.IndexOf("</a>");
                                                                                if (iTmpI5 > 0)
                                                                                {
                                                                                    sTmpSpiel2 = shrinkName(sTmpSpiel1.Substring(0, iTmpI5));  //column4 (gast)

                                                                                    // The two score cells are found by markup ending in
                                                                                    // "21\">", and adding 4 skips that marker. Their
                                                                                    // trimmed contents are joined as "x:y".
                                                                                    iTmpI5 = sTmpSpiel1.IndexOf("21\">");  //column5 (soll)
                                                                                    sTmpSpiel1 = sTmpSpiel1.Substring(iTmpI5 + 4);
                                                                                    iTmpI5 = sTmpSpiel1.IndexOf("</");
                                                                                    if (iTmpI5 > 0)
                                                                                    {
                                                                                        sTmpSpiel3 = sTmpSpiel1.Substring(0, iTmpI5).Trim() + ":";

                                                                                        iTmpI5 = sTmpSpiel1.IndexOf("21\">");  //column6  (ist)
                                                                                        sTmpSpiel1 = sTmpSpiel1.Substring(iTmpI5 + 4);
                                                                                        iTmpI5 = sTmpSpiel1.IndexOf("</");
                                                                                        if (iTmpI5 > 0)
                                                                                        {
                                                                                            sTmpSpiel3 += sTmpSpiel1.Substring(0, iTmpI5).Trim();

                                                                                            if (sTmpSpiel4.Length > iTmpI3)
                                                                                            {
                                                                                                sTmpSpiel4 = sTmpSpiel4.Substring(0, iTmpI3);
                                                                                            }
                                                                                            if (sTmpSpiel2.Length > iTmpI3)
                                                                                            {
                                                                                                sTmpSpiel2 = sTmpSpiel2.Substring(0, iTmpI3);
                                                                                            }
                                                                                            // Lines are appended while the rows are walked
                                                                                            // bottom-up, so the games appear in reverse page
                                                                                            // order.
                                                                                            sTmpHead = sTmpHead + sTmpSpiel4 + "-" + sTmpSpiel2 + " " + sTmpSpiel3 + "\n";
                                                                                        }//end if column6

                                                                                    }//end if column5
                                                                                }//end if column4
                                                                            }//end if column3
                                                                        }//end if column2

                                                                    }//end  column1
                                                                }//end if spieltage
                                                            }//end if column terminb
                                                        }//end if ;
                                                    }//end if column
                                                    // Cuts off the current row and the two characters
                                                    // before it, so LastIndexOf finds the previous row
                                                    // next. The loop ends when no "<tr" remains at a
                                                    // positive index.
                                                    sTmpXML = sTmpXML.Substring(0, iTmpI1 - 2);   //cut "</tr>"
                                                    iTmpI1 = sTmpXML.LastIndexOf("<tr");    //letzte zeile
                                                }//end while
                                                #endregion while sTmpXML.LastIndexOf("<tr")
                                                // The games go out as a second SMS under the same
                                                // "@" rule, and its log text is appended to sRv.
                                                if (sTmpHead.Length > 1)
                                                {
                                                    sTmpHead = sTmpHead.Substring(0, sTmpHead.Length - 1);
                                                    if (sAntwortNummer.IndexOf("@") <= 0)
                                                    {   //keine longmessage bekannt
                                                        sRv = sRv + "\r\nSpiele-SMS senden an: " + sAntwortNummer + " Inhalt: " + sTmpHead;
                                                        sRv += "\r\nErfolg: " + sendSMS(sAntwortNummer, sTmpHead);
                                                    }
                                                }//end if htmlout spiele
                                            }//end if head part1 plattzeile
                                        }//end if head part1 endezeile
                                    }//end if html out tabelle
                                }//end if htmlin                               
                            }
                            else
                            {
                                sRv = "SMS fehlerhaft (smsCode falsch)";
                            }
                        }
                        else
                        {
                            sRv = "SMS fehlerhaft (smsCode falsch)";
                        }
                    }
                    else
                    {
                        sRv = "ungültig SMS A fehlerhaft (smsCode fehlt)";
                    }
                }//end if veltevik erkannt
                else
                {
                    sRv = "ungültig SMS A fehlerhaft (veltevik fehlt) " + sCode;
                }//end if veltevik erkannt

                // Only status texts starting with "SMS" are reported back to the sender as errors.
                // The "ungültig ..." texts above start differently, so they only get the "OK "
                // prefix and no reply is sent.
                if (sRv != "")
                {
                    if (sRv.StartsWith("SMS"))
                    {  //keine successinfo mehr senden
                        sRv = "FEHLER: " + sRv;
                        if (sAntwortNummer.IndexOf("@") <= 0)
                        {
                            sTmpRv = "Fehler-SMS senden an: " + sAntwortNummer + " Inhalt: " + sRv;
                            sTmpRv += "\r\nErfolg: " + sendSMS(sAntwortNummer, sRv);
                            sRv = sTmpRv;
                        }
                    }
                    else
                    {
                        sRv = "OK " + sRv;
                    }
                }
                else
                {
                    sRv = "OK Tabelle und Ergebnisse gesendet";
                }
            }
            catch (System.Exception ee)
            {
                // Any exception from parsing, date conversion or sending ends up as its full text
                // in the returned status.
                sRv = ee.ToString();
            }
            doLog(sRv);
            return sRv;
        }

        /// <summary>
        /// Records a match result from "veltevik &lt;code&gt; &lt;Tore01&gt; &lt;Tore02&gt;
        /// &lt;Tore1&gt; &lt;Tore2&gt;". It reads the five tokens, resolves the code to a
        /// 39-character Liga ID, and loads that CLIENTSPIELE row. Goals and points are written
        /// unless the row is locked. Returns a status text, and errors starting with "SMS" also go
        /// back by SMS and to the admins.
        /// </summary>
        private string verarbeiteMailB(string sCode, string sAntwortNummer)
        {
            /* B und dann die Ligageheimzahl
             * SMS -> Eingangspostfach
             * Empfang von 
             * CODE veltevik 
             * Parameter1 smsCode  = hsvregionBereichZentralNord1P16
             * Parameter2 Tore1	= 12
             * Parameter3 Tore2	= 10
             * Parameter4 Tore3	= 27
             * Parameter5 Tore4	= 25
             * SMS <- Ausgangspostfach
            */

            string sRv = "";
            // Uses the same separator normalisation as verarbeiteMailA, so "12:10" splits into the
            // two tokens 12 and 10.
            string sTmpRv = sCode.ToLower().Trim().Replace(":", " ").Replace(".", " ").Replace(";", " ").Replace(",", " ").Replace("=20", " ").Replace("\t", " ").Trim();
            bool bTmpA = false;
            bool bTmpZ = false;
            string sSmsErgebnisId = "";        //ligageheimzahl
            string sSmsCode = "";
            string sSmsHzTH = "";        //halbzeit heim
            string sSmsHzTG = "";        //halbzeit gast
            string sSmsErTH = "";        //endstand heim
            string sSmsErTG = "";        //endstand gast
            int iSmsPointH = 0;      //punkte heim
            int iSmsPointG = 0;        //punkte gast
            int iOldPointH = 0;
            int iOldPointG = 0;
            int iTmpI5 = 0;
            int iTmpI1 = 0;
            int iTmpI2 = 0;
            int iTmpI3 = 0;
            int iTmpI6 = 0;
            int iTmpO1 = 0;
            int iTmpO2 = 0;
            int iTmpO3 = 0;
            int iTmpO5 = 0;
            int iTmpO6 = 0;

            System.Data.SqlClient.SqlConnection myConnection = new System.Data.SqlClient.SqlConnection(veltevikSQLServer.Verbindung("data source=192.168.10.3\\MSROBOTS;user id=sa;password=<DB_PASSWORD>;pooling=True;persist security info=True;packet size=4096;Connect Timeout=120;Application Name=somNETsisMailservice(sms);initial catalog=Handball"));

            try
            {
                if (sTmpRv.StartsWith("veltevik"))
                {
                    sTmpRv = sTmpRv.Substring(8).Trim() + " ";
                    iTmpI6 = sTmpRv.IndexOf(" ");
                    // Each step takes the text up to the next space and appends a space to the
                    // rest. When the rest is empty, the space lands at index 0 and the matching
                    // "fehlt" message is chosen. For example, "veltevik abc 12 10 27" stops at the
                    // fourth number with "Endstand Gast fehlt".
                    if (iTmpI6 > 0)
                    {
                        sSmsCode = sTmpRv.Substring(0, iTmpI6).Trim();
                        sTmpRv = sTmpRv.Substring(iTmpI6).Trim() + " ";
                        iTmpI6 = sTmpRv.IndexOf(" ");
                        if (iTmpI6 > 0)
                        {
                            // checkNumeric returns "" for a non-number or a negative. Such a token
                            // passes this step but is caught by the emptiness checks further down
                            // with a "fehlerhaft" message.
                            sSmsHzTH = checkNumeric(sTmpRv.Substring(0, iTmpI6).Trim());
                            sTmpRv = sTmpRv.Substring(iTmpI6).Trim() + " ";
                            iTmpI6 = sTmpRv.IndexOf(" ");
                            if (iTmpI6 > 0)
                            {
                                sSmsHzTG = checkNumeric(sTmpRv.Substring(0, iTmpI6).Trim());
                                sTmpRv = sTmpRv.Substring(iTmpI6).Trim() + " ";
                                iTmpI6 = sTmpRv.IndexOf(" ");
                                if (iTmpI6 > 0)
                                {
                                    sSmsErTH = checkNumeric(sTmpRv.Substring(0, iTmpI6).Trim());
                                    sTmpRv = sTmpRv.Substring(iTmpI6).Trim() + " ";
                                    iTmpI6 = sTmpRv.IndexOf(" ");
                                    if (iTmpI6 > 0)
                                    {
                                        sSmsErTG = checkNumeric(sTmpRv.Substring(0, iTmpI6).Trim());
                                        sTmpRv = sTmpRv.Substring(iTmpI6).Trim() + " ";
                                        if (sSmsCode.StartsWith("*"))
                                        {
                                            sRv = getLigaFromTmpSMS(sSmsCode); //tmp                                            
                                        }
                                        else
                                        {
                                            sRv = expandLiga(sSmsCode, "001");  //expand
                                        }
                                        // The ID is resolved only after all four numbers were
                                        // read. On success sRv is cleared, because an empty sRv is
                                        // the signal to go on.
                                        if (sRv.Length == 39)
                                        {
                                            sSmsErgebnisId = sRv;
                                            sRv = "";
                                        }//end if rv
                                        else
                                        {
                                            sRv = "SMS fehlerhaft (smsCode falsch)";
                                        }
                                    }//end if erTG
                                    else
                                    {
                                        sRv = "SMS fehlerhaft (Endstand Gast fehlt)";
                                    }
                                }//end if erTH
                                else
                                {
                                    sRv = "SMS fehlerhaft (Endstand Heim fehlt)";
                                }
                            }//end if hzTG
                            else
                            {
                                sRv = "SMS fehlerhaft (Halbzeit Gast fehlt)";
                            }
                        }//end if hzTH
                        else
                        {
                            sRv = "SMS fehlerhaft (Halbzeit Heim fehlt)";
                        }
                    }//end if sCode
                    else
                    {
                        sRv = "SMS B fehlerhaft (smsCode fehlt)";
                    }
                }//end if veltevik 
                else
                {
                    sRv = "SMS B fehlerhaft (veltevik fehlt)";
                }
                if (sRv == "")
                {
                    if (sSmsHzTH != "")
                    {
                        if (sSmsHzTG != "")
                        {
                            if (sSmsErTH != "")
                            {
                                if (sSmsErTG != "")
                                {
                                    SqlUpdateTable myTmpTable = new SqlUpdateTable();

                                    // The ID is put into the SQL text with its single quotes
                                    // doubled. An empty return from Load is treated as success,
                                    // and anything else as its error text.
                                    sRv = myTmpTable.Load(myConnection, "SELECT LIGA,Tore01,Tore02,Tore1,Tore2,Punkte1,Punkte2,aktualisierungsdatum,aktualisiertvon,Anmerkung,Zuschauer FROM CLIENTSPIELE WHERE LIGA = '" + sSmsErgebnisId.Replace("'", "''") + "'", true);
                                    if (sRv == "")
                                    {
                                        // Column indexes follow the SELECT list: 1 Tore01, 2
                                        // Tore02, 3 Tore1, 4 Tore2, 5 Punkte1, 6 Punkte2, 7
                                        // aktualisierungsdatum, 8 aktualisiertvon, 9 Anmerkung.
                                        // Zuschauer is read by name, and only the first matching
                                        // row is used.
                                        if (myTmpTable.Rows.Count > 0)
                                        {
                                            iTmpI3 = Convert.ToInt32(sSmsHzTH);
                                            iTmpI5 = Convert.ToInt32(sSmsHzTG);
                                            iTmpI1 = Convert.ToInt32(sSmsErTH);
                                            iTmpI2 = Convert.ToInt32(sSmsErTG);
                                            iTmpO3 = Convert.ToInt32(myTmpTable.Rows[0][1].ToString());
                                            iTmpO5 = Convert.ToInt32(myTmpTable.Rows[0][2].ToString());
                                            iTmpO1 = Convert.ToInt32(myTmpTable.Rows[0][3].ToString());
                                            iTmpO2 = Convert.ToInt32(myTmpTable.Rows[0][4].ToString());
                                            iOldPointH = Convert.ToInt32(myTmpTable.Rows[0][5].ToString());
                                            iOldPointG = Convert.ToInt32(myTmpTable.Rows[0][6].ToString());
                                            iTmpO6 = Convert.ToInt32(myTmpTable.Rows[0][8].ToString());
                                            sSmsCode = myTmpTable.Rows[0][9].ToString();

                                            // A row counts as already scored when any of its four
                                            // stored goal values is non-zero.
                                            if (iTmpO3 != 0 || iTmpO5 != 0 || iTmpO1 != 0 || iTmpO2 != 0)
                                            {
                                                bTmpA = true;
                                            }//end if iTmpO
                                            // A Zuschauer count above zero blocks every change
                                            // from this method.
                                            if (Convert.ToInt32(myTmpTable.Rows[0]["Zuschauer"]) > 0)
                                            {
                                                bTmpZ = true;
                                            }//end if iTmpO

                                            // Points come from the final score: 2:0 to the winner
                                            // and 1:1 for a draw with goals. A 0:0 result leaves
                                            // both at 0. For example, 27:25 gives home 2 and guest
                                            // 0.
                                            if (iTmpI1 > iTmpI2)
                                            {
                                                iSmsPointH = 2;
                                                iSmsPointG = 0;
                                            }
                                            else if (iTmpI2 > iTmpI1)
                                            {
                                                iSmsPointH = 0;
                                                iSmsPointG = 2;
                                            }
                                            else if (iTmpI1 > 0)
                                            {
                                                iSmsPointH = 1;
                                                iSmsPointG = 1;
                                            }
                                            sRv = "";
                                            // Nothing is written when all four numbers equal the
                                            // stored ones. That case returns a plain OK status and
                                            // sends no SMS.
                                            if (iTmpI3 != iTmpO3 || iTmpI5 != iTmpO5 || iTmpI1 != iTmpO1 || iTmpI2 != iTmpO2)
                                            {
                                                // 99999 in aktualisiertvon marks a row last written
                                                // by this method, set below. A scored row may be
                                                // changed again by SMS only while that mark is
                                                // present. Otherwise it is refused, and the reply
                                                // shows the stored goals and points.
                                                if (bTmpA && iTmpO6 == 99999)
                                                { //zuerst webserver
                                                    bTmpA = false;
                                                }
                                                if (!bTmpA)
                                                {
                                                    // Even an unscored row or a row carrying the mark is
                                                    // refused once Zuschauer is set.
                                                    if (!bTmpZ)
                                                    {
                                                        myTmpTable.Rows[0][1] = iTmpI3;
                                                        myTmpTable.Rows[0][2] = iTmpI5;
                                                        myTmpTable.Rows[0][3] = iTmpI1;
                                                        myTmpTable.Rows[0][4] = iTmpI2;
                                                        myTmpTable.Rows[0][5] = iSmsPointH;
                                                        myTmpTable.Rows[0][6] = iSmsPointG;
                                                        // The timestamp is converted to its string form and
                                                        // back, which drops the fraction of a second.
                                                        myTmpTable.Rows[0][7] = Convert.ToDateTime(System.DateTime.Now.ToString());
                                                        myTmpTable.Rows[0][8] = 99999;
                                                        // The return from Save becomes the status. An empty
                                                        // result gives "Spiel geändert".
                                                        sRv = myTmpTable.Save();
                                                    }
                                                    else
                                                    {
                                                        sRv = "SMS dieses Spiel darf nicht mehr geändert werden da schon Zuschauer vorhanden sind. Bitte melden Sie sich bei Ihrem Staffelleiter.";
                                                    }
                                                }
                                                else
                                                {
                                                    sRv = "SMS dieses Spiel darf so nicht mehr geaendert werden. Stand:  H. " + iTmpO3.ToString() + ":" + iTmpO5.ToString() + " E. " + iTmpO1.ToString() + ":" + iTmpO2.ToString() + " P. " + iOldPointH.ToString() + ":" + iOldPointG.ToString();
                                                }
                                            }
                                            else
                                            {
                                                sRv = "dieses Ergebnis ist schon so vorhanden";
                                            }
                                        }//end if rows>0
                                        else
                                        {
                                            sRv = "SMS fehlerhaft (Spiel fehlt)";
                                        }
                                    }//end if rv
                                    else
                                    {
                                        // The "SMS" prefix makes a database error go back to the
                                        // sender as an error SMS.
                                        sRv = "SMS FehlerDB: " + sRv;
                                    }
                                    myTmpTable.Dispose();
                                }//end if tg
                                else
                                {
                                    sRv = "SMS fehlerhaft (Endstand Gast fehlerhaft)";
                                }
                            }//end if th
                            else
                            {
                                sRv = "SMS fehlerhaft (Endstand Heim fehlerhaft)";
                            }
                        }//end if tmpO2
                        else
                        {
                            sRv = "SMS fehlerhaft (Halbzeit Gast fehlerhaft)";
                        }
                    }//end if tmpO1
                    else
                    {
                        sRv = "SMS fehlerhaft (Halbzeit Heim fehlerhaft)";
                    }
                }//end if rv
                if (sRv != "")
                {
                    if (sRv.StartsWith("SMS"))
                    {  //evl.keine infos rückmelden
                        sRv = "FEHLER: " + sRv;
                        // The error SMS and the admin mail go out only when the reply number has
                        // no "@" after its first character. The admin mail id is the current
                        // second.
                        if (sAntwortNummer.IndexOf("@") <= 0)
                        {
                            sTmpRv = "Fehler-SMS senden an: " + sAntwortNummer + " Inhalt: " + sRv;
                            sTmpRv += "\r\nErfolg: " + sendSMS(sAntwortNummer, sRv);
                            sRv = sTmpRv;
                            AdminMail(sRv, "Fehler sms", System.DateTime.Now.Second);
                        }
                    }
                    else
                    {
                        // Results that are not errors, including "already present", are only
                        // returned. The caller mails them to the admins.
                        sRv = "OK (keine sms senden) " + sRv;
                    }
                }
                else
                {
                    sRv = "OK (keine sms senden) Spiel geändert.";
                }
            }
            catch (System.Exception ee)
            {
                sRv = ee.ToString();
            }

            return sRv;
        }

        /// <summary>
        /// Sends a text through the HTTP SMS gateway and returns the gateway's reply, or exception
        /// text from getHtml. The text is encoded by hand: the listed punctuation, newline and
        /// space become percent sequences, and German umlauts and ß become their single-byte
        /// Latin-1 codes. Other characters pass through unchanged.
        /// </summary>
        public string sendSMS(string pTelNr, string pSMSText)
        {

            doLog("sende SMS an: " + pTelNr + "Text: " + pSMSText);

            string tmpXML;
            string tmpTelNr = pTelNr;
            string tmpSMSText = pSMSText.Replace("?", "%0f").Replace("\n", "%0a").Replace(" ", "%20").Replace("!", "%21");

            tmpSMSText = tmpSMSText.Replace("Ä", "%c4").Replace("ä", "%e4");
            tmpSMSText = tmpSMSText.Replace("Ö", "%d6").Replace("ö", "%f6");
            tmpSMSText = tmpSMSText.Replace("Ü", "%dc").Replace("ü", "%fc");
            tmpSMSText = tmpSMSText.Replace("ß", "%df");
            string tmpSMStype = "t";
            // The length is measured after encoding, so each space or newline counts as three
            // characters. A 150-character text with five spaces grows to 160 and keeps type "t";
            // with six spaces it reaches 162 and switches to "c".
            if (tmpSMSText.Length > 160)
            {
                tmpSMStype = "c";
            }
            // The gateway URL comes from the appSettings key SMSGatewayUrl, with a built-in
            // fallback. The number and text are appended with no escaping beyond the replacements
            // above.
            tmpXML = getHtml((System.Configuration.ConfigurationManager.AppSettings["SMSGatewayUrl"] ?? "https://gate1.goyyamobile.com/sms/sendsms.asp") + "?absender=SISsmsInfo&typ=" + tmpSMStype + "&id=<SMS_ACCOUNT_ID>&pw=<SMS_PASSWORD>&empfaenger=" + tmpTelNr + "&text=" + tmpSMSText);
            return tmpXML;
        }

        /// <summary>
        /// Sends a GET request and returns the response body, read by a StreamReader with its
        /// default encoding. Any failure returns the exception's ToString() instead of throwing, so
        /// callers recognise failure by the content.
        /// </summary>
        private string getHtml(string url)
        {
            string textdata = "";

            System.Net.WebRequest req = null;
            System.Net.WebResponse rsp = null;
            System.IO.Stream stream = null;
            System.IO.StreamReader reader = null;

            try
            {
                //send http request
                req = System.Net.WebRequest.Create(url);
                req.Method = "GET";
                rsp = req.GetResponse();

                //HTML-Datei auslesen
                stream = rsp.GetResponseStream();
                reader = new System.IO.StreamReader(stream);
                textdata = reader.ReadToEnd();

                //close
                stream.Close();
                rsp.Close();
            }
            catch (System.Exception ex)
            {
                // Each Close is tried on its own. Objects still null because the failure came
                // earlier throw, and the empty catches absorb that.
                textdata = ex.ToString();
                try
                {
                    reader.Close();
                }
                catch { }
                try
                {
                    stream.Close();
                }
                catch { }
                try
                {
                    rsp.Close();
                }
                catch { }
            }
            return textdata;
        }

        /// <summary>
        /// Turns a short code into the 39-character Liga ID. The last character is a checksum over
        /// all the others (pruefKey). The three characters before it decode to a separate trailing
        /// number, and everything before those is the main part. For a 6-character code iTmpLen =
        /// 2: characters 0-4 are checked against character 5, characters 0-1 form the main part,
        /// and 2-4 the trailing number.
        /// </summary>
        private string expandLiga(string sShrinkLiga, string sStart)
        {
            // verarbeite eine verkürzte Zahl in eine lHauptZähler(.) sSubZaehler

            int iTmpLen = sShrinkLiga.Length - 4;
            char cTmpKey = '0';
            string sTmpRv = "";
            try
            {
                // Codes shorter than 4 characters and checksum mismatches both return "Prüfsumme
                // falsch", and exceptions return their text. Neither is 39 characters long.
                if (iTmpLen > -1)
                {
                    sTmpRv = sShrinkLiga.Substring(0, iTmpLen + 3);
                    if (pruefKey(sTmpRv) == sShrinkLiga[iTmpLen + 3].ToString())
                    {  //korrekt
                        sTmpRv = deCode(sShrinkLiga.Substring(0, iTmpLen));
                        // deCodeT reads pairs of digits, so an odd-length decimal gets a leading
                        // zero; "307" becomes "0307".
                        if (sTmpRv.Length % 2 > 0)
                        {
                            sTmpRv = "0" + sTmpRv;
                        }
                        // sStart is prepended to the three-digit groups and the result is padded
                        // with '0' to 33 characters. The trailing number, left-padded to 6 digits,
                        // completes the 39. A main part over 33 characters or a trailing number
                        // over 6 digits makes the result longer than 39, and callers reject it.
                        sTmpRv = sStart + deCodeT(sTmpRv);
                        sTmpRv = sTmpRv.PadRight(33, cTmpKey) + deCode(sShrinkLiga.Substring(iTmpLen, 3)).PadLeft(6, cTmpKey);
                        // Character 36 is the fourth of the six trailing digits, and a value above
                        // 4 rejects the code.
                        if (Convert.ToInt32(sTmpRv[36].ToString()) > 4)
                        {
                            sTmpRv = "Spielnummmer ungültig";
                        }//end modulo 5
                    }//end pruefsumme
                    else
                    {
                        sTmpRv = "Prüfsumme falsch";
                    }//end pruefsumme
                }//end length
                else
                {
                    sTmpRv = "Prüfsumme falsch";
                }//end length
            }
            catch (System.Exception ex)
            {
                sTmpRv = ex.ToString();
            }//end try


            return sTmpRv;
        }

        /// <summary>
        /// Removes a &lt;small&gt;…&lt;/small&gt; wrapper, then drops a leading word of 1 to 4
        /// characters when more than two characters follow the space. "HSG Nord" becomes "Nord",
        /// but "SG Ab" stays unchanged, since its space at index 2 is not below 5 - 3 = 2.
        /// </summary>
        private string shrinkName(string sName)
        {
            string sRv = sName;
            if (sRv.StartsWith("<small>"))
            {
                sRv = sRv.Substring(7);
                sRv = sRv.Substring(0, sRv.IndexOf("</small"));
            }//end if sroll

            int iPunkt = sRv.IndexOf(" ");
            if (iPunkt > 0 && iPunkt < 5 && iPunkt < sRv.Length - 3)
            {
                sRv = sRv.Substring(iPunkt + 1).Trim();
            }

            return sRv;
        }

        /// <summary>
        /// Reads the input as a base-N number, where N is the length of myCodeString and each
        /// character's value is its position there, with the leftmost character most significant.
        /// The result comes back as a decimal string. It works right to left: sTmp1 holds N to the
        /// current power, and digit times power is added to the sum. Two characters at positions 2
        /// and 5 give 2·N + 5.
        /// </summary>
        private string deCode(string sIn)
        {
            string sRv = "0";
            string sTmp1 = "1";
            string sTmp2 = "0";
            string sTmp3 = sIn.ToLower();
            int iTmpC = myCodeString.Length;
            int iTmpL = sTmp3.Length;
            int iTmpI1 = 0;
            while (iTmpL > 0)
            {
                iTmpL--;
                // A character missing from myCodeString gives -1, which mulDezimalString turns
                // into "0", so it adds nothing.
                iTmpI1 = myCodeString.IndexOf(sTmp3[iTmpL]);
                sTmp2 = mulDezimalString(sTmp1, iTmpI1);      //faktoren als dezimalstring
                sTmp1 = mulDezimalString(sTmp1, iTmpC);
                sRv = addDezimalString(sRv, sTmp2);
            }//end while

            return sRv;
        }

        /// <summary>
        /// Maps each digit pair, taken right to left, to a three-digit number. Odd pairs become 400
        /// + pair/2 and even pairs 500 + pair/2, with 500 itself written as "000". So "0307" gives
        /// 403 then 401, for "401403", and "0004" gives "000502". It needs an even-length digit
        /// string, which expandLiga ensures.
        /// </summary>
        private string deCodeT(string sIn)
        {
            string sRv = "";
            int iTmpI1 = 0;
            int iTmpL = sIn.Length;
            while (iTmpL > 0)
            {
                iTmpL -= 2;
                iTmpI1 = Convert.ToInt32(sIn.Substring(iTmpL, 2));
                if (iTmpI1 % 2 > 0)
                {
                    iTmpI1 = iTmpI1 / 2;
                    iTmpI1 += 400;       // huLiga
                }
                else
                {
                    iTmpI1 = iTmpI1 / 2;
                    iTmpI1 += 500;       // egasum liga
                }
                if (iTmpI1 == 500)
                {
                    sRv = "000" + sRv;
                }
                else
                {
                    sRv = iTmpI1.ToString() + sRv;
                }
            }//end while

            return sRv;
        }

        /// <summary>
        /// Multiplies by adding sOp1 iOp2 times, so the cost grows with iOp2. A factor of zero or
        /// below returns "0".
        /// </summary>
        private string mulDezimalString(string sOp1, int iOp2)
        {
            string sRv = "0";
            for (int iTmpI1 = iOp2; iTmpI1 > 0; iTmpI1--)
            {
                sRv = addDezimalString(sOp1, sRv);
            }
            return sRv;
        }

        /// <summary>
        /// Adds two non-negative decimal strings digit by digit with carry. Both get a leading zero
        /// so a final carry has room, and the shorter one goes into sTmp1. The two indexes step
        /// down together, keeping the digits aligned at their right ends. For "95" + "7": 5+7 = 12
        /// writes 2 carry 1, 9+1 = 10 writes 0 carry 1, then 1 gives "102".
        /// </summary>
        private string addDezimalString(string sOp1, string sOp2)
        {
            string sRv = "";
            string sTmp1 = sOp1;
            string sTmp2 = sOp2;
            string sTmp3 = "0";
            string sDezZiffer = "0123456789";
            int iTmpL = sTmp1.Length;
            int iTmpL2 = sTmp2.Length;
            int iTmpI1 = 0;

            if (!sTmp1.StartsWith("0"))
            {
                sTmp1 = "0" + sTmp1;
                iTmpL++;
            }

            if (!sTmp2.StartsWith("0"))
            {
                sTmp2 = "0" + sTmp2;
                iTmpL2++;
            }
            if (iTmpL > iTmpL2)
            {
                sTmp3 = sTmp1;
                sTmp1 = sTmp2;
                sTmp2 = sTmp3;
                iTmpL2 = iTmpL;
                iTmpL = sTmp1.Length;
            }
            else
            {
                sTmp1 = "0" + sTmp1;
                iTmpL++;
            }

            sTmp3 = "0";
            while (iTmpL2 > 0)
            {
                iTmpL2--;
                iTmpL--;
                if (iTmpL >= 0)
                {
                    iTmpI1 += sDezZiffer.IndexOf(sTmp1[iTmpL]);
                }
                if (iTmpL2 >= 0)
                {
                    iTmpI1 += sDezZiffer.IndexOf(sTmp2[iTmpL2]);
                }
                sTmp3 = iTmpI1.ToString();
                iTmpI1 = sTmp3.Length;
                // The carry is the first digit of the column sum. That sum is at most 9+9+1 = 19,
                // so the carry is 0 or 1.
                sRv = sTmp3.Substring(iTmpI1 - 1, 1) + sRv;
                if (iTmpI1 > 1)
                {
                    iTmpI1 = Convert.ToInt32(sTmp3.Substring(0, 1));
                }
                else
                {
                    iTmpI1 = 0;
                }
            }//end while

            // Leading zeros are stripped, so a zero sum comes back as an empty string. A later
            // call turns that empty string into "0" again through the checks above.
            while (sRv.StartsWith("0"))
            {
                if (sRv.Length > 0)
                {
                    sRv = sRv.Substring(1);
                }
            }
            return sRv;
        }

        /// <summary>
        /// Computes the checksum character. It sums the digit values (positions in myCodeString),
        /// and separately sums each index times (value + 1). Both sums are reduced modulo N, added,
        /// and reduced again, and the result picks a character of myCodeString. For values 3 then
        /// 5: the first sum is 8 and the weighted sum 0·4 + 1·6 = 6, so with N above 14 the key is
        /// the character at position 14.
        /// </summary>
        private string pruefKey(string sIn)
        {
            string sRv = "";

            int iTmpI1;
            long lTmpI2 = 0;
            long lTmpI3 = 0;

            int iTmpL = sIn.Length;
            while (iTmpL > 0)
            {
                iTmpL--;
                iTmpI1 = myCodeString.IndexOf(sIn[iTmpL]);
                lTmpI2 += iTmpI1;
                lTmpI3 += iTmpL * (iTmpI1 + 1);
            }
            lTmpI2 = lTmpI2 % myCodeString.Length;
            lTmpI3 = lTmpI3 % myCodeString.Length;
            lTmpI3 = lTmpI3 + lTmpI2;
            lTmpI3 = lTmpI3 % myCodeString.Length;    //Prüfsumme
            sRv = myCodeString[(int)lTmpI3].ToString();

            return sRv;
        }

        /// <summary>
        /// Returns the number in normal form, so "007" becomes "7". It returns "" for empty text,
        /// text Convert.ToInt32 cannot parse, values outside the int range, and negatives. Callers
        /// treat "" as a bad token.
        /// </summary>
        private string checkNumeric(string sIn)
        {
            string sRv = "";

            if (sIn.Length > 0)
            {
                try
                {
                    int iTmpI = Convert.ToInt32(sIn);
                    if (iTmpI >= 0)
                    {
                        sRv = iTmpI.ToString().Trim();   //ack
                    }
                }
                catch
                {
                }
            }
            return sRv;
        }

        private void doLog(string txt)
        {
        }

        /// <summary>
        /// Writes a mail as a text file: FROM, TO and SUBJECT header lines, a blank line, then the
        /// text, encoded in the system's default ANSI code page. The file name is "mail" plus the
        /// current time with dots, colons and spaces removed, plus id. Two calls in the same second
        /// with the same id get the same name, and FileMode.Create overwrites the first file. All
        /// exceptions are swallowed.
        /// </summary>
        private void AdminMail(string text, string subject, int id)
        {
            string from = "FROM: smsinfo@league.example";
            string to = "\r\nTO: admin1@company.example, admin2@company.example";
            string mailSubject = "\r\nSUBJECT:" + subject;
            string mailBody = "\r\n\r\n" + text;
            string strMail = from + to + mailSubject + mailBody;

            // The folder comes from the appSettings key SMSPickupOrdner, with a built-in fallback.
            string pathName = Path.Combine(System.Configuration.ConfigurationManager.AppSettings["SMSPickupOrdner"] ?? @"C:\Inetpub\Mailroot\Pickup", "mail" + System.DateTime.Now.ToString().Replace(".", "").Replace(":", "").Replace(" ", "") + id);
            FileStream fileStream = null;
            byte[] buffer;
            try
            {
                fileStream = new FileStream
                    (pathName, FileMode.Create, FileAccess.Write, FileShare.None);
                try
                {
                    // Write the message to a file:
                    buffer = System.Text.Encoding.Default.GetBytes
                        (strMail.ToCharArray());
                    fileStream.Write(buffer, 0, buffer.Length);
                    fileStream.Flush();
                }
                catch
                {
                }
                finally
                {
                    fileStream.Close();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Looks up the Liga ID stored for a "*" code in ServerTmpSMSCosdes, using a parameterised
        /// query. A result beginning with "Fehler" becomes "", which fails the callers'
        /// 39-character check and is reported as a wrong code.
        /// </summary>
        private string getLigaFromTmpSMS(string sCode)
        {
            string sRv = "";
            veltevikSQL mySQL = new veltevikSQL(veltevikSQLServer.Verbindung("Data Source=192.168.10.3\\MSROBOTS;user id=WEB;password=<DB_PASSWORD>;initial catalog=HANDBALL"));
            veltevikSQLParameter myPara = new veltevikSQLParameter();
            myPara.Add("@Code", sCode);
            sRv = mySQL.getScalarString("SELECT Liga FROM ServerTmpSMSCosdes WHERE SMSCode = @Code", myPara);
            if (sRv.StartsWith("Fehler"))
            {
                sRv = "";
            }
            return sRv;
        }
    }

    #endregion SMS
}
