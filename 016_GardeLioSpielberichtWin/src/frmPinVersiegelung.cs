namespace GardeLio.Spielbericht.Win
{
    using System.Windows.Forms;
    using GardeLio.Spielbericht.Tools;

    public class frmPinVersiegelung : Form
    {
        public bool bWurdeGesendet = false;

        public frmPinVersiegelung()
        {
        }

        public void Init(Spiel myBericht)
        {
        }
    }
}
