/*
 * Loads rows into itself with an SQL SELECT and writes edited rows back as UPDATE statements keyed
 * on the first column. Load must run before Save, since Load stores the connection and table name
 * that Save uses.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

namespace GardeLio.VELTEVIK.Klassen
{
    /// <summary>
    /// DataTable, die ihre Zeilen per SELECT aus einer Tabelle lädt und die geänderten Zeilen wieder
    /// zurückschreibt; die erste Spalte des SELECT ist der Schlüssel.
    /// Beide Aufrufe liefern "" oder den Fehlertext.
    /// </summary>
    public class SqlUpdateTable : DataTable
    {
        SqlConnection myConnection;
        string sTabelle = "";

        public string Load(SqlConnection con, string sql, bool bMitSchema)
        {
            myConnection = con;
            // The table name is the first word after FROM: "SELECT ID, Name FROM dbo.[Spieler]
            // WHERE ..." gives dbo.[Spieler]. With no FROM, the name is empty.
            sTabelle = Regex.Match(sql, @"\bFROM\s+([\w\.\[\]]+)", RegexOptions.IgnoreCase).Groups[1].Value;
            try
            {
                SqlDataAdapter adp = new SqlDataAdapter(sql, con);
                adp.Fill(this);
                // Marks all loaded rows Unchanged, so Save only sees later edits.
                AcceptChanges();
                return "";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        public string Save()
        {
            bool bGeoeffnet = false;
            try
            {
                if (myConnection.State != ConnectionState.Open)
                {
                    myConnection.Open();
                    bGeoeffnet = true;
                }
                foreach (DataRow row in Rows)
                {
                    // Only changed rows are written; added or deleted rows are not sent.
                    if (row.RowState != DataRowState.Modified)
                    {
                        continue;
                    }
                    SqlCommand cmd = new SqlCommand("", myConnection);
                    string sSet = "";
                    for (int i = 1; i < Columns.Count; i++)
                    {
                        sSet += (i > 1 ? ", " : "") + Columns[i].ColumnName + " = @p" + i;
                        cmd.Parameters.AddWithValue("@p" + i, row[i]);
                    }
                    // For columns ID, Name and Ort this builds UPDATE t SET Name = @p1, Ort = @p2
                    // WHERE ID = @p0.
                    cmd.CommandText = "UPDATE " + sTabelle + " SET " + sSet + " WHERE " + Columns[0].ColumnName + " = @p0";
                    // Using the original key value finds the row even if the key itself was
                    // edited.
                    cmd.Parameters.AddWithValue("@p0", row[0, DataRowVersion.Original]);
                    cmd.ExecuteNonQuery();
                }
                // If an UPDATE fails, this line is skipped, so rows already written stay Modified
                // and are sent again by the next Save.
                AcceptChanges();
                return "";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            finally
            {
                if (bGeoeffnet)
                {
                    myConnection.Close();
                }
            }
        }
    }
}
