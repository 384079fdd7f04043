/*
 * Checks users and their access rights against a SQL Server database whose catalog is picked per
 * call by the sport-art argument. The object is stateful and meant for remoting: isUser looks up
 * the user number from name and password and keeps it in fields, and login then checks that stored
 * number for a right of kind 8. Callers must run isUser before login, because login reads the
 * number isUser stored. The logged-in flag and user data live in the instance, so one object
 * serves one user at a time.
 */
using System;
using System.Data;
using System.Data.SqlClient;


namespace GardeLio.VELTEVIK.Klassen
{
    public class CRem_Rechte : MarshalByRefObject
    {
        DataTable dt_rechte = null;
        bool _loggedin = false;
        int _UserNr = 0;
        string _UserName = "";

        /// <summary>
        /// Base connection string without a catalog; buildConnection fills the catalog in for each
        /// call.
        /// </summary>
        string sCon = veltevikSQLServer.Verbindung("Data Source=192.168.10.3\\MSROBOTS;user id=WEB;password=<PASSWORD>;initial catalog=");
        
        
        //Ctor
        public CRem_Rechte(){    
        }


        //Properties
        public bool isLoggedin                              //bei user vorhanden ?
        {
            get
            {
                return _loggedin;
            }
        }
        public string getUserName                           //wer ist es ?
        {
            get
            {
                return _UserName;
            }
        }
        /// <summary>
        /// Returns the stored number as text, e.g. 42 gives "42", and "0" when no user has been
        /// found.
        /// </summary>
        public string getUserNr
        {
            get
            {
                return _UserNr.ToString();
            }
        }


        //Methods

        private string buildConnection(string sSportArt)
        {
            // Parses the base string so only InitialCatalog is replaced, e.g. sSportArt "Tennis"
            // selects the catalog Tennis.
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(sCon);
            builder.InitialCatalog = sSportArt ?? "";
            return builder.ConnectionString;
        }

        
        //schau ob user vorhanden, wenn ja userNr
        public bool isUser(string name, string passwort, string sSportArt)
        {
            bool f_isuser = false;
            SqlConnection myConnection = new SqlConnection(buildConnection(sSportArt));
            SqlCommand myCommand = new SqlCommand("SELECT Nr FROM Servernutzer WHERE Name = @Name AND Passwort = @Passwort", myConnection);
            myCommand.Parameters.AddWithValue("@Name", (object)name ?? DBNull.Value);
            myCommand.Parameters.AddWithValue("@Passwort", (object)passwort ?? DBNull.Value);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader(); 
            
            // Only the first row is read, so if several rows match, the first Nr wins.
            if (myReader.Read())
            {                                                           //vorhanden
                _UserNr = (int)myReader[0];
                _UserName = name;
                f_isuser = true;
            }
            else
            {                                                           //nicht vorhanden
                // A failed lookup clears the user data and the login flag, so a later login call
                // finds no rights for 0.
                _UserNr = 0;
                _UserName = "";
                _loggedin = false;
            }
            myConnection.Close();
            return f_isuser;
        }


        public bool login(string sSportArt)                             //anmeldung erfolgt, wenn rechte vorhanden
        {
            bool isLoggedin = false;
            // Cleared first so a failed check always leaves the object logged out, even after an
            // earlier success.
            _loggedin = false;
            
            DataTable dt = new DataTable();
            veltevikSQL m = new veltevikSQL(buildConnection(sSportArt));          //sql zugriff

            dt = m.getAsDataTable("SELECT RECHT FROM ServerNutzerRechte where Art=8 AND Nr=" + _UserNr);

            if (dt.Rows.Count == 0)                                     //keine datensätze = kein recht
            {
            }
            else
            {
                _loggedin = true;
                isLoggedin = true;
            }

            return isLoggedin;
        }//end

        public DataTable getRechte(string pUserNummer, string sSportArt)                  //datatable zurück
        {
            string myUser = pUserNummer;
            // Each call replaces the table held in dt_rechte; this method uses neither the login
            // state nor the stored user number.
            dt_rechte = new DataTable("Rechte");
            SqlConnection myConnection = new SqlConnection(buildConnection(sSportArt));
            SqlDataAdapter myCommand = new SqlDataAdapter("SELECT * FROM ServerNutzerRechte  WHERE Nr=@Nr AND ART=8", myConnection);
            myCommand.SelectCommand.Parameters.AddWithValue("@Nr", (object)myUser ?? DBNull.Value);
            myCommand.Fill(dt_rechte);
            return dt_rechte;
        }

        public bool isLoggedIn()
        {
            return _loggedin;
        }

        //Methoden überlagern!!!!!!!!!!!
        public override object InitializeLifetimeService()
        {
           // Returning null gives the remoted object an unlimited lease, so it keeps its login
           // state until the process ends.
           return null;
        }

    }//end class
}
