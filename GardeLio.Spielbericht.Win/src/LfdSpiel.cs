/*
 * Shows a running match and hands every operator action to the Spiel passed to Init, which keeps
 * the match data. The form itself only remembers the last status, the last clock second and the
 * event count it has seen. Init has to run before any control is used: it binds both team tables
 * to the grids, subscribes to the match's three events and links itself through frmSpiel, and
 * LfdSpiel_Closed undoes these links. Clock events are passed to the UI thread with BeginInvoke,
 * where zeigeUhr counts down suspensions and zeigeDaten redraws everything from row 0 of
 * myAnzeige. Button handlers call the match, show any non-empty text it returns and then redraw.
 */
namespace GardeLio.Spielbericht.Win
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using GardeLio.VELTEVIK.Klassen;
	using GardeLio.Spielbericht.Tools;

	/// <summary>
	/// Laufendes Spiel: Uhr, Spielstand, Auszeiten, Ballbesitz, beide Mannschaften und der
	/// Spielverlauf. Jede Aktion geht an den Spielbericht, der sie selbst in die .sim schreibt.
	/// </summary>
	public class LfdSpiel : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label HeimLabel;
		private System.Windows.Forms.Label GastLabel;
		private System.Windows.Forms.Label SpielstandLabel;
		private System.Windows.Forms.Label SpielzeitLabel;
		private System.Windows.Forms.Button StartStopButton;
		private System.Windows.Forms.Button HeimAuszeitButton;
		private System.Windows.Forms.Button GastAuszeitButton;
		private System.Windows.Forms.Label HeimAuszeitLabel;
		private System.Windows.Forms.Label GastAuszeitLabel;
		private System.Windows.Forms.Button HeimBallButton;
		private System.Windows.Forms.Button GastBallButton;
		private System.Windows.Forms.Label BallbesitzLabel;
		private System.Windows.Forms.Label OnlineLabel;
		private System.Windows.Forms.Label LetztesEreignisLabel;
		private System.Windows.Forms.DataGrid HeimDataGrid;
		private System.Windows.Forms.DataGrid GastDataGrid;
		private System.Windows.Forms.GroupBox HeimGroupBox;
		private System.Windows.Forms.GroupBox GastGroupBox;
		private System.Windows.Forms.Button HeimTorButton;
		private System.Windows.Forms.Button HeimSiebenMTorButton;
		private System.Windows.Forms.Button HeimSiebenMButton;
		private System.Windows.Forms.Button HeimVerwButton;
		private System.Windows.Forms.Button HeimZweiMinButton;
		private System.Windows.Forms.Button HeimDisButton;
		private System.Windows.Forms.Button HeimDisBerButton;
		private System.Windows.Forms.Button HeimTorwartButton;
		private System.Windows.Forms.Button HeimTeamStrafeButton;
		private System.Windows.Forms.Button HeimBearbeitenButton;
		private System.Windows.Forms.Button GastTorButton;
		private System.Windows.Forms.Button GastSiebenMTorButton;
		private System.Windows.Forms.Button GastSiebenMButton;
		private System.Windows.Forms.Button GastVerwButton;
		private System.Windows.Forms.Button GastZweiMinButton;
		private System.Windows.Forms.Button GastDisButton;
		private System.Windows.Forms.Button GastDisBerButton;
		private System.Windows.Forms.Button GastTorwartButton;
		private System.Windows.Forms.Button GastTeamStrafeButton;
		private System.Windows.Forms.Button GastBearbeitenButton;
		private System.Windows.Forms.ListBox EreignisListBox;
		private System.Windows.Forms.Button StornoButton;
		private System.Windows.Forms.Button SpielEndeButton;
		private System.Windows.Forms.Button SchliessenButton;
		private System.Windows.Forms.Timer VerlaengerungTimer;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The match on display; every action is passed to it, and it points back to this form
		/// until LfdSpiel_Closed clears that link.
		/// </summary>
		private Spiel myBericht;
		private veltevikLanguageTools myLang = new veltevikLanguageTools();
		/// <summary>
		/// Status seen at the previous half-time check, so the half-time message appears only when
		/// the status changes to "HAL".
		/// </summary>
		private string sLetzterStatus = "";
		/// <summary>
		/// Display second at the last clock update; the difference to the new value is how far the
		/// suspension countdowns advance.
		/// </summary>
		private int iLetzteSekunde = 0;
		/// <summary>
		/// Starts at -1 so the first zeigeDaten always fills the event list, even when there are no
		/// events yet.
		/// </summary>
		private int iAnzahlEreignisse = -1;

		public LfdSpiel()
		{
			//
			// Erforderlich für Windows Form-Designer-Unterstützung
			//
			InitializeComponent();
		}

		/// <summary>
		/// Zeigt den Spielbericht an und meldet sich an seinen Ereignissen an. Die Uhr des
		/// Spielberichts meldet sich aus einem anderen Thread; die Anzeige läuft über BeginInvoke.
		/// </summary>
		public string Init(Spiel Bericht)
		{
			myBericht = Bericht;
			myBericht.frmSpiel = this;
			ladeSprache();

			HeimDataGrid.TableStyles.Add(neuerTableStyle(myBericht.myHeimMannschaft));
			HeimDataGrid.DataSource = myBericht.myHeimMannschaft;
			GastDataGrid.TableStyles.Add(neuerTableStyle(myBericht.myGastMannschaft));
			GastDataGrid.DataSource = myBericht.myGastMannschaft;
			// Row 0 of each team table is the team itself; its column 1, the team name, becomes
			// the caption of the action buttons' group box.
			HeimGroupBox.Text = myBericht.myHeimMannschaft.Rows[0][1].ToString();
			GastGroupBox.Text = myBericht.myGastMannschaft.Rows[0][1].ToString();

			// Taking the current values here matters when the match is already under way: with
			// iLetzteSekunde left at 0 and the clock at 1500 s, the first update would cut 1500 s
			// from every countdown.
			sLetzterStatus = myBericht.myStatus;
			iLetzteSekunde = myBericht.myAnzeigeSpielsekunden;
			// A match reopened during overtime needs the one-second refresh timer again.
			if (myBericht.isVerlaengerung)
				VerlaengerungTimer.Enabled = true;

			// These handlers are called on the clock's thread and only queue work for the UI
			// thread.
			myBericht.UpdateGui += new EventHandler(myBericht_UpdateGui);
			myBericht.HalbzeitEnde += new HalbzeitEndeEventHandler(myBericht_HalbzeitEnde);
			myBericht.VerlaengerungStop += new HalbzeitEndeEventHandler(myBericht_VerlaengerungStop);
			zeigeDaten();
			return "";
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.HeimLabel = new System.Windows.Forms.Label();
			this.GastLabel = new System.Windows.Forms.Label();
			this.SpielstandLabel = new System.Windows.Forms.Label();
			this.SpielzeitLabel = new System.Windows.Forms.Label();
			this.StartStopButton = new System.Windows.Forms.Button();
			this.HeimAuszeitButton = new System.Windows.Forms.Button();
			this.GastAuszeitButton = new System.Windows.Forms.Button();
			this.HeimAuszeitLabel = new System.Windows.Forms.Label();
			this.GastAuszeitLabel = new System.Windows.Forms.Label();
			this.HeimBallButton = new System.Windows.Forms.Button();
			this.GastBallButton = new System.Windows.Forms.Button();
			this.BallbesitzLabel = new System.Windows.Forms.Label();
			this.OnlineLabel = new System.Windows.Forms.Label();
			this.LetztesEreignisLabel = new System.Windows.Forms.Label();
			this.HeimDataGrid = new System.Windows.Forms.DataGrid();
			this.GastDataGrid = new System.Windows.Forms.DataGrid();
			this.HeimGroupBox = new System.Windows.Forms.GroupBox();
			this.HeimTorButton = new System.Windows.Forms.Button();
			this.HeimSiebenMTorButton = new System.Windows.Forms.Button();
			this.HeimSiebenMButton = new System.Windows.Forms.Button();
			this.HeimVerwButton = new System.Windows.Forms.Button();
			this.HeimZweiMinButton = new System.Windows.Forms.Button();
			this.HeimDisButton = new System.Windows.Forms.Button();
			this.HeimDisBerButton = new System.Windows.Forms.Button();
			this.HeimTorwartButton = new System.Windows.Forms.Button();
			this.HeimTeamStrafeButton = new System.Windows.Forms.Button();
			this.HeimBearbeitenButton = new System.Windows.Forms.Button();
			this.GastGroupBox = new System.Windows.Forms.GroupBox();
			this.GastTorButton = new System.Windows.Forms.Button();
			this.GastSiebenMTorButton = new System.Windows.Forms.Button();
			this.GastSiebenMButton = new System.Windows.Forms.Button();
			this.GastVerwButton = new System.Windows.Forms.Button();
			this.GastZweiMinButton = new System.Windows.Forms.Button();
			this.GastDisButton = new System.Windows.Forms.Button();
			this.GastDisBerButton = new System.Windows.Forms.Button();
			this.GastTorwartButton = new System.Windows.Forms.Button();
			this.GastTeamStrafeButton = new System.Windows.Forms.Button();
			this.GastBearbeitenButton = new System.Windows.Forms.Button();
			this.EreignisListBox = new System.Windows.Forms.ListBox();
			this.StornoButton = new System.Windows.Forms.Button();
			this.SpielEndeButton = new System.Windows.Forms.Button();
			this.SchliessenButton = new System.Windows.Forms.Button();
			this.VerlaengerungTimer = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.HeimDataGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.GastDataGrid)).BeginInit();
			this.HeimGroupBox.SuspendLayout();
			this.GastGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// HeimLabel
			// 
			this.HeimLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.HeimLabel.Location = new System.Drawing.Point(8, 8);
			this.HeimLabel.Name = "HeimLabel";
			this.HeimLabel.Size = new System.Drawing.Size(330, 26);
			this.HeimLabel.TabIndex = 0;
			this.HeimLabel.Text = "Heim";
			// 
			// GastLabel
			// 
			this.GastLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.GastLabel.Location = new System.Drawing.Point(662, 8);
			this.GastLabel.Name = "GastLabel";
			this.GastLabel.Size = new System.Drawing.Size(330, 26);
			this.GastLabel.TabIndex = 1;
			this.GastLabel.Text = "Gast";
			this.GastLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// SpielstandLabel
			// 
			this.SpielstandLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 28F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.SpielstandLabel.Location = new System.Drawing.Point(340, 4);
			this.SpielstandLabel.Name = "SpielstandLabel";
			this.SpielstandLabel.Size = new System.Drawing.Size(320, 50);
			this.SpielstandLabel.TabIndex = 2;
			this.SpielstandLabel.Text = "0:0";
			this.SpielstandLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// SpielzeitLabel
			// 
			this.SpielzeitLabel.BackColor = System.Drawing.Color.Black;
			this.SpielzeitLabel.Font = new System.Drawing.Font("Courier New", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.SpielzeitLabel.ForeColor = System.Drawing.Color.Yellow;
			this.SpielzeitLabel.Location = new System.Drawing.Point(420, 56);
			this.SpielzeitLabel.Name = "SpielzeitLabel";
			this.SpielzeitLabel.Size = new System.Drawing.Size(160, 44);
			this.SpielzeitLabel.TabIndex = 3;
			this.SpielzeitLabel.Text = "00:00";
			this.SpielzeitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// StartStopButton
			// 
			this.StartStopButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.StartStopButton.Location = new System.Drawing.Point(420, 106);
			this.StartStopButton.Name = "StartStopButton";
			this.StartStopButton.Size = new System.Drawing.Size(160, 36);
			this.StartStopButton.TabIndex = 4;
			this.StartStopButton.Text = "Start";
			this.StartStopButton.Click += new System.EventHandler(this.StartStopButton_Click);
			// 
			// HeimAuszeitButton
			// 
			this.HeimAuszeitButton.Location = new System.Drawing.Point(8, 40);
			this.HeimAuszeitButton.Name = "HeimAuszeitButton";
			this.HeimAuszeitButton.Size = new System.Drawing.Size(110, 28);
			this.HeimAuszeitButton.TabIndex = 5;
			this.HeimAuszeitButton.Text = "Auszeit";
			this.HeimAuszeitButton.Click += new System.EventHandler(this.HeimAuszeitButton_Click);
			// 
			// GastAuszeitButton
			// 
			this.GastAuszeitButton.Location = new System.Drawing.Point(882, 40);
			this.GastAuszeitButton.Name = "GastAuszeitButton";
			this.GastAuszeitButton.Size = new System.Drawing.Size(110, 28);
			this.GastAuszeitButton.TabIndex = 6;
			this.GastAuszeitButton.Text = "Auszeit";
			this.GastAuszeitButton.Click += new System.EventHandler(this.GastAuszeitButton_Click);
			// 
			// HeimAuszeitLabel
			// 
			this.HeimAuszeitLabel.Location = new System.Drawing.Point(124, 40);
			this.HeimAuszeitLabel.Name = "HeimAuszeitLabel";
			this.HeimAuszeitLabel.Size = new System.Drawing.Size(200, 28);
			this.HeimAuszeitLabel.TabIndex = 7;
			this.HeimAuszeitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// GastAuszeitLabel
			// 
			this.GastAuszeitLabel.Location = new System.Drawing.Point(676, 40);
			this.GastAuszeitLabel.Name = "GastAuszeitLabel";
			this.GastAuszeitLabel.Size = new System.Drawing.Size(200, 28);
			this.GastAuszeitLabel.TabIndex = 8;
			this.GastAuszeitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// HeimBallButton
			// 
			this.HeimBallButton.Location = new System.Drawing.Point(8, 74);
			this.HeimBallButton.Name = "HeimBallButton";
			this.HeimBallButton.Size = new System.Drawing.Size(110, 28);
			this.HeimBallButton.TabIndex = 9;
			this.HeimBallButton.Text = "Ballbesitz";
			this.HeimBallButton.Click += new System.EventHandler(this.HeimBallButton_Click);
			// 
			// GastBallButton
			// 
			this.GastBallButton.Location = new System.Drawing.Point(882, 74);
			this.GastBallButton.Name = "GastBallButton";
			this.GastBallButton.Size = new System.Drawing.Size(110, 28);
			this.GastBallButton.TabIndex = 10;
			this.GastBallButton.Text = "Ballbesitz";
			this.GastBallButton.Click += new System.EventHandler(this.GastBallButton_Click);
			// 
			// BallbesitzLabel
			// 
			this.BallbesitzLabel.Location = new System.Drawing.Point(8, 110);
			this.BallbesitzLabel.Name = "BallbesitzLabel";
			this.BallbesitzLabel.Size = new System.Drawing.Size(400, 22);
			this.BallbesitzLabel.TabIndex = 11;
			this.BallbesitzLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// OnlineLabel
			// 
			this.OnlineLabel.Location = new System.Drawing.Point(592, 110);
			this.OnlineLabel.Name = "OnlineLabel";
			this.OnlineLabel.Size = new System.Drawing.Size(400, 22);
			this.OnlineLabel.TabIndex = 12;
			this.OnlineLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// LetztesEreignisLabel
			// 
			this.LetztesEreignisLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.LetztesEreignisLabel.Location = new System.Drawing.Point(8, 148);
			this.LetztesEreignisLabel.Name = "LetztesEreignisLabel";
			this.LetztesEreignisLabel.Size = new System.Drawing.Size(984, 22);
			this.LetztesEreignisLabel.TabIndex = 13;
			this.LetztesEreignisLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// HeimDataGrid
			// 
			this.HeimDataGrid.AllowNavigation = false;
			this.HeimDataGrid.AllowSorting = false;
			this.HeimDataGrid.CaptionVisible = false;
			this.HeimDataGrid.DataMember = "";
			this.HeimDataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.HeimDataGrid.Location = new System.Drawing.Point(8, 176);
			this.HeimDataGrid.Name = "HeimDataGrid";
			this.HeimDataGrid.ReadOnly = true;
			this.HeimDataGrid.RowHeadersVisible = false;
			this.HeimDataGrid.Size = new System.Drawing.Size(400, 320);
			this.HeimDataGrid.TabIndex = 14;
			this.HeimDataGrid.DoubleClick += new System.EventHandler(this.HeimBearbeitenButton_Click);
			// 
			// GastDataGrid
			// 
			this.GastDataGrid.AllowNavigation = false;
			this.GastDataGrid.AllowSorting = false;
			this.GastDataGrid.CaptionVisible = false;
			this.GastDataGrid.DataMember = "";
			this.GastDataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.GastDataGrid.Location = new System.Drawing.Point(592, 176);
			this.GastDataGrid.Name = "GastDataGrid";
			this.GastDataGrid.ReadOnly = true;
			this.GastDataGrid.RowHeadersVisible = false;
			this.GastDataGrid.Size = new System.Drawing.Size(400, 320);
			this.GastDataGrid.TabIndex = 16;
			this.GastDataGrid.DoubleClick += new System.EventHandler(this.GastBearbeitenButton_Click);
			// 
			// HeimGroupBox
			// 
			this.HeimGroupBox.Controls.Add(this.HeimTorButton);
			this.HeimGroupBox.Controls.Add(this.HeimSiebenMTorButton);
			this.HeimGroupBox.Controls.Add(this.HeimSiebenMButton);
			this.HeimGroupBox.Controls.Add(this.HeimVerwButton);
			this.HeimGroupBox.Controls.Add(this.HeimZweiMinButton);
			this.HeimGroupBox.Controls.Add(this.HeimDisButton);
			this.HeimGroupBox.Controls.Add(this.HeimDisBerButton);
			this.HeimGroupBox.Controls.Add(this.HeimTorwartButton);
			this.HeimGroupBox.Controls.Add(this.HeimTeamStrafeButton);
			this.HeimGroupBox.Controls.Add(this.HeimBearbeitenButton);
			this.HeimGroupBox.Location = new System.Drawing.Point(412, 170);
			this.HeimGroupBox.Name = "HeimGroupBox";
			this.HeimGroupBox.Size = new System.Drawing.Size(86, 326);
			this.HeimGroupBox.TabIndex = 15;
			this.HeimGroupBox.TabStop = false;
			this.HeimGroupBox.Text = "Heim";
			// 
			// HeimTorButton
			// 
			this.HeimTorButton.Location = new System.Drawing.Point(5, 16);
			this.HeimTorButton.Name = "HeimTorButton";
			this.HeimTorButton.Size = new System.Drawing.Size(76, 28);
			this.HeimTorButton.TabIndex = 0;
			this.HeimTorButton.Tag = "T";
			this.HeimTorButton.Text = "Tor";
			this.HeimTorButton.Click += new System.EventHandler(this.HeimAktionButton_Click);
			// 
			// HeimSiebenMTorButton
			// 
			this.HeimSiebenMTorButton.Location = new System.Drawing.Point(5, 46);
			this.HeimSiebenMTorButton.Name = "HeimSiebenMTorButton";
			this.HeimSiebenMTorButton.Size = new System.Drawing.Size(76, 28);
			this.HeimSiebenMTorButton.TabIndex = 1;
			this.HeimSiebenMTorButton.Tag = "T7";
			this.HeimSiebenMTorButton.Text = "7m Tor";
			this.HeimSiebenMTorButton.Click += new System.EventHandler(this.HeimAktionButton_Click);
			// 
			// HeimSiebenMButton
			// 
			this.HeimSiebenMButton.Location = new System.Drawing.Point(5, 76);
			this.HeimSiebenMButton.Name = "HeimSiebenMButton";
			this.HeimSiebenMButton.Size = new System.Drawing.Size(76, 28);
			this.HeimSiebenMButton.TabIndex = 2;
			this.HeimSiebenMButton.Tag = "7";
			this.HeimSiebenMButton.Text = "7m vergeben";
			this.HeimSiebenMButton.Click += new System.EventHandler(this.HeimAktionButton_Click);
			// 
			// HeimVerwButton
			// 
			this.HeimVerwButton.Location = new System.Drawing.Point(5, 106);
			this.HeimVerwButton.Name = "HeimVerwButton";
			this.HeimVerwButton.Size = new System.Drawing.Size(76, 28);
			this.HeimVerwButton.TabIndex = 3;
			this.HeimVerwButton.Tag = "V";
			this.HeimVerwButton.Text = "Verwarnung";
			this.HeimVerwButton.Click += new System.EventHandler(this.HeimAktionButton_Click);
			// 
			// HeimZweiMinButton
			// 
			this.HeimZweiMinButton.Location = new System.Drawing.Point(5, 136);
			this.HeimZweiMinButton.Name = "HeimZweiMinButton";
			this.HeimZweiMinButton.Size = new System.Drawing.Size(76, 28);
			this.HeimZweiMinButton.TabIndex = 4;
			this.HeimZweiMinButton.Tag = "Z2";
			this.HeimZweiMinButton.Text = "2 Minuten";
			this.HeimZweiMinButton.Click += new System.EventHandler(this.HeimAktionButton_Click);
			// 
			// HeimDisButton
			// 
			this.HeimDisButton.Location = new System.Drawing.Point(5, 166);
			this.HeimDisButton.Name = "HeimDisButton";
			this.HeimDisButton.Size = new System.Drawing.Size(76, 28);
			this.HeimDisButton.TabIndex = 5;
			this.HeimDisButton.Tag = "D";
			this.HeimDisButton.Text = "Disqual.";
			this.HeimDisButton.Click += new System.EventHandler(this.HeimAktionButton_Click);
			// 
			// HeimDisBerButton
			// 
			this.HeimDisBerButton.Location = new System.Drawing.Point(5, 196);
			this.HeimDisBerButton.Name = "HeimDisBerButton";
			this.HeimDisBerButton.Size = new System.Drawing.Size(76, 28);
			this.HeimDisBerButton.TabIndex = 6;
			this.HeimDisBerButton.Tag = "A";
			this.HeimDisBerButton.Text = "Disq.+Bericht";
			this.HeimDisBerButton.Click += new System.EventHandler(this.HeimAktionButton_Click);
			// 
			// HeimTorwartButton
			// 
			this.HeimTorwartButton.Location = new System.Drawing.Point(5, 226);
			this.HeimTorwartButton.Name = "HeimTorwartButton";
			this.HeimTorwartButton.Size = new System.Drawing.Size(76, 28);
			this.HeimTorwartButton.TabIndex = 7;
			this.HeimTorwartButton.Text = "Torwart";
			this.HeimTorwartButton.Click += new System.EventHandler(this.HeimTorwartButton_Click);
			// 
			// HeimTeamStrafeButton
			// 
			this.HeimTeamStrafeButton.Location = new System.Drawing.Point(5, 256);
			this.HeimTeamStrafeButton.Name = "HeimTeamStrafeButton";
			this.HeimTeamStrafeButton.Size = new System.Drawing.Size(76, 28);
			this.HeimTeamStrafeButton.TabIndex = 8;
			this.HeimTeamStrafeButton.Text = "Teamstrafe";
			this.HeimTeamStrafeButton.Click += new System.EventHandler(this.HeimTeamStrafeButton_Click);
			// 
			// HeimBearbeitenButton
			// 
			this.HeimBearbeitenButton.Location = new System.Drawing.Point(5, 292);
			this.HeimBearbeitenButton.Name = "HeimBearbeitenButton";
			this.HeimBearbeitenButton.Size = new System.Drawing.Size(76, 28);
			this.HeimBearbeitenButton.TabIndex = 9;
			this.HeimBearbeitenButton.Text = "Person...";
			this.HeimBearbeitenButton.Click += new System.EventHandler(this.HeimBearbeitenButton_Click);
			// 
			// GastGroupBox
			// 
			this.GastGroupBox.Controls.Add(this.GastTorButton);
			this.GastGroupBox.Controls.Add(this.GastSiebenMTorButton);
			this.GastGroupBox.Controls.Add(this.GastSiebenMButton);
			this.GastGroupBox.Controls.Add(this.GastVerwButton);
			this.GastGroupBox.Controls.Add(this.GastZweiMinButton);
			this.GastGroupBox.Controls.Add(this.GastDisButton);
			this.GastGroupBox.Controls.Add(this.GastDisBerButton);
			this.GastGroupBox.Controls.Add(this.GastTorwartButton);
			this.GastGroupBox.Controls.Add(this.GastTeamStrafeButton);
			this.GastGroupBox.Controls.Add(this.GastBearbeitenButton);
			this.GastGroupBox.Location = new System.Drawing.Point(502, 170);
			this.GastGroupBox.Name = "GastGroupBox";
			this.GastGroupBox.Size = new System.Drawing.Size(86, 326);
			this.GastGroupBox.TabIndex = 17;
			this.GastGroupBox.TabStop = false;
			this.GastGroupBox.Text = "Gast";
			// 
			// GastTorButton
			// 
			this.GastTorButton.Location = new System.Drawing.Point(5, 16);
			this.GastTorButton.Name = "GastTorButton";
			this.GastTorButton.Size = new System.Drawing.Size(76, 28);
			this.GastTorButton.TabIndex = 0;
			this.GastTorButton.Tag = "T";
			this.GastTorButton.Text = "Tor";
			this.GastTorButton.Click += new System.EventHandler(this.GastAktionButton_Click);
			// 
			// GastSiebenMTorButton
			// 
			this.GastSiebenMTorButton.Location = new System.Drawing.Point(5, 46);
			this.GastSiebenMTorButton.Name = "GastSiebenMTorButton";
			this.GastSiebenMTorButton.Size = new System.Drawing.Size(76, 28);
			this.GastSiebenMTorButton.TabIndex = 1;
			this.GastSiebenMTorButton.Tag = "T7";
			this.GastSiebenMTorButton.Text = "7m Tor";
			this.GastSiebenMTorButton.Click += new System.EventHandler(this.GastAktionButton_Click);
			// 
			// GastSiebenMButton
			// 
			this.GastSiebenMButton.Location = new System.Drawing.Point(5, 76);
			this.GastSiebenMButton.Name = "GastSiebenMButton";
			this.GastSiebenMButton.Size = new System.Drawing.Size(76, 28);
			this.GastSiebenMButton.TabIndex = 2;
			this.GastSiebenMButton.Tag = "7";
			this.GastSiebenMButton.Text = "7m vergeben";
			this.GastSiebenMButton.Click += new System.EventHandler(this.GastAktionButton_Click);
			// 
			// GastVerwButton
			// 
			this.GastVerwButton.Location = new System.Drawing.Point(5, 106);
			this.GastVerwButton.Name = "GastVerwButton";
			this.GastVerwButton.Size = new System.Drawing.Size(76, 28);
			this.GastVerwButton.TabIndex = 3;
			this.GastVerwButton.Tag = "V";
			this.GastVerwButton.Text = "Verwarnung";
			this.GastVerwButton.Click += new System.EventHandler(this.GastAktionButton_Click);
			// 
			// GastZweiMinButton
			// 
			this.GastZweiMinButton.Location = new System.Drawing.Point(5, 136);
			this.GastZweiMinButton.Name = "GastZweiMinButton";
			this.GastZweiMinButton.Size = new System.Drawing.Size(76, 28);
			this.GastZweiMinButton.TabIndex = 4;
			this.GastZweiMinButton.Tag = "Z2";
			this.GastZweiMinButton.Text = "2 Minuten";
			this.GastZweiMinButton.Click += new System.EventHandler(this.GastAktionButton_Click);
			// 
			// GastDisButton
			// 
			this.GastDisButton.Location = new System.Drawing.Point(5, 166);
			this.GastDisButton.Name = "GastDisButton";
			this.GastDisButton.Size = new System.Drawing.Size(76, 28);
			this.GastDisButton.TabIndex = 5;
			this.GastDisButton.Tag = "D";
			this.GastDisButton.Text = "Disqual.";
			this.GastDisButton.Click += new System.EventHandler(this.GastAktionButton_Click);
			// 
			// GastDisBerButton
			// 
			this.GastDisBerButton.Location = new System.Drawing.Point(5, 196);
			this.GastDisBerButton.Name = "GastDisBerButton";
			this.GastDisBerButton.Size = new System.Drawing.Size(76, 28);
			this.GastDisBerButton.TabIndex = 6;
			this.GastDisBerButton.Tag = "A";
			this.GastDisBerButton.Text = "Disq.+Bericht";
			this.GastDisBerButton.Click += new System.EventHandler(this.GastAktionButton_Click);
			// 
			// GastTorwartButton
			// 
			this.GastTorwartButton.Location = new System.Drawing.Point(5, 226);
			this.GastTorwartButton.Name = "GastTorwartButton";
			this.GastTorwartButton.Size = new System.Drawing.Size(76, 28);
			this.GastTorwartButton.TabIndex = 7;
			this.GastTorwartButton.Text = "Torwart";
			this.GastTorwartButton.Click += new System.EventHandler(this.GastTorwartButton_Click);
			// 
			// GastTeamStrafeButton
			// 
			this.GastTeamStrafeButton.Location = new System.Drawing.Point(5, 256);
			this.GastTeamStrafeButton.Name = "GastTeamStrafeButton";
			this.GastTeamStrafeButton.Size = new System.Drawing.Size(76, 28);
			this.GastTeamStrafeButton.TabIndex = 8;
			this.GastTeamStrafeButton.Text = "Teamstrafe";
			this.GastTeamStrafeButton.Click += new System.EventHandler(this.GastTeamStrafeButton_Click);
			// 
			// GastBearbeitenButton
			// 
			this.GastBearbeitenButton.Location = new System.Drawing.Point(5, 292);
			this.GastBearbeitenButton.Name = "GastBearbeitenButton";
			this.GastBearbeitenButton.Size = new System.Drawing.Size(76, 28);
			this.GastBearbeitenButton.TabIndex = 9;
			this.GastBearbeitenButton.Text = "Person...";
			this.GastBearbeitenButton.Click += new System.EventHandler(this.GastBearbeitenButton_Click);
			// 
			// EreignisListBox
			// 
			this.EreignisListBox.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.EreignisListBox.HorizontalScrollbar = true;
			this.EreignisListBox.Location = new System.Drawing.Point(8, 504);
			this.EreignisListBox.Name = "EreignisListBox";
			this.EreignisListBox.Size = new System.Drawing.Size(820, 212);
			this.EreignisListBox.TabIndex = 18;
			// 
			// StornoButton
			// 
			this.StornoButton.Location = new System.Drawing.Point(836, 504);
			this.StornoButton.Name = "StornoButton";
			this.StornoButton.Size = new System.Drawing.Size(156, 40);
			this.StornoButton.TabIndex = 19;
			this.StornoButton.Text = "Storno";
			this.StornoButton.Click += new System.EventHandler(this.StornoButton_Click);
			// 
			// SpielEndeButton
			// 
			this.SpielEndeButton.Location = new System.Drawing.Point(836, 550);
			this.SpielEndeButton.Name = "SpielEndeButton";
			this.SpielEndeButton.Size = new System.Drawing.Size(156, 40);
			this.SpielEndeButton.TabIndex = 20;
			this.SpielEndeButton.Text = "Spielende";
			this.SpielEndeButton.Click += new System.EventHandler(this.SpielEndeButton_Click);
			// 
			// SchliessenButton
			// 
			this.SchliessenButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.SchliessenButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.SchliessenButton.Location = new System.Drawing.Point(836, 676);
			this.SchliessenButton.Name = "SchliessenButton";
			this.SchliessenButton.Size = new System.Drawing.Size(156, 40);
			this.SchliessenButton.TabIndex = 21;
			this.SchliessenButton.Text = "schließen";
			this.SchliessenButton.Click += new System.EventHandler(this.SchliessenButton_Click);
			// 
			// VerlaengerungTimer
			// 
			this.VerlaengerungTimer.Interval = 1000;
			this.VerlaengerungTimer.Tick += new System.EventHandler(this.VerlaengerungTimer_Tick);
			// 
			// LfdSpiel
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.SchliessenButton;
			this.ClientSize = new System.Drawing.Size(1000, 724);
			this.Controls.Add(this.HeimLabel);
			this.Controls.Add(this.GastLabel);
			this.Controls.Add(this.SpielstandLabel);
			this.Controls.Add(this.SpielzeitLabel);
			this.Controls.Add(this.StartStopButton);
			this.Controls.Add(this.HeimAuszeitButton);
			this.Controls.Add(this.GastAuszeitButton);
			this.Controls.Add(this.HeimAuszeitLabel);
			this.Controls.Add(this.GastAuszeitLabel);
			this.Controls.Add(this.HeimBallButton);
			this.Controls.Add(this.GastBallButton);
			this.Controls.Add(this.BallbesitzLabel);
			this.Controls.Add(this.OnlineLabel);
			this.Controls.Add(this.LetztesEreignisLabel);
			this.Controls.Add(this.HeimDataGrid);
			this.Controls.Add(this.HeimGroupBox);
			this.Controls.Add(this.GastGroupBox);
			this.Controls.Add(this.GastDataGrid);
			this.Controls.Add(this.EreignisListBox);
			this.Controls.Add(this.StornoButton);
			this.Controls.Add(this.SpielEndeButton);
			this.Controls.Add(this.SchliessenButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LfdSpiel";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "VELTEVIK-Spielbericht - Spiel";
			this.Closed += new System.EventHandler(this.LfdSpiel_Closed);
			((System.ComponentModel.ISupportInitialize)(this.HeimDataGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GastDataGrid)).EndInit();
			this.HeimGroupBox.ResumeLayout(false);
			this.GastGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void ladeSprache()
		{
			// Only the German file is loaded, from lang\spielbericht below the program folder.
			myLang.loadSprachdatei(Application.StartupPath + "\\lang\\spielbericht\\" + "Deutsch.lang");
			this.Text = myLang.getEintrag("titelStartForm") + " - " + myLang.getEintrag("zeigeSpielButton");
			StornoButton.Text = myLang.getEintrag("StornoButton");
			SchliessenButton.Text = myLang.getEintrag("SchliessenButton");
		}

		/// <summary>Spalten der Mannschaftsliste: Nr, Name, Tore, 7m, Verw., 2 Min., Disq. und die
		/// Restzeit der laufenden Hinausstellung in Sekunden.</summary>
		private DataGridTableStyle neuerTableStyle(System.Data.DataTable dtMannschaft)
		{
			DataGridTableStyle myStyle = new DataGridTableStyle();
			// The grid applies a table style only when its MappingName equals the bound table's
			// TableName.
			myStyle.MappingName = dtMannschaft.TableName;
			myStyle.RowHeadersVisible = false;
			myStyle.AllowSorting = false;
			// Parallel arrays: iSpalten[i] is a column index in the team table and iBreiten[i] its
			// width in pixels, so both need the same length; for example, entry 1 shows column 1
			// at 140 pixels.
			int[] iSpalten = new int[] { 0, 1, 4, 5, 6, 7, 8, 13 };
			int[] iBreiten = new int[] { 28, 140, 34, 36, 30, 34, 48, 32 };
			for (int i = 0; i < iSpalten.Length; i++)
			{
				DataGridTextBoxColumn mySpalte = new DataGridTextBoxColumn();
				mySpalte.MappingName = dtMannschaft.Columns[iSpalten[i]].ColumnName;
				mySpalte.HeaderText = dtMannschaft.Columns[iSpalten[i]].ColumnName;
				mySpalte.Width = iBreiten[i];
				// Shows DBNull cells, such as an empty countdown, as blank instead of the grid's
				// default null text.
				mySpalte.NullText = "";
				myStyle.GridColumnStyles.Add(mySpalte);
			}
			return myStyle;
		}

		/// <summary>Überträgt myAnzeige und den Spielverlauf in die Steuerelemente und Uhr und
		/// Spielstand an die Hallenanzeige (auch bei stehender Uhr).</summary>
		private void zeigeDaten()
		{
			myBericht.setStatistikdaten(false);
			System.Data.DataRow drAnzeige = myBericht.myAnzeige.Rows[0];
			HeimLabel.Text = myBericht.myHeimMannschaft.Rows[0][1].ToString();
			GastLabel.Text = myBericht.myGastMannschaft.Rows[0][1].ToString();
			SpielstandLabel.Text = drAnzeige["SpielStand"].ToString();
			SpielzeitLabel.Text = drAnzeige["SpielZeit"].ToString();
			// During an unfinished overtime the button toggles the overtime clock, so its text
			// follows myVeraengerungsTimerRunning instead of the display row's ButtonText.
			if (myBericht.isVerlaengerung && myBericht.myVerlaengerungEnde == "")
			{
				if (myBericht.myVeraengerungsTimerRunning)
					StartStopButton.Text = myLang.getEintrag("StopButton");
				else
					StartStopButton.Text = myLang.getEintrag("StartButton");
			}
			else
				StartStopButton.Text = drAnzeige["ButtonText"].ToString();
			HeimAuszeitLabel.Text = drAnzeige["HeimAusZeit"].ToString();
			GastAuszeitLabel.Text = drAnzeige["GastAusZeit"].ToString();
			OnlineLabel.Text = drAnzeige["OnlineStatus"].ToString();
			LetztesEreignisLabel.Text = drAnzeige["LetztesEreignis"].ToString();
			string sBall = "";
			// Only "H" or "G" name a team; any other value leaves the name empty.
			if (myBericht.getBallbesitz() == "H")
				sBall = HeimLabel.Text;
			else if (myBericht.getBallbesitz() == "G")
				sBall = GastLabel.Text;
			BallbesitzLabel.Text = "Ballbesitz: " + sBall + "  " + drAnzeige["Ballbesitz"].ToString();
			// Forces a repaint so countdowns written by zaehleRestzeit appear at once.
			HeimDataGrid.Invalidate();
			GastDataGrid.Invalidate();

			// The list is rebuilt only when the number of events changes, and its text comes from
			// the first column of getEreignisse.
			if (myBericht.myEreignis.Rows.Count != iAnzahlEreignisse)
			{
				iAnzahlEreignisse = myBericht.myEreignis.Rows.Count;
				EreignisListBox.Items.Clear();
				System.Data.DataTable dt = myBericht.getEreignisse();
				for (int i = 0; i < dt.Rows.Count; i++)
				{
					EreignisListBox.Items.Add(dt.Rows[i][0].ToString());
				}
				// Selecting the last entry scrolls the newest event into view.
				if (EreignisListBox.Items.Count > 0)
					EreignisListBox.SelectedIndex = EreignisListBox.Items.Count - 1;
			}
		}

		private void zeigeMeldung(string sMeldung)
		{
			// An empty string from the match means there is nothing to report.
			if (sMeldung != "")
				MessageBox.Show(sMeldung, "VELTEVIK-Spielbericht");
		}

		#region Ereignisse des Spielberichts (Thread der Uhr)
		private void myBericht_UpdateGui(object sender, EventArgs e)
		{
			// BeginInvoke needs a window handle and must not reach a disposed form; it queues the
			// redraw without making the clock thread wait.
			if (this.IsHandleCreated && !this.IsDisposed)
				this.BeginInvoke(new MethodInvoker(zeigeUhr));
		}

		private void myBericht_HalbzeitEnde()
		{
			if (this.IsHandleCreated && !this.IsDisposed)
				this.BeginInvoke(new MethodInvoker(pruefeHalbzeit));
		}

		private void myBericht_VerlaengerungStop()
		{
			if (this.IsHandleCreated && !this.IsDisposed)
				this.BeginInvoke(new MethodInvoker(meldeVerlaengerungStop));
		}

		/// <summary>Jede gelaufene Sekunde zählt die Restzeit der Hinausstellungen herunter.</summary>
		private void zeigeUhr()
		{
			// Example: last update at 125 s and now 127 s gives iDiff 2, so every running
			// suspension loses 2 s; a clock that stands or goes back changes nothing.
			int iDiff = myBericht.myAnzeigeSpielsekunden - iLetzteSekunde;
			iLetzteSekunde = myBericht.myAnzeigeSpielsekunden;
			if (iDiff > 0)
			{
				zaehleRestzeit(myBericht.myHeimMannschaft, iDiff);
				zaehleRestzeit(myBericht.myGastMannschaft, iDiff);
			}
			zeigeDaten();
		}

		private void zaehleRestzeit(System.Data.DataTable dtMannschaft, int iDiff)
		{
			// Starts at 1 because row 0 is the team row, not a person.
			for (int i = 1; i < dtMannschaft.Rows.Count; i++)
			{
				// Prefixing "0" makes an empty or DBNull cell parse as 0: "" becomes "0", and "45"
				// becomes "045", which is 45.
				int iRest = System.Convert.ToInt32("0" + dtMannschaft.Rows[i]["Restsekunden"].ToString());
				// Clamped at zero: 1 s left with iDiff 2 gives 0, not -1.
				if (iRest > 0)
					dtMannschaft.Rows[i]["Restsekunden"] = Math.Max(iRest - iDiff, 0);
			}
		}

		/// <summary>Spiel meldet HalbzeitEnde bei jedem Start/Stop und jeder Sekunde; die Halbzeit
		/// ist vorbei, wenn der Status auf "HAL" wechselt.</summary>
		private void pruefeHalbzeit()
		{
			zeigeDaten();
			if (myBericht.myStatus == "HAL" && sLetzterStatus != "HAL")
			{
				// This is set before the modal MessageBox, which runs a message loop; queued
				// pruefeHalbzeit calls can run while the box is open, and they must already see
				// "HAL" so no second box appears.
				sLetzterStatus = myBericht.myStatus;
				MessageBox.Show(myLang.getEintrag("brTxtHalbzeit") + " " + myBericht.myAnzeige.Rows[0]["SpielStand"].ToString().Trim(), "VELTEVIK-Spielbericht", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			// Updated on every call, so leaving half time and reaching it again shows the message
			// again.
			sLetzterStatus = myBericht.myStatus;
		}

		/// <summary>Nach 5 Minuten Verlängerung ist deren Halbzeit, nach 10 Minuten ist sie vorbei
		/// (Spiel setzt dann die Sekunden auf 0).</summary>
		private void meldeVerlaengerungStop()
		{
			zeigeDaten();
			string sText = myLang.getEintrag("tplVerlHalbzeit");
			// Zero overtime seconds mark the end of overtime, and the refresh timer is then
			// stopped.
			if (myBericht.myVerlaengerungSek == 0)
			{
				sText = myLang.getEintrag("tplVerlEnde");
				VerlaengerungTimer.Enabled = false;
			}
			// The {min} and {stand} placeholders in the language templates are replaced with the
			// time and score on display.
			sText = sText.Replace("{min}", myBericht.myAnzeige.Rows[0]["SpielZeit"].ToString()).Replace("{stand}", myBericht.myAnzeige.Rows[0]["SpielStand"].ToString().Trim());
			MessageBox.Show(sText, "VELTEVIK-Spielbericht", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
		#endregion

		#region Bedienung
		private void StartStopButton_Click(object sender, System.EventArgs e)
		{
			// Nach Spielende steht "schließen" auf dem Knopf: bei Gleichstand und Verlängerung
			// startet und hält er deren Uhr, sonst schließt er das Fenster.
			if (myBericht.myAnzeige.Rows[0]["ButtonText"].ToString() == myLang.getEintrag("SchliessenButton"))
			{
				// Overtime runs only if it is enabled, the score is level and overtime has not
				// ended; each click toggles the overtime clock and keeps the refresh timer on.
				if (myBericht.myMitVerlaengerung && myBericht.myHeimTore == myBericht.myGastTore && myBericht.myVerlaengerungEnde == "")
				{
					myBericht.isVerlaengerung = true;
					myBericht.myVeraengerungsTimerRunning = !myBericht.myVeraengerungsTimerRunning;
					VerlaengerungTimer.Enabled = true;
				}
				else
				{
					this.Close();
					// Returning here keeps zeigeDaten from running on a form that is being closed.
					return;
				}
			}
			else
			{
				zeigeMeldung(myBericht.StartStopClick());
			}
			zeigeDaten();
		}

		/// <summary>Spieler-Aktion (Tag des Knopfes: T, T7, 7, V, Z2, D, A) für die gewählte Zeile.</summary>
		private void spielerAktion(DataGrid myGrid, string sHG, string sAktion)
		{
			// Row 0 is the team and rows 1-24 are players and officials; any other index,
			// including an empty selection, is rejected.
			int iIndex = myGrid.CurrentRowIndex;
			if (iIndex < 1 || iIndex > 24)
			{
				MessageBox.Show("Bitte zuerst einen Spieler oder Offiziellen auswählen.", "VELTEVIK-Spielbericht");
				return;
			}
			zeigeMeldung(myBericht.ButtonClick(iIndex, sHG, sAktion));
			zeigeDaten();
		}

		private void HeimAktionButton_Click(object sender, System.EventArgs e)
		{
			// The button's Tag holds the action code set in InitializeComponent.
			spielerAktion(HeimDataGrid, "H", ((Button)sender).Tag.ToString());
		}

		private void GastAktionButton_Click(object sender, System.EventArgs e)
		{
			spielerAktion(GastDataGrid, "G", ((Button)sender).Tag.ToString());
		}

		private void setzeTorwart(DataGrid myGrid, string sHG, System.Data.DataTable dtMannschaft)
		{
			int iIndex = myGrid.CurrentRowIndex;
			// Only rows 1-20 are players, so officials cannot be set as goalkeeper.
			if (iIndex < 1 || iIndex > 20)
			{
				MessageBox.Show("Bitte zuerst einen Spieler auswählen.", "VELTEVIK-Spielbericht");
				return;
			}
			// Passes the number from column 0 and a zero-based player index, so row 1 becomes
			// index 0.
			myBericht.setTorwart(sHG, dtMannschaft.Rows[iIndex][0].ToString(), iIndex - 1, true);
			zeigeDaten();
		}

		private void HeimTorwartButton_Click(object sender, System.EventArgs e)
		{
			setzeTorwart(HeimDataGrid, "H", myBericht.myHeimMannschaft);
		}

		private void GastTorwartButton_Click(object sender, System.EventArgs e)
		{
			setzeTorwart(GastDataGrid, "G", myBericht.myGastMannschaft);
		}

		private void HeimTeamStrafeButton_Click(object sender, System.EventArgs e)
		{
			zeigeMeldung(myBericht.TeamStrafe("H"));
			zeigeDaten();
		}

		private void GastTeamStrafeButton_Click(object sender, System.EventArgs e)
		{
			zeigeMeldung(myBericht.TeamStrafe("G"));
			zeigeDaten();
		}

		private void HeimAuszeitButton_Click(object sender, System.EventArgs e)
		{
			zeigeMeldung(myBericht.HeimAuszeitClick());
			zeigeDaten();
		}

		private void GastAuszeitButton_Click(object sender, System.EventArgs e)
		{
			zeigeMeldung(myBericht.GastAuszeitClick());
			zeigeDaten();
		}

		private void HeimBallButton_Click(object sender, System.EventArgs e)
		{
			zeigeMeldung(myBericht.setBallbesitz("H", true));
			zeigeDaten();
		}

		private void GastBallButton_Click(object sender, System.EventArgs e)
		{
			zeigeMeldung(myBericht.setBallbesitz("G", true));
			zeigeDaten();
		}

		/// <summary>Öffnet die Zeile (0 Mannschaft, 1-20 Spieler, 21-24 Offizielle) im Editor.</summary>
		private void bearbeiten(DataGrid myGrid, string sHG)
		{
			int iIndex = myGrid.CurrentRowIndex;
			// Unlike the actions, row 0 is allowed here, so the team row itself can be edited.
			if (iIndex < 0 || iIndex > 24)
				return;
			SpielerHinzufuegen f = new SpielerHinzufuegen();
			f.Init(myBericht, iIndex, sHG);
			f.ShowDialog();
			// ShowDialog does not dispose the form, so it is disposed explicitly.
			f.Dispose();
			myBericht.setStatistikdaten(true);
			zeigeDaten();
		}

		private void HeimBearbeitenButton_Click(object sender, System.EventArgs e)
		{
			bearbeiten(HeimDataGrid, "H");
		}

		private void GastBearbeitenButton_Click(object sender, System.EventArgs e)
		{
			bearbeiten(GastDataGrid, "G");
		}

		private void StornoButton_Click(object sender, System.EventArgs e)
		{
			// StornoClick runs on the UI thread, so Refresh paints the yellow highlight at once;
			// without it the colour would be reset before it was ever drawn.
			StornoButton.BackColor = Color.Yellow;
			StornoButton.Refresh();
			zeigeMeldung(myBericht.StornoClick());
			zeigeDaten();
			// Restores the normal button colour, taken from the unchanged close button.
			StornoButton.BackColor = SchliessenButton.BackColor;
			StornoButton.Refresh();
		}

		private void SpielEndeButton_Click(object sender, System.EventArgs e)
		{
			// A running clock is first stopped the same way as with the Start/Stop button, before
			// makeOVR and writeToFile run.
			if (myBericht.myTimerRunning)
				zeigeMeldung(myBericht.StartStopClick());
			myBericht.makeOVR();
			myBericht.writeToFile();
			zeigeDaten();
		}

		private void VerlaengerungTimer_Tick(object sender, System.EventArgs e)
		{
			// Redraws once per second (Interval 1000) while the timer is on during overtime.
			zeigeDaten();
		}

		private void SchliessenButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void LfdSpiel_Closed(object sender, System.EventArgs e)
		{
			// Stops the refresh timer and unsubscribes, so the match no longer calls into this
			// form; removing a new delegate works because delegates are equal when target and
			// method match.
			VerlaengerungTimer.Enabled = false;
			myBericht.UpdateGui -= new EventHandler(myBericht_UpdateGui);
			myBericht.HalbzeitEnde -= new HalbzeitEndeEventHandler(myBericht_HalbzeitEnde);
			myBericht.VerlaengerungStop -= new HalbzeitEndeEventHandler(myBericht_VerlaengerungStop);
			myBericht.frmSpiel = null;
		}
		#endregion
	}
}
