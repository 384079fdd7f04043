namespace GardeLio.Spielbericht.Win
{
    using System.Windows.Forms;
    using GardeLio.Spielbericht.Tools;

    public class frmVersiegelnPass : Form
    {
        public bool darfVersiegeln = false;

        public frmVersiegelnPass(Spiel myBericht)
        {
        }
    }
}
