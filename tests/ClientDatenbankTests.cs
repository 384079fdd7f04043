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
