// Stand-in for System.Data.OleDb.OleDbCommand (Jet OLE DB, not on Mono): only the members
// veltevikMDB calls. It runs the command on SQLite after rewriting the Jet SQL just enough:
// CSTR(x) -> CAST(x AS TEXT), NOW() -> datetime('now','localtime'), #m/d/yyyy hh:mm:ss# ->
// 'yyyy-MM-dd HH:mm:ss', TOP n -> LIMIT n. [names] and Access's parenthesised joins are SQLite too.
// Parameters stay positional: each marker (? or @name; one name is one parameter) takes the
// OleDbParameter at its place in order of first appearance.
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
    public class OleDbCommand
    {
        static Regex myJetMuster = new Regex(@"'(?:[^']|'')*'|\[[^\]]*\]|#[^#']*#|\bCSTR\s*\(|\bNOW\s*\(\s*\)|\bTOP\s+(\d+)\s+|[@?]\w*|\(|\)", RegexOptions.IgnoreCase);

        public string CommandText;
        public List<OleDbParameter> Parameters = new List<OleDbParameter>();
        internal OleDbConnection Connection;

        public OleDbCommand(string sSQL, OleDbConnection con)
        {
            CommandText = sSQL;
            Connection = con;
        }

        public int ExecuteNonQuery()
        {
            return getSQLiteCommand().ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            return getSQLiteCommand().ExecuteScalar();
        }

        internal SQLiteCommand getSQLiteCommand()
        {
            SQLiteCommand cmd = new SQLiteCommand(Connection.mySQLite);
            List<string> lNamen = new List<string>();
            Stack<bool> stCSTR = new Stack<bool>();
            StringBuilder sb = new StringBuilder();
            string sLimit = "";
            int iPos = 0;
            foreach (Match m in myJetMuster.Matches(CommandText))
            {
                sb.Append(CommandText, iPos, m.Index - iPos);
                iPos = m.Index + m.Length;
                string s = m.Value.ToUpperInvariant();
                if (s.StartsWith("#"))
                {
                    sb.Append(DateTime.Parse(m.Value.Trim('#'), CultureInfo.InvariantCulture).ToString("\\'yyyy-MM-dd HH:mm:ss\\'"));
                }
                else if (s.StartsWith("CSTR"))
                {
                    stCSTR.Push(true);
                    sb.Append("CAST(");
                }
                else if (s == "(")
                {
                    stCSTR.Push(false);
                    sb.Append(s);
                }
                else if (s == ")")
                {
                    sb.Append(stCSTR.Count > 0 && stCSTR.Pop() ? " AS TEXT)" : ")");
                }
                else if (s.StartsWith("NOW"))
                {
                    sb.Append("datetime('now','localtime')");
                }
                else if (s.StartsWith("TOP"))
                {
                    sLimit = " LIMIT " + m.Groups[1].Value;
                }
                else if (s.StartsWith("@") || s.StartsWith("?"))
                {
                    // A name met again takes the same value; a bare ? is always a new parameter.
                    int i = s == "?" ? -1 : lNamen.IndexOf(s);
                    if (i < 0)
                    {
                        lNamen.Add(s);
                        i = lNamen.Count - 1;
                    }
                    cmd.Parameters.Add(new SQLiteParameter(null, Parameters[i].Value));
                    sb.Append("?");
                }
                else
                {
                    sb.Append(m.Value);
                }
            }
            sb.Append(CommandText.Substring(iPos));
            cmd.CommandText = sb.ToString().TrimEnd(' ', ';') + sLimit;
            return cmd;
        }
    }
}
