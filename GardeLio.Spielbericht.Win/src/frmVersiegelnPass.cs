/*
 * Checks the passwords of both referees before a report may be sealed. The form keeps the report
 * it is given. The seal button hashes each entered password with istGleich and compares it with
 * the MD5 value stored in that report. It writes the combined result to darfVersiegeln and closes,
 * and the caller reads that field once the dialog has ended.
 */
using System;
using System.Drawing;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace GardeLio.Spielbericht.Win
{
	/// <summary>
	/// Passwort-Versiegelung: beide Schiedsrichter geben ihr Passwort ein. darfVersiegeln ist nur
	/// true, wenn beide zu den mit den Spieldaten geladenen MD5-Werten (myUnterschriftS01MD5,
	/// myUnterschriftS02MD5) passen; das Versiegeln selbst macht der Aufrufer.
	/// </summary>
	public class frmVersiegelnPass : System.Windows.Forms.Form
	{
		/// <summary>
		/// Starts false, so closing by cancel, Esc or the window box counts as refused; the seal
		/// button sets no DialogResult, so this field is the only result.
		/// </summary>
		public bool darfVersiegeln = false;
		private GardeLio.Spielbericht.Tools.Spiel myBericht;
		private System.Windows.Forms.Label InfoLabel;
		private System.Windows.Forms.Label S01Label;
		private System.Windows.Forms.Label S02Label;
		private System.Windows.Forms.TextBox txtPasswortS01;
		private System.Windows.Forms.TextBox txtPasswortS02;
		private System.Windows.Forms.Button VersiegelnButton;
		private System.Windows.Forms.Button AbbrechenButton;

		public frmVersiegelnPass(GardeLio.Spielbericht.Tools.Spiel Bericht)
		{
			InitializeComponent();
			myBericht = Bericht;
		}

		/// <summary>
		/// true, wenn der MD5-Wert (hex) der Eingabe dem gespeicherten Wert gleicht; ein leerer
		/// gespeicherter Wert passt zu keiner Eingabe.
		/// </summary>
		public static bool istGleich(string sEingabe, string sMD5)
		{
			// The 16 hash bytes become 32 hex digits once the dashes are removed. Both sides are
			// lowercased and the stored side is trimmed, so a stored value in upper case or with
			// surrounding spaces still matches.
			byte[] hash = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(sEingabe));
			return sMD5.Trim() != "" && BitConverter.ToString(hash).Replace("-", "").ToLower() == sMD5.Trim().ToLower();
		}

		private void VersiegelnButton_Click(object sender, System.EventArgs e)
		{
			// && stops after a failed first check, so true needs both passwords to match.
			darfVersiegeln = istGleich(txtPasswortS01.Text, myBericht.myUnterschriftS01MD5) && istGleich(txtPasswortS02.Text, myBericht.myUnterschriftS02MD5);
			this.Close();
		}

		#region Vom Windows Form Designer generierter Code
		private void InitializeComponent()
		{
			this.InfoLabel = new System.Windows.Forms.Label();
			this.S01Label = new System.Windows.Forms.Label();
			this.S02Label = new System.Windows.Forms.Label();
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
			this.InfoLabel.Size = new System.Drawing.Size(360, 32);
			this.InfoLabel.TabIndex = 0;
			this.InfoLabel.Text = "Zum Versiegeln geben beide Schiedsrichter ihr Passwort ein.";
			// 
			// S01Label
			// 
			this.S01Label.Location = new System.Drawing.Point(12, 50);
			this.S01Label.Name = "S01Label";
			this.S01Label.Size = new System.Drawing.Size(160, 20);
			this.S01Label.TabIndex = 1;
			this.S01Label.Text = "Passwort Schiedsrichter 1";
			// 
			// txtPasswortS01
			// 
			this.txtPasswortS01.Location = new System.Drawing.Point(180, 47);
			this.txtPasswortS01.Name = "txtPasswortS01";
			this.txtPasswortS01.PasswordChar = '*';
			this.txtPasswortS01.Size = new System.Drawing.Size(192, 20);
			this.txtPasswortS01.TabIndex = 2;
			// 
			// S02Label
			// 
			this.S02Label.Location = new System.Drawing.Point(12, 80);
			this.S02Label.Name = "S02Label";
			this.S02Label.Size = new System.Drawing.Size(160, 20);
			this.S02Label.TabIndex = 3;
			this.S02Label.Text = "Passwort Schiedsrichter 2";
			// 
			// txtPasswortS02
			// 
			this.txtPasswortS02.Location = new System.Drawing.Point(180, 77);
			this.txtPasswortS02.Name = "txtPasswortS02";
			this.txtPasswortS02.PasswordChar = '*';
			this.txtPasswortS02.Size = new System.Drawing.Size(192, 20);
			this.txtPasswortS02.TabIndex = 4;
			// 
			// VersiegelnButton
			// 
			this.VersiegelnButton.Location = new System.Drawing.Point(180, 112);
			this.VersiegelnButton.Name = "VersiegelnButton";
			this.VersiegelnButton.Size = new System.Drawing.Size(92, 28);
			this.VersiegelnButton.TabIndex = 5;
			this.VersiegelnButton.Text = "versiegeln";
			this.VersiegelnButton.Click += new System.EventHandler(this.VersiegelnButton_Click);
			// 
			// AbbrechenButton
			// 
			this.AbbrechenButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.AbbrechenButton.Location = new System.Drawing.Point(280, 112);
			this.AbbrechenButton.Name = "AbbrechenButton";
			this.AbbrechenButton.Size = new System.Drawing.Size(92, 28);
			this.AbbrechenButton.TabIndex = 6;
			this.AbbrechenButton.Text = "abbrechen";
			// 
			// frmVersiegelnPass
			// 
			this.AcceptButton = this.VersiegelnButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.AbbrechenButton;
			this.ClientSize = new System.Drawing.Size(384, 152);
			this.Controls.Add(this.AbbrechenButton);
			this.Controls.Add(this.VersiegelnButton);
			this.Controls.Add(this.txtPasswortS02);
			this.Controls.Add(this.S02Label);
			this.Controls.Add(this.txtPasswortS01);
			this.Controls.Add(this.S01Label);
			this.Controls.Add(this.InfoLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmVersiegelnPass";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "VELTEVIK-Spielbericht -> Bericht mit Passwort versiegeln";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
