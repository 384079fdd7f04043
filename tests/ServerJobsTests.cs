/*
 * Runs server-side jobs against a fixture that starts the remoting server together with a POP3
 * helper and an HTTP helper, and seeds a league of four teams with three games, users and rights.
 * The SMS test writes mail files into the POP3 folder, runs the SMS job in its own AppDomain with
 * a generated config, and then checks the database, the sent SMS files and the admin mails in the
 * pickup folder. The other tests reach veltevikAbgleich, CRem_Rechte and CRem_Paesse over remoting
 * through Objekt<T>, sometimes checking results by querying the database directly.
 */
using System;
using System.Data;
using System.IO;
using GardeLio.VELTEVIK.Klassen;
using Xunit;

namespace GardeLio.Tests
{
    // SQL-Server-Stand-in, Remoting-Server, POP3-Stand-in (stubs/Pop3) und HTTP-Stand-in für SMS-Gateway und View2.aspx (stubs/SmsGateway)
    public class ServerJobsServer : VeltevikServer
    {
        /// <summary>
        /// 39-character league code. Its first 36 characters prefix the game codes and its first 33
        /// prefix the team codes.
        /// </summary>
        public const string sLiga = "001527000000000000000000000000002000000";
        /// <summary>
        /// Mail folder served by the POP3 helper. Mail writes .eml files into it.
        /// </summary>
        public readonly string sPost;
        /// <summary>
        /// Folder where the HTTP helper stores each sent SMS as a file.
        /// </summary>
        public readonly string sSms;
        /// <summary>
        /// Folder the SMS job writes admin mails into, as set by SMSPickupOrdner.
        /// </summary>
        public readonly string sPickup;

        public ServerJobsServer() : base(14341, 50066)
        {
            // sDaten comes from the base fixture. All three folders are created under it before
            // the helper processes receive their paths.
            sPost = Directory.CreateDirectory(Path.Combine(sDaten, "post")).FullName;
            sSms = Directory.CreateDirectory(Path.Combine(sDaten, "sms")).FullName;
            sPickup = Directory.CreateDirectory(Path.Combine(sDaten, "pickup")).FullName;
            // The helper scripts are found three directory levels above the test binaries.
            string sStubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../stubs"));

            Sql("Handball", "INSERT INTO Servernutzer (Nr, Name, Passwort, LangName, gesperrt, BwAbgleichNutzer) VALUES (3, 'kassenwart', 'geheim', 'Karl Kasse', 0, '')");
            Sql("Handball", "INSERT INTO ServerNutzerRechte (Nr, Art, Recht, RechtAls) VALUES (3, 8, '1710', 2)");
            // User 3's Art 0 right is 001527, the first six characters of sLiga, so the export
            // test can only reach games of this league.
            Sql("Handball", "INSERT INTO ServerNutzerRechte (Nr, Art, Recht, RechtAls) VALUES (3, 0, '001527', 2)");
            Sql("Handball", "INSERT INTO ServerNutzerRechte (Nr, Art, Recht, RechtAls) VALUES (4, 8, '115', 2)");
            Sql("Handballat", "INSERT INTO ServerNutzerRechte (Nr, Art, Recht, RechtAls) VALUES (5, 8, '9001', 2)");
            string[] sTeams = { "TV Nord", "SG Sued", "HC West", "TSV Ost" };
            Sql("Handball", "INSERT INTO CLIENTLIGA (Liga, Name) VALUES (@p0, 'Kreisliga')", sLiga);
            for (int i = 1; i <= 4; i++)
            {
                // Team(i) ends in 00i000, so Team(2) ends in 002000.
                Sql("Handball", "INSERT INTO CLIENTLIGA (Liga, Name) VALUES (@p0, @p1)", Team(i), sTeams[i - 1]);
            }
            // Game 1: team 1 beat team 2 25:20 eight days ago. Game 2: teams 3 and 4 drew 18:18.
            // Game 3, team 1 against team 3, was yesterday and has no score yet; the SMS with code
            // *spiel fills it in.
            Spiel(1, 1, 2, -8, 25, 20, 2, 0);
            Spiel(2, 3, 4, -8, 18, 18, 1, 1);
            Spiel(3, 1, 3, -1, 0, 0, 0, 0);
            // *nord maps to the whole league and *spiel maps to game 3 only.
            Sql("Handball", "INSERT INTO ServerTmpSMSCosdes (SMSCode, Liga) VALUES ('*nord', @p0)", sLiga);
            Sql("Handball", "INSERT INTO ServerTmpSMSCosdes (SMSCode, Liga) VALUES ('*spiel', @p0)", sLiga.Substring(0, 36) + "003");

            // POP3 helper on port 18110, serving the post folder with the given mailbox and
            // password. The same port is passed to Starte.
            Starte("python3", "\"" + sStubs + "/Pop3/pop3server.py\" 18110 \"" + sPost + "\" sms@company.example geheim", 18110);
            // HTTP helper on port 18111. It writes each sent SMS into the sms folder and is given
            // the path of handball.db under sDaten.
            Starte("python3", "\"" + sStubs + "/SmsGateway/smsgateway.py\" 18111 \"" + sSms + "\" \"" + Path.Combine(sDaten, "handball.db") + "\"", 18111);
        }

