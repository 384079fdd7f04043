/*
 * Shows a fixed-size notice whose title, text and league key come from the constructor. The key is
 * in bold below the text, and the one OK button closes the dialog.
 */
namespace GardeLio.Spielbericht.Win
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Hinweis, dass der Bericht versiegelt ist; zeigt den Text und den Liga-Schlüssel des Berichts.
    /// </summary>
    public class frmVersiegelt : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label lblText;
        private System.Windows.Forms.Label lblLigaKey;
        /// <summary>
        /// OK is both the accept and the cancel button, so Enter and Esc also close with
        /// DialogResult.OK.
        /// </summary>
        private System.Windows.Forms.Button btnOK;
        private System.ComponentModel.Container components = null;

        public frmVersiegelt(string sTitel, string sText, string sLigaKey)
        {
            InitializeComponent();
            // The labels exist only after InitializeComponent, so the texts are set after it.
            this.Text = sTitel;
            lblText.Text = sText;
            lblLigaKey.Text = sLigaKey;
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
            this.lblText = new System.Windows.Forms.Label();
            this.lblLigaKey = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblText
            // 
            this.lblText.Location = new System.Drawing.Point(12, 12);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(360, 80);
            // 
            // lblLigaKey
            // 
            this.lblLigaKey.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblLigaKey.Location = new System.Drawing.Point(12, 96);
            this.lblLigaKey.Name = "lblLigaKey";
            this.lblLigaKey.Size = new System.Drawing.Size(360, 20);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(292, 125);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 25);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            // 
            // frmVersiegelt
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(384, 160);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblLigaKey);
            this.Controls.Add(this.lblText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmVersiegelt";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
