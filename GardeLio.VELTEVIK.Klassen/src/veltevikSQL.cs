using System;
using System.Data;
using System.Data.SqlClient;

namespace GardeLio.VELTEVIK.Klassen
{
	/// <summary>
	/// One connection and command are shared by all calls, so one instance must not run two
	/// statements at once.
	/// </summary>
	public class veltevikSQL
	{
        string sConString;
		SqlConnection con;
        SqlCommand cmd;
	
        public veltevikSQL(string ConnectionString)
        {
            sConString = "";
            con = null;
            cmd = null;
            sConString = ConnectionString;  // Für spätere zwecke zwischenspeichern

            // Die Connection zur Datenbank erstellen
            con = new SqlConnection(sConString);
        }

        /// <summary>
        /// Sendet das SQL und bekommt dafür eine DataTable
        /// Generiert die DataTable mit dem DataAdapter
        /// </summary>
        /// <param name="sql">Das SQL-Befehl also SELECT * FROM Tabelle etc.</param>
        /// <returns>Gibt eine DataTable zurück</returns>
        public DataTable getAsDataTable(string sql)
        {
            return getAsDataTable(sql, "Tabelle");
        }
        /// <summary>
        /// Sendet das SQL und bekommt dafür eine DataTable
        /// Generiert die DataTable mit dem DataAdapter
        /// </summary>
        /// <param name="sql">Das SQL-Befehl also SELECT * FROM Tabelle etc.</param>
        /// <param name="Name">Namen für die DataTable</param>
        /// <returns>Gibt eine DataTable zurück</returns>
        public DataTable getAsDataTable(string sql, string Name)
        {
            // Fill opens and closes the connection by itself when it is closed.
            DataTable DatenTabelle = new DataTable(Name);
            
            // SQLDataAdapter für den Zugriff von DataTable auf die Datenbank
            SqlDataAdapter DatenAdapter = new SqlDataAdapter(sql, con);

			// Any failure, not only bad syntax, is swallowed; callers can spot it only by this
			// TableName, since the table is still returned, possibly with no rows.
			try{
				// Daten vom DataAdapter in die DataTable übertragen
				DatenAdapter.Fill(DatenTabelle);
			}
			catch{
				// Falsche SQL-Syntax
				DatenTabelle.TableName = "Fehler beim füllen der DataTable";
			}


            return DatenTabelle;   // Rückgabe unserer DataTable
        }

        /// <summary>
        /// Sendet ein SQL an die DB und gibt bei Fehler die Fehlermeldung zurück, ansonsten empty
        /// </summary>
        /// <param name="sql">Das SQL-Befehl also INSERT INTO Tabelle etc.</param>
        /// <returns>Fehlermeldung als String oder empty</returns>
        public string insertSQL(string sql)
		{
			string FehlerMeldung = "";
			cmd = new SqlCommand(sql, con);
            // Open sits outside the try, so a connection failure throws to the caller instead of
            // coming back as a message.
            con.Open();

			
            try
            {
                cmd.ExecuteNonQuery();
            }
			catch (Exception Fehler){
				// An empty string means success; any other text is the exception message.
				FehlerMeldung = Fehler.Message;
			}

            con.Close();

			return FehlerMeldung;
        }

        public string getScalarString(string sql)
        {
            string Rueckgabe = "";
            cmd = new SqlCommand(sql, con);
            con.Open();

            try
            {
                // A query with no rows makes ExecuteScalar return null, so ToString throws and the
                // caller gets the error text, not an empty string.
                Rueckgabe = cmd.ExecuteScalar().ToString();
            }
            catch
            {
                Rueckgabe = "Fehler beim holen des Strings oder falscher Datentyp";
            }

            con.Close();
            return Rueckgabe;
		}	

        public string getScalarString(string sql, veltevikSQLParameter paras)
        {
            cmd = new SqlCommand(sql, con);
            cmd.Parameters.AddRange(paras.getParameter());
            string Rueckgabe = "";
            con.Open();
            try
            {
                Rueckgabe = cmd.ExecuteScalar().ToString();
            }
            catch
            {
                Rueckgabe = "Fehler beim holen des Strings oder falscher Datentyp";
            }
            con.Close();
            return Rueckgabe;
        }

	}
}
