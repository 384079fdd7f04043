using System;
using System.Collections.Generic;

using System.Data.OleDb;
using System.Data;

namespace GardeLio.VELTEVIK.Klassen
{
    /// <summary>
    /// Wraps one Jet OLE DB connection shared by every call; the command field is replaced on each
    /// call, so one instance must not be used from several threads at once.
    /// </summary>
    public partial class veltevikMDB
    {
        OleDbConnection con;
        OleDbCommand cmd;
        String sDBPfad = "";
        public veltevikMDB(String pDBPfad)
        {
            sDBPfad = pDBPfad;
            con = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;"
            + "Data Source=" + sDBPfad);
        }
        public veltevikMDB(String pDBPfad, String pPasswort)
        {
            sDBPfad = pDBPfad;
            con = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;"
            + "Data Source=" + sDBPfad + ";Jet OLEDB:Database Password=" + pPasswort);
        }

        /// <summary>
        /// Lädt Rückgabe der DB in ein DataTable mit dem Tabellennamen "Tabelle"
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public System.Data.DataTable getAsDataTable(String sql, veltevikMDBParameter paras)
        {
            return getAsDataTable(sql, "Tabelle", paras);
        }

        /// <summary>
        /// Lädt Rückgabe der DB in ein DataTable mit vorgegebenen Tabellennamen
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="Name"></param>
        /// <returns></returns>
        public System.Data.DataTable getAsDataTable(String sql, String Name, veltevikMDBParameter paras)
        {
            DataTable dt = new DataTable(Name);
            OleDbDataAdapter adp = new OleDbDataAdapter(sql, con);
            if (paras != null)
            {
                adp.SelectCommand.Parameters.AddRange(paras.getParameter());
            }
            try
            {
                // Fill opens and closes the connection itself if it was closed, but leaves an
                // already open connection open.
                adp.Fill(dt);
            }
            catch
            {
                // Errors are not thrown; callers recognise a failed load only by this table name,
                // and the table then has no rows.
                dt.TableName = "Fehler beim füllen der DataTable";
            }
            // This also closes a connection kept open by a permanent call, so any later permanent
            // call reopens it.
            if (con.State != ConnectionState.Closed)
            {
                con.Close();
            }
            return dt;
        }
        /// <summary>
        /// Fügt einen Datensatz in die DB ein (Update und Insert) und gibt "" oder eine 
        /// Fehlermeldung zurück.("" also -> ohne Fehler, etwas stimmt)
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public string insertSQL(String sql, veltevikMDBParameter paras)
        {
            return insertSQL(sql, false, paras);
        }
        /// <summary>
        /// Fügt einen Datensatz in die DB ein (Update und Insert) und gibt "" oder eine 
        /// Fehlermeldung zurück.("" also -> ohne Fehler, etwas stimmt) ohne die Connection-Instance zu schließen
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="permanent"></param>
        /// <returns></returns>
        public string insertSQL(String sql, Boolean permanent, veltevikMDBParameter paras)
        {
            String sRueckgabe = "";
            cmd = new OleDbCommand(sql, con);
            if (paras != null)
            {
                cmd.Parameters.AddRange(paras.getParameter());
            }
            try
            {
                if (con.State != ConnectionState.Open)
                {
                    con.Open();
                }
                cmd.ExecuteNonQuery();
            }
            catch (Exception exp)
            {
                // Only the inner exception is appended; when there is none, the text ends after
                // the prefix, yet it is still non-empty and so signals an error.
                sRueckgabe = "Fehler beim Einfügen: " + exp.InnerException;
            }
            // With permanent set to true the connection stays open for following calls until
            // Close() or a non-permanent call closes it.
            if (!permanent)
            {
                con.Close();
            }
            return sRueckgabe;
        }
        public object getScalarObject(String sql, Boolean permanent, veltevikMDBParameter paras)
        {
            object o = null;
            cmd = new OleDbCommand(sql, con);
            if (paras != null)
            {
                cmd.Parameters.AddRange(paras.getParameter());
            }
            try
            {
                if (con.State != ConnectionState.Open)
                {
                    con.Open();
                }
                o = cmd.ExecuteScalar();
            }
            catch
            {
                // On failure the error text is returned as the value, so callers cannot tell it
                // apart from a stored string with the same content.
                o = "Fehler beim holen des Strings oder falscher Datentyp";
            }
            if (!permanent)
            {
                con.Close();
            }
            return o;
        }
        /// <summary>
        /// Liefert einmalig den ersten gefundenen Wert zurück und schließt die Verbindung
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public string getScalarString(String sql, veltevikMDBParameter paras)
        {
            // A DBNull or a null result from no rows becomes an empty string here.
            return Convert.ToString(getScalarObject(sql, false, paras));
        }
        /// <summary>
        /// gleich wie getScalarString, aber die Connection kann geöffnet gehalten werden
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public string getScalarString(String sql, Boolean permanent, veltevikMDBParameter paras)
        {
            return Convert.ToString(getScalarObject(sql, permanent, paras));
        }
        /// <summary>
        /// Liefert ob eine Tabelle in der MDB existiert oder nicht
        /// </summary>
        /// <param name="Name"></param>
        /// <returns></returns>
        public bool IfTableExists(String Name)
        {
            bool bExists = false;
            // Closing brackets are doubled so a name containing "]" stays inside the bracketed
            // identifier; a null name becomes "[]".
            String sTabelle = "[" + (Name ?? "").Replace("]", "]]") + "]";
            cmd = new OleDbCommand("Select Top 1 * FROM " + sTabelle, con);
            // Open throws if the connection is already open, for example after a call with
            // permanent set to true; Close() first in that case.
            con.Open();
            try
            {
                cmd.ExecuteScalar().ToString();
                bExists = true;
            }
            catch
            {
                // The first query throws on an empty table because ExecuteScalar returns null and
                // ToString fails there; Count(*) always yields a row, so an existing empty table
                // is still found.
                cmd.CommandText = "Select Count(*) FROM " + sTabelle;
                try
                {
                    cmd.ExecuteScalar().ToString();
                    bExists = true;
                }
                catch
                { }
            }
            // This closes the connection even if an earlier call asked to keep it open.
            con.Close();
            return bExists;
        }
        /// <summary>
        /// Schließt die Datenbankinstanz
        /// </summary>
        public void Close()
        {
            if (con.State == ConnectionState.Open)
            {
                con.Close();
            }
        }
    }
}
