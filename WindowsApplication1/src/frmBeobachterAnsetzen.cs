using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GardeLio.VELTEVIK.Klassen;
using System.Data;
using System.ComponentModel;
using System.Drawing;

namespace WindowsApplication1
{
    public class frmBeobachterAnsetzen : Form
    {
        private System.Windows.Forms.CheckBox chkUnvertraeglichkeitVereine;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtTage;
        private System.Windows.Forms.CheckBox chkNichtDieSelbeMannschaft;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox comboBox4;
        private System.Windows.Forms.CheckBox checkBox4;
        private System.Windows.Forms.ComboBox comboBox3;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkBeachteFreitermine;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkRekursiv;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.CheckBox chkUnvertraeglichkeitMannschaften;
        private System.Windows.Forms.CheckBox chkUnvertraeglichkeitenLigen;
        private System.Windows.Forms.CheckBox chkVerfuegbarkeitWochentag;
        private System.Windows.Forms.CheckBox chkKeineSpieleSelberTag;
        private System.Windows.Forms.CheckBox chkFreitermine;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timer2;
        private GardeLio.VELTEVIK.Klassen.gcGrid gcGrid1;
        private System.Windows.Forms.DataGridView dataGridView1;

        private System.ComponentModel.IContainer components = null;
        private frmBeobachter myfrmBeobachter = null;
        private bool bDarfCTLInit = false;
        private bool bSpeicherKaderChecked = true;
        private DateTime _SpielVon = DateTime.Today;
        private DateTime _SpielBis = DateTime.Today;
        private string GespannSuchText = "";
        private string NummerSuchText = "";
        private DataTable dtGespanneBase = null;

