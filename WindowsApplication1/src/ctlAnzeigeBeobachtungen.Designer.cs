namespace WindowsApplication1
{
    partial class ctlAnzeigeBeobachtungen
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlAnzeigeBeobachtungen));
            this.label1 = new System.Windows.Forms.Label();
            this.NeutralJa = new System.Windows.Forms.PictureBox();
            this.NeutralNein = new System.Windows.Forms.PictureBox();
            this.ZeitnehmerJa = new System.Windows.Forms.PictureBox();
            this.ZeitnehmerNein = new System.Windows.Forms.PictureBox();
            this.GastNein = new System.Windows.Forms.PictureBox();
            this.GastJa = new System.Windows.Forms.PictureBox();
            this.HeimNein = new System.Windows.Forms.PictureBox();
            this.HeimJa = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblSchiri = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.lblHeim = new System.Windows.Forms.Label();
            this.lblGast = new System.Windows.Forms.Label();
            this.lblSchnitt = new System.Windows.Forms.Label();
            this.lblZeit = new System.Windows.Forms.Label();
            this.lblNeutral = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.NeutralJa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NeutralNein)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZeitnehmerJa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZeitnehmerNein)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GastNein)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GastJa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeimNein)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeimJa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(3, 2);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Heim - Gast";
            // 
            // NeutralJa
            // 
            this.NeutralJa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.NeutralJa.Cursor = System.Windows.Forms.Cursors.Hand;
            this.NeutralJa.Image = ((System.Drawing.Image)(resources.GetObject("NeutralJa.Image")));
            this.NeutralJa.Location = new System.Drawing.Point(817, 3);
            this.NeutralJa.Name = "NeutralJa";
            this.NeutralJa.Size = new System.Drawing.Size(45, 46);
            this.NeutralJa.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.NeutralJa.TabIndex = 1;
            this.NeutralJa.TabStop = false;
            this.NeutralJa.Visible = false;
            this.NeutralJa.DoubleClick += new System.EventHandler(this.pictureBoxAnsehen_Click);
            // 
            // NeutralNein
            // 
            this.NeutralNein.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.NeutralNein.Cursor = System.Windows.Forms.Cursors.Hand;
            this.NeutralNein.Image = ((System.Drawing.Image)(resources.GetObject("NeutralNein.Image")));
            this.NeutralNein.Location = new System.Drawing.Point(817, 3);
            this.NeutralNein.Name = "NeutralNein";
            this.NeutralNein.Size = new System.Drawing.Size(45, 46);
            this.NeutralNein.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.NeutralNein.TabIndex = 2;
            this.NeutralNein.TabStop = false;
            this.NeutralNein.DoubleClick += new System.EventHandler(this.pictureBoxNeu_DoubleClick);
            // 
            // ZeitnehmerJa
            // 
            this.ZeitnehmerJa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ZeitnehmerJa.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ZeitnehmerJa.Image = ((System.Drawing.Image)(resources.GetObject("ZeitnehmerJa.Image")));
            this.ZeitnehmerJa.Location = new System.Drawing.Point(766, 3);
            this.ZeitnehmerJa.Name = "ZeitnehmerJa";
            this.ZeitnehmerJa.Size = new System.Drawing.Size(45, 46);
            this.ZeitnehmerJa.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ZeitnehmerJa.TabIndex = 3;
            this.ZeitnehmerJa.TabStop = false;
            this.ZeitnehmerJa.Visible = false;
            this.ZeitnehmerJa.DoubleClick += new System.EventHandler(this.pictureBoxAnsehen_Click);
            // 
            // ZeitnehmerNein
            // 
            this.ZeitnehmerNein.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ZeitnehmerNein.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ZeitnehmerNein.Image = ((System.Drawing.Image)(resources.GetObject("ZeitnehmerNein.Image")));
            this.ZeitnehmerNein.Location = new System.Drawing.Point(766, 3);
            this.ZeitnehmerNein.Name = "ZeitnehmerNein";
            this.ZeitnehmerNein.Size = new System.Drawing.Size(45, 46);
            this.ZeitnehmerNein.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ZeitnehmerNein.TabIndex = 4;
            this.ZeitnehmerNein.TabStop = false;
            this.ZeitnehmerNein.DoubleClick += new System.EventHandler(this.pictureBoxNeu_DoubleClick);
            // 
            // GastNein
            // 
            this.GastNein.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.GastNein.Cursor = System.Windows.Forms.Cursors.Hand;
            this.GastNein.Image = ((System.Drawing.Image)(resources.GetObject("GastNein.Image")));
            this.GastNein.Location = new System.Drawing.Point(664, 3);
            this.GastNein.Name = "GastNein";
            this.GastNein.Size = new System.Drawing.Size(45, 46);
            this.GastNein.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.GastNein.TabIndex = 5;
            this.GastNein.TabStop = false;
            this.GastNein.DoubleClick += new System.EventHandler(this.pictureBoxNeu_DoubleClick);
            // 
            // GastJa
            // 
            this.GastJa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.GastJa.Cursor = System.Windows.Forms.Cursors.Hand;
            this.GastJa.Image = ((System.Drawing.Image)(resources.GetObject("GastJa.Image")));
            this.GastJa.Location = new System.Drawing.Point(664, 3);
            this.GastJa.Name = "GastJa";
            this.GastJa.Size = new System.Drawing.Size(45, 46);
            this.GastJa.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.GastJa.TabIndex = 6;
            this.GastJa.TabStop = false;
            this.GastJa.Visible = false;
            this.GastJa.DoubleClick += new System.EventHandler(this.pictureBoxAnsehen_Click);
            // 
            // HeimNein
            // 
            this.HeimNein.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.HeimNein.Cursor = System.Windows.Forms.Cursors.Hand;
            this.HeimNein.Image = ((System.Drawing.Image)(resources.GetObject("HeimNein.Image")));
            this.HeimNein.Location = new System.Drawing.Point(613, 3);
            this.HeimNein.Name = "HeimNein";
            this.HeimNein.Size = new System.Drawing.Size(45, 46);
            this.HeimNein.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.HeimNein.TabIndex = 7;
            this.HeimNein.TabStop = false;
            this.HeimNein.DoubleClick += new System.EventHandler(this.pictureBoxNeu_DoubleClick);
            // 
            // HeimJa
            // 
            this.HeimJa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.HeimJa.Cursor = System.Windows.Forms.Cursors.Hand;
            this.HeimJa.Image = ((System.Drawing.Image)(resources.GetObject("HeimJa.Image")));
            this.HeimJa.Location = new System.Drawing.Point(613, 3);
            this.HeimJa.Name = "HeimJa";
            this.HeimJa.Size = new System.Drawing.Size(45, 46);
            this.HeimJa.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.HeimJa.TabIndex = 8;
            this.HeimJa.TabStop = false;
            this.HeimJa.Visible = false;
            this.HeimJa.DoubleClick += new System.EventHandler(this.pictureBoxAnsehen_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(562, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(45, 46);
            this.pictureBox1.TabIndex = 9;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.DoubleClick += new System.EventHandler(this.pictureBox1_DoubleClick);
            // 
            // lblSchiri
            // 
            this.lblSchiri.AutoSize = true;
            this.lblSchiri.BackColor = System.Drawing.Color.Transparent;
            this.lblSchiri.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSchiri.Location = new System.Drawing.Point(400, 3);
            this.lblSchiri.Name = "lblSchiri";
            this.lblSchiri.Size = new System.Drawing.Size(74, 16);
            this.lblSchiri.TabIndex = 10;
            this.lblSchiri.Text = "Gespann:";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(715, 3);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(45, 46);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 11;
            this.pictureBox2.TabStop = false;
            // 
            // lblHeim
            // 
            this.lblHeim.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblHeim.BackColor = System.Drawing.Color.White;
            this.lblHeim.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblHeim.Location = new System.Drawing.Point(615, 15);
            this.lblHeim.Name = "lblHeim";
            this.lblHeim.Size = new System.Drawing.Size(40, 23);
            this.lblHeim.TabIndex = 12;
            this.lblHeim.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHeim.Visible = false;
            this.lblHeim.DoubleClick += new System.EventHandler(this.pictureBoxAnsehen_Click);
            // 
            // lblGast
            // 
            this.lblGast.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblGast.BackColor = System.Drawing.Color.White;
            this.lblGast.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblGast.Location = new System.Drawing.Point(666, 15);
            this.lblGast.Name = "lblGast";
            this.lblGast.Size = new System.Drawing.Size(40, 23);
            this.lblGast.TabIndex = 13;
            this.lblGast.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblGast.Visible = false;
            this.lblGast.DoubleClick += new System.EventHandler(this.pictureBoxAnsehen_Click);
            // 
            // lblSchnitt
            // 
            this.lblSchnitt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSchnitt.BackColor = System.Drawing.Color.White;
            this.lblSchnitt.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSchnitt.Location = new System.Drawing.Point(718, 15);
            this.lblSchnitt.Name = "lblSchnitt";
            this.lblSchnitt.Size = new System.Drawing.Size(40, 23);
            this.lblSchnitt.TabIndex = 14;
            this.lblSchnitt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblSchnitt.Visible = false;
            this.lblSchnitt.DoubleClick += new System.EventHandler(this.pictureBoxAnsehen_Click);
            // 
            // lblZeit
            // 
            this.lblZeit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblZeit.BackColor = System.Drawing.Color.White;
            this.lblZeit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblZeit.Location = new System.Drawing.Point(769, 15);
            this.lblZeit.Name = "lblZeit";
            this.lblZeit.Size = new System.Drawing.Size(40, 23);
            this.lblZeit.TabIndex = 15;
            this.lblZeit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblZeit.Visible = false;
            this.lblZeit.DoubleClick += new System.EventHandler(this.pictureBoxAnsehen_Click);
            // 
            // lblNeutral
            // 
            this.lblNeutral.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNeutral.BackColor = System.Drawing.Color.White;
            this.lblNeutral.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblNeutral.Location = new System.Drawing.Point(820, 15);
            this.lblNeutral.Name = "lblNeutral";
            this.lblNeutral.Size = new System.Drawing.Size(40, 23);
            this.lblNeutral.TabIndex = 16;
            this.lblNeutral.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNeutral.Visible = false;
            this.lblNeutral.DoubleClick += new System.EventHandler(this.pictureBoxAnsehen_Click);
            // 
            // ctlAnzeigeBeobachtungen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.lblNeutral);
            this.Controls.Add(this.lblZeit);
            this.Controls.Add(this.lblSchnitt);
            this.Controls.Add(this.lblGast);
            this.Controls.Add(this.lblHeim);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.lblSchiri);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.GastJa);
            this.Controls.Add(this.ZeitnehmerJa);
            this.Controls.Add(this.NeutralJa);
            this.Controls.Add(this.GastNein);
            this.Controls.Add(this.ZeitnehmerNein);
            this.Controls.Add(this.NeutralNein);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.HeimJa);
            this.Controls.Add(this.HeimNein);
            this.Name = "ctlAnzeigeBeobachtungen";
            this.Size = new System.Drawing.Size(866, 52);
            this.Load += new System.EventHandler(this.ctlAnzeigeBeobachtungen_Load);
            ((System.ComponentModel.ISupportInitialize)(this.NeutralJa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NeutralNein)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZeitnehmerJa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZeitnehmerNein)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GastNein)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GastJa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeimNein)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeimJa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox NeutralJa;
        private System.Windows.Forms.PictureBox NeutralNein;
        private System.Windows.Forms.PictureBox ZeitnehmerJa;
        private System.Windows.Forms.PictureBox ZeitnehmerNein;
        private System.Windows.Forms.PictureBox GastNein;
        private System.Windows.Forms.PictureBox GastJa;
        private System.Windows.Forms.PictureBox HeimNein;
        private System.Windows.Forms.PictureBox HeimJa;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblSchiri;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label lblHeim;
        private System.Windows.Forms.Label lblGast;
        private System.Windows.Forms.Label lblSchnitt;
        private System.Windows.Forms.Label lblZeit;
        private System.Windows.Forms.Label lblNeutral;
    }
}
