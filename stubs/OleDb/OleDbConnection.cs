// Stand-in for System.Data.OleDb.OleDbConnection with the Jet OLE DB provider (not on Mono, not served):
// only the members veltevikMDB calls. It hands on to SQLite (System.Data.SQLite): the connection
// string's Data Source names the database file, an appSettings key of the same name maps it onto
// this machine (a relative value is taken beside the program), the Jet password is ignored. Open
// creates a missing file from the schema file beside it (same name, extension .sql). An INTEGER
// column comes back as Int32, the type of Jet's Long Integer.
using System;
using System.Configuration;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        internal SQLiteConnection mySQLite;
        string sDatei;

        public OleDbConnection(string sConnectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = sConnectionString;
            string sQuelle = builder["Data Source"].ToString();
            sDatei = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings[sQuelle] ?? sQuelle);
            mySQLite = new SQLiteConnection("Data Source=" + sDatei);
            mySQLite.Flags |= SQLiteConnectionFlags.UseConnectionTypes;
            mySQLite.AddTypeMapping("INTEGER", DbType.Int32, false);
        }

        public ConnectionState State
        {
            get { return mySQLite.State; }
        }

        public void Open()
        {
            bool bNeu = !File.Exists(sDatei);
            mySQLite.Open();
            string sSchema = Path.ChangeExtension(sDatei, ".sql");
            if (bNeu && File.Exists(sSchema))
            {
                new SQLiteCommand(File.ReadAllText(sSchema), mySQLite).ExecuteNonQuery();
            }
        }

        public void Close()
        {
            mySQLite.Close();
        }
    }
}