        public frmBeobachterAnsetzen(frmBeobachter frm)
        {
            InitializeComponent();
            myfrmBeobachter = frm;
            init();
        }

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
            this.components = new System.ComponentModel.Container();
            this.chkUnvertraeglichkeitVereine = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtTage = new System.Windows.Forms.TextBox();
            this.chkNichtDieSelbeMannschaft = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboBox4 = new System.Windows.Forms.ComboBox();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.chkBeachteFreitermine = new System.Windows.Forms.CheckBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chkRekursiv = new System.Windows.Forms.CheckBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.chkUnvertraeglichkeitMannschaften = new System.Windows.Forms.CheckBox();
            this.chkUnvertraeglichkeitenLigen = new System.Windows.Forms.CheckBox();
            this.chkVerfuegbarkeitWochentag = new System.Windows.Forms.CheckBox();
            this.chkKeineSpieleSelberTag = new System.Windows.Forms.CheckBox();
            this.chkFreitermine = new System.Windows.Forms.CheckBox();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.gcGrid1 = new GardeLio.VELTEVIK.Klassen.gcGrid();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.groupBox1.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkUnvertraeglichkeitVereine
            // 
            this.chkUnvertraeglichkeitVereine.AutoSize = true;
            this.chkUnvertraeglichkeitVereine.Location = new System.Drawing.Point(292, 42);
            this.chkUnvertraeglichkeitVereine.Name = "chkUnvertraeglichkeitVereine";
            this.chkUnvertraeglichkeitVereine.Size = new System.Drawing.Size(145, 17);
            this.chkUnvertraeglichkeitVereine.TabIndex = 7;
            this.chkUnvertraeglichkeitVereine.Text = "Unverträglichkeit Vereine";
            this.chkUnvertraeglichkeitVereine.UseVisualStyleBackColor = true;
            this.chkUnvertraeglichkeitVereine.CheckedChanged += new System.EventHandler(this.chkUnvertraeglichkeitVereine_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(501, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(32, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Tage";
            // 
            // txtTage
            // 
            this.txtTage.Location = new System.Drawing.Point(461, 13);
            this.txtTage.Name = "txtTage";
            this.txtTage.Size = new System.Drawing.Size(37, 20);
            this.txtTage.TabIndex = 5;
            this.txtTage.Text = "0";
            this.txtTage.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtTage.TextChanged += new System.EventHandler(this.txtTage_TextChanged);
            // 
            // chkNichtDieSelbeMannschaft
            // 
            this.chkNichtDieSelbeMannschaft.AutoSize = true;
            this.chkNichtDieSelbeMannschaft.Location = new System.Drawing.Point(292, 19);
            this.chkNichtDieSelbeMannschaft.Name = "chkNichtDieSelbeMannschaft";
            this.chkNichtDieSelbeMannschaft.Size = new System.Drawing.Size(171, 17);
            this.chkNichtDieSelbeMannschaft.TabIndex = 4;
            this.chkNichtDieSelbeMannschaft.Text = "nicht die selbe Mannschaft für:";
            this.chkNichtDieSelbeMannschaft.UseVisualStyleBackColor = true;
            this.chkNichtDieSelbeMannschaft.CheckedChanged += new System.EventHandler(this.chkNichtDieSelbeMannschaft_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.comboBox4);
            this.groupBox1.Controls.Add(this.checkBox4);
            this.groupBox1.Controls.Add(this.comboBox3);
            this.groupBox1.Controls.Add(this.comboBox1);
            this.groupBox1.Controls.Add(this.checkBox2);
            this.groupBox1.Controls.Add(this.textBox2);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.chkBeachteFreitermine);
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(873, 85);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "suchen nach...";
            // 
            // comboBox4
            // 
            this.comboBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox4.FormattingEnabled = true;
            this.comboBox4.Location = new System.Drawing.Point(634, 57);
            this.comboBox4.Name = "comboBox4";
            this.comboBox4.Size = new System.Drawing.Size(225, 21);
            this.comboBox4.TabIndex = 11;
            this.comboBox4.SelectedIndexChanged += new System.EventHandler(this.comboBox4_SelectedIndexChanged);
            // 
            // checkBox4
            // 
            this.checkBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBox4.AutoSize = true;
            this.checkBox4.Location = new System.Drawing.Point(556, 29);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.checkBox4.Size = new System.Drawing.Size(72, 17);
            this.checkBox4.TabIndex = 10;
            this.checkBox4.Text = "Verbände";
            this.checkBox4.UseVisualStyleBackColor = true;
            this.checkBox4.CheckedChanged += new System.EventHandler(this.checkBox4_CheckedChanged);
            // 
            // comboBox3
            // 
            this.comboBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox3.FormattingEnabled = true;
            this.comboBox3.Location = new System.Drawing.Point(634, 26);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new System.Drawing.Size(225, 21);
            this.comboBox3.TabIndex = 9;
            this.comboBox3.SelectedIndexChanged += new System.EventHandler(this.comboBox3_SelectedIndexChanged);
            // 
            // comboBox1
            // 
            this.comboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(240, 53);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(310, 21);
            this.comboBox1.TabIndex = 7;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new System.Drawing.Point(177, 57);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(57, 17);
            this.checkBox2.TabIndex = 5;
            this.checkBox2.Text = "Kader:";
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // textBox2
            // 
            this.textBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox2.Location = new System.Drawing.Point(240, 27);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(310, 20);
            this.textBox2.TabIndex = 4;
            this.textBox2.TextChanged += new System.EventHandler(this.textBox2_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(196, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Name:";
            // 
            // chkBeachteFreitermine
            // 
            this.chkBeachteFreitermine.AutoSize = true;
            this.chkBeachteFreitermine.Enabled = false;
            this.chkBeachteFreitermine.Location = new System.Drawing.Point(12, 60);
            this.chkBeachteFreitermine.Name = "chkBeachteFreitermine";
            this.chkBeachteFreitermine.Size = new System.Drawing.Size(15, 14);
            this.chkBeachteFreitermine.TabIndex = 2;
            this.chkBeachteFreitermine.UseVisualStyleBackColor = true;
            this.chkBeachteFreitermine.CheckedChanged += new System.EventHandler(this.chkBeachteFreitermine_CheckedChanged);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(40, 27);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(150, 20);
            this.textBox1.TabIndex = 1;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(21, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Nr.";
            // 
            // chkRekursiv
            // 
            this.chkRekursiv.AutoSize = true;
            this.chkRekursiv.Enabled = false;
            this.chkRekursiv.Location = new System.Drawing.Point(560, 19);
            this.chkRekursiv.Name = "chkRekursiv";
            this.chkRekursiv.Size = new System.Drawing.Size(277, 17);
            this.chkRekursiv.TabIndex = 10;
            this.chkRekursiv.Text = "Ansetzungen in anderen Gespannen berücksichtigen";
            this.chkRekursiv.UseVisualStyleBackColor = true;
            this.chkRekursiv.CheckedChanged += new System.EventHandler(this.chkRekursiv_CheckedChanged);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(560, 53);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(290, 21);
            this.progressBar1.TabIndex = 9;
            // 
            // chkUnvertraeglichkeitMannschaften
            // 
            this.chkUnvertraeglichkeitMannschaften.AutoSize = true;
            this.chkUnvertraeglichkeitMannschaften.Location = new System.Drawing.Point(292, 65);
            this.chkUnvertraeglichkeitMannschaften.Name = "chkUnvertraeglichkeitMannschaften";
            this.chkUnvertraeglichkeitMannschaften.Size = new System.Drawing.Size(177, 17);
            this.chkUnvertraeglichkeitMannschaften.TabIndex = 8;
            this.chkUnvertraeglichkeitMannschaften.Text = "Unverträglichkeit Mannschaften";
            this.chkUnvertraeglichkeitMannschaften.UseVisualStyleBackColor = true;
            this.chkUnvertraeglichkeitMannschaften.CheckedChanged += new System.EventHandler(this.chkUnvertraeglichkeitMannschaften_CheckedChanged);
            // 
            // chkUnvertraeglichkeitenLigen
            // 
            this.chkUnvertraeglichkeitenLigen.AutoSize = true;
            this.chkUnvertraeglichkeitenLigen.Location = new System.Drawing.Point(104, 65);
            this.chkUnvertraeglichkeitenLigen.Name = "chkUnvertraeglichkeitenLigen";
            this.chkUnvertraeglichkeitenLigen.Size = new System.Drawing.Size(135, 17);
            this.chkUnvertraeglichkeitenLigen.TabIndex = 3;
            this.chkUnvertraeglichkeitenLigen.Text = "Unverträglichkeit Ligen";
            this.chkUnvertraeglichkeitenLigen.UseVisualStyleBackColor = true;
            this.chkUnvertraeglichkeitenLigen.CheckedChanged += new System.EventHandler(this.chkUnvertraeglichkeitenLigen_CheckedChanged);
            // 
            // chkVerfuegbarkeitWochentag
            // 
            this.chkVerfuegbarkeitWochentag.AutoSize = true;
            this.chkVerfuegbarkeitWochentag.Location = new System.Drawing.Point(104, 42);
            this.chkVerfuegbarkeitWochentag.Name = "chkVerfuegbarkeitWochentag";
            this.chkVerfuegbarkeitWochentag.Size = new System.Drawing.Size(175, 17);
            this.chkVerfuegbarkeitWochentag.TabIndex = 2;
            this.chkVerfuegbarkeitWochentag.Text = "Verfügbarkeit nach Wochentag";
            this.chkVerfuegbarkeitWochentag.UseVisualStyleBackColor = true;
            this.chkVerfuegbarkeitWochentag.CheckedChanged += new System.EventHandler(this.chkVerfuegbarkeitWochentag_CheckedChanged);
            // 
            // chkKeineSpieleSelberTag
            // 
            this.chkKeineSpieleSelberTag.AutoSize = true;
            this.chkKeineSpieleSelberTag.Location = new System.Drawing.Point(104, 19);
            this.chkKeineSpieleSelberTag.Name = "chkKeineSpieleSelberTag";
            this.chkKeineSpieleSelberTag.Size = new System.Drawing.Size(157, 17);
            this.chkKeineSpieleSelberTag.TabIndex = 1;
            this.chkKeineSpieleSelberTag.Text = "keine Spiele am selben Tag";
            this.chkKeineSpieleSelberTag.UseVisualStyleBackColor = true;
            this.chkKeineSpieleSelberTag.CheckedChanged += new System.EventHandler(this.chkKeineSpieleSelberTag_CheckedChanged);
            // 
            // chkFreitermine
            // 
            this.chkFreitermine.AutoSize = true;
            this.chkFreitermine.Location = new System.Drawing.Point(12, 19);
            this.chkFreitermine.Name = "chkFreitermine";
            this.chkFreitermine.Size = new System.Drawing.Size(77, 17);
            this.chkFreitermine.TabIndex = 0;
            this.chkFreitermine.Text = "Freitermine";
            this.chkFreitermine.UseVisualStyleBackColor = true;
            this.chkFreitermine.CheckedChanged += new System.EventHandler(this.chkFreitermine_CheckedChanged);
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.ContentPanel.AutoScroll = true;
            this.toolStripContainer1.ContentPanel.Controls.Add(this.dataGridView1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.gcGrid1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.groupBox3);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.groupBox2);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.groupBox1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(890, 533);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(890, 558);
            this.toolStripContainer1.TabIndex = 13;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // dataGridView1
            // 
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(836, 201);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(45, 269);
            this.dataGridView1.TabIndex = 6;
            this.dataGridView1.Visible = false;
            // 
            // gcGrid1
            // 
            this.gcGrid1.DataSource = null;
            this.gcGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcGrid1.Location = new System.Drawing.Point(0, 179);
            this.gcGrid1.Name = "gcGrid1";
            this.gcGrid1.SettingsPfad = "sets/beobachteransetzen_grid.set";
            this.gcGrid1.Size = new System.Drawing.Size(873, 291);
            this.gcGrid1.TabIndex = 5;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.chkRekursiv);
            this.groupBox3.Controls.Add(this.progressBar1);
            this.groupBox3.Controls.Add(this.chkUnvertraeglichkeitMannschaften);
            this.groupBox3.Controls.Add(this.chkUnvertraeglichkeitVereine);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.txtTage);
            this.groupBox3.Controls.Add(this.chkNichtDieSelbeMannschaft);
            this.groupBox3.Controls.Add(this.chkUnvertraeglichkeitenLigen);
            this.groupBox3.Controls.Add(this.chkVerfuegbarkeitWochentag);
            this.groupBox3.Controls.Add(this.chkKeineSpieleSelberTag);
            this.groupBox3.Controls.Add(this.chkFreitermine);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox3.Location = new System.Drawing.Point(0, 85);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(873, 94);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Regeln beachten:";
            this.groupBox3.Visible = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.button2);
            this.groupBox2.Controls.Add(this.button1);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox2.Location = new System.Drawing.Point(0, 470);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(873, 70);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(558, 19);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(148, 32);
            this.button2.TabIndex = 1;
            this.button2.Text = "Abbrechen";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Location = new System.Drawing.Point(712, 19);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(148, 32);
            this.button1.TabIndex = 0;
            this.button1.Text = "Übernehmen";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Interval = 500;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // frmBeobachterAnsetzen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(890, 558);
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "frmBeobachterAnsetzen";
            this.Text = "frmBeobachterAnsetzen";
            this.Load += new System.EventHandler(this.frmBeobachterAnsetzen_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public string FreiterminText
        {
            set
            {
                this.chkBeachteFreitermine.Text = value;
                // A non-empty text enables the rule box. An empty text disables it, which also
                // stops the rules from being saved. A null value throws.
                if (value.Length > 0)
                {
                    this.chkBeachteFreitermine.Enabled = true;
                }
                else
                {
                    this.chkBeachteFreitermine.Enabled = false;
                }
            }
        }

        public DateTime SpielVon
        {
            set
            {
                _SpielVon = value;
            }
        }

        public DateTime SpielBis
        {
            set
            {
                _SpielBis = value;
            }
        }

        public bool checkKader
        {
            get
            {
                return bSpeicherKaderChecked;
            }
            set
            {
                bSpeicherKaderChecked = value;
            }
        }

        private void frmBeobachterAnsetzen_Load(object sender, EventArgs e)
        {

        }

        public void init()
        {
            dtGespanneBase = myfrmBeobachter.myMDB.getAsDataTable(GespanneSQL());
            // The Spiele column is added here so ctlinit can write a games count into each row.
            // The query itself has no such column.
            if (!dtGespanneBase.Columns.Contains("Spiele")) dtGespanneBase.Columns.Add("Spiele", Type.GetType("System.Int32"));
            bool bNeu = false;
            // Saved grid settings are loaded only on the first bind, so a second init() does not
            // overwrite the current layout.
            if (gcGrid1.DataSource == null) bNeu = true;
            gcGrid1.DataSource = dtGespanneBase;
            if (bNeu) gcGrid1.LadeEinstellungen();
            // Each call to init() adds these handlers again. Calling it twice makes every handler
            // run twice.
            gcGrid1.GridView.SelectionChanged += new EventHandler(GridView_SelectionChanged);
            gcGrid1.GridView.CellBeginEdit += new DataGridViewCellCancelEventHandler(GridView_CellBeginEdit);
            gcGrid1.GridView.CellEndEdit += new DataGridViewCellEventHandler(GridView_CellEndEdit);
            gcGrid1.GridView.CellDoubleClick += new DataGridViewCellEventHandler(GridView_CellDoubleClick);
            gcGrid1.GridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            gcGrid1.GridView.ReadOnly = false;

            comboBox1.DataSource = myfrmBeobachter.myMDB.getAsDataTable("SELECT Nr, Name FROM Kader");
            comboBox1.DisplayMember = "Name";
            comboBox1.ValueMember = "Nr";
            DataTable dt = myfrmBeobachter.myMDB.getAsDataTable("SELECT CSTR(Nr) AS Nr, Name FROM VEREINE");
            // Only numbers ending in seven zeros are kept, which makes this the top-level list for
            // comboBox3.
            dt.DefaultView.RowFilter = "Nr LIKE '%0000000'";
            comboBox3.DataSource = dt;
            comboBox3.DisplayMember = "Name";
            comboBox3.ValueMember = "Nr";

            loadSettings();
            bDarfCTLInit = true;


        }

        /// <summary>
        /// A double-click acts like Übernehmen: it saves the settings and closes with OK.
        /// </summary>
        void GridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            button1_Click(this, e);
        }

        void GridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            double dFaktor = 0;
            if (double.TryParse(gcGrid1.GridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out dFaktor))
            {
                // The factor is always stored as zero or negative. Entering 2 stores -2, and
                // entering -2 stays -2.
                if (dFaktor > 0) dFaktor *= -1;
                // The settings table is looked up by NR. An existing row is updated, otherwise a
                // new one is added, so there is at most one factor per team.
                Properties.Settings.Default.ListeLehrgangFaktoren.DefaultView.RowFilter = "Nr = " + gcGrid1.GridView.Rows[e.RowIndex].Cells["NR"].Value.ToString();
                if (Properties.Settings.Default.ListeLehrgangFaktoren.DefaultView.Count == 0)
                    Properties.Settings.Default.ListeLehrgangFaktoren.Rows.Add(new object[] { gcGrid1.GridView.Rows[e.RowIndex].Cells["NR"].Value.ToString(), dFaktor.ToString() });
                else
                    Properties.Settings.Default.ListeLehrgangFaktoren.DefaultView[0]["Faktor"] = dFaktor.ToString();
            }
        }

