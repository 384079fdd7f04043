using System;
using System.Windows.Forms;

namespace WindowsApplication1
{
    static class Program
    {
        /// <summary>
        /// ZIP und UNZIP auf der Kommandozeile erledigt frmZip ohne Oberfläche, sonst startet das
        /// Beobachterwesen mit frmBeobachter.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (args.Length > 0 && (args[0].ToUpper() == "ZIP" || args[0].ToUpper() == "UNZIP"))
            {
                Application.Run(new frmZip(args));
            }
            else
            {
                Application.Run(new frmBeobachter());
            }
        }
    }
}
