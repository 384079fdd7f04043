/*
 * Starts the desktop application. It first installs handlers that show unhandled exceptions in an
 * error-report form, then allows only one running instance through a named mutex. It runs an
 * interactive update check configured by sport variant, applies URL overrides from the
 * configuration, and runs the main form until it closes. PingTest is a separate reachability check
 * against a fixed address.
 */
using System;
using System.Windows.Forms;
using GardeLio.VELTEVIK.Klassen;
using GardeLio.Spielbericht.Tools;
using System.Configuration;

using System.Threading;


namespace GardeLio.Spielbericht.Win
 {
    static class Program
    {
        /// <summary>
        /// Sends one ICMP echo with a 4000 ms timeout; returns true only for a Success reply and
        /// false for timeouts and other statuses.
        /// </summary>
        public static bool PingTest()
        {
            System.Net.NetworkInformation.Ping pingsender = new System.Net.NetworkInformation.Ping();
            if (pingsender.Send(System.Net.IPAddress.Parse("203.0.113.10"), 4000).Status == System.Net.NetworkInformation.IPStatus.Success)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Exceptions on the Windows Forms UI thread land here; after the dialog closes, the
        /// message loop continues.
        /// </summary>
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            ShowExceptionDetails(e.Exception);
        }

        /// <summary>
        /// After the error dialog, the process is ended rather than allowed to continue past
        /// the fault.
        /// </summary>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject can be a non-Exception object, in which case the form receives null.
            ShowExceptionDetails(e.ExceptionObject as Exception);
            Environment.Exit(1);
        }

        private static void ShowExceptionDetails(Exception Ex)
        {
            // Modal: blocks the calling thread until the user closes the report form, which also
            // receives the configured user name.
            frmFehlerbericht frmFehler = new frmFehlerbericht(Ex, Config.VELTEVIKBenutzername);
            frmFehler.ShowDialog();
        }
                    
        [STAThread]
        static void Main()
        {
            // Registered first so that failures during startup, the update check and the main form
            // all reach the error form.
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            
            bool createdNew;
            // initiallyOwned is true and the name is fixed: the first process creates and owns the
            // mutex, and a second one sees createdNew false and only shows the already-running
            // message.
            Mutex m = new Mutex(true, "35c4a08b-5658-4221-9cba-4cd0a8113ee3", out createdNew);
            if (createdNew)
            {
                try
                {

                    // Empty by default; any failure reading the setting is ignored and leaves it
                    // empty.
                    string sSportart = "";
                    try
                    {
                        if (ConfigurationSettings.AppSettings["Sportart"] != null)
                        {
                            sSportart = System.Configuration.ConfigurationSettings.AppSettings["Sportart"];
                        }

                    }
                    catch
                    {
                    }

                    // An installation path containing handballat overrides the configured value.
                    if (Application.StartupPath.Contains("handballat"))
                    {
                        sSportart = "handballat";
                    }
                    updateSystemDotNet.updateController updateControl = new updateSystemDotNet.updateController();

                    // The comparison is case-insensitive via ToLower; for any other value, no
                    // update URL, project or key is set before the check runs.
                    if (sSportart.ToLower() == "handball")
                    {
                        updateControl.updateUrl = "http://updates.example/updates/sisspielbericht15de";
                        updateControl.projectId = "YOUR_UPDATE_PROJECT_ID_DE";
                        updateControl.publicKey = "YOUR_UPDATE_PUBLIC_KEY_DE";
                    }
                    else if (sSportart.ToLower() == "handballat")
                    {
                        updateControl.updateUrl = "http://updates.example/updates/sisspielberichtat";
                        updateControl.projectId = "YOUR_UPDATE_PROJECT_ID_AT";
                        updateControl.publicKey = "YOUR_UPDATE_PUBLIC_KEY_AT";
                    }

                    // Only final releases are offered.
                    updateControl.releaseFilter.checkForFinal = true;
                    updateControl.releaseFilter.checkForBeta = false;
                    updateControl.releaseFilter.checkForAlpha = false;

                    // These settings let the updater close this process, install without a cancel
                    // option, and restart the application.
                    updateControl.autoCloseHostApplication = true;
                    updateControl.restartApplication = true;
                    updateControl.autoCloseUpdateInstaller = true;
                    updateControl.disableCancel = true;
                    updateControl.retrieveHostVersion = true;
                    try
                    {
                        updateControl.updateInteractive();
                    }
                    catch 
                    {
                        // Every exception from the update check is reported with the same
                        // no-internet message, and startup continues.
                        MessageBox.Show("Update nicht möglich, da keine Internetverbindung besteht.");
                    }
                    
                    // A configured URL replaces the static default only when its key is present;
                    // otherwise the existing value is kept.
                    Spiel.URLDE = ConfigurationSettings.AppSettings["URLDE"] ?? Spiel.URLDE;
                    Spiel.URLAT = ConfigurationSettings.AppSettings["URLAT"] ?? Spiel.URLAT;
                    // Blocks until the main form closes.
                    Application.Run(new frmMain());
                }
                finally
                {
                    // Closes the mutex handle even if startup throws, so a later instance can
                    // start.
                    m.Close();
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Der VELTEVIK-Spielbericht läuft bereits");
            }
        }
    }
}