        public static string Team(int i)
        {
            // Builds the code from the first 33 characters of sLiga, then 00, the team number and
            // 000. Numbers above 9 would make it 40 characters long.
            return sLiga.Substring(0, 33) + "00" + i + "000";
        }

        void Spiel(int iNr, int iHeim, int iGast, int iTage, int iTore1, int iTore2, int iPunkte1, int iPunkte2)
        {
            // The game code is the 36-character prefix, then 00 and the game number. Kick-off is
            // 18:00, iTage days from today.
            Sql("Handball", "INSERT INTO CLIENTSPIELE (Liga, SpielVon, Mannschaft1, Mannschaft2, Tore1, Tore2, Punkte1, Punkte2) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)",
                sLiga.Substring(0, 36) + "00" + iNr, DateTime.Today.AddDays(iTage).ToString("dd.MM.yyyy") + " 18:00", Team(iHeim), Team(iGast), iTore1, iTore2, iPunkte1, iPunkte2);
        }
    }

    // der Mail-Dienst, der den SMS-Roboter laufen lässt, mit eigener app.config (eigene AppDomain)
    public class SmsDienst : MarshalByRefObject
    {
        /// <summary>
        /// Processes SMS mails if there are any and returns whether mails are still waiting. The
        /// test expects false, meaning every mail was consumed.
        /// </summary>
        public bool Abrufen()
        {
            // Created inside the separate AppDomain, so it reads its settings from sms.config.
            veltevikSMSHelfer sms = new veltevikSMSHelfer();
            if (sms.checkSMSMails())
            {
                sms.verarbeiteSMSMails();
            }
            return sms.checkSMSMails();
        }
    }

    public class ServerJobsTests : IClassFixture<ServerJobsServer>
    {
        ServerJobsServer myServer;

        public ServerJobsTests(ServerJobsServer server)
        {
            myServer = server;
        }

        T Objekt<T>()
        {
            return (T)Activator.GetObject(typeof(T), myServer.sHost + typeof(T).Name);
        }

        void Mail(string sName, string sVon, string sBetreff, string sText)
        {
            // Minimal mail with CRLF line breaks. For robot mails the subject carries the phone
            // number that replies are sent to.
            File.WriteAllText(Path.Combine(myServer.sPost, sName), "Return-Path: <" + sVon + ">\r\nFrom: " + sVon + "\r\nTo: sms@company.example\r\nSubject: " + sBetreff
                + "\r\nDate: Sun, 13 Dec 2026 10:00:00 +0100\r\n\r\n" + sText + "\r\n");
        }

