namespace GardeLio.Spielbericht.Tools
{
    /// <summary>
    /// Meldet das Ende einer Halbzeit bzw. der Verlängerung (Spiel.HalbzeitEnde, Spiel.VerlaengerungStop).
    /// </summary>
    public delegate void HalbzeitEndeEventHandler();
}
