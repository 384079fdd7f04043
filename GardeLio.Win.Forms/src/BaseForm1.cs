/*
 * Saves and restores a form's window position, size and state in a per-form settings file. Load
 * builds a file path from the caption, loads the shared Settings object and applies the stored
 * bounds. Closed writes the values back and saves the file. Derived forms add their own Load and
 * Closing handlers. Their Load handlers run after this one, so the file is already loaded. Their
 * Closing handlers run before Closed, so their keys are saved with the same file.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace GardeLio.Win.Forms
{
	/// <summary>
	/// Basic-Klase für TMC5-konsistente Fenster
	///	* Lade Einstellungen
	///	* Speichere Einstellungen
	///	
	/// #X# NICHT VERWENDEN für BASIS-PROGRAMME
	/// </summary>
	public class BaseForm1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// One instance shared with every derived form; keys stay in memory from Load until Closed
		/// writes the whole set to sSetFile.
		/// </summary>
		protected GardeLio.VELTEVIK.Klassen.somSettings Settings = new GardeLio.VELTEVIK.Klassen.somSettings();
		/// <summary>
		/// Set once in Load and reused in Closed, so both read and write the same file; it stays
		/// empty if Load never ran.
		/// </summary>
		private  string sSetFile = "";
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Basishandler
		/// </summary>
		public BaseForm1()
		{
			// Any exception from the designer setup is swallowed, so construction never fails
			// here.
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
						components = null;;
					}
				base.Dispose(disposing);
			}
			catch 
			{
			}
		}


		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BaseForm1));
			//
			// BaseForm1
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(292, 267);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "BaseForm1";
			this.Text = "BaseForm1";
			this.Load += new System.EventHandler(this.BaseForm1_Load);
			this.Closed += new System.EventHandler(this.BaseForm1_Closed);

		}

		/// <summary>
		/// Lade Einstellungen
		/// </summary>
		private void BaseForm1_Load(object sender, System.EventArgs e)
		{
			// Builds the file name from the caption. For "Kunden - Liste - Detail", " - " is found
			// at 6 and the next "-" from 8 at 15, which gives "Kunden - Liste".
			int pos = 0;
			try
			{
				//
				// versuchen, einen Filenamen für die Settings zu basteln
				//
				sSetFile = this.Text.Trim();
				if (sSetFile == "")
				{
					// With an empty caption, only the text before the first comma of the form's
					// string form is kept.
					sSetFile = this.ToString();
					pos = sSetFile.IndexOf(",");
					if (pos>0)
					{
						sSetFile = sSetFile.Substring(0,pos);
					}
				}
				pos = sSetFile.IndexOf(" - ");
				if (pos>0)
				{
					pos = sSetFile.IndexOf("-", pos+2);
					if (pos>0)
					{
						sSetFile = sSetFile.Substring(0,pos).Trim();
					}
				}
				// Colons are stripped so the caption can serve as a file name; no extension is
				// added.
				sSetFile = System.Windows.Forms.Application.StartupPath + "\\sets\\" + sSetFile.Replace(":","");
			}
			catch
			{
			}

			// Skipped in the designer so design-time bounds are never overwritten by stored ones.
			if (!DesignMode)
			{
				try
				{
					// Each getSetting falls back to the current value, so a missing file or key
					// keeps the designer bounds.
					Settings.loadSetting(sSetFile);
					//
					// Fenstereinstellungen restaurieren
					//
					SetBounds(System.Convert.ToInt32(Settings.getSetting("WindowLocationX", Bounds.X.ToString())) , System.Convert.ToInt32(Settings.getSetting("WindowLocationY", Bounds.Y.ToString())), System.Convert.ToInt32(Settings.getSetting("WindowSizeWidth", Bounds.Width.ToString())), System.Convert.ToInt32(Settings.getSetting("WindowSizeHeight", Bounds.Height.ToString())));
					// The state is stored as the enum's integer value and cast back.
					WindowState = (System.Windows.Forms.FormWindowState)System.Convert.ToInt32(Settings.getSetting("WindowState", System.Convert.ToString((int)WindowState)));

				}
				catch
				{
				}
			}

		}


		/// <summary>
		/// Speicher Einstellungen
		/// </summary>
		private void BaseForm1_Closed(object sender, System.EventArgs e)
		{
			if (!DesignMode)
			{
				try
				{
					//
					// Einstellungen sichern
					//
					Settings.setSetting("WindowState", System.Convert.ToString((int)WindowState));
					// Bounds are saved only in Normal state, so a maximized or minimized size
					// never replaces the restore size.
					if (WindowState == FormWindowState.Normal)
					{
                        Settings.setSetting("WindowLocationX", Bounds.X.ToString());
                        Settings.setSetting("WindowLocationY", Bounds.Y.ToString());
                        Settings.setSetting("WindowSizeWidth", Bounds.Width.ToString());
                        Settings.setSetting("WindowSizeHeight", Bounds.Height.ToString());
					}
					// Derived Closing handlers have already put their keys into Settings by this
					// point.
					Settings.saveSetting(sSetFile);

				}
				catch
				{
				}
			}
		}


		///<summary>simple Inputbox<summary>
		///<param name="text">Meldung</param>
		///<param name="caption">Überschrift</params>
		///<param name="oldValue">alter Text-StandardWert</param>
		///<result>new text or old value if escape was pressed</result>
		protected string winInputBox(string text, string caption , string oldValue)
		{
			// Returns the entered text only when the dialog ends with OK; any other result returns
			// oldValue unchanged.
			string eingabe = "";
			//Inputbox instance
			winInputBox box = new winInputBox(text , caption , oldValue);
			//
			if(box.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
				eingabe = box.Eingabe; //Get Text
			else
				eingabe = oldValue; //Get old Text
			//
			box.Dispose();
			return eingabe;
		}	// end winInputBOX
	}
}
