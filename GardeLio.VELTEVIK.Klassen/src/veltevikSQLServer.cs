using System;
using System.Configuration;
using System.Data.SqlClient;

namespace GardeLio.VELTEVIK.Klassen
{
    /// <summary>
    /// Setzt Server, Benutzer und Passwort einer Verbindungszeichenfolge aus der app.config des
    /// Programms (SqlServer, SqlBenutzer, SqlPasswort); der Katalog bleibt. Ohne Einstellung bleibt sie, wie sie ist.
    /// </summary>
    public static class veltevikSQLServer
    {
        public static string Verbindung(string sVerbindung)
        {
            string sServer = ConfigurationManager.AppSettings["SqlServer"];
            string sBenutzer = ConfigurationManager.AppSettings["SqlBenutzer"];
            string sPasswort = ConfigurationManager.AppSettings["SqlPasswort"];
            if (sServer == null && sBenutzer == null && sPasswort == null)
            {
                return sVerbindung;
            }
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(sVerbindung);
            if (sServer != null)
            {
                builder.DataSource = sServer;
            }
            if (sBenutzer != null)
            {
                builder.UserID = sBenutzer;
            }
            if (sPasswort != null)
            {
                builder.Password = sPasswort;
            }
            return builder.ConnectionString;
        }
    }
}