        void GridView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Only the Lehrgang column can be edited. Every other cell edit is cancelled.
            if (gcGrid1.GridView.Columns[e.ColumnIndex].HeaderText != "Lehrgang") e.Cancel = true;
        }

        private void GridView_SelectionChanged(object sender, EventArgs e)
        {
        }

        private void loadSettings()
        {
            this.checkBox4.Checked = Properties.Settings.Default.ListeGespanneLVCheck;
            // The Kader box is always unchecked on load, so the saved Kader value below is never
            // applied here.
            this.checkBox2.Checked = false;
            if (checkBox4.Checked)
            {
                this.comboBox3.SelectedValue = Properties.Settings.Default.ListeGespanneLV1Value;
                this.comboBox4.SelectedValue = Properties.Settings.Default.ListeGespanneLV2Value;
            }
            if (checkBox2.Checked)
            {
                this.comboBox1.SelectedValue = Properties.Settings.Default.ListeGespanneKaderValue;
            }

            // The rule check boxes are only restored when the free-dates box is enabled. That
            // requires a non-empty FreiterminText.
            if (chkBeachteFreitermine.Enabled)
            {
                chkBeachteFreitermine.Checked = Properties.Settings.Default.FreitermineBeachten;
                chkFreitermine.Checked = Properties.Settings.Default.Freitermine;
                chkKeineSpieleSelberTag.Checked = Properties.Settings.Default.KeineSpieleAmSelbenTag;
                chkVerfuegbarkeitWochentag.Checked = Properties.Settings.Default.VerfuegbarkeitNachWochenTag;
                chkUnvertraeglichkeitenLigen.Checked = Properties.Settings.Default.UnvertraeglichkeitLigen;
                chkNichtDieSelbeMannschaft.Checked = Properties.Settings.Default.NichtDieSelbeMannschaft;
                txtTage.Text = Properties.Settings.Default.NichtDieSelbeMannschaftTage;
                chkUnvertraeglichkeitMannschaften.Checked = Properties.Settings.Default.UnvertraeglichkeitMannschaften;
                chkUnvertraeglichkeitVereine.Checked = Properties.Settings.Default.UnvertraeglichkeitVereine;
                chkRekursiv.Checked = Properties.Settings.Default.AndereGespanneBeachten;
            }
        }

