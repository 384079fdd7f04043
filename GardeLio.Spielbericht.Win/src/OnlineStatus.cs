/*
 * Shows the online transfer state of one Spiel in a fixed dialog and lets the user send it again.
 * Init fills the header label, binds the grid to the Spiel's transfer log and sets the status
 * line. The senden handler calls sendAll, then re-reads myOnlineStatus and scrolls the grid to its
 * last row. Init must run before the dialog is shown, since every handler reads myBericht.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GardeLio.Spielbericht.Tools;

namespace GardeLio.Spielbericht.Win
{
	/// <summary>
	/// Online-Status eines versiegelten Berichts (statt der Spielerfassung aus "Spiel zeigen"):
	/// zeigt Spiel, Ergebnis, den Stand der Übertragung und das Übertragungsprotokoll und sendet
	/// den Bericht erneut (sendAll).
	/// </summary>
	public class OnlineStatus : System.Windows.Forms.Form
	{
		private Spiel myBericht;
		private System.Windows.Forms.Label SpielLabel;
		private System.Windows.Forms.Label StatusLabel;
		private System.Windows.Forms.DataGridView ProtokollDataGrid;
		private System.Windows.Forms.Button SendenButton;
		private System.Windows.Forms.Button SchliessenButton;

		public OnlineStatus()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Muss vor ShowDialog aufgerufen werden.
		/// </summary>
		public void Init(Spiel Bericht)
		{
			myBericht = Bericht;
			// Builds two lines: league and game number, then the name cell (column 1 of row 0) of
			// each team table, the first cell of myAnzeige and myStatus; each of these tables
			// needs at least one row.
			SpielLabel.Text = myBericht.myLigaName + " " + myBericht.mySpielnummer + "\r\n"
				+ myBericht.myHeimMannschaft.Rows[0][1].ToString() + " - " + myBericht.myGastMannschaft.Rows[0][1].ToString()
				+ "   " + myBericht.myAnzeige.Rows[0][0].ToString() + "   (Status " + myBericht.myStatus + ")";
			ProtokollDataGrid.DataSource = myBericht.myTransferLog;
			zeigeStatus();
		}

		private void zeigeStatus()
		{
			// Inside this class the simple name OnlineStatus means the form itself, so the enum
			// cases must be written with their full namespace.
			switch (myBericht.myOnlineStatus)
			{
				case GardeLio.Spielbericht.Tools.OnlineStatus.OK:
					StatusLabel.Text = "Online: Der Bericht wurde übertragen.";
					break;
				case GardeLio.Spielbericht.Tools.OnlineStatus.ERROR:
					StatusLabel.Text = "Online: Fehler bei der Übertragung. Bitte erneut senden.";
					break;
				default:
					StatusLabel.Text = "Online: Der Bericht wurde in dieser Sitzung noch nicht gesendet.";
					break;
			}
		}

		private void SendenButton_Click(object sender, System.EventArgs e)
		{
			// sendAll runs on the UI thread and blocks it, so the wait cursor is the only feedback
			// until it returns.
			this.Cursor = Cursors.WaitCursor;
			myBericht.sendAll();
			this.Cursor = Cursors.Default;
			zeigeStatus();
			// On an empty log Count - 1 would be -1, which is not a valid row index.
			if (ProtokollDataGrid.Rows.Count > 0)
				ProtokollDataGrid.FirstDisplayedScrollingRowIndex = ProtokollDataGrid.Rows.Count - 1;
		}

		#region Vom Windows Form Designer generierter Code
		private void InitializeComponent()
		{
			this.SpielLabel = new System.Windows.Forms.Label();
			this.StatusLabel = new System.Windows.Forms.Label();
			this.ProtokollDataGrid = new System.Windows.Forms.DataGridView();
			this.SendenButton = new System.Windows.Forms.Button();
			this.SchliessenButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.ProtokollDataGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// SpielLabel
			// 
			this.SpielLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.SpielLabel.Location = new System.Drawing.Point(12, 9);
			this.SpielLabel.Name = "SpielLabel";
			this.SpielLabel.Size = new System.Drawing.Size(520, 36);
			this.SpielLabel.TabIndex = 0;
			// 
			// StatusLabel
			// 
			this.StatusLabel.Location = new System.Drawing.Point(12, 48);
			this.StatusLabel.Name = "StatusLabel";
			this.StatusLabel.Size = new System.Drawing.Size(520, 20);
			this.StatusLabel.TabIndex = 1;
			// 
			// ProtokollDataGrid
			// 
			this.ProtokollDataGrid.AllowUserToAddRows = false;
			this.ProtokollDataGrid.AllowUserToDeleteRows = false;
			this.ProtokollDataGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.ProtokollDataGrid.Location = new System.Drawing.Point(12, 72);
			this.ProtokollDataGrid.Name = "ProtokollDataGrid";
			this.ProtokollDataGrid.ReadOnly = true;
			this.ProtokollDataGrid.RowHeadersVisible = false;
			this.ProtokollDataGrid.Size = new System.Drawing.Size(520, 240);
			this.ProtokollDataGrid.TabIndex = 2;
			// 
			// SendenButton
			// 
			this.SendenButton.Location = new System.Drawing.Point(300, 322);
			this.SendenButton.Name = "SendenButton";
			this.SendenButton.Size = new System.Drawing.Size(112, 28);
			this.SendenButton.TabIndex = 3;
			this.SendenButton.Text = "senden";
			this.SendenButton.Click += new System.EventHandler(this.SendenButton_Click);
			// 
			// SchliessenButton
			// 
			this.SchliessenButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.SchliessenButton.Location = new System.Drawing.Point(420, 322);
			this.SchliessenButton.Name = "SchliessenButton";
			this.SchliessenButton.Size = new System.Drawing.Size(112, 28);
			this.SchliessenButton.TabIndex = 4;
			this.SchliessenButton.Text = "schließen";
			// 
			// OnlineStatus
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.SchliessenButton;
			this.ClientSize = new System.Drawing.Size(544, 362);
			this.Controls.Add(this.SchliessenButton);
			this.Controls.Add(this.SendenButton);
			this.Controls.Add(this.ProtokollDataGrid);
			this.Controls.Add(this.StatusLabel);
			this.Controls.Add(this.SpielLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OnlineStatus";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "VELTEVIK-Spielbericht -> Online-Status";
			((System.ComponentModel.ISupportInitialize)(this.ProtokollDataGrid)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
