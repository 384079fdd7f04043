namespace WindowsApplication1 

{

    partial class frmMaengelliste

    {

        /// <summary>

        /// Required designer variable.

        /// </summary>

        private System.ComponentModel.IContainer components = null;



        /// <summary>

        /// Clean up any resources being used.

        /// </summary>

        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>

        protected override void Dispose(bool disposing)

        {

            if (disposing && (components != null))

            {

                components.Dispose();

            }

            base.Dispose(disposing);

        }



        #region Windows Form Designer generated code



        /// <summary>

        /// Required method for Designer support - do not modify

        /// the contents of this method with the code editor.

        /// </summary>

        private void InitializeComponent()

        {

            this.dataGridView1 = new System.Windows.Forms.DataGridView();

            this.radioButton2 = new System.Windows.Forms.RadioButton();

            this.radioButton1 = new System.Windows.Forms.RadioButton();

            this.label3 = new System.Windows.Forms.Label();

            this.checkBox3 = new System.Windows.Forms.CheckBox();

            this.checkBox2 = new System.Windows.Forms.CheckBox();

            this.checkBox1 = new System.Windows.Forms.CheckBox();

            this.label1 = new System.Windows.Forms.Label();

            this.button2 = new System.Windows.Forms.Button();

            this.button1 = new System.Windows.Forms.Button();

            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();

            this.SuspendLayout();

            // 

            // dataGridView1

            // 

            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;

            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Bottom;

            this.dataGridView1.Location = new System.Drawing.Point(0, 267);

            this.dataGridView1.Name = "dataGridView1";

            this.dataGridView1.Size = new System.Drawing.Size(551, 181);

            this.dataGridView1.TabIndex = 0;

            // 

            // radioButton2

            // 

            this.radioButton2.AutoSize = true;

            this.radioButton2.Location = new System.Drawing.Point(59, 183);

            this.radioButton2.Name = "radioButton2";

            this.radioButton2.Size = new System.Drawing.Size(45, 17);

            this.radioButton2.TabIndex = 18;

            this.radioButton2.Text = "nein";

            this.radioButton2.UseVisualStyleBackColor = true;

            // 

            // radioButton1

            // 

            this.radioButton1.AutoSize = true;

            this.radioButton1.Checked = true;

            this.radioButton1.Location = new System.Drawing.Point(59, 160);

            this.radioButton1.Name = "radioButton1";

            this.radioButton1.Size = new System.Drawing.Size(33, 17);

            this.radioButton1.TabIndex = 17;

            this.radioButton1.TabStop = true;

            this.radioButton1.Text = "ja";

            this.radioButton1.UseVisualStyleBackColor = true;

            // 

            // label3

            // 

            this.label3.AutoSize = true;

            this.label3.Location = new System.Drawing.Point(40, 139);

            this.label3.Name = "label3";

            this.label3.Size = new System.Drawing.Size(140, 13);

            this.label3.TabIndex = 16;

            this.label3.Text = "Gespanne einzeln drucken?";

            // 

            // checkBox3

            // 

            this.checkBox3.AutoSize = true;

            this.checkBox3.Checked = true;

            this.checkBox3.CheckState = System.Windows.Forms.CheckState.Checked;

            this.checkBox3.Location = new System.Drawing.Point(59, 101);

            this.checkBox3.Name = "checkBox3";

            this.checkBox3.Size = new System.Drawing.Size(124, 17);

            this.checkBox3.TabIndex = 15;

            this.checkBox3.Text = "Neutrale Beobachter";

            this.checkBox3.UseVisualStyleBackColor = true;

            // 

            // checkBox2

            // 

            this.checkBox2.AutoSize = true;

            this.checkBox2.Checked = true;

            this.checkBox2.CheckState = System.Windows.Forms.CheckState.Checked;

            this.checkBox2.Location = new System.Drawing.Point(59, 78);

            this.checkBox2.Name = "checkBox2";

            this.checkBox2.Size = new System.Drawing.Size(79, 17);

            this.checkBox2.TabIndex = 14;

            this.checkBox2.Text = "Zeitnehmer";

            this.checkBox2.UseVisualStyleBackColor = true;

            // 

            // checkBox1

            // 

            this.checkBox1.AutoSize = true;

            this.checkBox1.Checked = true;

            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;

            this.checkBox1.Location = new System.Drawing.Point(59, 55);

            this.checkBox1.Name = "checkBox1";

            this.checkBox1.Size = new System.Drawing.Size(62, 17);

            this.checkBox1.TabIndex = 13;

            this.checkBox1.Text = "Vereine";

            this.checkBox1.UseVisualStyleBackColor = true;

            // 

            // label1

            // 

            this.label1.AutoSize = true;

            this.label1.Location = new System.Drawing.Point(40, 28);

            this.label1.Name = "label1";

            this.label1.Size = new System.Drawing.Size(225, 13);

            this.label1.TabIndex = 12;

            this.label1.Text = "Welche Daten sollen in den Bogen einfliesen?";

            // 

            // button2

            // 

            this.button2.Location = new System.Drawing.Point(12, 228);

            this.button2.Name = "button2";

            this.button2.Size = new System.Drawing.Size(149, 33);

            this.button2.TabIndex = 11;

            this.button2.Text = "Abbruch";

            this.button2.UseVisualStyleBackColor = true;

            this.button2.Click += new System.EventHandler(this.button2_Click);

            // 

            // button1

            // 

            this.button1.Location = new System.Drawing.Point(390, 228);

            this.button1.Name = "button1";

            this.button1.Size = new System.Drawing.Size(149, 33);

            this.button1.TabIndex = 10;

            this.button1.Text = "Start";

            this.button1.UseVisualStyleBackColor = true;

            this.button1.Click += new System.EventHandler(this.button1_Click_1);

            // 

            // frmMaengelliste

            // 

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            this.ClientSize = new System.Drawing.Size(551, 448);

            this.Controls.Add(this.radioButton2);

            this.Controls.Add(this.radioButton1);

            this.Controls.Add(this.label3);

            this.Controls.Add(this.checkBox3);

            this.Controls.Add(this.checkBox2);

            this.Controls.Add(this.checkBox1);

            this.Controls.Add(this.label1);

            this.Controls.Add(this.button2);

            this.Controls.Add(this.button1);

            this.Controls.Add(this.dataGridView1);

            this.Name = "frmMaengelliste";

            this.Text = "Wizard Mängelliste";

            this.Load += new System.EventHandler(this.frmMaengelliste_Load);

            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();

            this.ResumeLayout(false);

            this.PerformLayout();



        }



        #endregion







        private System.Windows.Forms.DataGridView dataGridView1;

        private System.Windows.Forms.RadioButton radioButton2;

        private System.Windows.Forms.RadioButton radioButton1;

        private System.Windows.Forms.Label label3;

        private System.Windows.Forms.CheckBox checkBox3;

        private System.Windows.Forms.CheckBox checkBox2;

        private System.Windows.Forms.CheckBox checkBox1;

        private System.Windows.Forms.Label label1;

        private System.Windows.Forms.Button button2;

        private System.Windows.Forms.Button button1;



    }

}
