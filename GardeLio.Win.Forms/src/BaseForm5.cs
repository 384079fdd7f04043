/*
 * Adds a bold title label docked at the top, with light text on a dark background. It has no
 * settings or handlers of its own. The designer code re-sets the inherited status bar position and
 * the control names. The SetChildIndex calls move the picture box, splitter, status bar and then
 * the title to the front, which fixes their docking order.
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
	public class BaseForm5 : BaseForm4
    {
        /// <summary>
        /// Protected so derived forms can change the heading text, which defaults to "Eigenschaften
        /// bearbeiten".
        /// </summary>
        protected System.Windows.Forms.Label Titel;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Basishandler
        /// </summary>
        public BaseForm5()
        {
            // Runs after all ancestor setups, so the inherited controls exist before they are
            // reordered.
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
                if (disposing)
                    if (components != null)
                    {
                        try
                        {
                            components.Dispose();
                        }
                        catch
                        {
                        }
                        components = null;
                        ;
                    }
                base.Dispose(disposing);
            }
            catch
            {
            }
        }

        #region Vom Windows Form-Designer generierter Code

        private void InitializeComponent()
        {
            this.Titel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(statusBarPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(statusBarPanel2)).BeginInit();
            this.SuspendLayout();
            // 
            // statusBar1
            // 
            this.statusBar1.Location = new System.Drawing.Point(168, 385);
            this.statusBar1.Name = "statusBar1";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Name = "pictureBox1";
            // 
            // splitterPic
            // 
            this.splitterPic.Name = "splitterPic";
            // 
            // Titel
            // 
            this.Titel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(64)), ((System.Byte)(64)));
            this.Titel.Dock = System.Windows.Forms.DockStyle.Top;
            this.Titel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Titel.ForeColor = System.Drawing.Color.LightSteelBlue;
            this.Titel.Location = new System.Drawing.Point(168, 0);
            this.Titel.Name = "Titel";
            this.Titel.Size = new System.Drawing.Size(400, 40);
            this.Titel.TabIndex = 44;
            this.Titel.Text = "Eigenschaften bearbeiten";
            this.Titel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BaseForm5
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.ClientSize = new System.Drawing.Size(568, 407);
            this.Controls.Add(this.Titel);
            this.Name = "BaseForm5";
            this.Text = "BaseForm5";
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this.splitterPic, 0);
            this.Controls.SetChildIndex(this.statusBar1, 0);
            this.Controls.SetChildIndex(this.Titel, 0);
            ((System.ComponentModel.ISupportInitialize)(statusBarPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(statusBarPanel2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