        [Fact]
        public void SmsRoboter_ErgebnisTabelleGewinnspielUndSpam()
        {
            // Expected outcomes: mail 1 sets the half-time and final scores of game 3, mail 2 gets
            // the league table sent back, mail 3 is stored in tSMSantworten, and mail 4, from
            // another sender, is reported as spam.
            Mail("1.eml", "robots@company.example", "01701234567", "B veltevik *spiel 5 4 12 10");
            Mail("2.eml", "robots@company.example", "01701234567", "A veltevik *nord");
            Mail("3.eml", "robots@company.example", "01709999999", "A12345");
            Mail("4.eml", "jemand@example.org", "Werbung", "Kaufen Sie!");
            string sConfig = Path.Combine(myServer.sDaten, "sms.config");
            // The SMS job reads these settings from its AppDomain's config file. They point to SQL
            // port 14341, the POP3 helper, the HTTP helper and the pickup folder.
            File.WriteAllText(sConfig, "<configuration><appSettings>"
                + "<add key=\"SqlServer\" value=\"127.0.0.1,14341\" /><add key=\"SqlBenutzer\" value=\"sa\" /><add key=\"SqlPasswort\" value=\"stand-in\" />"
                + "<add key=\"SMSPop3Server\" value=\"127.0.0.1:18110\" /><add key=\"SMSPop3Passwort\" value=\"geheim\" />"
                + "<add key=\"SMSErgebnisseUrl\" value=\"http://127.0.0.1:18111/veltevik/Handball/View2.aspx\" />"
                + "<add key=\"SMSGatewayUrl\" value=\"http://127.0.0.1:18111/sms/sendsms.asp\" />"
                + "<add key=\"SMSPickupOrdner\" value=\"" + myServer.sPickup + "\" /></appSettings></configuration>");
            // A separate AppDomain lets the job run with sms.config as its configuration file
            // while loading this test assembly from the same base directory.
            AppDomain dienst = AppDomain.CreateDomain("SMS", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = sConfig });
            try
            {
                SmsDienst sms = (SmsDienst)dienst.CreateInstanceAndUnwrap(typeof(SmsDienst).Assembly.FullName, typeof(SmsDienst).FullName);
                Assert.False(sms.Abrufen());
            }
            finally
            {
                // Unloaded in finally, so the domain does not outlive a failed assert.
                AppDomain.Unload(dienst);
            }

            DataRow spiel = myServer.Abfrage("Handball", "SELECT Tore01, Tore02, Tore1, Tore2, Punkte1, Punkte2, Aktualisiertvon FROM CLIENTSPIELE WHERE Liga = @p0", ServerJobsServer.sLiga.Substring(0, 36) + "003").Rows[0];
            // Half-time 5:4 and final 12:10 come from the SMS, and points are 2:0 for the home
            // win. Aktualisiertvon is 99999.
            Assert.Equal("5 4 12 10 2 0 99999", string.Join(" ", spiel.ItemArray));
            string[] sGesendet = Directory.GetFiles(myServer.sSms);
            // The two asserts below rely on this file-name order.
            Array.Sort(sGesendet);
            Assert.Equal(2, sGesendet.Length);
            // The order matches the seeded games with game 3 counted as 12:10. Nord has 4 points.
            // Ost and West have 1 each, and Ost is ahead on goal difference (0 against -2). Sued
            // has 0.
            Assert.Equal("absender=SISsmsInfo\ntyp=t\nempfaenger=01701234567\n1 Nord\n2 Ost\n3 West\n4 Sued", File.ReadAllText(sGesendet[0]));
            Assert.EndsWith("empfaenger=01701234567\nNord-West 12:10", File.ReadAllText(sGesendet[1]));
            DataTable antworten = myServer.Abfrage("SMS", "SELECT telefonnummer, smstext FROM tSMSantworten");
            // The third mail is expected as its phone number plus its text without the leading A.
            Assert.Equal("01709999999 12345", string.Join(" ", antworten.Rows[0].ItemArray));
            // All admin mails in the pickup folder are read as raw text and joined for the
            // Contains checks.
            string sAdmin = string.Join("\n", Array.ConvertAll(Directory.GetFiles(myServer.sPickup), File.ReadAllText));
            Assert.Contains("SUBJECT:SMS Meldung\r\n\r\nOK (keine sms senden) Spiel geändert.", sAdmin);
            Assert.Contains("SUBJECT:SMSInfo SPAM: Werbung", sAdmin);
        }

