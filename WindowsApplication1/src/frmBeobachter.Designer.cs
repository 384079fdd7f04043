namespace WindowsApplication1
{
    partial class frmBeobachter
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
            this.panelAnmeldung = new System.Windows.Forms.Panel();
            this.btnAnmelden = new System.Windows.Forms.Button();
            this.cboSportArt = new System.Windows.Forms.ComboBox();
            this.lblSportArt = new System.Windows.Forms.Label();
            this.txtPasswort = new System.Windows.Forms.TextBox();
            this.lblPasswort = new System.Windows.Forms.Label();
            this.txtBenutzer = new System.Windows.Forms.TextBox();
            this.lblBenutzer = new System.Windows.Forms.Label();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnGespannWaehlen = new System.Windows.Forms.ToolStripButton();
            this.btnBeobachterAnsetzen = new System.Windows.Forms.ToolStripButton();
            this.btnLetzteBeobachtungen = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.gcLigaStruktur1 = new WindowsApplication1.gcLigaStruktur();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabSpiele = new System.Windows.Forms.TabPage();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.tabKader = new System.Windows.Forms.TabPage();
            this.dgvKader = new System.Windows.Forms.DataGridView();
            this.tabLigen = new System.Windows.Forms.TabPage();
            this.dgvLigen = new System.Windows.Forms.DataGridView();
            this.btnLigaHinzufuegen = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.panelAnmeldung.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabSpiele.SuspendLayout();
            this.tabKader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvKader)).BeginInit();
            this.tabLigen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLigen)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelAnmeldung
            // 
            this.panelAnmeldung.Controls.Add(this.btnAnmelden);
            this.panelAnmeldung.Controls.Add(this.cboSportArt);
            this.panelAnmeldung.Controls.Add(this.lblSportArt);
            this.panelAnmeldung.Controls.Add(this.txtPasswort);
            this.panelAnmeldung.Controls.Add(this.lblPasswort);
            this.panelAnmeldung.Controls.Add(this.txtBenutzer);
            this.panelAnmeldung.Controls.Add(this.lblBenutzer);
            this.panelAnmeldung.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelAnmeldung.Location = new System.Drawing.Point(0, 0);
            this.panelAnmeldung.Name = "panelAnmeldung";
            this.panelAnmeldung.Size = new System.Drawing.Size(1134, 34);
            this.panelAnmeldung.TabIndex = 0;
            // 
            // lblBenutzer
            // 
            this.lblBenutzer.AutoSize = true;
            this.lblBenutzer.Location = new System.Drawing.Point(8, 10);
            this.lblBenutzer.Name = "lblBenutzer";
            this.lblBenutzer.Size = new System.Drawing.Size(52, 13);
            this.lblBenutzer.TabIndex = 0;
            this.lblBenutzer.Text = "Benutzer:";
            // 
            // txtBenutzer
            // 
            this.txtBenutzer.Location = new System.Drawing.Point(70, 7);
            this.txtBenutzer.Name = "txtBenutzer";
            this.txtBenutzer.Size = new System.Drawing.Size(140, 20);
            this.txtBenutzer.TabIndex = 1;
            // 
            // lblPasswort
            // 
            this.lblPasswort.AutoSize = true;
            this.lblPasswort.Location = new System.Drawing.Point(225, 10);
            this.lblPasswort.Name = "lblPasswort";
            this.lblPasswort.Size = new System.Drawing.Size(53, 13);
            this.lblPasswort.TabIndex = 2;
            this.lblPasswort.Text = "Passwort:";
            // 
            // txtPasswort
            // 
            this.txtPasswort.Location = new System.Drawing.Point(285, 7);
            this.txtPasswort.Name = "txtPasswort";
            this.txtPasswort.PasswordChar = '*';
            this.txtPasswort.Size = new System.Drawing.Size(120, 20);
            this.txtPasswort.TabIndex = 3;
            // 
            // lblSportArt
            // 
            this.lblSportArt.AutoSize = true;
            this.lblSportArt.Location = new System.Drawing.Point(420, 10);
            this.lblSportArt.Name = "lblSportArt";
            this.lblSportArt.Size = new System.Drawing.Size(50, 13);
            this.lblSportArt.TabIndex = 4;
            this.lblSportArt.Text = "Sportart:";
            // 
            // cboSportArt
            // 
            this.cboSportArt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSportArt.Items.AddRange(new object[] {
            "HANDBALL",
            "HANDBALLAT"});
            this.cboSportArt.Location = new System.Drawing.Point(478, 7);
            this.cboSportArt.Name = "cboSportArt";
            this.cboSportArt.Size = new System.Drawing.Size(120, 21);
            this.cboSportArt.TabIndex = 5;
            // 
            // btnAnmelden
            // 
            this.btnAnmelden.Location = new System.Drawing.Point(612, 5);
            this.btnAnmelden.Name = "btnAnmelden";
            this.btnAnmelden.Size = new System.Drawing.Size(90, 23);
            this.btnAnmelden.TabIndex = 6;
            this.btnAnmelden.Text = "Anmelden";
            this.btnAnmelden.UseVisualStyleBackColor = true;
            this.btnAnmelden.Click += new System.EventHandler(this.btnAnmelden_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Enabled = false;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnGespannWaehlen,
            this.btnBeobachterAnsetzen,
            this.btnLetzteBeobachtungen});
            this.toolStrip1.Location = new System.Drawing.Point(0, 34);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1134, 25);
            this.toolStrip1.TabIndex = 1;
            // 
            // btnGespannWaehlen
            // 
            this.btnGespannWaehlen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnGespannWaehlen.Name = "btnGespannWaehlen";
            this.btnGespannWaehlen.Text = "Gespann wählen";
            this.btnGespannWaehlen.Click += new System.EventHandler(this.btnGespannWaehlen_Click);
            // 
            // btnBeobachterAnsetzen
            // 
            this.btnBeobachterAnsetzen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnBeobachterAnsetzen.Name = "btnBeobachterAnsetzen";
            this.btnBeobachterAnsetzen.Text = "Beobachter ansetzen";
            this.btnBeobachterAnsetzen.Click += new System.EventHandler(this.btnBeobachterAnsetzen_Click);
            // 
            // btnLetzteBeobachtungen
            // 
            this.btnLetzteBeobachtungen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnLetzteBeobachtungen.Name = "btnLetzteBeobachtungen";
            this.btnLetzteBeobachtungen.Text = "Letzte Beobachtungen";
            this.btnLetzteBeobachtungen.Click += new System.EventHandler(this.btnLetzteBeobachtungen_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 59);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.gcLigaStruktur1);
            this.splitContainer1.Panel2.Controls.Add(this.tabControl1);
            this.splitContainer1.Size = new System.Drawing.Size(1134, 540);
            this.splitContainer1.SplitterDistance = 260;
            this.splitContainer1.TabIndex = 2;
            // 
            // gcLigaStruktur1
            // 
            this.gcLigaStruktur1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcLigaStruktur1.Location = new System.Drawing.Point(0, 0);
            this.gcLigaStruktur1.Name = "gcLigaStruktur1";
            this.gcLigaStruktur1.Size = new System.Drawing.Size(260, 540);
            this.gcLigaStruktur1.TabIndex = 0;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabSpiele);
            this.tabControl1.Controls.Add(this.tabKader);
            this.tabControl1.Controls.Add(this.tabLigen);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(870, 540);
            this.tabControl1.TabIndex = 0;
            // 
            // tabSpiele
            // 
            this.tabSpiele.Controls.Add(this.flowLayoutPanel1);
            this.tabSpiele.Location = new System.Drawing.Point(4, 22);
            this.tabSpiele.Name = "tabSpiele";
            this.tabSpiele.Size = new System.Drawing.Size(862, 514);
            this.tabSpiele.TabIndex = 0;
            this.tabSpiele.Text = "Spiele";
            this.tabSpiele.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(862, 514);
            this.flowLayoutPanel1.TabIndex = 0;
            this.flowLayoutPanel1.WrapContents = false;
            // 
            // tabKader
            // 
            this.tabKader.Controls.Add(this.dgvKader);
            this.tabKader.Location = new System.Drawing.Point(4, 22);
            this.tabKader.Name = "tabKader";
            this.tabKader.Size = new System.Drawing.Size(862, 514);
            this.tabKader.TabIndex = 1;
            this.tabKader.Text = "Kadergewichtung (%)";
            this.tabKader.UseVisualStyleBackColor = true;
            // 
            // dgvKader
            // 
            this.dgvKader.AllowUserToAddRows = false;
            this.dgvKader.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvKader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvKader.Location = new System.Drawing.Point(0, 0);
            this.dgvKader.Name = "dgvKader";
            this.dgvKader.Size = new System.Drawing.Size(862, 514);
            this.dgvKader.TabIndex = 0;
            // 
            // tabLigen
            // 
            this.tabLigen.Controls.Add(this.dgvLigen);
            this.tabLigen.Controls.Add(this.btnLigaHinzufuegen);
            this.tabLigen.Location = new System.Drawing.Point(4, 22);
            this.tabLigen.Name = "tabLigen";
            this.tabLigen.Size = new System.Drawing.Size(862, 514);
            this.tabLigen.TabIndex = 2;
            this.tabLigen.Text = "Ligen der Auswertung";
            this.tabLigen.UseVisualStyleBackColor = true;
            // 
            // dgvLigen
            // 
            this.dgvLigen.AllowUserToAddRows = false;
            this.dgvLigen.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLigen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvLigen.Location = new System.Drawing.Point(0, 23);
            this.dgvLigen.Name = "dgvLigen";
            this.dgvLigen.Size = new System.Drawing.Size(862, 491);
            this.dgvLigen.TabIndex = 1;
            // 
            // btnLigaHinzufuegen
            // 
            this.btnLigaHinzufuegen.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnLigaHinzufuegen.Location = new System.Drawing.Point(0, 0);
            this.btnLigaHinzufuegen.Name = "btnLigaHinzufuegen";
            this.btnLigaHinzufuegen.Size = new System.Drawing.Size(862, 23);
            this.btnLigaHinzufuegen.TabIndex = 0;
            this.btnLigaHinzufuegen.Text = "Im Ligabaum gewählte Liga hinzufügen";
            this.btnLigaHinzufuegen.UseVisualStyleBackColor = true;
            this.btnLigaHinzufuegen.Click += new System.EventHandler(this.btnLigaHinzufuegen_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 599);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1134, 22);
            this.statusStrip1.TabIndex = 3;
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Text = "Bitte melden Sie sich an.";
            // 
            // frmBeobachter
            // 
            this.AcceptButton = this.btnAnmelden;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1134, 621);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.panelAnmeldung);
            this.Controls.Add(this.statusStrip1);
            this.Name = "frmBeobachter";
            this.Text = "VELTEVIK-Beobachterwesen";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmBeobachter_FormClosing);
            this.panelAnmeldung.ResumeLayout(false);
            this.panelAnmeldung.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabSpiele.ResumeLayout(false);
            this.tabKader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvKader)).EndInit();
            this.tabLigen.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvLigen)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel panelAnmeldung;
        private System.Windows.Forms.Button btnAnmelden;
        private System.Windows.Forms.ComboBox cboSportArt;
        private System.Windows.Forms.Label lblSportArt;
        private System.Windows.Forms.TextBox txtPasswort;
        private System.Windows.Forms.Label lblPasswort;
        private System.Windows.Forms.TextBox txtBenutzer;
        private System.Windows.Forms.Label lblBenutzer;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnGespannWaehlen;
        private System.Windows.Forms.ToolStripButton btnBeobachterAnsetzen;
        private System.Windows.Forms.ToolStripButton btnLetzteBeobachtungen;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private gcLigaStruktur gcLigaStruktur1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabSpiele;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.TabPage tabKader;
        private System.Windows.Forms.DataGridView dgvKader;
        private System.Windows.Forms.TabPage tabLigen;
        private System.Windows.Forms.DataGridView dgvLigen;
        private System.Windows.Forms.Button btnLigaHinzufuegen;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
    }
}
