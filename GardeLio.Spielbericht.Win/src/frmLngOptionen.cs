/*
 * Lists the .lang files in lang\spielbericht under the startup folder by file name without
 * extension, preselects the language stored under the key lang, and on OK writes the chosen name
 * back to sets\options.set. The constructor fills the list and loads the settings, and the OK
 * handler then updates and saves that same somSettings instance.
 */
namespace GardeLio.Spielbericht.Win
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using GardeLio.VELTEVIK.Klassen;

    /// <summary>
    /// Wahl der Sprachdatei aus lang\spielbericht; gespeichert als "lang" in sets\options.set.
    /// </summary>
    public class frmLngOptionen : System.Windows.Forms.Form
    {
        private System.Windows.Forms.ListBox lstSprachen;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnAbbruch;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Loaded in the constructor and saved by the OK handler, both times with the path in
        /// sSettingsDatei.
        /// </summary>
        private somSettings mySettings = new somSettings();
        private string sSettingsDatei = Path.Combine(Path.Combine(Application.StartupPath, "sets"), "options.set");

        public frmLngOptionen()
        {
            InitializeComponent();
            string sLangPfad = Path.Combine(Path.Combine(Application.StartupPath, "lang"), "spielbericht");
            // Without this folder the list stays empty, and OK refuses because nothing can be
            // selected.
            if (Directory.Exists(sLangPfad))
            {
                foreach (string sDatei in Directory.GetFiles(sLangPfad, "*.lang"))
                {
                    lstSprachen.Items.Add(Path.GetFileNameWithoutExtension(sDatei));
                }
            }
            mySettings.loadSetting(sSettingsDatei);
            // If the stored name (default Deutsch) is not among the listed files, the freshly
            // filled list keeps no selection.
            lstSprachen.SelectedItem = mySettings.getSetting("lang", "Deutsch");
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
            this.lstSprachen = new System.Windows.Forms.ListBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAbbruch = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lstSprachen
            // 
            this.lstSprachen.Location = new System.Drawing.Point(12, 12);
            this.lstSprachen.Name = "lstSprachen";
            this.lstSprachen.Size = new System.Drawing.Size(260, 134);
            this.lstSprachen.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(106, 155);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 25);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnAbbruch
            // 
            this.btnAbbruch.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAbbruch.Location = new System.Drawing.Point(192, 155);
            this.btnAbbruch.Name = "btnAbbruch";
            this.btnAbbruch.Size = new System.Drawing.Size(80, 25);
            this.btnAbbruch.TabIndex = 2;
            this.btnAbbruch.Text = "Abbruch";
            // 
            // frmLngOptionen
            // 
            this.CancelButton = this.btnAbbruch;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(284, 190);
            this.Controls.Add(this.btnAbbruch);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lstSprachen);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLngOptionen";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "VELTEVIK-Spielbericht -> Sprachoptionen";
            this.ResumeLayout(false);
        }
        #endregion

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // Guards the ToString below and keeps an empty choice out of the file.
            if (lstSprachen.SelectedItem == null)
            {
                MessageBox.Show("Bitte wählen Sie eine Sprache aus.");
                return;
            }
            mySettings.setSetting("lang", lstSprachen.SelectedItem.ToString());
            mySettings.saveSetting(sSettingsDatei);
            // Lets the caller tell a saved choice from Abbruch, which returns Cancel through the
            // button's DialogResult.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
