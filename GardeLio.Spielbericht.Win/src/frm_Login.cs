/*
 * Collects a user name and a password in a modal dialog. OK ends it with DialogResult.OK, and the
 * caller then reads both values through sUserName and sPasswort. The form itself checks nothing.
 */
namespace GardeLio.Spielbericht.Win
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Anmeldung mit Benutzername (Vereins- bzw. Benutzernummer) und Passwort.
    /// </summary>
    public class frm_Login : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtBenutzer;
        private System.Windows.Forms.TextBox txtPasswort;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnAbbruch;
        private System.ComponentModel.Container components = null;

        public frm_Login()
        {
            InitializeComponent();
        }

        public string sUserName
        {
            // Trimmed on read, so surrounding spaces never reach the caller; the setter lets the
            // caller prefill the name.
            get { return txtBenutzer.Text.Trim(); }
            set { txtBenutzer.Text = value; }
        }

        public string sPasswort
        {
            // Not trimmed, so spaces count as part of the password.
            get { return txtPasswort.Text; }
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
            this.label2 = new System.Windows.Forms.Label();
            this.txtBenutzer = new System.Windows.Forms.TextBox();
            this.txtPasswort = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAbbruch = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 20);
            this.label1.Text = "Benutzername:";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 20);
            this.label2.Text = "Passwort:";
            // 
            // txtBenutzer
            // 
            this.txtBenutzer.Location = new System.Drawing.Point(105, 12);
            this.txtBenutzer.Name = "txtBenutzer";
            this.txtBenutzer.Size = new System.Drawing.Size(170, 20);
            this.txtBenutzer.TabIndex = 0;
            // 
            // txtPasswort
            // 
            this.txtPasswort.Location = new System.Drawing.Point(105, 42);
            this.txtPasswort.Name = "txtPasswort";
            this.txtPasswort.PasswordChar = '*';
            this.txtPasswort.Size = new System.Drawing.Size(170, 20);
            this.txtPasswort.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(105, 75);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 25);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            // 
            // btnAbbruch
            // 
            this.btnAbbruch.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAbbruch.Location = new System.Drawing.Point(195, 75);
            this.btnAbbruch.Name = "btnAbbruch";
            this.btnAbbruch.Size = new System.Drawing.Size(80, 25);
            this.btnAbbruch.TabIndex = 3;
            this.btnAbbruch.Text = "Abbruch";
            // 
            // frm_Login
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnAbbruch;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(290, 112);
            this.Controls.Add(this.btnAbbruch);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtPasswort);
            this.Controls.Add(this.txtBenutzer);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_Login";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "VELTEVIK-Spielbericht -> Anmeldung";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
