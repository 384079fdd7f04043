/*
 * Adds a main menu with a settings menu and a view menu. Only three entries are wired: closing the
 * window and toggling the image and the status bar. The other entries are disabled. The toggles
 * change the inherited controls directly, so the ancestors' Closing handlers persist whatever the
 * user chose. After loading, the check marks are synced to the visibility that the stored settings
 * produced.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace GardeLio.Win.Forms
{
	/// <summary>
	/// Zusätzlich am linken Rand Platz für eine Grafik vorgesehen
	/// Zusätzlich unten eine Statusline
	/// Hauptmenü einbauen
	///	* Lade Einstellungen
	///	* Speichere Einstellungen
	///	
	/// #X# NICHT VERWENDEN für BASIS-PROGRAMME
	/// </summary>
	public class BaseForm4 : BaseForm3
	{
		public System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem12;
		private System.Windows.Forms.MenuItem menuItem13;
		private System.Windows.Forms.MenuItem menuItem9;
		private System.Windows.Forms.MenuItem menuItemClose;
		private System.Windows.Forms.MenuItem menuItem11;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.MenuItem menuItem15;
		private System.Windows.Forms.MenuItem menuItemAnsichtAktualisieren;
		private System.Windows.Forms.MenuItem menuItem10;
		private System.Windows.Forms.MenuItem menuItemGrafikZeigen;
		private System.Windows.Forms.MenuItem menuItemStatusleisteZeigen;
		private System.Windows.Forms.MenuItem menuItem14;
		private System.ComponentModel.IContainer components = null;


		/// <summary>
		/// Basishandler
		/// </summary>
		public BaseForm4()
		{
			InitializeComponent();
		}


		/// <summary>
		/// Bereinigung vor Beenden
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if(disposing)
					if(components != null)
					{
						try
						{
							components.Dispose();
						}
						catch
						{
						}
						components = null;
					}
				base.Dispose(disposing);
			}
			catch 
			{
			}
		}


		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem12 = new System.Windows.Forms.MenuItem();
			this.menuItem13 = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.menuItemClose = new System.Windows.Forms.MenuItem();
			this.menuItem11 = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.menuItem15 = new System.Windows.Forms.MenuItem();
			this.menuItemAnsichtAktualisieren = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.menuItemGrafikZeigen = new System.Windows.Forms.MenuItem();
			this.menuItemStatusleisteZeigen = new System.Windows.Forms.MenuItem();
			this.menuItem14 = new System.Windows.Forms.MenuItem();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
			// 
			// statusBar1
			// 
			this.statusBar1.Location = new System.Drawing.Point(168, 385);
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Size = new System.Drawing.Size(400, 22);
			// 
			// statusBarPanel1
			// 
			this.statusBarPanel1.Width = 324;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(165, 407);
			// 
			// splitterPic
			// 
			this.splitterPic.Location = new System.Drawing.Point(165, 0);
			this.splitterPic.Name = "splitterPic";
			this.splitterPic.Size = new System.Drawing.Size(3, 407);
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem1,
																					  this.menuItem8});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem7,
																					  this.menuItem6,
																					  this.menuItem2,
																					  this.menuItem3,
																					  this.menuItem4,
																					  this.menuItem12,
																					  this.menuItem13,
																					  this.menuItem9,
																					  this.menuItemClose,
																					  this.menuItem11});
			this.menuItem1.Text = "&Einstellungen";
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 0;
            this.menuItem7.Text = "-";
			// 
			// menuItem6
			// 
			this.menuItem6.Enabled = false;
			this.menuItem6.Index = 1;
			this.menuItem6.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
			this.menuItem6.Text = "Einstellungen &laden ...";
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 2;
            this.menuItem2.Text = "-";
			// 
			// menuItem3
			// 
			this.menuItem3.Enabled = false;
			this.menuItem3.Index = 3;
			this.menuItem3.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
			this.menuItem3.Text = "Einstellungen &speichern";
			// 
			// menuItem4
			// 
			this.menuItem4.Enabled = false;
			this.menuItem4.Index = 4;
			this.menuItem4.Shortcut = System.Windows.Forms.Shortcut.CtrlU;
			this.menuItem4.Text = "Einstellungen speichern &unter ...";
			// 
			// menuItem12
			// 
			this.menuItem12.Index = 5;
            this.menuItem12.Text = "-";
			// 
			// menuItem13
			// 
			this.menuItem13.Checked = true;
			this.menuItem13.Enabled = false;
			this.menuItem13.Index = 6;
			this.menuItem13.Text = "Einstellungen &automatisch speichern";
			// 
			// menuItem9
			// 
			this.menuItem9.Index = 7;
            this.menuItem9.Text = "-";
			// 
			// menuItemClose
			// 
			this.menuItemClose.Index = 8;
			this.menuItemClose.Shortcut = System.Windows.Forms.Shortcut.CtrlF4;
			this.menuItemClose.Text = "Fenster &schließen";
			this.menuItemClose.Click += new System.EventHandler(this.menuItemClose_Click);
			// 
			// menuItem11
			// 
			this.menuItem11.Index = 9;
			this.menuItem11.Text = "-";
			// 
			// menuItem8
			// 
			this.menuItem8.Index = 1;
			this.menuItem8.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem15,
																					  this.menuItemAnsichtAktualisieren,
																					  this.menuItem10,
																					  this.menuItemGrafikZeigen,
																					  this.menuItemStatusleisteZeigen,
																					  this.menuItem14});
			this.menuItem8.Text = "&Ansicht";
			// 
			// menuItem15
			// 
			this.menuItem15.Index = 0;
			this.menuItem15.Text = "-";
			// 
			// menuItemAnsichtAktualisieren
			// 
			this.menuItemAnsichtAktualisieren.Enabled = false;
			this.menuItemAnsichtAktualisieren.Index = 1;
			this.menuItemAnsichtAktualisieren.Shortcut = System.Windows.Forms.Shortcut.F9;
			this.menuItemAnsichtAktualisieren.Text = "A&nsicht aktualisieren";
			// 
			// menuItem10
			// 
			this.menuItem10.Index = 2;
            this.menuItem10.Text = "-";
			// 
			// menuItemGrafikZeigen
			// 
			this.menuItemGrafikZeigen.Checked = true;
			this.menuItemGrafikZeigen.Index = 3;
			this.menuItemGrafikZeigen.Shortcut = System.Windows.Forms.Shortcut.F10;
			this.menuItemGrafikZeigen.Text = "Grafik am linken Rand &zeigen";
			this.menuItemGrafikZeigen.Click += new System.EventHandler(this.menuItemGrafikZeigen_Click);
			// 
			// menuItemStatusleisteZeigen
			// 
			this.menuItemStatusleisteZeigen.Checked = true;
			this.menuItemStatusleisteZeigen.Index = 4;
			this.menuItemStatusleisteZeigen.Shortcut = System.Windows.Forms.Shortcut.F12;
			this.menuItemStatusleisteZeigen.Text = "&untere Statusleiste zeigen";
			this.menuItemStatusleisteZeigen.Click += new System.EventHandler(this.menuItemStatusleisteZeigen_Click);
			// 
			// menuItem14
			// 
			this.menuItem14.Index = 5;
            this.menuItem14.Text = "-";
			// 
			// BaseForm4
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(568, 407);
			this.Menu = this.mainMenu1;
			this.Name = "BaseForm4";
			this.Text = "BaseForm4";
			this.Load += new System.EventHandler(this.BaseForm4_Load);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();

		}

		/// <summary>
		/// Close raises Closing and Closed, so settings are saved exactly as on any other close.
		/// </summary>
		private void menuItemClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Flips the check mark first, then applies it, so the menu and the image cannot drift
		/// apart.
		/// </summary>
		private void menuItemGrafikZeigen_Click(object sender, System.EventArgs e)
		{
			menuItemGrafikZeigen.Checked = !(menuItemGrafikZeigen.Checked);
			setPicture(menuItemGrafikZeigen.Checked);
		}

		/// <summary>
		/// Keeps the check mark and the status bar visibility equal; BaseForm3_Closing stores the
		/// result.
		/// </summary>
		private void menuItemStatusleisteZeigen_Click(object sender, System.EventArgs e)
		{
			if (menuItemStatusleisteZeigen.Checked)
			{
				menuItemStatusleisteZeigen.Checked = false;
				statusBar1.Visible = false;
			}
			else
			{
				menuItemStatusleisteZeigen.Checked = true;
				statusBar1.Visible = true;
			}
		}

		/// <summary>
		/// Also disables the hidden picture box and splitter, so the splitter cannot be dragged
		/// while it is hidden.
		/// </summary>
		private void setPicture(bool bImageVisible)
		{
			pictureBox1.Visible = bImageVisible;
			pictureBox1.Enabled = bImageVisible;
			splitterPic.Visible = bImageVisible;
			splitterPic.Enabled = bImageVisible;
		}


		/// <summary>
		/// BeginInvoke defers the sync until after the Load handlers return, so the checks reflect
		/// the stored visibility instead of the designer default of true.
		/// </summary>
		private void BaseForm4_Load(object sender, System.EventArgs e)
		{
			this.BeginInvoke(new MethodInvoker(syncMenuChecks));
		}

		private void syncMenuChecks()
		{
			menuItemGrafikZeigen.Checked = pictureBox1.Visible;
			menuItemStatusleisteZeigen.Checked = statusBar1.Visible;
		}
	}
}
