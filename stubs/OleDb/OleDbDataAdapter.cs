// Stand-in for System.Data.OleDb.OleDbDataAdapter (Jet OLE DB, not on Mono): only the members
// veltevikMDB calls. Fill runs the select command on SQLite and, like the real one, opens a closed
// connection itself and closes it again.
using System.Data.SQLite;

namespace System.Data.OleDb
{
    public class OleDbDataAdapter
    {
        public OleDbCommand SelectCommand;

        public OleDbDataAdapter(string sSQL, OleDbConnection con)
        {
            SelectCommand = new OleDbCommand(sSQL, con);
        }

        public int Fill(DataTable dt)
        {
            OleDbConnection con = SelectCommand.Connection;
            bool bOeffnen = con.State == ConnectionState.Closed;
            if (bOeffnen)
            {
                con.Open();
            }
            try
            {
                return new SQLiteDataAdapter(SelectCommand.getSQLiteCommand()).Fill(dt);
            }
            finally
            {
                if (bOeffnen)
                {
                    con.Close();
                }
            }
        }
    }
}
