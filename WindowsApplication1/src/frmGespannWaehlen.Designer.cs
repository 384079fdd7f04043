namespace WindowsApplication1
{
    partial class frmGespannWaehlen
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGespannWaehlen));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboBox4 = new System.Windows.Forms.ComboBox();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.chkBeachteFreitermine = new System.Windows.Forms.CheckBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.gcGrid1 = new GardeLio.VELTEVIK.Klassen.gcGrid();
            this.dataGridView2 = new System.Windows.Forms.DataGridView();
            this.gcDayView1 = new gcDayView();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.chkRekursiv = new System.Windows.Forms.CheckBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.chkUnvertraeglichkeitMannschaften = new System.Windows.Forms.CheckBox();
            this.chkUnvertraeglichkeitVereine = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtTage = new System.Windows.Forms.TextBox();
            this.chkNichtDieSelbeMannschaft = new System.Windows.Forms.CheckBox();
            this.chkUnvertraeglichkeitenLigen = new System.Windows.Forms.CheckBox();
            this.chkVerfuegbarkeitWochentag = new System.Windows.Forms.CheckBox();
            this.chkKeineSpieleSelberTag = new System.Windows.Forms.CheckBox();
            this.chkFreitermine = new System.Windows.Forms.CheckBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripComboBox1 = new System.Windows.Forms.ToolStripComboBox();
            this.druckenToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.comboBox4);
            this.groupBox1.Controls.Add(this.checkBox4);
            this.groupBox1.Controls.Add(this.comboBox3);
            this.groupBox1.Controls.Add(this.comboBox2);
            this.groupBox1.Controls.Add(this.comboBox1);
            this.groupBox1.Controls.Add(this.checkBox3);
            this.groupBox1.Controls.Add(this.checkBox2);
            this.groupBox1.Controls.Add(this.textBox2);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.chkBeachteFreitermine);
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1028, 113);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "suchen nach...";
            // 
            // comboBox4
            // 
            this.comboBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox4.FormattingEnabled = true;
            this.comboBox4.Location = new System.Drawing.Point(789, 57);
            this.comboBox4.Name = "comboBox4";
            this.comboBox4.Size = new System.Drawing.Size(225, 21);
            this.comboBox4.TabIndex = 11;
            this.comboBox4.SelectedIndexChanged += new System.EventHandler(this.comboBox4_SelectedIndexChanged);
            // 
            // checkBox4
            // 
            this.checkBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBox4.AutoSize = true;
            this.checkBox4.Location = new System.Drawing.Point(711, 29);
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
            this.comboBox3.Location = new System.Drawing.Point(789, 26);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new System.Drawing.Size(225, 21);
            this.comboBox3.TabIndex = 9;
            this.comboBox3.SelectedIndexChanged += new System.EventHandler(this.comboBox3_SelectedIndexChanged);
            // 
            // comboBox2
            // 
            this.comboBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new System.Drawing.Point(240, 80);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(465, 21);
            this.comboBox2.TabIndex = 8;
            this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            // 
            // comboBox1
            // 
            this.comboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(240, 53);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(465, 21);
            this.comboBox1.TabIndex = 7;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // checkBox3
            // 
            this.checkBox3.AutoSize = true;
            this.checkBox3.Location = new System.Drawing.Point(192, 80);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.checkBox3.Size = new System.Drawing.Size(42, 17);
            this.checkBox3.TabIndex = 6;
            this.checkBox3.Text = "Art:";
            this.checkBox3.UseVisualStyleBackColor = true;
            this.checkBox3.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new System.Drawing.Point(177, 57);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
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
            this.textBox2.Size = new System.Drawing.Size(465, 20);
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
            this.chkBeachteFreitermine.Location = new System.Drawing.Point(12, 80);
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
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.button2);
            this.groupBox2.Controls.Add(this.button1);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox2.Location = new System.Drawing.Point(0, 495);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(1028, 70);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(713, 19);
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
            this.button1.Location = new System.Drawing.Point(867, 19);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(148, 32);
            this.button1.TabIndex = 0;
            this.button1.Text = "Übernehmen";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(0, 207);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.gcGrid1);
            this.splitContainer1.Panel1.Controls.Add(this.dataGridView2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.gcDayView1);
            this.splitContainer1.Size = new System.Drawing.Size(1028, 288);
            this.splitContainer1.SplitterDistance = 751;
            this.splitContainer1.TabIndex = 3;
            // 
            // gcGrid1
            // 
            this.gcGrid1.DataSource = null;
            this.gcGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcGrid1.Location = new System.Drawing.Point(0, 0);
            this.gcGrid1.Name = "gcGrid1";
            this.gcGrid1.SettingsPfad = "sets/gespanne_grid.set";
            this.gcGrid1.Size = new System.Drawing.Size(751, 288);
            this.gcGrid1.TabIndex = 4;
            // 
            // dataGridView2
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView2.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView2.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView2.Location = new System.Drawing.Point(560, 6);
            this.dataGridView2.Name = "dataGridView2";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView2.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView2.Size = new System.Drawing.Size(45, 301);
            this.dataGridView2.TabIndex = 3;
            // 
            // gcDayView1
            // 
            this.gcDayView1.dayToShow = new System.DateTime(2009, 11, 27, 0, 0, 0, 0);
            this.gcDayView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcDayView1.Location = new System.Drawing.Point(0, 0);
            this.gcDayView1.Name = "gcDayView1";
            this.gcDayView1.Size = new System.Drawing.Size(273, 288);
            this.gcDayView1.TabIndex = 0;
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
            this.groupBox3.Location = new System.Drawing.Point(0, 113);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(1028, 94);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Regeln beachten:";
            this.groupBox3.Visible = false;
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
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.AutoScroll = true;
            this.toolStripContainer1.ContentPanel.Controls.Add(this.splitContainer1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.groupBox3);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.groupBox2);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.groupBox1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(1028, 565);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(1028, 590);
            this.toolStripContainer1.TabIndex = 12;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripComboBox1,
            this.druckenToolStripButton,
            this.toolStripButton1,
            this.toolStripSeparator1});
            this.toolStrip1.Location = new System.Drawing.Point(3, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(266, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // toolStripComboBox1
            // 
            this.toolStripComboBox1.Name = "toolStripComboBox1";
            this.toolStripComboBox1.Size = new System.Drawing.Size(200, 25);
            this.toolStripComboBox1.Click += new System.EventHandler(this.toolStripComboBox1_Click);
            // 
            // druckenToolStripButton
            // 
            this.druckenToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.druckenToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("druckenToolStripButton.Image")));
            this.druckenToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.druckenToolStripButton.Name = "druckenToolStripButton";
            this.druckenToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.druckenToolStripButton.Text = "&Drucken";
            this.druckenToolStripButton.Click += new System.EventHandler(this.druckenToolStripButton_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton1.Text = "&Druckeigenschaften";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // frmGespannWaehlen
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button2;
            this.ClientSize = new System.Drawing.Size(1028, 590);
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "frmGespannWaehlen";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Gespanne wählen";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmGespannWaehlen_FormClosing);
            this.Load += new System.EventHandler(this.frmGespannWaehlen_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkBeachteFreitermine;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.ComboBox comboBox3;
        private System.Windows.Forms.CheckBox checkBox4;
        private System.Windows.Forms.ComboBox comboBox4;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private gcDayView gcDayView1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox chkFreitermine;
        private System.Windows.Forms.CheckBox chkNichtDieSelbeMannschaft;
        private System.Windows.Forms.CheckBox chkUnvertraeglichkeitenLigen;
        private System.Windows.Forms.CheckBox chkVerfuegbarkeitWochentag;
        private System.Windows.Forms.CheckBox chkKeineSpieleSelberTag;
        private System.Windows.Forms.CheckBox chkUnvertraeglichkeitVereine;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtTage;
        private System.Windows.Forms.CheckBox chkUnvertraeglichkeitMannschaften;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.CheckBox chkRekursiv;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.DataGridView dataGridView2;
        private GardeLio.VELTEVIK.Klassen.gcGrid gcGrid1;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton druckenToolStripButton;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBox1;
    }
}
