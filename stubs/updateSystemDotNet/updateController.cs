// Stand-in for updateSystemDotNet.updateController (the updateSystem.NET auto-updater, a
// Windows-only outside library that no registry serves). Only the members Program.cs uses.
// updateInteractive() asks updateUrl for the current release (plain text, first line a version
// such as "1.2.0.0"); it throws when the address is missing or cannot be reached, and tells the
// user when the release is newer than the running program. It installs nothing.
// The app setting "updateUrl", when present, takes the place of the address Program sets, so
// that a run here asks 127.0.0.1 rather than the vendor's host.
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows.Forms;

namespace updateSystemDotNet
{
    public class updateController
    {
        public string updateUrl = "";
        public string projectId = "";
        public string publicKey = "";
        public releaseFilterSettings releaseFilter = new releaseFilterSettings();
        public bool autoCloseHostApplication;
        public bool restartApplication;
        public bool autoCloseUpdateInstaller;
        public bool disableCancel;
        public bool retrieveHostVersion;

        public void updateInteractive()
        {
            if (updateUrl == null || updateUrl == "")
            {
                throw new InvalidOperationException("Keine Update-Adresse gesetzt.");
            }
            string sUrl = ConfigurationManager.AppSettings["updateUrl"];
            WebRequest myRequest = WebRequest.Create(string.IsNullOrEmpty(sUrl) ? updateUrl : sUrl);
            myRequest.Timeout = 5000;
            string sRelease;
            using (WebResponse myResponse = myRequest.GetResponse())
            using (StreamReader sr = new StreamReader(myResponse.GetResponseStream()))
            {
                sRelease = sr.ReadLine();
            }
            Version vRelease = new Version(sRelease.Trim());
            Assembly myHost = Assembly.GetEntryAssembly();
            Version vHost = (retrieveHostVersion && myHost != null) ? myHost.GetName().Version : new Version(0, 0);
            if (vRelease > vHost)
            {
                MessageBox.Show("Eine neue Version (" + vRelease + ") ist verfügbar.", "Update");
            }
        }
    }
}
