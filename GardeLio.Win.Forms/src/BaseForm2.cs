/*
 * Adds a left-docked image with a splitter to the base form. Their visibility and width persist in
 * the shared Settings under GrafikVisible and GrafikWidth. The Load handler runs after the base
 * one has loaded the file. The Closing handler stores values that the base Closed handler later
 * writes to disk.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace GardeLio.Win.Forms
{
	/// <summary>
	/// Zusätzlich am linken Rand Platz für eine Grafik vorgesehen
	///	* Lade Einstellungen
	///	* Speichere Einstellungen
	///	
	/// #X# NICHT VERWENDEN für BASIS-PROGRAMME
	/// </summary>
	public class BaseForm2 : BaseForm1
	{
		public System.Windows.Forms.PictureBox pictureBox1;
		public System.Windows.Forms.Splitter splitterPic;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Basishandler
		/// </summary>
		public BaseForm2()
		{
			try 
			{
				InitializeComponent();
			}
			catch
			{
			}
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BaseForm2));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.splitterPic = new System.Windows.Forms.Splitter();
			this.SuspendLayout();
			//
			// pictureBox1
			//
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(152, 327);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 5;
			this.pictureBox1.TabStop = false;
			//
			// splitterPic
			//
			this.splitterPic.Location = new System.Drawing.Point(152, 0);
			this.splitterPic.Name = "splitterPic";
			this.splitterPic.Size = new System.Drawing.Size(3, 327);
			this.splitterPic.TabIndex = 6;
			this.splitterPic.TabStop = false;
			//
			// BaseForm2
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(456, 327);
			this.Controls.Add(this.splitterPic);
			this.Controls.Add(this.pictureBox1);
			this.Name = "BaseForm2";
			this.Text = "BaseForm2";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.BaseForm2_Closing);
			this.Load += new System.EventHandler(this.BaseForm2_Load);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Lade zusatzliche Einstellungen
		/// </summary>

		private void BaseForm2_Load(object sender, System.EventArgs e)
		{
			if (!DesignMode)
			{
				try
				{
					//
					// Einstellungen
					//
					if ( Settings.getSetting("GrafikVisible", "True") == "True" )
					{
						// A missing key defaults to "True", so the image shows on first run. Only
						// the exact string "True", as bool.ToString writes it, counts as visible.
						pictureBox1.Visible = true;
						splitterPic.Visible = true;
						//
						pictureBox1.Width = System.Convert.ToInt32(Settings.getSetting("GrafikWidth", pictureBox1.Width.ToString()));
					}
					else
					{
						// When hidden, the stored width is not read, so the designer width of 152
						// stays.
						splitterPic.Visible = false;				
						pictureBox1.Visible = false;
					}
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Speicher Einstellungen
		/// </summary>
		private void BaseForm2_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!DesignMode)
			{
				try
				{
					//
					// Einstellungen sichern
					//
					Settings.setSetting("GrafikVisible", pictureBox1.Visible.ToString());
					// The width is stored even when the image is hidden, so it is kept for the
					// next visible start.
					Settings.setSetting("GrafikWidth", pictureBox1.Width.ToString());
				}
				catch
				{
				}
			}
		}



	}
}
