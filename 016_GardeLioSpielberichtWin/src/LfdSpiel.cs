namespace GardeLio.Spielbericht.Win
{
    using System.Windows.Forms;
    using GardeLio.Spielbericht.Tools;

    public class LfdSpiel : Form
    {
        public LfdSpiel()
        {
        }

        public void Init(Spiel myBericht)
        {
        }
    }
}
