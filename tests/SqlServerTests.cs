/*
 * Starts SqlServer.exe under mono on the port from the SqlServer app setting, with a fresh
 * temporary data folder, and runs test SQL against a named catalog through it. Sql and Abfrage
 * both build their command through Befehl, and Dispose kills every started process and deletes the
 * folder. SqlServerTests shares one instance across its tests through xUnit's class fixture.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using GardeLio.VELTEVIK.Klassen;
using Xunit;

namespace GardeLio.Tests
{
    // startet den SQL-Server-Stand-in (stubs/SqlServer) mit leeren Katalogen, ohne Angabe auf dem Port der Einstellung SqlServer;
    // Sql und Abfrage führen die SQL der Tests mit den Parametern @p0, @p1, ... aus
    public class SqlServerStandIn : IDisposable
    {
        public readonly string sSql;
        public readonly string sDaten = Path.Combine(Path.GetTempPath(), "sqlserver-" + Guid.NewGuid().ToString("N"));
        List<Process> myProzesse = new List<Process>();

        /// <summary>
        /// Takes the part after the first comma of the setting, so a value like h,14330 gives port
        /// 14330; a value without a comma throws.
        /// </summary>
        public SqlServerStandIn() : this(int.Parse(ConfigurationManager.AppSettings["SqlServer"].Split(',')[1]))
        {
        }

        protected SqlServerStandIn(int iSqlPort)
        {
            Directory.CreateDirectory(sDaten);
            // Ends in initial catalog= so Befehl can append the catalog name for each command.
            sSql = "Data Source=127.0.0.1," + iSqlPort + ";user id=sa;password=stand-in;initial catalog=";
            Starte("mono", "SqlServer.exe " + iSqlPort + " " + sDaten, iSqlPort);
        }

        public void Starte(string sProgramm, string sArgumente, int iPort)
        {
            myProzesse.Add(Process.Start(new ProcessStartInfo(sProgramm, sArgumente) { WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory, UseShellExecute = false }));
            // Polls the port up to 150 times, 100 ms apart, and returns at the first connection
            // that succeeds, or after about 15 seconds without an exception if none does.
            for (int i = 0; i < 150; i++)
            {
                try
                {
                    new TcpClient("127.0.0.1", iPort).Close();
                    return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
        }

        SqlCommand Befehl(string sKatalog, string sql, object[] oWerte)
        {
            SqlCommand cmd = new SqlCommand(sql, new SqlConnection(sSql + sKatalog));
            // Arguments are bound by position, so Sql(k, "... VALUES (@p0, @p1)", 5, "x") binds
            // @p0 to 5 and @p1 to "x".
            for (int i = 0; i < oWerte.Length; i++)
            {
                cmd.Parameters.AddWithValue("@p" + i, oWerte[i]);
            }
            return cmd;
        }

        public void Sql(string sKatalog, string sql, params object[] oWerte)
        {
            SqlCommand cmd = Befehl(sKatalog, sql, oWerte);
            cmd.Connection.Open();
            cmd.ExecuteNonQuery();
            cmd.Connection.Close();
        }

        public DataTable Abfrage(string sKatalog, string sql, params object[] oWerte)
        {
            DataTable dt = new DataTable();
            // Fill opens the closed connection itself and closes it again after reading.
            new SqlDataAdapter(Befehl(sKatalog, sql, oWerte)).Fill(dt);
            return dt;
        }

        public void Dispose()
        {
            foreach (Process p in myProzesse)
            {
                p.Kill();
                p.WaitForExit();
            }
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
        public void VeltevikSQL_FehlerDesServersKommtAlsMeldung()
        {
            // The assertion expects insertSQL to return the server's error text, naming the
            // missing table, instead of throwing.
            string sMeldung = SqlServerStandIn.Katalog("SMS").insertSQL("INSERT INTO tGibtEsNicht (Nr) VALUES (1)");
            Assert.Contains("tGibtEsNicht", sMeldung);
        }
    }
}
