namespace GardeLio.Spielbericht.Win
{
    using System.Windows.Forms;
    using GardeLio.Spielbericht.Tools;

    public class OnlineStatus : Form
    {
        public OnlineStatus()
        {
        }

        public void Init(Spiel myBericht)
        {
        }
    }
}