        private static string GespanneSQL()
        {
            return "SELECT CSTR(GESPANNE.Nr) AS NR, GESPANNE.Name AS Name, GESPANNE.Typ AS Typ, GESPANNE.Art AS Art, FUNKTIONEN.Name AS Gespanntyp, KADER.Name AS Kader, ADRESSEN.Vorname, ADRESSEN.Name, ADRESSEN_1.Vorname, ADRESSEN_1.Name, ADRESSEN_2.Vorname, ADRESSEN_2.Name, GESPANNE.S01Nr1, GESPANNE.S01Nr2, GESPANNE.S02Nr1, GESPANNE.S02Nr2, GESPANNE.S03Nr1, GESPANNE.S03Nr2, GESPANNE.S04Nr1, GESPANNE.S04Nr2, GESPANNE.S05Nr1, GESPANNE.S05Nr2, GESPANNE.S06Nr1, GESPANNE.S06Nr2 " +
                "FROM ((((GESPANNE LEFT JOIN FUNKTIONEN ON GESPANNE.Art = FUNKTIONEN.Nr) INNER JOIN KADER ON GESPANNE.Typ = KADER.Nr) LEFT JOIN ADRESSEN ON (GESPANNE.S01nr2 = ADRESSEN.Nr1) AND (GESPANNE.S01nr1 = ADRESSEN.Nr)) LEFT JOIN ADRESSEN AS ADRESSEN_1 ON (GESPANNE.S02nr2 = ADRESSEN_1.Nr1) AND (GESPANNE.S02nr1 = ADRESSEN_1.Nr)) LEFT JOIN ADRESSEN AS ADRESSEN_2 ON (GESPANNE.S03nr2 = ADRESSEN_2.Nr1) AND (GESPANNE.S03nr1 = ADRESSEN_2.Nr) " +
                "WHERE (((GESPANNE.Name)<>'')) " +
                "ORDER BY Gespanne.Name;";
        }

