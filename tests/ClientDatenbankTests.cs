using System;
using System.Data;
using System.IO;
using GardeLio.VELTEVIK.Klassen;
using Xunit;

namespace GardeLio.Tests
{
    // The client database through veltevikMDB and the OleDb stand-in: the path in the code is
    // mapped by App.config onto CLIENT.db beside the tests, created from CLIENT.sql when missing.
    public class ClientDatenbankTests
    {
        static veltevikMDB NeueDatenbank()
        {
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CLIENT.db"));
            return new veltevikMDB("c:\\sishandball\\CLIENT.mdb", "<MDB_PASSWORD>");
        }

        static void Einfuegen(veltevikMDB mdb, string sTabelle, params object[] oWerte)
        {
            veltevikMDBParameter par = new veltevikMDBParameter();
            string sMarken = "";
            foreach (object o in oWerte)
            {
                sMarken += (sMarken == "" ? "?" : ", ?");
                par.Add("p", o);
            }
            Assert.Equal("", mdb.insertSQL("INSERT INTO " + sTabelle + " VALUES (" + sMarken + ")", par));
        }

        [Fact]
        public void GespanneJoinUndFreitermine()
        {
            veltevikMDB mdb = NeueDatenbank();
            Einfuegen(mdb, "FUNKTIONEN (Nr, Name)", 360, "Schiedsrichter");
            Einfuegen(mdb, "KADER (Nr, Name)", 5, "Landeskader");
            Einfuegen(mdb, "ADRESSEN (Nr, Nr1, Vorname, Name)", 1000000001, 7, "Anna", "Meier");
            Einfuegen(mdb, "GESPANNE (Nr, Name, Typ, Art, S01Nr1, S01Nr2)", 1234560001, "Meier/Kunz", 5, 360, 1000000001, 7);
            Einfuegen(mdb, "GESPANNE (Nr, Name, Typ, Art)", 1234560002, "", 5, 360);
            Einfuegen(mdb, "SRTAGE (Nr, Nr1, Was, DTvon, DTbis)", 1000000001, 7, 1, "2024-03-07 10:00:00", "2024-03-07 20:00:00");
            Einfuegen(mdb, "SRTAGE (Nr, Nr1, Was, DTvon, DTbis)", 1000000002, 7, 1, "2024-03-08 10:00:00", "2024-03-08 20:00:00");

            // frmGespannWaehlen.GespanneSQL and the free-date query with SqlDatum's literals.
            DataTable dt = mdb.getAsDataTable("SELECT CSTR(GESPANNE.Nr) AS NR, GESPANNE.Name AS Name, GESPANNE.Typ AS Typ, GESPANNE.Art AS Art, FUNKTIONEN.Name AS Gespanntyp, KADER.Name AS Kader, ADRESSEN.Vorname, ADRESSEN.Name, ADRESSEN_1.Vorname, ADRESSEN_1.Name, ADRESSEN_2.Vorname, ADRESSEN_2.Name, GESPANNE.S01Nr1, GESPANNE.S01Nr2, GESPANNE.S02Nr1, GESPANNE.S02Nr2, GESPANNE.S03Nr1, GESPANNE.S03Nr2, GESPANNE.S04Nr1, GESPANNE.S04Nr2, GESPANNE.S05Nr1, GESPANNE.S05Nr2, GESPANNE.S06Nr1, GESPANNE.S06Nr2 FROM ((((GESPANNE LEFT JOIN FUNKTIONEN ON GESPANNE.Art = FUNKTIONEN.Nr) INNER JOIN KADER ON GESPANNE.Typ = KADER.Nr) LEFT JOIN ADRESSEN ON (GESPANNE.S01nr2 = ADRESSEN.Nr1) AND (GESPANNE.S01nr1 = ADRESSEN.Nr)) LEFT JOIN ADRESSEN AS ADRESSEN_1 ON (GESPANNE.S02nr2 = ADRESSEN_1.Nr1) AND (GESPANNE.S02nr1 = ADRESSEN_1.Nr)) LEFT JOIN ADRESSEN AS ADRESSEN_2 ON (GESPANNE.S03nr2 = ADRESSEN_2.Nr1) AND (GESPANNE.S03nr1 = ADRESSEN_2.Nr) WHERE (((GESPANNE.Name)<>''));");
            Assert.Equal("Tabelle", dt.TableName);
            Assert.Single(dt.Rows);
            dt.DefaultView.RowFilter = "Nr LIKE '123456%' AND Art = 360";
            Assert.Equal("1234560001", dt.DefaultView[0]["NR"]);
            Assert.Equal("Meier/Kunz", dt.DefaultView[0]["Name"]);
            Assert.Equal("Schiedsrichter", dt.DefaultView[0]["Gespanntyp"]);
            Assert.Equal("Meier", dt.DefaultView[0]["Name1"]);

            DataTable dtFrei = mdb.getAsDataTable("SELECT * FROM SRTAGE WHERE Was <> 0 AND DTvon <= #3/7/2024 18:00:00# AND DTbis >= #3/7/2024 16:00:00#");
            Assert.Single(dtFrei.Rows);
            Assert.Equal(1000000001L, dtFrei.Rows[0]["Nr"]);
        }

        [Fact]
        public void SkalarMitParameter()
        {
            veltevikMDB mdb = NeueDatenbank();
            Einfuegen(mdb, "Spiele (Liga, SBGespann)", "001", 1234560001);
            Einfuegen(mdb, "Spiele (Liga, SBGespann)", "002", 1234560001);
            Einfuegen(mdb, "Spiele (Liga, SBGespann)", "003", 1234560002);
            // frmBeobachterAnsetzen.ctlinit passes the grid's NR text.
            Assert.Equal("2", mdb.getScalarString("SELECT COUNT(*) FROM Spiele WHERE SBGespann = @SBGespann", true, new veltevikMDBParameter("@SBGespann", "1234560001")));
            mdb.Close();
        }

        [Fact]
        public void SqlFehlerAlsFehlertabelle()
        {
            veltevikMDB mdb = NeueDatenbank();
            DataTable dt = mdb.getAsDataTable("SELECT Nr, Name FROM Kadr");
            Assert.Equal("Fehler beim füllen der DataTable", dt.TableName);
            Assert.Contains("Kadr", dt.Rows[0]["Fehler"].ToString());
        }
    }
}
