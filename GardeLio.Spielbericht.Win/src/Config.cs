namespace GardeLio.Spielbericht.Win
{
    /// <summary>
    /// Der angemeldete VELTEVIK-Benutzer; gesetzt bei der Anmeldung in frmMain.
    /// </summary>
    public static class Config
    {
        public static string VELTEVIKBenutzername = "";
        public static string VELTEVIKNr = "";
    }
}