        public void ctlinit()
        {
            // bDarfCTLInit stays false until init() has finished. This way the change events fired
            // while the combo boxes are bound and loadSettings runs do not rebuild the filter
            // early. It is cleared while the Enabled flags are set and restored before the filter
            // is built.
            if (bDarfCTLInit)
            {
                bDarfCTLInit = false;
                this.comboBox1.Enabled = this.checkBox2.Checked;
                this.comboBox3.Enabled = this.checkBox4.Checked;

                this.comboBox4.Enabled = false;
                // The third character of the association number decides whether a second-level
                // list applies. Only then is comboBox4 enabled. This is the same test
                // comboBox3_SelectedIndexChanged uses to fill comboBox4.
                if (checkBox4.Checked && comboBox3.SelectedValue != null && comboBox3.SelectedValue.ToString().Substring(2, 1) != "0")
                {
                    this.comboBox4.Enabled = true;
                }


                bDarfCTLInit = true;
                string strRowFilter = "";
                // The filters are joined with AND in a fixed order. The " AND " separator is only
                // added when something is already in the string.
                if (this.textBox1.Text != "")   //Nr
                    strRowFilter += "Nr LIKE '%" + this.textBox1.Text.Replace("'", "''") + "%'";
                if (this.textBox2.Text != "")   //Name
                {
                    if (strRowFilter != "") strRowFilter += " AND ";
                    strRowFilter += "Name LIKE '%" + this.textBox2.Text.Replace("'", "''") + "%'";
                }
                if (this.checkBox2.Checked)
                {
                    if (strRowFilter != "") strRowFilter += " AND ";
                    // Typ is compared unquoted, so the selected Kader value must be numeric.
                    strRowFilter += "Typ = " + comboBox1.SelectedValue;
                }
                if (strRowFilter != "") strRowFilter += " AND ";
                // Art = 300 is always added, so from here on the filter is never empty.
                strRowFilter += "Art = 300";
                // Without comboBox4, the association prefix from kurzNummer is used; with it, the
                // sub-association prefix. Either one restricts Nr by a leading match.
                if (checkBox4.Checked && comboBox3.SelectedValue.ToString() != "0")
                {
                    if (strRowFilter != "") strRowFilter += " AND ";
                    if (comboBox4.Enabled && comboBox4.SelectedValue != null)
                    {
                        strRowFilter += "Nr LIKE '" + kurzNummer(comboBox4.SelectedValue.ToString()) + "%'";
                    }
                    else
                    {
                        strRowFilter += "Nr LIKE '" + kurzNummer(comboBox3.SelectedValue.ToString()) + "%'";
                    }
                }
                // The games count must be filled after the row filter is set, because the loop
                // walks the grid rows that are visible now.
                gcGrid1.DataSource.DefaultView.RowFilter = strRowFilter;
                for (int iByZeile = 0; iByZeile < gcGrid1.GridView.RowCount; iByZeile++)
                {
                    // This runs one COUNT query per visible row, so the cost grows with the number
                    // of rows the filter lets through.
                    gcGrid1.GridView["Spiele", iByZeile].Value = myfrmBeobachter.myMDB.getScalarString("SELECT COUNT(*) FROM Spiele WHERE SBGespann = @SBGespann", true, new veltevikMDBParameter("@SBGespann", gcGrid1.GridView["NR", iByZeile].Value));
                }
            }
            // FilterGespanne runs even when the guard is false. It checks bDarfCTLInit itself.
            FilterGespanne();
        }

        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            ctlinit();
        }

        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            ctlinit();
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            ctlinit();
        }

        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            ctlinit();
        }

        private void textBox2_TextChanged(object sender, EventArgs e)
        {
            timer2.Start();
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            timer1.Start();
        }

        private void checkBox4_CheckedChanged(object sender, EventArgs e)
        {
            ctlinit();
        }

        private void comboBox3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (checkBox4.Checked && comboBox3.SelectedValue != null && comboBox3.SelectedValue.ToString().Substring(2, 1) != "0")
            {
                DataTable dt = ((DataTable)comboBox3.DataSource).Copy();
                // comboBox4 gets a copy of the same table. It is filtered to entries sharing the
                // first three characters and ending in 000, so the top-level view on comboBox3
                // stays untouched.
                dt.DefaultView.RowFilter = "Nr LIKE '" + comboBox3.SelectedValue.ToString().Substring(0, 3) + "%' AND Nr LIKE '%000'";

                comboBox4.DataSource = dt;
                comboBox4.DisplayMember = "Name";
                comboBox4.ValueMember = "Nr";
            }
            ctlinit();
        }

        private void comboBox4_SelectedIndexChanged(object sender, EventArgs e)
        {
            ctlinit();
        }

        /// <summary>
        /// This strips trailing zero groups so the number can be used as a LIKE prefix. Example:
        /// "1230000000" becomes "1230000" after the 000 test, then "12300", then "123". The result
        /// is the filter Nr LIKE '123%'. A value shorter than the Substring lengths throws.
        /// </summary>
        private string kurzNummer(string Nr)
        {
            if (Nr.EndsWith("000"))
            {
                Nr = Nr.Substring(0, 7);
            }
            if (Nr.Length == 7 && Nr.EndsWith("00"))
            {
                Nr = Nr.Substring(0, 5);
            }
            if (Nr.Length == 5 && Nr.EndsWith("00"))
            {
                Nr = Nr.Substring(0, 3);
            }
            if (Nr.Length == 3 && Nr.EndsWith("0"))
            {
                Nr = Nr.Substring(0, 2);
            }
            if (Nr.Length == 2 && Nr.EndsWith("0"))
            {
                Nr = Nr.Substring(0, 1);
            }
            return Nr;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            SaveSettings();
            gcGrid1.SpeicherEinstellungen();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void SaveSettings()
        {
            Properties.Settings.Default.ListeGespanneLVCheck = checkBox4.Checked;
            // The Kader check state is only saved when the caller sets checkKader, which is true
            // by default.
            if (checkKader)
            {
                Properties.Settings.Default.ListeGespanneKaderCheck = checkBox2.Checked;
            }
            if (checkBox2.Checked) Properties.Settings.Default.ListeGespanneKaderValue = comboBox1.SelectedValue.ToString();
            Properties.Settings.Default.ListeGespanneLV1Value = comboBox3.SelectedValue.ToString();
            if (comboBox4.SelectedValue != null) Properties.Settings.Default.ListeGespanneLV2Value = comboBox4.SelectedValue.ToString();

            if (chkBeachteFreitermine.Enabled)
            {
                Properties.Settings.Default.FreitermineBeachten = chkBeachteFreitermine.Checked;
                // Individual rules are only saved while rules are active. Otherwise the previously
                // saved values stay.
                if (chkBeachteFreitermine.Checked)
                {
                    Properties.Settings.Default.Freitermine = chkFreitermine.Checked;
                    Properties.Settings.Default.KeineSpieleAmSelbenTag = chkKeineSpieleSelberTag.Checked;
                    Properties.Settings.Default.VerfuegbarkeitNachWochenTag = chkVerfuegbarkeitWochentag.Checked;
                    Properties.Settings.Default.UnvertraeglichkeitLigen = chkUnvertraeglichkeitenLigen.Checked;
                    Properties.Settings.Default.NichtDieSelbeMannschaft = chkNichtDieSelbeMannschaft.Checked;
                    Properties.Settings.Default.NichtDieSelbeMannschaftTage = txtTage.Text;
                    Properties.Settings.Default.UnvertraeglichkeitMannschaften = chkUnvertraeglichkeitMannschaften.Checked;
                    Properties.Settings.Default.UnvertraeglichkeitVereine = chkUnvertraeglichkeitVereine.Checked;
                    Properties.Settings.Default.AndereGespanneBeachten = chkRekursiv.Checked;
                }
            }
            Properties.Settings.Default.Save();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Cancel also saves the grid layout, so column changes survive either way.
            gcGrid1.SpeicherEinstellungen();
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// This returns an empty string when no row is selected or the cell is missing.
        /// </summary>
        public string getGespannNr()
        {
            string strGespaNr = "";
            try
            {
                strGespaNr = gcGrid1.GridView.SelectedRows[0].Cells["NR"].Value.ToString();
            }
            catch { }
            return strGespaNr;
        }

        public string getGespannTyp()
        {
            string strGespaTyp = "";
            try
            {
                strGespaTyp = gcGrid1.GridView.SelectedRows[0].Cells["GespannTyp"].Value.ToString();
            }
            catch { }
            return strGespaTyp;
        }


        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (gcGrid1.GridView.SelectedRows != null && gcGrid1.GridView.SelectedRows.Count > 0)
                {
                    if (gcGrid1.GridView.SelectedRows[0].Cells["Nr"].Value.ToString().Length == 10)
                    {
                        string strNr = gcGrid1.GridView.SelectedRows[0].Cells["Nr"].Value.ToString();
                    }
                }
            }
            catch { }
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
        }


        private void chkBeachteFreitermine_CheckedChanged(object sender, EventArgs e)
        {
            // The rule group is only visible while rules are active.
            groupBox3.Visible = chkBeachteFreitermine.Checked;
            FilterGespanne();
        }

        private void FilterGespanne()
        {
            // The rules run only when active and after init() has finished.
            if (chkBeachteFreitermine.Checked && bDarfCTLInit)
            {
                veltevikMDB myMDB = new veltevikMDB("c:\\sishandball\\CLIENT.mdb", "<CLIENT_DB_PASSWORD>");
                DataTable dt = dtGespanneBase.Copy();
                // The work happens on a copy of the full base table with the grid's current filter
                // applied. Rows deleted below do not touch dtGespanneBase.
                dt.DefaultView.RowFilter = ((DataTable)gcGrid1.GridView.DataSource).DefaultView.RowFilter;
                List<string> l1 = new List<string>();
                List<string> l2 = new List<string>();
                List<string> g = new List<string>();
                for (int iByZeile = 0; iByZeile < dt.DefaultView.Count; iByZeile++)
                {
                    g.Add(dt.DefaultView[iByZeile]["Nr"].ToString());
                    string s1 = "";
                    string s2 = "";
                    for (int iByPos = 1; iByPos <= 6; iByPos++)
                    {
                        s1 = dt.DefaultView[iByZeile]["S0" + iByPos + "Nr1"].ToString();
                        s2 = dt.DefaultView[iByZeile]["S0" + iByPos + "Nr2"].ToString();
                        // Only 10-character numbers are collected. l1 and l2 stay index-aligned,
                        // so l2[i] is the second key for l1[i].
                        if (s1.Length == 10)
                        {
                            l1.Add(s1);
                            l2.Add(s2);
                        }
                    }
                }
                if (chkRekursiv.Checked)
                {
                    // The recursive search is capped at 100 addresses because each address adds
                    // six OR terms to the filter. Unchecking the box fires its CheckedChanged,
                    // which runs FilterGespanne again without the recursion.
                    if (l1.Count <= 100)
                    {
                        string s = "";
                        for (int i = 0; i < l1.Count; i++)
                        {
                            if (i > 0)
                            {
                                s += " OR ";
                            }
                            // AND binds tighter than OR in DataView expressions, so each Nr1/Nr2
                            // pair is checked against the same slot.
                            s += "(S01Nr1 = " + l1[i] + ") AND (S01Nr2 = " + l2[i] + ") OR";
                            s += "(S02Nr1 = " + l1[i] + ") AND (S02Nr2 = " + l2[i] + ") OR";
                            s += "(S03Nr1 = " + l1[i] + ") AND (S03Nr2 = " + l2[i] + ") OR";
                            s += "(S04Nr1 = " + l1[i] + ") AND (S04Nr2 = " + l2[i] + ") OR";
                            s += "(S05Nr1 = " + l1[i] + ") AND (S05Nr2 = " + l2[i] + ") OR";
                            s += "(S06Nr1 = " + l1[i] + ") AND (S06Nr2 = " + l2[i] + ")";
                        }
                        dt.DefaultView.RowFilter = s;
                        for (int i = 0; i < dt.DefaultView.Count; i++)
                        {
                            if (!g.Contains(dt.DefaultView[i]["Nr"].ToString()))
                            {
                                g.Add(dt.DefaultView[i]["Nr"].ToString());
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("Die Anzahl der zu suchenden Adressen ist größer als 100. Bitte grenzen Sie die Suche ein.");
                        chkRekursiv.Checked = false;
                    }
                }

                // If the recursive search ran, the saved filter is the OR expression over the
                // addresses, not the grid filter.
                string oldFilter = dt.DefaultView.RowFilter;
                string strFilterFrei = "";

                #region SaisonSpieleFrei
                if (chkFreitermine.Checked)
                {
                    // This keeps free-date entries whose range overlaps the match period: it
                    // starts no later than the end and ends no earlier than the start.
                    DataTable fr = myMDB.getAsDataTable("SELECT * FROM SRTAGE WHERE Was <> 0 AND DTvon <= " + SqlDatum(_SpielBis) + " AND DTbis >= " + SqlDatum(_SpielVon));
                    dataGridView1.DataSource = fr;

                    //Liste füllen mit allen Freitermitnen
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    for (int i = 0; i < l1.Count; i++)
                    {
                        if (l1[i].Length == 10)
                        {
                            // The separator depends on the builder being non-empty, not only on i,
                            // so skipped entries do not leave a leading OR.
                            if (i > 0 && sb.ToString() != "") sb.Append(" OR ");
                            sb.Append("(Nr = ");
                            sb.Append(l1[i]);
                            sb.Append(" AND Nr1 = ");
                            sb.Append(l2[i]);
                            sb.Append(")");
                        }
                    }
                    fr.DefaultView.RowFilter = sb.ToString();
                    if (fr.DefaultView.Count > 0)
                    {
                        strFilterFrei = " AND NOT (";
                        for (int i = 0; i < fr.DefaultView.Count; i++)
                        {
                            if (i > 0) strFilterFrei += " OR ";
                            // Each matching free-date entry is handled twice: rows with that
                            // first-slot address are deleted from the copy, and the address is
                            // also excluded in strFilterFrei.
                            dt.DefaultView.RowFilter = "S01Nr1 = " + fr.DefaultView[i]["Nr"] + " AND S01Nr2 = " + fr.DefaultView[i]["Nr1"];
                            strFilterFrei += "(S01Nr1 = " + fr.DefaultView[i]["Nr"] + " AND S01Nr2 = " + fr.DefaultView[i]["Nr1"] + ")";
                            if (dt.DefaultView.Count > 0)
                            {
                                for (int iByFilter = dt.DefaultView.Count - 1; iByFilter >= 0; iByFilter--)
                                {
                                    dt.DefaultView[iByFilter].Delete();
                                }
                            }
                        }
                        strFilterFrei += ")";
                    }
                }
                #endregion

                #region KeineSpieleheute
                if (chkKeineSpieleSelberTag.Checked)
                {
                    // "Same day" means the whole calendar day of _SpielBis, from 00:00:00 to
                    // 23:59:59.
                    DateTime von = new DateTime(_SpielBis.Year, _SpielBis.Month, _SpielBis.Day, 0, 0, 0);
                    DateTime bis = new DateTime(_SpielBis.Year, _SpielBis.Month, _SpielBis.Day, 23, 59, 59);
                    DataTable dtSpiele = myMDB.getAsDataTable("SELECT SBGespann FROM Spiele WHERE Spielvon <= " + SqlDatum(bis) + " AND Spielvon >= " + SqlDatum(von));
                    for (int iByFrei = 0; iByFrei < dtSpiele.DefaultView.Count; iByFrei++)
                    {
                        dt.DefaultView.RowFilter = "Nr = " + dtSpiele.Rows[iByFrei][0];
                        if (dt.DefaultView.Count > 0)
                        {
                            // Only the first row with that team number is removed for each game
                            // found.
                            dt.DefaultView[0].Delete();
                        }
                    }
                }
                #endregion

                // The free-dates exclusion is appended to the saved filter. Its leading " AND
                // " is dropped when the saved filter is empty.
                dt.DefaultView.RowFilter = (oldFilter == "" && strFilterFrei != "") ? strFilterFrei.Substring(5) : oldFilter + strFilterFrei;

                // These columns are dropped from the copy before it is bound to the grid.
                if (dt.Columns.Contains("^")) dt.Columns.Remove("^");
                if (dt.Columns.Contains("Bild")) dt.Columns.Remove("Bild");
                gcGrid1.DataSource = dt;
            }
        }

        /// <summary>
        /// This builds an Access date literal in #month/day/year time# form. The time part is taken
        /// from the culture's ToString after its first space. Example: month 3, day 7 becomes
        /// "#3/7/&lt;year&gt; 14:30:00#". If that fails, the literal null is returned.
        /// </summary>
        private string SqlDatum(DateTime AltesDatum)
        {
            try
            {
                DateTime d = AltesDatum;
                string t = "00:00:00";
                int Ende = AltesDatum.ToString().IndexOf(" ");
                if (Ende > 0)
                {
                    t = AltesDatum.ToString().Substring(Ende).Trim();
                }
                return "#" + d.Month + "/" + d.Day + "/" + d.Year + " " + t + "#";
            }
            catch
            {
                return "null";
            }
        }


        private void chkFreitermine_CheckedChanged(object sender, EventArgs e)
        {
            FilterGespanne();
        }

        private void chkKeineSpieleSelberTag_CheckedChanged(object sender, EventArgs e)
        {
            FilterGespanne();
        }

        private void chkVerfuegbarkeitWochentag_CheckedChanged(object sender, EventArgs e)
        {
            FilterGespanne();
        }

        private void chkUnvertraeglichkeitenLigen_CheckedChanged(object sender, EventArgs e)
        {
            FilterGespanne();
        }

        private void chkNichtDieSelbeMannschaft_CheckedChanged(object sender, EventArgs e)
        {
            FilterGespanne();
        }

        private void chkUnvertraeglichkeitVereine_CheckedChanged(object sender, EventArgs e)
        {
            FilterGespanne();
        }

        private void chkUnvertraeglichkeitMannschaften_CheckedChanged(object sender, EventArgs e)
        {
            FilterGespanne();
        }

        private void txtTage_TextChanged(object sender, EventArgs e)
        {
            FilterGespanne();
        }

        private void chkRekursiv_CheckedChanged(object sender, EventArgs e)
        {
            FilterGespanne();
        }

        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void textBox2_Validating(object sender, CancelEventArgs e)
        {
            
        }

        /// <summary>
        /// Debounce for the name box: each 500 ms tick compares the text with the last seen value.
        /// The filter only runs once the text has stayed the same for a full tick, and then the
        /// timer stops.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            // GespannSuchText is only used by this timer; timer1_Tick keeps its own value.
            if (textBox2.Text != GespannSuchText)
            {
                GespannSuchText = textBox2.Text;
            }
            else
            {
                ctlinit();
                timer2.Stop();
            }
        }

        /// <summary>
        /// Same debounce as timer2_Tick, but for the number box.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (textBox1.Text != NummerSuchText)
            {
                NummerSuchText = textBox1.Text;
            }
            else
            {
                ctlinit();
                timer1.Stop();
            }
        }

        private void frmGespannWaehlen_FormClosing(object sender, FormClosingEventArgs e)
        {
            gcGrid1.SpeicherEinstellungen();
        }

    }

}
