namespace GardeLio.Spielbericht.Win
{
    using System.Windows.Forms;
    using GardeLio.Spielbericht.Tools;

    public class frmUebertragungsKontrolle : Form
    {
        public frmUebertragungsKontrolle(Spiel myBericht)
        {
        }
    }
}
