namespace GardeLio.Spielbericht.Win
{
    using System.Windows.Forms;

    /// <summary>
    /// Erfassung der Unterschriften; Print.doPrint liest sie aus dem Bericht.
    /// </summary>
    public class frm_Unterschriften : Form
    {
    }
}
