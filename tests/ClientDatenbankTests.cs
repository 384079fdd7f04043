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
