namespace GardeLio.Spielbericht.Tools
{
    /// <summary>
    /// Zustand der Übertragung an den Ergebnisdienst (Spiel.myOnlineStatus).
    /// </summary>
    public enum OnlineStatus
    {
        OFF,
        UPDATING,
        ERROR,
        OK
    }
}