        [Fact]
        public void Abgleich_WarteschlangeAnmeldungExportImport()
        {
            // A registers first, so only A is at the head of the queue. B moves up once A
            // unregisters.
            veltevikAbgleich abgleich = Objekt<veltevikAbgleich>();
            abgleich.RegisterWarteSchlange("A");
            abgleich.RegisterWarteSchlange("B");
            Assert.True(abgleich.AnDerReihe("A"));
            Assert.False(abgleich.AnDerReihe("B"));
            Assert.Equal(2, abgleich.getAnzahlWarteSchlange());
            abgleich.setKeepAlive("A");
            abgleich.UnRegisterWarteSchlange("A");
            Assert.True(abgleich.AnDerReihe("B"));
            abgleich.UnRegisterWarteSchlange("B");

            // A failed login leaves a status text that getStatus returns.
            Assert.False(abgleich.Login("kassenwart", "falsch"));
            Assert.Equal("Benutzername oder Passwort falsch!", abgleich.getStatus());
            Assert.True(abgleich.Login("kassenwart", "geheim"));

            // A fine is passed as 31 positional values. Only the positions set below carry data,
            // and the rest stay empty strings.
            object[] strafe = new object[31];
            for (int i = 0; i < strafe.Length; i++)
            {
                strafe[i] = "";
            }
            // Exported with 0 here, the row comes back below with 1 at position 0, the number
            // tStrafen later finds it under.
            strafe[0] = 0;
            strafe[2] = ServerJobsServer.sLiga.Substring(0, 36) + "001";
            strafe[7] = "171001";
            strafe[8] = "Muster";
            strafe[15] = "Unsportlichkeit";
            // The amount uses a decimal comma and is expected back as 12.5.
            strafe[17] = "12,5";
            strafe[18] = "0";
            abgleich.ExportStrafen(strafe);
            // This league lies outside user 3's right 001527, and only one row is loaded back
            // below.
            strafe[2] = "002001000000000000000000000000000000001";
            abgleich.ExportStrafen(strafe);

            Assert.True(abgleich.loadImportDataTable("01.01.2020"));
            Assert.Equal(1, abgleich.getRowsCount());
            object[] geladen = abgleich.ImportStrafen();
            Assert.Null(abgleich.ImportStrafen());
            Assert.Equal(1, Convert.ToInt32(geladen[0]));
            Assert.Equal("Muster", geladen[8]);
            Assert.Equal("Unsportlichkeit", geladen[15]);
            Assert.Equal(12.5, Convert.ToDouble(geladen[17]));
            // Position 26 holds the logged-in user's LangName.
            Assert.Equal("Karl Kasse", geladen[26]);

            // Exporting the loaded row (number 1) with position 23 set is expected to mark that
            // fine as done today.
            geladen[23] = DateTime.Today.ToString("dd.MM.yyyy");
            abgleich.ExportStrafen(geladen);
            Assert.Equal(DateTime.Today, Convert.ToDateTime(myServer.Abfrage("Bescheidwesen", "SELECT Erledigt FROM tStrafen WHERE Nr = 1").Rows[0][0]));
            abgleich.Logout();
            // After Logout, loading fails again.
            Assert.False(abgleich.loadImportDataTable("01.01.2020"));
        }

        [Fact]
        public void Abgleich_UpdateSchreibtBemerkung()
        {
            // ein Abgleich-Nutzer in Österreich (eigene Kataloge HandballAT, BescheidwesenAT)
            myServer.Sql("HandballAT", "INSERT INTO Servernutzer (Nr, Name, Passwort, LangName, gesperrt, BwAbgleichNutzer) VALUES (7, @p0, @p1, @p0, 0, '')", "abgleich", "geheim");
            // User 7's right covers 002001, the prefix of the league used below.
            myServer.Sql("HandballAT", "INSERT INTO ServerNutzerRechte (Nr, Art, Recht, RechtAls) VALUES (7, 0, @p0, 2)", "002001");

            veltevikAbgleich abgleich = Objekt<veltevikAbgleich>();
            // The extra 'handballat' argument is passed to Login and to the export and loading
            // calls below. The results are then read from BescheidwesenAT.
            Assert.True(abgleich.Login("abgleich", "geheim", "handballat"));
            object[] strafe = new object[31];
            for (int i = 0; i < strafe.Length; i++)
            {
                strafe[i] = "";
            }
            strafe[0] = 0;
            strafe[2] = "002001000000000000000000000000000000001";
            strafe[15] = "Unsportlichkeit";
            strafe[17] = "0";
            strafe[18] = "0";
            abgleich.ExportStrafen("handballat", strafe);
            abgleich.loadImportDataTable("01.01.2020", "handballat");
            object[] geladen = abgleich.ImportStrafen();
            // Positions 19 and 30 carry the remark and the flag that the query below expects in
            // Bemerkung and Ungueltig.
            geladen[19] = "Einspruch abgelehnt";
            geladen[30] = 1;
            abgleich.ExportStrafen("handballat", geladen);
            abgleich.Logout();

            DataRow dr = myServer.Abfrage("BescheidwesenAT", "SELECT Grund, Bemerkung, Ungueltig FROM tStrafen").Rows[0];
            // Grund still holds the first export's text, so the second export changed only the
            // remark and the flag.
            Assert.Equal("Unsportlichkeit|Einspruch abgelehnt|1", string.Join("|", dr.ItemArray));
        }

