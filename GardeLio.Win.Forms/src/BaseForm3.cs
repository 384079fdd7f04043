/*
 * Adds a status bar with two panels to the image form. The first panel stretches, and the second
 * is a centered 60-pixel panel. The designer code also resizes the inherited picture box to 149
 * and moves the splitter to x 149, so the splitter stays at the picture's right edge. The status
 * bar's visibility persists under StatusVisible. Its Load handler runs after the ancestor
 * handlers, and its Closing value is saved by BaseForm1's Closed handler.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace GardeLio.Win.Forms
{
    /// <summary>
    /// Zusätzlich unten eine Statusline
    ///	* Lade Einstellungen
    ///	* Speichere Einstellungen
    /// 
    /// #X# NICHT VERWENDEN für BASIS-PROGRAMME
    /// </summary>
    public class BaseForm3 : BaseForm2
    {
        public System.Windows.Forms.StatusBar statusBar1;
        public StatusBarPanel statusBarPanel1;
        public StatusBarPanel statusBarPanel2;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Basishandler
        /// </summary>
        public BaseForm3()
        {
            // The base constructors have already run, so pictureBox1 and splitterPic exist before
            // this setup changes them.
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

        /// <summary>
        /// The SetChildIndex calls move the picture box, splitter and status bar to the front in
        /// that order, which sets their docking order against the other controls.
        /// </summary>
        private void InitializeComponent()
        {
            statusBar1 = new System.Windows.Forms.StatusBar();
            statusBarPanel1 = new System.Windows.Forms.StatusBarPanel();
            statusBarPanel2 = new System.Windows.Forms.StatusBarPanel();
            ((System.ComponentModel.ISupportInitialize)(statusBarPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(statusBarPanel2)).BeginInit();
            SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(149, 327);
            // 
            // splitterPic
            // 
            this.splitterPic.Location = new System.Drawing.Point(149, 0);
            this.splitterPic.Name = "splitterPic";
            // 
            // statusBar1
            // 
            this.statusBar1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusBar1.Location = new System.Drawing.Point(152, 305);
            this.statusBar1.Name = "statusBar1";
            this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																						  this.statusBarPanel1,
																						  this.statusBarPanel2});
            this.statusBar1.ShowPanels = true;
            this.statusBar1.Size = new System.Drawing.Size(304, 22);
            this.statusBar1.TabIndex = 36;
            // 
            // statusBarPanel1
            // 
            this.statusBarPanel1.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.statusBarPanel1.Width = 228;
            // 
            // statusBarPanel2
            // 
            this.statusBarPanel2.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.statusBarPanel2.Width = 60;
            // 
            // BaseForm3
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.ClientSize = new System.Drawing.Size(456, 327);
            this.Controls.Add(this.statusBar1);
            this.Name = "BaseForm3";
            this.Text = "BaseForm3";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.BaseForm3_Closing);
            this.Load += new System.EventHandler(this.BaseForm3_Load);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this.splitterPic, 0);
            this.Controls.SetChildIndex(this.statusBar1, 0);
            ((System.ComponentModel.ISupportInitialize)(statusBarPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(statusBarPanel2)).EndInit();
            ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Lade zusatzliche Einstellungen
        /// </summary>

        private void BaseForm3_Load(object sender, System.EventArgs e)
        {
            // The default is the current Visible value, so a missing key keeps the designer
            // setting.
            if (!DesignMode)
            {
                try
                {
                    //
                    // Einstellungen
                    //
                    if (Settings.getSetting("StatusVisible", statusBar1.Visible.ToString()) == "True")
                    {
                        statusBar1.Visible = true;
                    }
                    else
                    {
                        statusBar1.Visible = false;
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
        private void BaseForm3_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Only stores the flag; the file is written later in Closed.
            if (!DesignMode)
            {
                try
                {
                    //
                    // Einstellungen sichern
                    //
                    Settings.setSetting("StatusVisible", statusBar1.Visible.ToString());
                }
                catch
                {
                }
            }
        }
    }
}
