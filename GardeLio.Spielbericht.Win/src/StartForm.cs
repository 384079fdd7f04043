/*
 * Opens one saved game report file and acts as its main menu: the constructor resolves the file
 * name, picks the sport from configuration and the startup path, and loads the report into a
 * shared Spiel object. For a new game it copies the prepared header data and runs the set-up
 * dialogs and roster import in a fixed order. The buttons then hand that same Spiel object to
 * modal dialogs or to printing, calling checkStatus wherever a dialog can change the report's
 * status. checkStatus locks editing once the status is "VSG". Closing writes the report back,
 * closes its channel and disposes it, unless the close button has already cleared the reference.
 */
namespace GardeLio.Spielbericht.Win
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using GardeLio.VELTEVIK.Klassen;
	using GardeLio.Spielbericht.Tools;
	using System.Xml.Serialization;
	using System.IO;
	using System.Diagnostics;
	
	/// <summary>
	/// Zusammenfassung für StartForm.
	/// </summary>
	public class StartForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button ueberESBButton;
		private System.Windows.Forms.Button EndeButton;
		private System.Windows.Forms.Button BerichtBearbeitenButton;
		private System.Windows.Forms.Button SpielzeigenButton;
		private System.Windows.Forms.Button BerichtzeigenButton;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button btn_drucken;
		private System.Windows.Forms.LinkLabel linkLabel2;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button btn_versiegeln;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private object frm;


		/// <summary>
		/// Sport name passed to Spiel and the preview. It starts as "handball" in the constructor,
		/// and btn_versiegeln compares it case-insensitively with "handball" to pick the sealing
		/// path.
		/// </summary>
		private string sSportart="";

		private somSettings mySettings = new somSettings();
		
		private veltevikLanguageTools myLang = new veltevikLanguageTools();
		/// <summary>
		/// Full path of the report after the constructor has resolved it; the language reload reads
		/// the report from it again.
		/// </summary>
		private string filename="";
		/// <summary>
		/// The report shared by all dialogs of this form. EndeButton and the Closing handler set it
		/// to null after freeing it, and the handler uses that null to know the cleanup is done.
		/// </summary>
		private GardeLio.Spielbericht.Tools.Spiel myBericht;
	
		public StartForm(string _filename, bool bNewGame, Spiel gamedata)
		{
			//
			// Erforderlich für Windows Form-Designer-Unterstützung
			//
            InitializeComponent();
            filename = _filename;

            sSportart = "handball";
			// A missing Sportart setting leaves "handball", and any exception from reading the
			// configuration is swallowed.
			try
			{
				if(System.Configuration.ConfigurationSettings.AppSettings["Sportart"]!=null)
				{
					sSportart=System.Configuration.ConfigurationSettings.AppSettings["Sportart"];
				}
			}
			catch
			{
				
			}
            // This check runs after the configuration read, so a startup path containing
            // "handballat" overrides the configured value.
            if (System.Windows.Forms.Application.StartupPath.Contains("handballat"))
            {
                sSportart = "handballat";
            }
            string sMeldung = "";
			// Captions are loaded before the file check, so they are set even when the form closes
			// right away.
			ladeSprache();
			if(filename!="")
			{
				if (!Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Spielbericht"))
				{
					Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Spielbericht");
				}
                // A bare name (no backslash, not rooted) goes into Personal\Spielbericht, and ".sim" is
                // added if missing. "abc" becomes "<Personal>\Spielbericht\abc.sim".
                if (filename.IndexOf(@"\") == -1 && !Path.IsPathRooted(filename))
				{
					filename = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Spielbericht\" + filename;
				}
				if(!filename.EndsWith(".sim"))
				{
					filename=filename +".sim";
				}
				myBericht = new Spiel(sSportart);
				// An empty result lets set-up continue; any other text is shown as a message and
				// the form is closed.
				sMeldung = myBericht.readFromFile(filename);

                if (sMeldung != "")
				{
					MessageBox.Show(sMeldung);
					// Closing does not run for a form that was never shown: free the timer port here.
					myBericht.CloseChannel();
					this.Close();
				}
				else
				{
					// For a new game the prepared header values from gamedata overwrite the
					// freshly read report and gamedata is disposed. The set-up dialogs then follow
					// one after another: game data, report, travel costs, then the home and guest
					// pass lists when a league number is present.
					if(bNewGame)
					{
						myBericht.myLigaName=gamedata.myLigaName;
						myBericht.mySpielnummer=gamedata.mySpielnummer;
						myBericht.myHalb=gamedata.myHalb;
						myBericht.myIsFreundschaftsSpiel2=gamedata.myIsFreundschaftsSpiel2;
						myBericht.myMitVerlaengerung=gamedata.myMitVerlaengerung;
						
						myBericht.myLigaNr=gamedata.myLigaNr;
						// The women's league flag is only set here, when the league number
						// contains any of these fixed substrings; otherwise it keeps the value
						// read from the file.
						if(myBericht.myLigaNr.Contains("412501") || myBericht.myLigaNr.Contains("000000000000000000000000000004") || myBericht.myLigaNr.Contains("000000000000000000000000000011") || myBericht.myLigaNr.Contains("000000000000000000000000000017"))
						{
							myBericht.myIsFrauenLiga=true;
						}
				
						myBericht.myAm=gamedata.myAm;
						myBericht.myUm=gamedata.myUm;
						myBericht.myHalle=gamedata.myHalle;
						myBericht.myZeitNehmer1=gamedata.myZeitNehmer1;
						myBericht.mySekretaer1=gamedata.mySekretaer1;
						// Row 0 of each team table holds team-level values; imported players are
						// written to rows 1 onward.
						myBericht.myHeimMannschaft.Rows[0][1]=gamedata.myHeimMannschaft.Rows[0][1];
						myBericht.myGastMannschaft.Rows[0][1]=gamedata.myGastMannschaft.Rows[0][1];

						myBericht.myHeimMannschaft.Rows[0][3]=gamedata.myHeimMannschaft.Rows[0][3];
						myBericht.myGastMannschaft.Rows[0][3]=gamedata.myGastMannschaft.Rows[0][3];
						myBericht.mySpielLeitung=gamedata.mySpielLeitung;
						myBericht.mySchiriTxt11=gamedata.mySchiriTxt11;
						myBericht.mySchiriTxt12=gamedata.mySchiriTxt12;
						myBericht.mySchiriTxt21=gamedata.mySchiriTxt21;
						myBericht.mySchiriTxt22=gamedata.mySchiriTxt22;
						
						gamedata.Dispose();
						gamedata=null;
						
						SpielBearbeiten f11=new SpielBearbeiten();
						f11.Init(myBericht);
						f11.ShowDialog();
						
						Bericht f12=new Bericht();
						f12.Init(myBericht);
						f12.ShowDialog();
						f12.Dispose();
						
						Fahrtkosten f10 = new Fahrtkosten();
						f10.Init(myBericht);
						f10.ShowDialog();
						f10.Dispose();
						
						if(myBericht.myLigaNr!="")
						{
							// Home pass list ("H"). Each row of dt_Zeilen holds one
							// semicolon-separated record, and fields 0 to 6 of it are used below.
							frm_paesseladen f4=new frm_paesseladen(myBericht.myHeimMannschaft.Rows[0][3].ToString(),myBericht.myHeimMannschaft.Rows[0][1].ToString(), myBericht.mySportArt, myBericht.myLigaNr, "H", true, false, null);
							f4.ShowDialog();
							
							for(int myI=0;myI<f4.dt_Zeilen.Rows.Count;myI++)
							{
								string[] mySplits=f4.dt_Zeilen.Rows[myI][0].ToString().Split(new char[]{';'});

								// A seventh field of "21" to "24" writes only the name into the
								// team-table row with that number and skips the rest of the
								// record, so row myI + 1 is left unchanged for it.
								if(mySplits.Length>=7)
								{
									if(mySplits[6].Trim()=="21" || mySplits[6].Trim()=="22" || mySplits[6].Trim()=="23" || mySplits[6].Trim()=="24")
									{
										int x=Convert.ToInt32(mySplits[6].Trim());
										myBericht.myHeimMannschaft.Rows[x][1] = mySplits[2].Trim() + ", " + mySplits[3].Trim();
                                        continue;
									}
								}
								
								// The date keeps the text before the first space and shortens a
								// four-digit year: a ten-character "dd.mm.yyyy" keeps its first
								// six and last two characters, giving "dd.mm.yy".
								string sDate="";
								if(mySplits[4].Trim()!="")
								{
									sDate= mySplits[4].Trim().Substring(0,mySplits[4].Trim().IndexOf(" "));
									if(sDate.Length>8)
									{
										sDate = sDate.Substring(0,sDate.Length-4) + sDate.Substring(sDate.Length-2,2);
									}
								}
								// Record myI goes to row myI + 1: field 5 to column 0, and fields
								// 2 and 3 joined as "2, 3" to column 1.
								myBericht.myHeimMannschaft.Rows[myI+1][0] = mySplits[5].Trim();
                                myBericht.myHeimMannschaft.Rows[myI + 1][1] = mySplits[2].Trim() + ", " + mySplits[3].Trim();
								myBericht.myHeimMannschaft.Rows[myI+1][2] = sDate;
								// The goalkeeper flag is only set here, never cleared, when field
								// 6 is "TW" or "1".
								if(mySplits.Length>=7 && (mySplits[6].Trim()=="TW" || mySplits[6].Trim()=="1"))
								{
									myBericht.myHeimMannschaft.Rows[myI+1]["Torwart"] = true;
								}
								if(myBericht.mySportArt.ToUpper()=="HANDBALL")
								{
									// Handball leagues whose number has "000" at positions 6 to 8
									// and contains none of the listed substrings build column 3
									// from field 0 without its first three characters plus field 1
									// as three digits: "ABC123" and "7" give "123007". Other
									// handball leagues copy field 1 as is; other sports pad it to
									// four digits, so "7" gives "0007".
									if(myBericht.myLigaNr.Substring(6,3)=="000" && !myBericht.myLigaNr.Contains("000000000000000000000000000012") && !myBericht.myLigaNr.Contains("000000000000000000000000000013") && !myBericht.myLigaNr.Contains("000000000000000000000000000014") && !myBericht.myLigaNr.Contains("000000000000000000000000000015"))
									{
										myBericht.myHeimMannschaft.Rows[myI+1][3] = mySplits[0].Trim().Substring(3,mySplits[0].Trim().Length-3) + Convert.ToInt32(mySplits[1].Trim()).ToString("000");
									}
									else
									{
										myBericht.myHeimMannschaft.Rows[myI+1][3] = mySplits[1].Trim();
									}
								}
								else
								{
									myBericht.myHeimMannschaft.Rows[myI+1][3] = Convert.ToInt32(mySplits[1].Trim()).ToString("0000"); 
								}
								// Column 9 is reset to false for each imported player.
								myBericht.myHeimMannschaft.Rows[myI+1][9]=false;
								
								
								// No record after index 23 is read, so player rows stay within 1
								// to 24.
								if(myI==23)
								{
									break;
								}
							}
							// The home roster is saved before the guest dialog opens.
							myBericht.writeToFile();
							
						
							// Guest pass list ("G"), imported into the guest table by the same
							// rules as the home list.
							f4=new frm_paesseladen(myBericht.myGastMannschaft.Rows[0][3].ToString(),myBericht.myGastMannschaft.Rows[0][1].ToString(), myBericht.mySportArt, myBericht.myLigaNr, "G", true, false, null);
							f4.ShowDialog();
							
							for(int myI=0;myI<f4.dt_Zeilen.Rows.Count;myI++)
							{
                                string[] mySplits = f4.dt_Zeilen.Rows[myI][0].ToString().Split(new char[] { ';' });
								
								if(mySplits.Length>=7)
								{
									if(mySplits[6].Trim()=="21" || mySplits[6].Trim()=="22" || mySplits[6].Trim()=="23" || mySplits[6].Trim()=="24")
									{
										int x=Convert.ToInt32(mySplits[6].Trim());
										myBericht.myGastMannschaft.Rows[x][1] = mySplits[2].Trim() + ", " + mySplits[3].Trim();
                                        continue;
									}
								}
								string sDate="";
								if(mySplits[4].Trim()!="")
								{
									sDate= mySplits[4].Trim().Substring(0,mySplits[4].Trim().IndexOf(" "));
									if(sDate.Length>8)
									{
										sDate = sDate.Substring(0,sDate.Length-4) + sDate.Substring(sDate.Length-2,2);
									}
								}
								myBericht.myGastMannschaft.Rows[myI+1][0] = mySplits[5].Trim();
								myBericht.myGastMannschaft.Rows[myI+1][1] = mySplits[2].Trim() + ", " + mySplits[3].Trim();
								myBericht.myGastMannschaft.Rows[myI+1][2] = sDate;
								if(mySplits.Length>=7 && (mySplits[6].Trim()=="TW" || mySplits[6].Trim()=="1"))
								{
									myBericht.myGastMannschaft.Rows[myI+1]["Torwart"] = true;
								}
								if(myBericht.mySportArt.ToUpper()=="HANDBALL")
								{
									if(myBericht.myLigaNr.Substring(6,3)=="000" && !myBericht.myLigaNr.Contains("000000000000000000000000000012") && !myBericht.myLigaNr.Contains("000000000000000000000000000013") && !myBericht.myLigaNr.Contains("000000000000000000000000000014") && !myBericht.myLigaNr.Contains("000000000000000000000000000015"))
									{
										myBericht.myGastMannschaft.Rows[myI+1][3] = mySplits[0].Trim().Substring(3,mySplits[0].Trim().Length-3) + Convert.ToInt32(mySplits[1].Trim()).ToString("000");
									}
									else
									{
										myBericht.myGastMannschaft.Rows[myI+1][3] = mySplits[1].Trim();
									}
								}
								else
								{
									myBericht.myGastMannschaft.Rows[myI+1][3] = Convert.ToInt32(mySplits[1].Trim()).ToString("0000"); 
								}
								myBericht.myGastMannschaft.Rows[myI+1][9]=false;
								// Unlike the home import, a guest record whose field 6 is "1" also
								// sets column 10.
								if(mySplits.Length>6)
								{
									if(mySplits[6].Trim()=="1")
									{
										myBericht.myGastMannschaft.Rows[myI+1][10]=true;
									}
								}
								
								if(myI==23)
								{
									break;
								}
							}
						}
						// The report is saved again whether or not a league number allowed the
						// import, and then the game view opens directly.
						myBericht.writeToFile();
						SpielzeigenButton_Click(null, null);
					}

					// Runs for both new and existing games, so a sealed report is locked right
					// after loading.
					checkStatus();

				}
			}
			else
			{
				this.Close();
				
			}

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartForm));
			this.ueberESBButton = new System.Windows.Forms.Button();
			this.SpielzeigenButton = new System.Windows.Forms.Button();
			this.BerichtBearbeitenButton = new System.Windows.Forms.Button();
			this.BerichtzeigenButton = new System.Windows.Forms.Button();
			this.EndeButton = new System.Windows.Forms.Button();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btn_versiegeln = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.linkLabel2 = new System.Windows.Forms.LinkLabel();
			this.btn_drucken = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// ueberESBButton
			// 
			this.ueberESBButton.Location = new System.Drawing.Point(7, 40);
			this.ueberESBButton.Name = "ueberESBButton";
			this.ueberESBButton.Size = new System.Drawing.Size(333, 48);
			this.ueberESBButton.TabIndex = 2;
			this.ueberESBButton.Text = "Über VELTEVIK-Spielbericht";
			this.ueberESBButton.Click += new System.EventHandler(this.ueberESBButton_Click);
			// 
			// SpielzeigenButton
			// 
			this.SpielzeigenButton.Location = new System.Drawing.Point(7, 137);
			this.SpielzeigenButton.Name = "SpielzeigenButton";
			this.SpielzeigenButton.Size = new System.Drawing.Size(333, 48);
			this.SpielzeigenButton.TabIndex = 3;
			this.SpielzeigenButton.Text = "Spiel zeigen";
			this.SpielzeigenButton.Click += new System.EventHandler(this.SpielzeigenButton_Click);
			// 
			// BerichtBearbeitenButton
			// 
			this.BerichtBearbeitenButton.Location = new System.Drawing.Point(7, 89);
			this.BerichtBearbeitenButton.Name = "BerichtBearbeitenButton";
			this.BerichtBearbeitenButton.Size = new System.Drawing.Size(333, 47);
			this.BerichtBearbeitenButton.TabIndex = 4;
			this.BerichtBearbeitenButton.Text = "Bericht bearbeiten";
			this.BerichtBearbeitenButton.Click += new System.EventHandler(this.BerichtBearbeitenButton_Click);
			// 
			// BerichtzeigenButton
			// 
			this.BerichtzeigenButton.Location = new System.Drawing.Point(7, 187);
			this.BerichtzeigenButton.Name = "BerichtzeigenButton";
			this.BerichtzeigenButton.Size = new System.Drawing.Size(333, 48);
			this.BerichtzeigenButton.TabIndex = 5;
			this.BerichtzeigenButton.Text = "Bericht zeigen";
			this.BerichtzeigenButton.Click += new System.EventHandler(this.BerichtzeigenButton_Click);
			// 
			// EndeButton
			// 
			this.EndeButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.EndeButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.EndeButton.Location = new System.Drawing.Point(7, 405);
			this.EndeButton.Name = "EndeButton";
			this.EndeButton.Size = new System.Drawing.Size(333, 48);
			this.EndeButton.TabIndex = 0;
			this.EndeButton.Text = "Spiel schliessen";
			this.EndeButton.Click += new System.EventHandler(this.EndeButton_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(128, 478);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 12;
			this.pictureBox1.TabStop = false;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.btn_versiegeln);
			this.groupBox1.Controls.Add(this.button1);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.linkLabel1);
			this.groupBox1.Controls.Add(this.linkLabel2);
			this.groupBox1.Controls.Add(this.btn_drucken);
			this.groupBox1.Controls.Add(this.ueberESBButton);
			this.groupBox1.Controls.Add(this.SpielzeigenButton);
			this.groupBox1.Controls.Add(this.BerichtBearbeitenButton);
			this.groupBox1.Controls.Add(this.BerichtzeigenButton);
			this.groupBox1.Controls.Add(this.EndeButton);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox1.Location = new System.Drawing.Point(128, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(348, 478);
			this.groupBox1.TabIndex = 13;
			this.groupBox1.TabStop = false;
			this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
			// 
			// btn_versiegeln
			// 
			this.btn_versiegeln.Location = new System.Drawing.Point(7, 284);
			this.btn_versiegeln.Name = "btn_versiegeln";
			this.btn_versiegeln.Size = new System.Drawing.Size(333, 48);
			this.btn_versiegeln.TabIndex = 13;
			this.btn_versiegeln.Text = "Passwort Versiegelung";
			this.btn_versiegeln.Click += new System.EventHandler(this.btn_versiegeln_Click);
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(7, 333);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(333, 48);
			this.button1.TabIndex = 12;
			this.button1.Text = "Fehlerbericht senden";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Red;
			this.label1.Location = new System.Drawing.Point(8, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(332, 23);
			this.label1.TabIndex = 11;
			this.label1.Text = "DIESES SPIEL WURDE NOTVERSIEGELT!!!";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label1.Visible = false;
			// 
			// linkLabel1
			// 
			this.linkLabel1.Location = new System.Drawing.Point(253, 455);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(87, 16);
			this.linkLabel1.TabIndex = 10;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "Sprachoptionen";
			this.linkLabel1.Visible = false;
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked_1);
			// 
			// linkLabel2
			// 
			this.linkLabel2.Location = new System.Drawing.Point(8, 455);
			this.linkLabel2.Name = "linkLabel2";
			this.linkLabel2.Size = new System.Drawing.Size(55, 16);
			this.linkLabel2.TabIndex = 9;
			this.linkLabel2.TabStop = true;
			this.linkLabel2.Text = "Notdienst";
			this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
			// 
			// btn_drucken
			// 
			this.btn_drucken.Location = new System.Drawing.Point(7, 235);
			this.btn_drucken.Name = "btn_drucken";
			this.btn_drucken.Size = new System.Drawing.Size(333, 48);
			this.btn_drucken.TabIndex = 7;
			this.btn_drucken.Text = "Drucken";
			this.btn_drucken.Click += new System.EventHandler(this.btn_drucken_Click);
			// 
			// StartForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(476, 478);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.pictureBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "StartForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "VELTEVIK-Spielbericht";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.StartForm_Closing);
			this.Load += new System.EventHandler(this.StartForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		
		private void StartForm_Load(object sender, System.EventArgs e)
		{
		}
		bool bMsgGesehen;
		bool bUpdate=false;
		
		/// <summary>
		/// Always loads the German language file from lang\spielbericht under the startup path and
		/// sets the title and captions from it. The language options link calls it again after its
		/// dialog closes.
		/// </summary>
		private void ladeSprache()
		{
			myLang.loadSprachdatei(Application.StartupPath + "\\lang\\spielbericht\\" + "Deutsch.lang");
			this.Text = myLang.getEintrag("titelStartForm");
			ueberESBButton.Text = myLang.getEintrag("aboutButton");
			BerichtBearbeitenButton.Text=myLang.getEintrag("editButton");
			SpielzeigenButton.Text=myLang.getEintrag("zeigeSpielButton");
			BerichtzeigenButton.Text=myLang.getEintrag("zeigeBerichtButton");
			linkLabel2.Text = myLang.getEintrag("notdienstLink");
			linkLabel1.Text = myLang.getEintrag("langLink");

		}
		
		
		/// <summary>
		/// A report with status "VSG" shows the warning label when myIsNotversiegelt is neither
		/// empty nor "False", appending that value in parentheses unless it is "True". The
		/// show-game button becomes the send button and editing is disabled. bMsgGesehen makes the
		/// sealed notice appear at most once per form.
		/// </summary>
		private void checkStatus()
		{
			if(myBericht.myStatus == "VSG")
			{
				if (myBericht.myIsNotversiegelt !="" && myBericht.myIsNotversiegelt != "False")
				{
					label1.Visible = true;
					if (myBericht.myIsNotversiegelt != "True")
						label1.Text += "(" + myBericht.myIsNotversiegelt + ")";
				}
				SpielzeigenButton.Text = myLang.getEintrag("sendenButton");
				BerichtBearbeitenButton.Enabled=false;
				if(bMsgGesehen==false)
				{
					bMsgGesehen=true;
					frmVersiegelt frm=new frmVersiegelt("VELTEVIK-Spielbericht -> Bericht versiegelt.",myLang.getEintrag("vsgText"), myBericht.myLigaKey);
					frm.ShowDialog();
				}
			}

		}
		


		private void ueberESBButton_Click(object sender, System.EventArgs e)
		{
            // The button turns yellow while its dialog is open and then takes EndeButton's colour;
            // Refresh repaints it now, before the modal dialog takes over.
            ueberESBButton.BackColor = Color.Yellow;
            ueberESBButton.Refresh();
			AboutBox1 myAbout=new AboutBox1();
			myAbout.ShowDialog();
            ueberESBButton.BackColor = this.EndeButton.BackColor;
            ueberESBButton.Refresh();

        }

		private void KonfigurationButton_Click(object sender, System.EventArgs e)
		{			
		}

		private void SpielzeigenButton_Click(object sender, System.EventArgs e)
		{
            SpielzeigenButton.BackColor = Color.Yellow;
            SpielzeigenButton.Refresh();
            // An unsealed report refreshes its statistics and opens the running-game view, while a
            // sealed one opens the online status view. checkStatus afterwards picks up a status
            // changed inside either dialog.
            if (myBericht.myStatus != "VSG")
			{
				myBericht.setStatistikdaten(true);
				LfdSpiel f=new LfdSpiel();
				f.Init(myBericht);
				f.ShowDialog();
				f.Dispose();
			}
			else
			{
                OnlineStatus f = new OnlineStatus();
				f.Init(myBericht);
				f.ShowDialog();
				f.Dispose();
			}
			checkStatus();
            SpielzeigenButton.BackColor = this.EndeButton.BackColor;
            SpielzeigenButton.Refresh();

        }

		private void BerichtBearbeitenButton_Click(object sender, System.EventArgs e)
		{
            BerichtBearbeitenButton.BackColor = Color.Yellow;
            BerichtBearbeitenButton.Refresh();
            BerichtBearbeitenMenue f=new BerichtBearbeitenMenue();
			f.Init(myBericht);
			f.ShowDialog();
			f.Dispose();
            BerichtBearbeitenButton.BackColor = this.EndeButton.BackColor;
            BerichtBearbeitenButton.Refresh();

        }
		private void BerichtzeigenButton_Click(object sender, System.EventArgs e)
		{
            BerichtzeigenButton.BackColor = Color.Yellow;
            BerichtzeigenButton.Refresh();
            BerichtsVorschau f=new BerichtsVorschau();
			f.Init(myBericht, sSportart);
			f.ShowDialog();
			f.Dispose();
			checkStatus();
            BerichtzeigenButton.BackColor = this.EndeButton.BackColor;
            BerichtzeigenButton.Refresh();

        }



		private void EndeButton_Click(object sender, System.EventArgs e)
		{
            EndeButton.BackColor = Color.Yellow;
            EndeButton.Refresh();
            // Clearing myBericht after freeing the channel makes the Closing handler skip its
            // write and cleanup, so this path closes without saving.
            myBericht.CloseChannel();
            myBericht = null;
            this.Close();
		}

		private void StartForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// A null report means EndeButton has already freed it.
			if(myBericht!=null)
			{
				// An "OVR" report asks before closing, with No as the default button. Both the
				// confirmed path and the normal path write the report, free the timer port and
				// dispose the report.
				if(myBericht.myStatus.ToUpper()=="OVR" && bUpdate==false)
				{
					if(MessageBox.Show("Das Spiel ist noch nicht versiegelt. Wollen Sie das Programm wirklich beenden?", "Spiel nicht versigelt!",MessageBoxButtons.YesNo,MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
					{
						e.Cancel=true;
						return;
					}
					myBericht.writeToFile();
					myBericht.CloseChannel();
					myBericht.Dispose();
					myBericht=null;
					return;
				}
				myBericht.writeToFile();
				myBericht.CloseChannel();
				myBericht.Dispose();
				myBericht=null;
			}
		}

		private void btn_drucken_Click(object sender, System.EventArgs e)
		{
			Print printDoc = new Print();
			printDoc.doPrint(null, myBericht);
		}

		private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Opens a fixed web address with the system's default handler; a failure to start is
			// shown as a message.
			try
			{
				ProcessStartInfo sInfo= new ProcessStartInfo();
				Process myProcess= new Process();
				
				sInfo.FileName="http://www.google.com/calendar/embed?src=CALENDAR_ID%40group.calendar.google.com";
				myProcess.StartInfo=sInfo;
				myProcess.Start();
			}
			catch(Exception myEx)
			{
				System.Windows.Forms.MessageBox.Show(myEx.Message);
			}

		}

		private void linkLabel2_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Windows.Forms.MessageBox.Show("Sie erreichen unseren Notdienst unter 000000000000");
		}

		private void groupBox1_Enter(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// After the language options dialog, the captions are reloaded and the report is read
		/// again from filename, replacing the object in memory, so the status check runs on the
		/// saved state.
		/// </summary>
		private void linkLabel1_LinkClicked_1(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			frmLngOptionen myForm = new frmLngOptionen();
			myForm.ShowDialog();
			ladeSprache();
			myBericht=new Spiel(myBericht.mySportArt);
			myBericht.readFromFile(filename);
			checkStatus();
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			
			// Sending an error report consists of throwing an exception with this fixed message.
			throw new System.Exception("Benutzer meldet Fehler");
			
		}

		private void btn_versiegeln_Click(object sender, System.EventArgs e)
		{
			frmPinVersiegelung pinForm = new frmPinVersiegelung();
			// Handball seals through the PIN form. Other sports seal by password, and only when
			// the report is not yet sealed and the league number is 39 characters long, after a
			// confirmation whose default answer is No.
			if(sSportart.ToLower()=="handball")
            {
                pinForm.Init(myBericht);
                pinForm.ShowDialog();
              
			}
			else
			{
				if(myBericht.myStatus!="VSG")
				{
					//Im Beachhandball versiegelt man mit Passwort.
					if(myBericht.myLigaNr.Length==39)
					{
						if (MessageBox.Show(myLang.getEintrag("VsgMsg"),myLang.getEintrag("VsgMsgTitle"),MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2) == DialogResult.Yes)
						{
							frmVersiegelnPass g=new frmVersiegelnPass(myBericht);
							g.ShowDialog();
							if(g.darfVersiegeln)
							{
								// The status is set and saved before sending. On an online error,
								// an error note is appended to the report text, which is then
								// saved and sent once more.
								myBericht.myStatus="VSG";
								myBericht.writeToFile();
								myBericht.sendAll();
								if(myBericht.myOnlineStatus==GardeLio.Spielbericht.Tools.OnlineStatus.ERROR)
								{
									myBericht.myBericht=myBericht.myBericht=myBericht.myBericht+"\r\nFehler beim versiegeln!";
									myBericht.writeToFile();
									myBericht.sendAll();
									System.Windows.Forms.MessageBox.Show(myLang.getEintrag("ErrorErgEintragenMsg"));
								}
							}
							else
							{
								System.Windows.Forms.MessageBox.Show("Der Bericht wurde nicht versiegelt.");
							}
						}
					}
					else
					{
						System.Windows.Forms.MessageBox.Show("Da keine Spieldaten geladen wurden kann das Spiel nicht versiegelt werden.");
					}
				}
			}
			// When the PIN form reports that nothing was sent, the transfer control dialog opens.
			// This check runs on both paths, including when the PIN form was never shown.
			if(pinForm.bWurdeGesendet==false)
			{
				frmUebertragungsKontrolle frmKontrolle= new frmUebertragungsKontrolle(myBericht);
				frmKontrolle.ShowDialog();
			}
			pinForm.Dispose();

			frm=null;
			pinForm=null;
			// checkStatus locks the form if sealing succeeded.
			checkStatus();
		}

	}
}
