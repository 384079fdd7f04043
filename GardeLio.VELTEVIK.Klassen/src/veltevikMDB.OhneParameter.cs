/*
 * Runs SQL text over the shared OleDb connection con, storing commands in the shared cmd field,
 * and returns rows as a DataTable, a non-query outcome as a string, or a scalar as a string.
 * Failures come back as values, not exceptions.
 */
using System;
using System.Data.OleDb;
using System.Data;

namespace GardeLio.VELTEVIK.Klassen
{
    public partial class veltevikMDB
    {
        public System.Data.DataTable getAsDataTable(string sql)
        {
            System.Data.DataTable dt = new System.Data.DataTable("Tabelle");
            OleDbDataAdapter sql_data = new OleDbDataAdapter(sql, con);
            try
            {
                sql_data.Fill(dt);
            }
            catch (Exception ex)
            {
                // On failure the table becomes one column "Fehler" with the exception message as
                // its only row.
                dt.TableName = "Fehler beim füllen der DataTable";
                dt.Columns.Add("Fehler");
                dt.Rows.Add(ex.Message.ToString());

            }
            finally
            {
                // This also closes a connection that insertSQL left open with permanent set.
                if (con.State == ConnectionState.Open)
                {
                    con.Close();
                }
            }
            return dt;
        }

        public string insertSQL(string sql, bool permanent)
        {
            string ret = "";
            cmd = new OleDbCommand(sql, con);
            if (con.State != ConnectionState.Open)
            {
                // The open sits outside the try, so a failed open throws to the caller.
                con.Open();
            }
            
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ret = "Fehler beim Einfügen: " + ex.Message;
            }
            // With permanent true the connection stays open; an empty return means success.
            if (!permanent)
            {
                con.Close();
            }
            return ret;

        }

        public string insertSQL(string sql)
        {
            return insertSQL(sql, false);
        }

        /// <summary>
        /// Diese Funktion gibt das erste Ergebnisfeld des SQL-Strings als String zurück
        /// </summary>
        /// <param name="sql">Der SQL-String</param>
        public string getScalarString(string sql)
        {
            string rueck = "";
            cmd = new OleDbCommand(sql, con);
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }

            try
            {
                // No result row gives null, whose ToString throws into the catch; DBNull yields an
                // empty string.
                rueck = cmd.ExecuteScalar().ToString();
            }
            catch
            {
                rueck = "Fehler beim holen des Strings oder falscher Datentyp";
            }
            con.Close();
            return rueck;
        }
    }
}
