using System;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using GardeLio.VELTEVIK.Klassen;
using Xunit;

namespace GardeLio.Tests
{
    // startet den SQL-Server-Stand-in (stubs/SqlServer) auf dem Port der Einstellung SqlServer mit leeren Katalogen
    public class SqlServerStandIn : IDisposable
    {
        Process myProzess;
        string sDaten = Path.Combine(Path.GetTempPath(), "sqlserver-" + Guid.NewGuid().ToString("N"));

        public SqlServerStandIn()
        {
            string sPort = ConfigurationManager.AppSettings["SqlServer"].Split(',')[1];
            myProzess = Process.Start(new ProcessStartInfo("mono", "SqlServer.exe " + sPort + " " + sDaten)
            {
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
                UseShellExecute = false
            });
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    new TcpClient("127.0.0.1", int.Parse(sPort)).Close();
                    return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
        }

        public void Dispose()
        {
            myProzess.Kill();
            myProzess.WaitForExit();
            Directory.Delete(sDaten, true);
        }

        public static veltevikSQL Katalog(string sKatalog)
        {
            return new veltevikSQL(veltevikSQLServer.Verbindung("initial catalog=" + sKatalog));
        }
    }

    public class SqlServerTests : IClassFixture<SqlServerStandIn>
    {
        [Fact]
        public void Rechte_BenutzerMitPassrechtenMeldetSichAn()
        {
            veltevikSQL sql = SqlServerStandIn.Katalog("Handball");
            Assert.Equal("", sql.insertSQL("INSERT INTO Servernutzer (Nr, Name, Passwort, gesperrt) VALUES (7, 'Kassenwart', 'geheim', 0)"));
            Assert.Equal("", sql.insertSQL("INSERT INTO ServerNutzerRechte (Nr, Art, Recht, RechtAls) VALUES (7, 8, '171001', 2)"));
            Assert.Equal("", sql.insertSQL("INSERT INTO ServerNutzerRechte (Nr, Art, Recht, RechtAls) VALUES (7, 0, '0015', 2)"));

            CRem_Rechte rechte = new CRem_Rechte();
            Assert.False(rechte.isUser("Kassenwart", "falsch", "Handball"));
            Assert.True(rechte.isUser("kassenwart", "geheim", "Handball"));
            Assert.Equal("7", rechte.getUserNr);
            Assert.True(rechte.login("Handball"));
            DataTable dt = rechte.getRechte(rechte.getUserNr, "Handball");
            Assert.Single(dt.Rows);
            Assert.Equal("171001", dt.Rows[0]["Recht"]);
            Assert.Equal(2, dt.Rows[0]["RechtAls"]);
        }

        [Fact]
        public void Spielbericht_SpielMitHalleAufsichtUndSchiedsrichtern()
        {
            string sSpiel = "001525001002003004005006007008009010011";
            veltevikSQL sql = SqlServerStandIn.Katalog("Handball");
            sql.insertSQL("INSERT INTO CLIENTLIGA (Liga, Name, ART2) VALUES ('001525001002003004005006007008009010001', 'TV Heim', 'M')");
            sql.insertSQL("INSERT INTO CLIENTLIGA (Liga, Name, ART2) VALUES ('001525001002003004005006007008009010002', 'SG Gast', 'M')");
            sql.insertSQL("INSERT INTO CLIENTHALLEN (Nr, Name, PLZORT) VALUES (12, 'Sporthalle Mitte', '12345 Musterstadt')");
            sql.insertSQL("INSERT INTO CLIENTADRESSEN (Nr, Nr1, Name, Vorname, Strasse, PLZORT, TelPriv) VALUES (1, 1, 'Auf', 'Sicht', 'Weg 1', '12345 Musterstadt', '0123')");
            sql.insertSQL("INSERT INTO CLIENTADRESSEN (Nr, Nr1, Name, Vorname, Strasse, PLZORT, TelPriv) VALUES (2, 1, 'Pfeife', 'Erika', 'Weg 2', '12345 Musterstadt', '0456')");
            sql.insertSQL("INSERT INTO CLIENTADRESSEN (Nr, Nr1, Name, Vorname, Strasse, PLZORT, TelPriv) VALUES (3, 1, 'Pfiff', 'Otto', 'Weg 3', '12345 Musterstadt', '0789')");
            sql.insertSQL("INSERT INTO CLIENTGESPANNE (Nr, S01nr1, S01nr2, S02nr1, S02nr2) VALUES (40, 2, 1, 3, 1)");
            sql.insertSQL("INSERT INTO serverspielaufsicht (Liga, PersNr, PersNr1) VALUES ('" + sSpiel + "', 1, 1)");
            sql.insertSQL("INSERT INTO CLIENTSPIELE (Liga, SpielVon, SpielBis, Mannschaft1, Mannschaft2, Halle, Schiri) VALUES ('" + sSpiel + "', '"
                + DateTime.Now.AddHours(3).ToString("yyyy-MM-dd HH:mm:ss") + "', '" + DateTime.Now.AddHours(4).ToString("yyyy-MM-dd HH:mm:ss") + "', '001525001002003004005006007008009010001', '001525001002003004005006007008009010002', 12, 40)");

            DataTable dt = new CRem_Spielbericht().getSpielDaten(sSpiel, "Handball");
            Assert.Single(dt.Rows);
            DataRow r = dt.Rows[0];
            Assert.Equal("TV Heim", r[2]);
            Assert.Equal("SG Gast", r[3]);
            Assert.Equal("Sporthalle Mitte", r[6]);
            Assert.IsType<DateTime>(r[1]);
            Assert.Equal("Sicht Auf", r["Spielaufsicht"]);
            Assert.Equal("Erika Pfeife, Weg 2, 12345 Musterstadt", r["Schiri1_1"]);
            Assert.Equal("0789", r["Schiri2_2"]);
        }

        [Fact]
        public void VeltevikSQL_EinfuegenUndMitParameterLesen()
        {
            veltevikSQL sql = SqlServerStandIn.Katalog("SMS");
            Assert.Equal("", sql.insertSQL("INSERT INTO ServerTmpSMSCosdes (SMSCode, Liga) VALUES ('AB1', '0015' + '25001002003004005006007008009010000')"));
            veltevikSQLParameter par = new veltevikSQLParameter();
            par.Add("@Code", "ab1");
            Assert.Equal("001525001002003004005006007008009010000", sql.getScalarString("SELECT Liga FROM ServerTmpSMSCosdes WHERE SMSCode = @Code", par));
            Assert.Equal(1, sql.getAsDataTable("SELECT TOP 1 * FROM servertmpsmscosdes").Rows.Count);
        }

        [Fact]
        public void VeltevikSQL_FehlerDesServersKommtAlsMeldung()
        {
            string sMeldung = SqlServerStandIn.Katalog("SMS").insertSQL("INSERT INTO tGibtEsNicht (Nr) VALUES (1)");
            Assert.Contains("tGibtEsNicht", sMeldung);
        }
    }
}