        // Anmeldung am Server: ein falsches Passwort nach einer gültigen Anmeldung gibt login() keine Rechte mehr
        [Fact]
        public void Rechte_FalschesPasswortNachAnmeldung_KeinLogin()
        {
            // isUser and login are called on the same remote object, so a later failed isUser must
            // withdraw the rights that login relied on.
            CRem_Rechte rechte = Objekt<CRem_Rechte>();
            Assert.True(rechte.isUser("kassenwart", "geheim", "Handball"));
            Assert.True(rechte.login("Handball"));
            Assert.False(rechte.isUser("kassenwart", "falsch", "Handball"));
            Assert.False(rechte.login("Handball"));
        }

        [Fact]
        public void Paesse_SpeichernSuchenVereinswechselDruckenLoeschen()
        {
            CRem_Paesse paesse = Objekt<CRem_Paesse>();
            // The running number for club 171001 starts at 1 and becomes 2 after one pass is
            // saved.
            Assert.Equal(1, paesse.getLaufendeNr("171001", "handball"));
            // An empty string is the success result of speicherPass, as it is for updatePass and
            // loeschePass.
            Assert.Equal("", paesse.speicherPass("171001", 1, new byte[] { 1, 2, 3 }, "", "Muster", "Max", "Weg 1", "24103", "Kiel", "deutsch", "M", "12.03.2000", "01.07.2020", "30.06.2099",
                "", "", "", "", "", "", "", "", "", "0", "", "3", "Karl Kasse", "3", "Karl Kasse", "TV Nord", "9", "handball"));
            Assert.Equal(2, paesse.getLaufendeNr("171001", "handball"));
            string sId = paesse.getId("171001", "1", "handball");
            // checkPass finds the pass by first name, last name, birth date and club and returns
            // its id.
            Assert.Equal(int.Parse(sId), paesse.checkPass("Max", "Muster", "12.03.2000", "171001", "handball"));
            Assert.Equal(new byte[] { 1, 2, 3 }, paesse.getPass("171001", 1, "handball").Rows[0]["Bild"]);

            // Moves the pass to club 171002 with number 4 and shirt 10, passing the old club
            // 171001 and TV Nord, which getHistory shows below.
            Assert.Equal("", paesse.updatePass(sId, "171002", 4, null, "", "Muster", "Max", "Weg 1", "24103", "Kiel", "deutsch", "M", "12.03.2000", "01.07.2021", "30.06.2099",
                "", "", "", "", "", "", "", "", "", "0", "", "3", "Karl Kasse", "3", "Karl Kasse", "SG Sued", "10", 1, "171001", "TV Nord", "handball"));
            paesse.setPassGedruckt(sId, "171002", true, "handball");
            DataTable gefunden = paesse.getPaesse("3", "NachName", "Must", "VorName", "Max", "handball");
            // PassGedruckt is expected as -1 after setPassGedruckt with true.
            Assert.Equal("171002 4 10 -1", gefunden.Rows[0]["Vereinsnr"] + " " + gefunden.Rows[0]["Nr"] + " " + gefunden.Rows[0]["TrikotNr"] + " " + gefunden.Rows[0]["PassGedruckt"]);
            // Search results leave out the Bild column.
            Assert.False(gefunden.Columns.Contains("Bild"));
            // A raw WHERE clause also works as a filter.
            Assert.Single(paesse.getPaesse("WHERE Vereinsnr = '171002'", true, "handball", "3").Rows);
            // With first argument 4 instead of 3, the same search returns no rows.
            Assert.Empty(paesse.getPaesse("4", "NachName", "Must", "", "", "handball").Rows);
            DataTable history = paesse.getHistory(int.Parse(sId), "171001", "handball");
            Assert.Equal("171001 1 TV Nord", history.Rows[0]["VereinsNr"] + " " + history.Rows[0]["Nr"] + " " + history.Rows[0]["Vereinsname"]);

            // After deletion the pass is gone, but the history query for the new club still
            // returns two rows.
            Assert.Equal("", paesse.loeschePass("171002", 4, true, "handball"));
            Assert.Empty(paesse.getPass("171002", 4, "handball").Rows);
            Assert.Equal(2, paesse.getHistory(int.Parse(sId), "171002", "handball").Rows.Count);
        }

