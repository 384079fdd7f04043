/*
 * Seals a report once four secrets pass: both clubs' PINs and both referees' passwords. Init has
 * to run before the dialog is shown. It stores the Spiel that the click handler works on and
 * disables sealing when the status is already VSG. On a full match the handler sets the status,
 * writes and sends the report, and retries once with a note after an ERROR status. It then stores
 * the outcome in bWurdeGesendet and closes with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GardeLio.Spielbericht.Tools;

namespace GardeLio.Spielbericht.Win
{
	/// <summary>
	/// PIN-Versiegelung (Handball): Heim- und Gastverein geben ihre PIN ein, die Schiedsrichter
	/// ihre Passwörter. Passen alle vier zu den mit den Spieldaten geladenen MD5-Werten, wird der
	/// Bericht versiegelt (VSG), gespeichert und übertragen; bWurdeGesendet sagt, ob die
	/// Übertragung gelang.
	/// </summary>
	public class frmPinVersiegelung : System.Windows.Forms.Form
	{
		/// <summary>
		/// Stays false on cancel or on a mismatch; the caller reads it after the dialog closes.
		/// </summary>
		public bool bWurdeGesendet = false;
		private Spiel myBericht;
		private System.Windows.Forms.Label InfoLabel;
		private System.Windows.Forms.Label PinHeimLabel;
		private System.Windows.Forms.Label PinGastLabel;
		private System.Windows.Forms.Label S01Label;
		private System.Windows.Forms.Label S02Label;
		private System.Windows.Forms.TextBox txtPinHeim;
		private System.Windows.Forms.TextBox txtPinGast;
		private System.Windows.Forms.TextBox txtPasswortS01;
		private System.Windows.Forms.TextBox txtPasswortS02;
		private System.Windows.Forms.Button VersiegelnButton;
		private System.Windows.Forms.Button AbbrechenButton;

		public frmPinVersiegelung()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Muss vor ShowDialog aufgerufen werden. Ein schon versiegelter Bericht kann nicht noch
		/// einmal versiegelt werden.
		/// </summary>
		public void Init(Spiel Bericht)
		{
			myBericht = Bericht;
			// Puts column 1 of the first row of each team table into the label, so each table
			// needs at least one row.
			PinHeimLabel.Text = "PIN " + myBericht.myHeimMannschaft.Rows[0][1].ToString();
			PinGastLabel.Text = "PIN " + myBericht.myGastMannschaft.Rows[0][1].ToString();
			if (myBericht.myStatus == "VSG")
			{
				InfoLabel.Text = "Der Bericht ist bereits versiegelt.";
				VersiegelnButton.Enabled = false;
			}
		}

		private void VersiegelnButton_Click(object sender, System.EventArgs e)
		{
			// All four entries must match. One wrong entry leaves the status and the file
			// untouched and keeps the dialog open.
			if (!(frmVersiegelnPass.istGleich(txtPinHeim.Text, myBericht.myUnterschriftHeimMD5)
				&& frmVersiegelnPass.istGleich(txtPinGast.Text, myBericht.myUnterschriftGastMD5)
				&& frmVersiegelnPass.istGleich(txtPasswortS01.Text, myBericht.myUnterschriftS01MD5)
				&& frmVersiegelnPass.istGleich(txtPasswortS02.Text, myBericht.myUnterschriftS02MD5)))
			{
				MessageBox.Show("Die eingegebenen PINs und Passwörter passen nicht zu den Spieldaten. Der Bericht wurde nicht versiegelt.", "Bericht nicht versiegelt", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			this.Cursor = Cursors.WaitCursor;
			// The status is set before writing, so both the saved file and the sent data carry
			// VSG.
			myBericht.myStatus = "VSG";
			myBericht.writeToFile();
			myBericht.sendAll();
			// Wie bei der Passwort-Versiegelung: ein Fehler wird im Bericht vermerkt und noch
			// einmal gesendet.
			if (myBericht.myOnlineStatus == GardeLio.Spielbericht.Tools.OnlineStatus.ERROR)
			{
				myBericht.myBericht = myBericht.myBericht + "\r\nFehler beim versiegeln!";
				myBericht.writeToFile();
				myBericht.sendAll();
			}
			// For example, a first send with ERROR and a retry with OK gives true. Two errors give
			// false, while the report is still stored as sealed.
			bWurdeGesendet = myBericht.myOnlineStatus == GardeLio.Spielbericht.Tools.OnlineStatus.OK;
			this.Cursor = Cursors.Default;
			// Setting DialogResult closes the modal dialog and returns OK to the caller.
			this.DialogResult = DialogResult.OK;
		}

		#region Vom Windows Form Designer generierter Code
		private void InitializeComponent()
		{
			this.InfoLabel = new System.Windows.Forms.Label();
			this.PinHeimLabel = new System.Windows.Forms.Label();
			this.PinGastLabel = new System.Windows.Forms.Label();
			this.S01Label = new System.Windows.Forms.Label();
			this.S02Label = new System.Windows.Forms.Label();
			this.txtPinHeim = new System.Windows.Forms.TextBox();
			this.txtPinGast = new System.Windows.Forms.TextBox();
			this.txtPasswortS01 = new System.Windows.Forms.TextBox();
			this.txtPasswortS02 = new System.Windows.Forms.TextBox();
			this.VersiegelnButton = new System.Windows.Forms.Button();
			this.AbbrechenButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// InfoLabel
			// 
			this.InfoLabel.Location = new System.Drawing.Point(12, 9);
			this.InfoLabel.Name = "InfoLabel";
			this.InfoLabel.Size = new System.Drawing.Size(380, 32);
			this.InfoLabel.TabIndex = 0;
			this.InfoLabel.Text = "Zum Versiegeln geben beide Vereine ihre PIN und beide Schiedsrichter ihr Passwort ein. Danach wird der Bericht übertragen.";
			// 
			// PinHeimLabel
			// 
			this.PinHeimLabel.Location = new System.Drawing.Point(12, 50);
			this.PinHeimLabel.Name = "PinHeimLabel";
			this.PinHeimLabel.Size = new System.Drawing.Size(180, 20);
			this.PinHeimLabel.TabIndex = 1;
			this.PinHeimLabel.Text = "PIN Heimverein";
			// 
			// txtPinHeim
			// 
			this.txtPinHeim.Location = new System.Drawing.Point(200, 47);
			this.txtPinHeim.Name = "txtPinHeim";
			this.txtPinHeim.PasswordChar = '*';
			this.txtPinHeim.Size = new System.Drawing.Size(192, 20);
			this.txtPinHeim.TabIndex = 2;
			// 
			// PinGastLabel
			// 
			this.PinGastLabel.Location = new System.Drawing.Point(12, 80);
			this.PinGastLabel.Name = "PinGastLabel";
			this.PinGastLabel.Size = new System.Drawing.Size(180, 20);
			this.PinGastLabel.TabIndex = 3;
			this.PinGastLabel.Text = "PIN Gastverein";
			// 
			// txtPinGast
			// 
			this.txtPinGast.Location = new System.Drawing.Point(200, 77);
			this.txtPinGast.Name = "txtPinGast";
			this.txtPinGast.PasswordChar = '*';
			this.txtPinGast.Size = new System.Drawing.Size(192, 20);
			this.txtPinGast.TabIndex = 4;
			// 
			// S01Label
			// 
			this.S01Label.Location = new System.Drawing.Point(12, 110);
			this.S01Label.Name = "S01Label";
			this.S01Label.Size = new System.Drawing.Size(180, 20);
			this.S01Label.TabIndex = 5;
			this.S01Label.Text = "Passwort Schiedsrichter 1";
			// 
			// txtPasswortS01
			// 
			this.txtPasswortS01.Location = new System.Drawing.Point(200, 107);
			this.txtPasswortS01.Name = "txtPasswortS01";
			this.txtPasswortS01.PasswordChar = '*';
			this.txtPasswortS01.Size = new System.Drawing.Size(192, 20);
			this.txtPasswortS01.TabIndex = 6;
			// 
			// S02Label
			// 
			this.S02Label.Location = new System.Drawing.Point(12, 140);
			this.S02Label.Name = "S02Label";
			this.S02Label.Size = new System.Drawing.Size(180, 20);
			this.S02Label.TabIndex = 7;
			this.S02Label.Text = "Passwort Schiedsrichter 2";
			// 
			// txtPasswortS02
			// 
			this.txtPasswortS02.Location = new System.Drawing.Point(200, 137);
			this.txtPasswortS02.Name = "txtPasswortS02";
			this.txtPasswortS02.PasswordChar = '*';
			this.txtPasswortS02.Size = new System.Drawing.Size(192, 20);
			this.txtPasswortS02.TabIndex = 8;
			// 
			// VersiegelnButton
			// 
			this.VersiegelnButton.Location = new System.Drawing.Point(200, 172);
			this.VersiegelnButton.Name = "VersiegelnButton";
			this.VersiegelnButton.Size = new System.Drawing.Size(92, 28);
			this.VersiegelnButton.TabIndex = 9;
			this.VersiegelnButton.Text = "versiegeln";
			this.VersiegelnButton.Click += new System.EventHandler(this.VersiegelnButton_Click);
			// 
			// AbbrechenButton
			// 
			this.AbbrechenButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.AbbrechenButton.Location = new System.Drawing.Point(300, 172);
			this.AbbrechenButton.Name = "AbbrechenButton";
			this.AbbrechenButton.Size = new System.Drawing.Size(92, 28);
			this.AbbrechenButton.TabIndex = 10;
			this.AbbrechenButton.Text = "abbrechen";
			// 
			// frmPinVersiegelung
			// 
			this.AcceptButton = this.VersiegelnButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.AbbrechenButton;
			this.ClientSize = new System.Drawing.Size(404, 212);
			this.Controls.Add(this.AbbrechenButton);
			this.Controls.Add(this.VersiegelnButton);
			this.Controls.Add(this.txtPasswortS02);
			this.Controls.Add(this.S02Label);
			this.Controls.Add(this.txtPasswortS01);
			this.Controls.Add(this.S01Label);
			this.Controls.Add(this.txtPinGast);
			this.Controls.Add(this.PinGastLabel);
			this.Controls.Add(this.txtPinHeim);
			this.Controls.Add(this.PinHeimLabel);
			this.Controls.Add(this.InfoLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmPinVersiegelung";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "VELTEVIK-Spielbericht -> Bericht mit PIN versiegeln";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
