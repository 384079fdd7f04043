/*
 * Modal text prompt. The caller shows it with ShowDialog, checks for DialogResult.OK (set by the
 * OK button or Enter), then reads Eingabe; Esc or Abbrechen gives Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace GardeLio.Win.Forms
{
	/// <summary>
	/// einfache Eingabebox: Meldung, Textfeld mit altem Wert, OK und Abbrechen
	/// </summary>
	public class winInputBox : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblText;
		private System.Windows.Forms.TextBox txtEingabe;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnAbbrechen;

		public winInputBox(string text, string caption, string oldValue)
		{
			InitializeComponent();
			// The texts are set after InitializeComponent because the controls only exist from
			// that point on.
			lblText.Text = text;
			Text = caption;
			txtEingabe.Text = oldValue;
		}

		/// <summary>
		/// der eingegebene Text
		/// </summary>
		public string Eingabe
		{
			get { return txtEingabe.Text; }
		}

		private void InitializeComponent()
		{
			this.lblText = new System.Windows.Forms.Label();
			this.txtEingabe = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnAbbrechen = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			// lblText
			//
			this.lblText.Location = new System.Drawing.Point(12, 9);
			this.lblText.Name = "lblText";
			this.lblText.Size = new System.Drawing.Size(300, 40);
			//
			// txtEingabe
			//
			this.txtEingabe.Location = new System.Drawing.Point(12, 52);
			this.txtEingabe.Name = "txtEingabe";
			this.txtEingabe.Size = new System.Drawing.Size(300, 20);
			//
			// btnOK
			//
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(156, 84);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.Text = "OK";
			//
			// btnAbbrechen
			//
			this.btnAbbrechen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnAbbrechen.Location = new System.Drawing.Point(237, 84);
			this.btnAbbrechen.Name = "btnAbbrechen";
			this.btnAbbrechen.Size = new System.Drawing.Size(75, 23);
			this.btnAbbrechen.Text = "Abbrechen";
			//
			// winInputBox
			//
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnAbbrechen;
			this.ClientSize = new System.Drawing.Size(324, 119);
			this.Controls.Add(this.lblText);
			this.Controls.Add(this.txtEingabe);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnAbbrechen);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "winInputBox";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
