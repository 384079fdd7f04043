/*
 * Shows a fixed-size, centered dialog with the program name and the version number of the running
 * assembly. The constructor fills both labels once InitializeComponent has created them. If the
 * dialog is shown modally, its only button closes it on a click, on Enter and on Escape, because
 * it is both AcceptButton and CancelButton.
 */
namespace GardeLio.Spielbericht.Win
{
    using System;
    using System.Reflection;
    using System.Windows.Forms;

    /// <summary>
    /// Info über das Programm: Name und Version der Anwendung.
    /// </summary>
    public class AboutBox1 : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label lblProdukt;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Button btnOK;
        private System.ComponentModel.Container components = null;

        public AboutBox1()
        {
            // This has to run first, because the labels set below are null until
            // InitializeComponent creates them.
            InitializeComponent();
            lblProdukt.Text = "VELTEVIK-Spielbericht";
            lblVersion.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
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
            this.lblProdukt = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblProdukt
            // 
            this.lblProdukt.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lblProdukt.Location = new System.Drawing.Point(12, 12);
            this.lblProdukt.Name = "lblProdukt";
            this.lblProdukt.Size = new System.Drawing.Size(300, 25);
            // 
            // lblVersion
            // 
            this.lblVersion.Location = new System.Drawing.Point(12, 42);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(300, 20);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(232, 72);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 25);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            // 
            // AboutBox1
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(324, 108);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblProdukt);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Info über VELTEVIK-Spielbericht";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