        [Fact]
        public void Paesse_FreigabePassnummerATFunktionenBackup()
        {
            CRem_Paesse paesse = Objekt<CRem_Paesse>();
            Assert.Equal("", paesse.speicherPass("9002", 1, null, "", "Berger", "Anna", "", "", "", "", "W", "01.02.2003", "", "", "", "", "", "", "", "", "", "", "", "0", "", "5", "", "5", "", "UHC Sued", "3", "handballat"));
            string sId = paesse.getId("9002", "1", "handballat");
            // The first AT pass number assigned is 1.
            Assert.Equal("1", paesse.setPassnummerAT(sId, "handballat"));
            // Right after numbering, the name search returns nothing. After setPassWechsel, the
            // search by PassNrAT finds the pass.
            Assert.Empty(paesse.getPaesse("5", "NachName", "Berger", "", "", "handballat").Rows);
            paesse.setPassWechsel(int.Parse(sId), "9001001 Verband Nord", "handballat");
            // The release association returned is the leading number of the text passed to
            // setPassWechsel.
            Assert.Equal("9001001", paesse.getFreigabeVerband(sId, "handballat"));
            Assert.Equal(1, paesse.getPaesse("5", "PassNrAT", "1", "", "", "handballat").Rows[0]["PassNrAT"]);

            myServer.Sql("Paesse_Handballat", "INSERT INTO tFunktionen (Name) VALUES ('Trainer')");
            Assert.Equal("Trainer", paesse.getFunktionsliste("handballat").Rows[0]["Name"]);
            DataTable funktionen = paesse.getFunktionen(int.Parse(sId), "handballat");
            // A new function row uses -1 as its id. After saving, Aktualisiertvon holds the number
            // passed as the second argument (5).
            funktionen.Rows.Add(-1, 0, "Trainer");
            paesse.speicherFunktionen(funktionen, "5", sId, "handballat");
            funktionen = paesse.getFunktionen(int.Parse(sId), "handballat");
            Assert.Equal("Trainer 5", funktionen.Rows[0]["Name"] + " " + funktionen.Rows[0]["Aktualisiertvon"]);

            // Two backups of the same pass are added, the second with shirt 8. After uebernehmeIDs
            // the first row with Pass_ID 77 is expected to carry shirt 8.
            Assert.Equal("", paesse.addBackupNeu(int.Parse(sId), "9002", 1, null, "", "Berger", "Anna", "", "", "", "", "W", "01.02.2003", "", "", "", "", "", "", "", "", "", "", "", "0", "", "5", "", "5", "", "UHC Sued", "3", "handballat"));
            Assert.Equal("", paesse.addBackup(int.Parse(sId), "9002", 1, null, "", "Berger", "Anna", "", "", "", "", "W", "01.02.2003", "", "", "", "", "", "", "", "", "", "", "", "0", "", "5", "", "5", "", "UHC Sued", "8", "handballat"));
            Assert.Equal("", paesse.uebernehmeIDs("77", sId, "9002", "handballat"));
            Assert.Equal("8", myServer.Abfrage("Paesse_Handballat", "SELECT TrikotNr FROM tPaesse_backup WHERE Pass_ID = 77").Rows[0][0]);
        }
    }
}
