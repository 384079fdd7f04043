using System;
using System.Drawing;
using System.Windows.Forms;
using GardeLio.Spielbericht.Tools;

namespace GardeLio.Spielbericht.Win
{
	/// <summary>
	/// Übertragungskontrolle nach dem Versiegeln: zeigt den Stand der Übertragung und das
	/// Übertragungsprotokoll (myTransferLog) und sendet den Bericht auf Wunsch erneut (sendAll).
	/// </summary>
	public class frmUebertragungsKontrolle : System.Windows.Forms.Form
	{
		private Spiel myBericht;
		private System.Windows.Forms.Label StatusLabel;
		private System.Windows.Forms.DataGridView ProtokollDataGrid;
		private System.Windows.Forms.Button SendenButton;
		private System.Windows.Forms.Button SchliessenButton;

		public frmUebertragungsKontrolle(Spiel Bericht)
		{
			InitializeComponent();
			myBericht = Bericht;
			ProtokollDataGrid.DataSource = myBericht.myTransferLog;
			zeigeStatus();
		}

		private void zeigeStatus()
		{
			switch (myBericht.myOnlineStatus)
			{
				case GardeLio.Spielbericht.Tools.OnlineStatus.OK:
					StatusLabel.Text = "Der Bericht wurde übertragen.";
					break;
				case GardeLio.Spielbericht.Tools.OnlineStatus.ERROR:
					StatusLabel.Text = "Bei der Übertragung ist ein Fehler aufgetreten. Bitte senden Sie den Bericht erneut.";
					break;
				default:
					StatusLabel.Text = "Der Bericht wurde noch nicht übertragen.";
					break;
			}
		}

		private void SendenButton_Click(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			myBericht.sendAll();
			this.Cursor = Cursors.Default;
			zeigeStatus();
			if (ProtokollDataGrid.Rows.Count > 0)
				ProtokollDataGrid.FirstDisplayedScrollingRowIndex = ProtokollDataGrid.Rows.Count - 1;
		}

		#region Vom Windows Form Designer generierter Code
		private void InitializeComponent()
		{
			this.StatusLabel = new System.Windows.Forms.Label();
			this.ProtokollDataGrid = new System.Windows.Forms.DataGridView();
			this.SendenButton = new System.Windows.Forms.Button();
			this.SchliessenButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.ProtokollDataGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// StatusLabel
			// 
			this.StatusLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.StatusLabel.Location = new System.Drawing.Point(12, 9);
			this.StatusLabel.Name = "StatusLabel";
			this.StatusLabel.Size = new System.Drawing.Size(520, 36);
			this.StatusLabel.TabIndex = 0;
			// 
			// ProtokollDataGrid
			// 
			this.ProtokollDataGrid.AllowUserToAddRows = false;
			this.ProtokollDataGrid.AllowUserToDeleteRows = false;
			this.ProtokollDataGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.ProtokollDataGrid.Location = new System.Drawing.Point(12, 48);
			this.ProtokollDataGrid.Name = "ProtokollDataGrid";
			this.ProtokollDataGrid.ReadOnly = true;
			this.ProtokollDataGrid.RowHeadersVisible = false;
			this.ProtokollDataGrid.Size = new System.Drawing.Size(520, 240);
			this.ProtokollDataGrid.TabIndex = 1;
			// 
			// SendenButton
			// 
			this.SendenButton.Location = new System.Drawing.Point(300, 298);
			this.SendenButton.Name = "SendenButton";
			this.SendenButton.Size = new System.Drawing.Size(112, 28);
			this.SendenButton.TabIndex = 2;
			this.SendenButton.Text = "erneut senden";
			this.SendenButton.Click += new System.EventHandler(this.SendenButton_Click);
			// 
			// SchliessenButton
			// 
			this.SchliessenButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.SchliessenButton.Location = new System.Drawing.Point(420, 298);
			this.SchliessenButton.Name = "SchliessenButton";
			this.SchliessenButton.Size = new System.Drawing.Size(112, 28);
			this.SchliessenButton.TabIndex = 3;
			this.SchliessenButton.Text = "schließen";
			// 
			// frmUebertragungsKontrolle
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.SchliessenButton;
			this.ClientSize = new System.Drawing.Size(544, 338);
			this.Controls.Add(this.SchliessenButton);
			this.Controls.Add(this.SendenButton);
			this.Controls.Add(this.ProtokollDataGrid);
			this.Controls.Add(this.StatusLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmUebertragungsKontrolle";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "VELTEVIK-Spielbericht -> Übertragungskontrolle";
			((System.ComponentModel.ISupportInitialize)(this.ProtokollDataGrid)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
