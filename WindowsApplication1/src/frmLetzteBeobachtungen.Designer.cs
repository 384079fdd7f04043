namespace WindowsApplication1
{
    partial class frmLetzteBeobachtungen
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gcGrid1 = new GardeLio.VELTEVIK.Klassen.gcGrid();
            this.SuspendLayout();
            // 
            // gcGrid1
            // 
            this.gcGrid1.DataSource = null;
            this.gcGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcGrid1.Location = new System.Drawing.Point(0, 0);
            this.gcGrid1.Name = "gcGrid1";
            this.gcGrid1.SettingsPfad = "sets/lb23862.set";
            this.gcGrid1.Size = new System.Drawing.Size(874, 542);
            this.gcGrid1.TabIndex = 0;
            // 
            // frmLetzteBeobachtungen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(874, 542);
            this.Controls.Add(this.gcGrid1);
            this.Name = "frmLetzteBeobachtungen";
            this.Text = "VELTEVIK-Beobachterwesen letzte Beobachtungen";
            this.Load += new System.EventHandler(this.frmLetzteBeobachtungen_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmLetzteBeobachtungen_FormClosing);
            this.ResumeLayout(false);

        }

        private GardeLio.VELTEVIK.Klassen.gcGrid gcGrid1;
    }
}
