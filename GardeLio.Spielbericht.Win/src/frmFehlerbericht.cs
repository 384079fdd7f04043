/*
 * Shows an exception's full text and the given user name in a fixed dialog, lets the user add what
 * they did last, and sends both through ErrMsg.sendMsg when asked. The constructor fills the
 * read-only error box once. The send handler builds one message body from the user line, the
 * description and that error text. It then either reports the failure and keeps the dialog open
 * for another try, or thanks the user and closes.
 */
namespace GardeLio.Spielbericht.Win
{
    using System;
    using System.Windows.Forms;
    using GardeLio.Update.Service;

    /// <summary>
    /// Zeigt einen Programmfehler und sendet ihn auf Wunsch über den UpdateService
    /// (ErrMsg.sendMsg; Adresse und Zugang aus den Einstellungen).
    /// </summary>
    public class frmFehlerbericht : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblBenutzer;
        private System.Windows.Forms.TextBox txtFehler;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtBeschreibung;
        private System.Windows.Forms.Button btnSenden;
        private System.Windows.Forms.Button btnSchliessen;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Kept so the send handler can repeat the user line in the message body; the label only
        /// displays it.
        /// </summary>
        private string sBenutzer = "";

        public frmFehlerbericht(Exception myEx, string sBenutzer)
        {
            InitializeComponent();
            this.sBenutzer = sBenutzer;
            lblBenutzer.Text = "Benutzer: " + sBenutzer;
            // A null exception gives an empty error box, so the dialog can still be shown and a
            // report sent.
            txtFehler.Text = myEx == null ? "" : myEx.ToString();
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
            this.label1 = new System.Windows.Forms.Label();
            this.lblBenutzer = new System.Windows.Forms.Label();
            this.txtFehler = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtBeschreibung = new System.Windows.Forms.TextBox();
            this.btnSenden = new System.Windows.Forms.Button();
            this.btnSchliessen = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(460, 20);
            this.label1.Text = "Im VELTEVIK-Spielbericht ist ein Fehler aufgetreten:";
            // 
            // lblBenutzer
            // 
            this.lblBenutzer.Location = new System.Drawing.Point(12, 29);
            this.lblBenutzer.Name = "lblBenutzer";
            this.lblBenutzer.Size = new System.Drawing.Size(460, 20);
            // 
            // txtFehler
            // 
            this.txtFehler.Location = new System.Drawing.Point(12, 52);
            this.txtFehler.Multiline = true;
            this.txtFehler.Name = "txtFehler";
            this.txtFehler.ReadOnly = true;
            this.txtFehler.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtFehler.Size = new System.Drawing.Size(460, 160);
            this.txtFehler.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 220);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(460, 20);
            this.label2.Text = "Was haben Sie zuletzt getan?";
            // 
            // txtBeschreibung
            // 
            this.txtBeschreibung.Location = new System.Drawing.Point(12, 243);
            this.txtBeschreibung.Multiline = true;
            this.txtBeschreibung.Name = "txtBeschreibung";
            this.txtBeschreibung.Size = new System.Drawing.Size(460, 60);
            this.txtBeschreibung.TabIndex = 1;
            // 
            // btnSenden
            // 
            this.btnSenden.Location = new System.Drawing.Point(256, 312);
            this.btnSenden.Name = "btnSenden";
            this.btnSenden.Size = new System.Drawing.Size(105, 25);
            this.btnSenden.TabIndex = 2;
            this.btnSenden.Text = "Fehlerbericht senden";
            this.btnSenden.Click += new System.EventHandler(this.btnSenden_Click);
            // 
            // btnSchliessen
            // 
            this.btnSchliessen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnSchliessen.Location = new System.Drawing.Point(367, 312);
            this.btnSchliessen.Name = "btnSchliessen";
            this.btnSchliessen.Size = new System.Drawing.Size(105, 25);
            this.btnSchliessen.TabIndex = 3;
            this.btnSchliessen.Text = "Schließen";
            // 
            // frmFehlerbericht
            // 
            this.CancelButton = this.btnSchliessen;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(484, 347);
            this.Controls.Add(this.btnSchliessen);
            this.Controls.Add(this.btnSenden);
            this.Controls.Add(this.txtBeschreibung);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtFehler);
            this.Controls.Add(this.lblBenutzer);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFehlerbericht";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "VELTEVIK-Spielbericht -> Fehlerbericht";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// sendMsg gibt die Antwort des Dienstes zurück oder "FEHLER: ..." .
        /// </summary>
        private void btnSenden_Click(object sender, System.EventArgs e)
        {
            ErrMsg myErrMsg = new ErrMsg();
            // The body is "Benutzer: " plus the name, CRLF, the description, a blank line, then
            // the exception text. For example, user x with no description gives "Benutzer: x", an
            // empty line, another empty line, then the stack trace. The service address and
            // credentials come from the application settings.
            string sAntwort = myErrMsg.sendMsg("Fehlerbericht", "Benutzer: " + sBenutzer + "\r\n" + txtBeschreibung.Text + "\r\n\r\n" + txtFehler.Text, "VELTEVIK-Spielbericht", Application.ProductVersion, Properties.Settings.Default.UpdateServiceUrl, Properties.Settings.Default.UpdateServiceUser, Properties.Settings.Default.UpdateServicePasswort);
            // Only a reply that begins with FEHLER counts as a failure; the dialog stays open so
            // the user can retry or close it.
            if (sAntwort.StartsWith("FEHLER"))
            {
                MessageBox.Show("Der Fehlerbericht konnte nicht gesendet werden.\r\n" + sAntwort, "Fehlerbericht", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show("Der Fehlerbericht wurde gesendet. Vielen Dank!", "Fehlerbericht");
                // The dialog closes only after a successful send.
                Close();
            }
        }
    }
}
