/*
 * Main window that starts the report dialogs. It creates a new report or opens an existing .sim
 * file, and shows each one through StartForm. It also logs the user in against a remote rights
 * object. The sport key is fixed once in the constructor and passed to the login check. The
 * logged-in name and number are kept in the static Config, which zeigeBenutzer reads to refresh
 * the label at start and after every login attempt.
 */
namespace GardeLio.Spielbericht.Win
{
    using System;
    using System.Configuration;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using GardeLio.VELTEVIK.Klassen;

    /// <summary>
    /// Hauptfenster: neues Spiel anlegen, Spiel öffnen, anmelden, beenden.
    /// </summary>
    public class frmMain : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button btnNeu;
        private System.Windows.Forms.Button btnOeffnen;
        private System.Windows.Forms.Button btnAnmelden;
        private System.Windows.Forms.Button btnBeenden;
        private System.Windows.Forms.Label lblBenutzer;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Default used when neither the setting nor the startup path picks another sport.
        /// </summary>
        private string sSportart = "handball";

        public frmMain()
        {
            InitializeComponent();
            // Wie in Program und StartForm: Einstellung "Sportart", ein Startpfad mit
            // "handballat" geht vor.
            try
            {
                // The lookup sits in a try block, so a missing or unreadable configuration keeps
                // the default and the window still opens.
                if (ConfigurationSettings.AppSettings["Sportart"] != null)
                {
                    sSportart = ConfigurationSettings.AppSettings["Sportart"];
                }
            }
            catch
            {
            }
            // This check runs after the setting, so the path wins. For example, a startup path
            // containing handballat gives handballat even if Sportart says handball.
            if (Application.StartupPath.Contains("handballat"))
            {
                sSportart = "handballat";
            }
            zeigeBenutzer();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code
        private void InitializeComponent()
        {
            this.btnNeu = new System.Windows.Forms.Button();
            this.btnOeffnen = new System.Windows.Forms.Button();
            this.btnAnmelden = new System.Windows.Forms.Button();
            this.btnBeenden = new System.Windows.Forms.Button();
            this.lblBenutzer = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnNeu
            // 
            this.btnNeu.Location = new System.Drawing.Point(12, 12);
            this.btnNeu.Name = "btnNeu";
            this.btnNeu.Size = new System.Drawing.Size(300, 40);
            this.btnNeu.TabIndex = 0;
            this.btnNeu.Text = "Neues Spiel anlegen";
            this.btnNeu.Click += new System.EventHandler(this.btnNeu_Click);
            // 
            // btnOeffnen
            // 
            this.btnOeffnen.Location = new System.Drawing.Point(12, 58);
            this.btnOeffnen.Name = "btnOeffnen";
            this.btnOeffnen.Size = new System.Drawing.Size(300, 40);
            this.btnOeffnen.TabIndex = 1;
            this.btnOeffnen.Text = "Spiel öffnen";
            this.btnOeffnen.Click += new System.EventHandler(this.btnOeffnen_Click);
            // 
            // btnAnmelden
            // 
            this.btnAnmelden.Location = new System.Drawing.Point(12, 104);
            this.btnAnmelden.Name = "btnAnmelden";
            this.btnAnmelden.Size = new System.Drawing.Size(300, 40);
            this.btnAnmelden.TabIndex = 2;
            this.btnAnmelden.Text = "Anmelden";
            this.btnAnmelden.Click += new System.EventHandler(this.btnAnmelden_Click);
            // 
            // btnBeenden
            // 
            this.btnBeenden.Location = new System.Drawing.Point(12, 150);
            this.btnBeenden.Name = "btnBeenden";
            this.btnBeenden.Size = new System.Drawing.Size(300, 40);
            this.btnBeenden.TabIndex = 3;
            this.btnBeenden.Text = "Beenden";
            this.btnBeenden.Click += new System.EventHandler(this.btnBeenden_Click);
            // 
            // lblBenutzer
            // 
            this.lblBenutzer.Location = new System.Drawing.Point(12, 200);
            this.lblBenutzer.Name = "lblBenutzer";
            this.lblBenutzer.Size = new System.Drawing.Size(300, 20);
            this.lblBenutzer.TabIndex = 4;
            // 
            // frmMain
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(324, 230);
            this.Controls.Add(this.lblBenutzer);
            this.Controls.Add(this.btnBeenden);
            this.Controls.Add(this.btnAnmelden);
            this.Controls.Add(this.btnOeffnen);
            this.Controls.Add(this.btnNeu);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "VELTEVIK-Spielbericht";
            this.ResumeLayout(false);
        }
        #endregion

        private void zeigeBenutzer()
        {
            // An empty name counts as not logged in.
            if (Config.VELTEVIKBenutzername != "")
            {
                lblBenutzer.Text = "Angemeldet: " + Config.VELTEVIKBenutzername;
            }
            else
            {
                lblBenutzer.Text = "Nicht angemeldet";
            }
        }

        /// <summary>
        /// StartForm schließt sich im Konstruktor selbst, wenn die Datei nicht gelesen werden
        /// kann; dann wird sie nicht mehr gezeigt.
        /// </summary>
        private void zeigeSpiel(StartForm f)
        {
            if (!f.IsDisposed)
            {
                f.ShowDialog();
            }
            // Disposed in both cases, because closing a form shown with ShowDialog does not
            // dispose it.
            f.Dispose();
        }

        private void btnNeu_Click(object sender, System.EventArgs e)
        {
            frmNeu f = new frmNeu();
            f.ShowDialog();
            // With an empty Dateiname no report is opened, but the dialog is still disposed below.
            if (f.Dateiname != "")
            {
                if (File.Exists(Path.Combine(SpielberichtOrdner, f.Dateiname)))
                {
                    // StartForm würde den leeren Kopf über den vorhandenen Bericht kopieren.
                    MessageBox.Show("Der Spielbericht " + f.Dateiname + " ist schon vorhanden und wird geöffnet.", "VELTEVIK-Spielbericht", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // This is the same call that Spiel öffnen uses, so the existing file is read
                    // and not created anew from f.myBericht.
                    zeigeSpiel(new StartForm(f.Dateiname, false, null));
                }
                else
                {
                    zeigeSpiel(new StartForm(f.Dateiname, true, f.myBericht));
                }
            }
            f.Dispose();
        }

        /// <summary>Der Ordner, in dem StartForm die Berichte ablegt.</summary>
        private static string SpielberichtOrdner
        {
            // Personal is the user's documents folder, so the result is, for example,
            // Documents\Spielbericht.
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Spielbericht"); }
        }

        private void btnOeffnen_Click(object sender, System.EventArgs e)
        {
            string sPfad = SpielberichtOrdner;
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = "VELTEVIK-Spielbericht -> Spiel öffnen";
            dlg.Filter = "Spielbericht (*.sim)|*.sim";
            // InitialDirectory is set only when the folder exists; otherwise the dialog chooses
            // its own start folder.
            if (Directory.Exists(sPfad))
            {
                dlg.InitialDirectory = sPfad;
            }
            // Cancel or an empty name opens nothing; the dialog is disposed in every case.
            if (dlg.ShowDialog() == DialogResult.OK && dlg.FileName != "")
            {
                zeigeSpiel(new StartForm(dlg.FileName, false, null));
            }
            dlg.Dispose();
        }

        /// <summary>
        /// Prüft Benutzer und Passwort beim Remoting-Server (CRem_Rechte, Adresse in der
        /// Einstellung "CRem_Rechte") und merkt sich den Benutzer in Config.
        /// </summary>
        private void btnAnmelden_Click(object sender, System.EventArgs e)
        {
            frm_Login Login = new frm_Login();
            // Prefills the name of the user who is currently logged in, or an empty name.
            Login.sUserName = Config.VELTEVIKBenutzername;
            if (Login.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Activator.GetObject only builds a remoting proxy for the configured URL.
                    // Connection errors appear on the isUser call and are caught below.
                    CRem_Rechte myRechte = (CRem_Rechte)Activator.GetObject(typeof(CRem_Rechte), ConfigurationSettings.AppSettings["CRem_Rechte"]);
                    if (myRechte.isUser(Login.sUserName, Login.sPasswort, sSportart))
                    {
                        Config.VELTEVIKBenutzername = Login.sUserName;
                        // Read from the same proxy, and only after isUser has accepted the user.
                        Config.VELTEVIKNr = myRechte.getUserNr;
                    }
                    else
                    {
                        // A rejected login leaves Config unchanged, so an earlier login stays
                        // active.
                        MessageBox.Show("Benutzername oder Passwort ist falsch.", "Anmeldung", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Die Anmeldung ist nicht möglich: " + ex.Message, "Anmeldung", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            Login.Dispose();
            // Runs after cancel, failure and success alike, so the label always matches Config.
            zeigeBenutzer();
        }

        private void btnBeenden_Click(object sender, System.EventArgs e)
        {
            Close();
        }
    }
}
