/*
 * Shows the text of a game report in a rich text box, switches it between a framed and an unframed
 * layout, and prints or previews it. Init must supply the report before the form is shown, because
 * Shown fills the box from it and also sets iRueckZeilen. Printing runs through printDocument1:
 * each PrintPage call continues from the shared line index iZeileImText, and EndPrint resets that
 * index and bIsBericht so the next print or preview starts again at the top. When the label lines
 * are reached, signature images stored as byte arrays in the report are drawn at fixed millimetre
 * positions.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace GardeLio.Spielbericht.Win
{
	/// <summary>
	/// Summary description for BerichtsVorschau.
	/// </summary>
	public class BerichtsVorschau : System.Windows.Forms.Form
	{
		#region Datendeklaration
        GardeLio.VELTEVIK.Klassen.somSettings mySettings=new GardeLio.VELTEVIK.Klassen.somSettings();
		GardeLio.VELTEVIK.Klassen.veltevikLanguageTools myLang=new GardeLio.VELTEVIK.Klassen.veltevikLanguageTools();
        GardeLio.Spielbericht.Tools.Spiel myBericht;

		/// <summary>
		/// The font used for printed lines; its height on the page graphics sets the line spacing.
		/// </summary>
		private System.Drawing.Font fnt=new System.Drawing.Font("Courier New",8);

        string sSportart="";
		/// <summary>
		/// Index of the next text-box line to print; it persists across PrintPage calls so each
		/// page picks up where the previous one ended.
		/// </summary>
		int iZeileImText;
		/// <summary>
		/// Filled by reference by getSpielBerichtText and later used to move the course-section
		/// signatures down.
		/// </summary>
		int iRueckZeilen;
        
		/// <summary>
		/// Set once the signature block at the report label has been drawn in the current print
		/// run, so that block is drawn only once per run.
		/// </summary>
		bool bIsBericht;
		#endregion
		#region Windows Form-Designer Variablen
		private System.Windows.Forms.Button BerichtOhneRahmenButton;
		private System.Windows.Forms.Button SchliessenButton;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.PrintDialog printDialog1;
		private System.Windows.Forms.Button btn_drucken;
		private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
		private System.Drawing.Printing.PrintDocument printDocument1;
		private System.Windows.Forms.Button btn_vorschau;
		private System.Windows.Forms.RichTextBox SpielBerichtTextBox;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

		public BerichtsVorschau()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}
        /// <summary>
        /// Must be called before the form is shown, since the Shown handler reads myBericht.
        /// </summary>
        public string Init(GardeLio.Spielbericht.Tools.Spiel Bericht,string Sportart)
        {
            sSportart = Sportart;
            string strTemp = "";
            myBericht=Bericht;
            return strTemp;
        }
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Vom Windows Form Designer generierter Code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BerichtsVorschau));
			this.BerichtOhneRahmenButton = new System.Windows.Forms.Button();
			this.SchliessenButton = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btn_vorschau = new System.Windows.Forms.Button();
			this.btn_drucken = new System.Windows.Forms.Button();
			this.printDialog1 = new System.Windows.Forms.PrintDialog();
			this.printDocument1 = new System.Drawing.Printing.PrintDocument();
			this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
			this.SpielBerichtTextBox = new System.Windows.Forms.RichTextBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// BerichtOhneRahmenButton
			// 
			this.BerichtOhneRahmenButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.BerichtOhneRahmenButton.Location = new System.Drawing.Point(7, 14);
			this.BerichtOhneRahmenButton.Name = "BerichtOhneRahmenButton";
			this.BerichtOhneRahmenButton.Size = new System.Drawing.Size(152, 60);
			this.BerichtOhneRahmenButton.TabIndex = 3;
			this.BerichtOhneRahmenButton.Text = "Bericht ohne Rahmen zeigen";
			this.BerichtOhneRahmenButton.Click += new System.EventHandler(this.BerichtOhneRahmenButton_Click);
			// 
			// SchliessenButton
			// 
			this.SchliessenButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.SchliessenButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.SchliessenButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.SchliessenButton.Location = new System.Drawing.Point(716, 14);
			this.SchliessenButton.Name = "SchliessenButton";
			this.SchliessenButton.Size = new System.Drawing.Size(152, 60);
			this.SchliessenButton.TabIndex = 1;
			this.SchliessenButton.Text = "schließen";
			this.SchliessenButton.Click += new System.EventHandler(this.SchliessenButton_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.btn_vorschau);
			this.groupBox1.Controls.Add(this.btn_drucken);
			this.groupBox1.Controls.Add(this.SchliessenButton);
			this.groupBox1.Controls.Add(this.BerichtOhneRahmenButton);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupBox1.Location = new System.Drawing.Point(0, 344);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(880, 86);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			// 
			// btn_vorschau
			// 
			this.btn_vorschau.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btn_vorschau.Location = new System.Drawing.Point(323, 14);
			this.btn_vorschau.Name = "btn_vorschau";
			this.btn_vorschau.Size = new System.Drawing.Size(152, 60);
			this.btn_vorschau.TabIndex = 7;
			this.btn_vorschau.Text = "Druckvorschau";
			this.btn_vorschau.Click += new System.EventHandler(this.btn_vorschau_Click);
			// 
			// btn_drucken
			// 
			this.btn_drucken.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btn_drucken.Location = new System.Drawing.Point(165, 14);
			this.btn_drucken.Name = "btn_drucken";
			this.btn_drucken.Size = new System.Drawing.Size(152, 60);
			this.btn_drucken.TabIndex = 6;
			this.btn_drucken.Text = "Drucken";
			this.btn_drucken.Click += new System.EventHandler(this.btn_drucken_Click);
			// 
			// printDialog1
			// 
			this.printDialog1.Document = this.printDocument1;
			// 
			// printDocument1
			// 
			this.printDocument1.EndPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument1_EndPrint);
			this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
			// 
			// printPreviewDialog1
			// 
			this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
			this.printPreviewDialog1.Document = this.printDocument1;
			this.printPreviewDialog1.Enabled = true;
			this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
			this.printPreviewDialog1.Name = "printPreviewDialog1";
			this.printPreviewDialog1.Visible = false;
			this.printPreviewDialog1.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.printPreviewDialog1_FormClosing);
			// 
			// SpielBerichtTextBox
			// 
			this.SpielBerichtTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.SpielBerichtTextBox.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.SpielBerichtTextBox.Location = new System.Drawing.Point(0, 0);
			this.SpielBerichtTextBox.Name = "SpielBerichtTextBox";
			this.SpielBerichtTextBox.Size = new System.Drawing.Size(880, 344);
			this.SpielBerichtTextBox.TabIndex = 35;
			this.SpielBerichtTextBox.Text = "";
			// 
			// BerichtsVorschau
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(880, 430);
			this.Controls.Add(this.SpielBerichtTextBox);
			this.Controls.Add(this.groupBox1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "BerichtsVorschau";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "VELTEVIK-Spielbericht - Bericht zeigen";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.BerichtsVorschau_Load);
			this.Shown += new System.EventHandler(this.BerichtsVorschau_Shown);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		private void BerichtsVorschau_Load(object sender, System.EventArgs e)
		{                
// Load runs before Shown, so the language captions are in place before the toggle button's caption
// is compared against them.
ladeSprache();
		}

		private void SchliessenButton_Click(object sender, System.EventArgs e)
		{
			SchliessenButton.BackColor=Color.Yellow;
			SchliessenButton.Refresh();
			Close();
		}

		private void BerichtOhneRahmenButton_Click(object sender, System.EventArgs e)
		{
			BerichtOhneRahmenButton.BackColor=Color.Yellow;
			BerichtOhneRahmenButton.Refresh();
			// The layout is chosen by comparing the button caption with the language entry. On the
			// first click the caption is "without frame", so the text is built with false and the
			// caption flips to "with frame"; the next click reverses this.
			if (BerichtOhneRahmenButton.Text == myLang.getEintrag("BerichtOhneRahmenButton"))
			{
				SpielBerichtTextBox.Text = myBericht.getSpielBerichtText(false,ref iRueckZeilen)+"\r\n\r\n";
				BerichtOhneRahmenButton.Text=myLang.getEintrag("BerichtMitRahmenButton");
			}
			else
			{
                SpielBerichtTextBox.Text = myBericht.getSpielBerichtText(true,ref iRueckZeilen) + "\r\n\r\n";
				BerichtOhneRahmenButton.Text = myLang.getEintrag("BerichtOhneRahmenButton");
			}
			BerichtOhneRahmenButton.BackColor=SchliessenButton.BackColor;
			BerichtOhneRahmenButton.Refresh();
		}

		
		private void TextKopierenButton_Click(object sender, System.EventArgs e)
		{
           }

		private void TextExportButton_Click(object sender, System.EventArgs e)
		{
		}



		private void btn_drucken_Click(object sender, System.EventArgs e)
		{
			// The index is reset so the print starts at the first line, and it is reset again
			// after the dialog returns.
			iZeileImText = 0;
            if (printDialog1.ShowDialog() == DialogResult.OK)
			{
				iZeileImText = 0;
				printDocument1.Print();
			}

		}

		
		private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			// Caps the number of lines per page; the label branches below set iLineCounter to 88
			// to end the page early.
			float fLineInMM = 88;

			float fTop = 0;
			int iLineCounter = 0;
			float x = 1, y = 5;
			string strLine = "";

			// From here on, all coordinates and image sizes are in millimetres: x = 1 and y = 5
			// are the margins.
			e.Graphics.PageUnit = System.Drawing.GraphicsUnit.Millimeter;
			float fSchrift = printDocument1.PrintController.IsPreview ? 1F : 72F / 96F;
            
			//While we are still on the page...
			while(iLineCounter < fLineInMM)
			{                    //Check if we are at the end of the textbox by comparing the
				//index of the character we are about to print to the length
				//of the textbox
				if(iZeileImText == SpielBerichtTextBox.Lines.Length) break;

				//Fetch the line
				strLine = SpielBerichtTextBox.Lines[iZeileImText].ToString();
                
				// Matches when the line contains the report label (Replace changes it), the line
				// is not first on its page, and the block was not drawn yet. The line is not
				// consumed, so the next page starts with it at iLineCounter 0 and prints it as
				// text.
				if (strLine.Replace(myLang.getEintrag("BerichtLabel"),"")!=strLine && iLineCounter != 0 && !bIsBericht)
				{
					bIsBericht=true;
					Image i;
					try
					{
						// Drawn at one eighth of its pixel size in mm. Friendly or women's league
						// reports put it lower (115 instead of 109). Any exception, such as
						// missing data, leaves this signature out.
						i= Image.FromStream( new MemoryStream(myBericht.myUnterschriftHeim,0,myBericht.myUnterschriftHeim.Length) );
                        if (!myBericht.myIsFreundschaftsSpiel2 && !myBericht.myIsFrauenLiga)
                        {
                            e.Graphics.DrawImage(i, 90, 109, i.Width / 8, i.Height / 8);
                        }
                        else
                        {
                            e.Graphics.DrawImage(i, 90, 115, i.Width / 8, i.Height / 8);
                        }
					}
					catch {}
					try
					{
						i= Image.FromStream( new MemoryStream(myBericht.myUnterschriftGast,0,myBericht.myUnterschriftGast.Length) );
						if (!myBericht.myIsFreundschaftsSpiel2 && !myBericht.myIsFrauenLiga)
						{
							e.Graphics.DrawImage(i,90, 188, i.Width/8, i.Height/8);
						}
						else
						{
							e.Graphics.DrawImage(i,90, 202, i.Width/8, i.Height/8);
						}
					}
					catch {}
					// Ends this page; the remaining lines follow on the next page.
					iLineCounter=88;
				}
					//Lines vom Verlauf
				else if (strLine.Replace(myLang.getEintrag("VerlaufLabel"),"")!=strLine && iLineCounter != 0)
				{
					float fLineDY=3.2F;
					// Moves the signatures down by the extra return lines. For example,
					// iRueckZeilen = 3 gives (3 − 1) × 3.2 = 6.4 mm, and iRueckZeilen = 1 gives 0.
					float fYANpassung = (iRueckZeilen-1) * fLineDY;

					Image img;
					try
					{
						img=  Image.FromStream( new MemoryStream(myBericht.myUnterschriftMVHeim,0,myBericht.myUnterschriftMVHeim.Length) );
						e.Graphics.DrawImage(img,5, 104+fYANpassung, (float)(img.Width/8), (float)(img.Height/8));
					}catch{}
					try
					{
						img= Image.FromStream( new MemoryStream(myBericht.myUnterschriftMVGast,0,myBericht.myUnterschriftMVGast.Length) );
						e.Graphics.DrawImage(img,95, 104+fYANpassung, (float)(img.Width/8), (float)(img.Height/8));
					}catch{}
					try
					{
						img= Image.FromStream( new MemoryStream(myBericht.myUnterschriftSchiri1,0,myBericht.myUnterschriftSchiri1.Length) );
						e.Graphics.DrawImage(img,5, 86+fYANpassung, (float)(img.Width/8), (float)(img.Height/8));
					}catch{}
					try
					{
						img= Image.FromStream( new MemoryStream(myBericht.myUnterschriftSchiri2,0,myBericht.myUnterschriftSchiri2.Length) );
						e.Graphics.DrawImage(img,95, 86+fYANpassung, (float)(img.Width/8), (float)(img.Height/8));
					}catch{}
					try
					{
						img= Image.FromStream( new MemoryStream(myBericht.myUnterschriftDelegierter,0,myBericht.myUnterschriftDelegierter.Length) );
						e.Graphics.DrawImage(img,5, 72+fYANpassung, (float)(img.Width/8), (float)(img.Height/8));
					}catch{}
					iLineCounter=88;
				}
				else
				{
					// The line's top is the margin plus the number of lines already printed on
					// this page, times the font height in page millimetres.
					fTop = y + iLineCounter * fnt.GetHeight(e.Graphics);
					// Mono's libgdiplus ignores PageUnit for strings: it places and sizes them in device
					// units as on a 96-dpi screen, and the printer page (not the preview) counts in points
					// (1/72 inch). So there the line is drawn in 1/96 inch, scaled onto the page.
					if (Type.GetType("Mono.Runtime") == null)
						e.Graphics.DrawString(strLine, fnt, System.Drawing.Brushes.Black, x, fTop, new StringFormat());
					else
					{
						e.Graphics.ScaleTransform(fSchrift, fSchrift);
						e.Graphics.DrawString(strLine, fnt, System.Drawing.Brushes.Black, x * 96 / 25.4F, fTop * 96 / 25.4F, new StringFormat());
						e.Graphics.ResetTransform();
					}
					// Both counters advance only for lines actually printed as text.
					iLineCounter++;
					iZeileImText++;
				}
			}
			//This will cause the PrintPageEventHandler method to be
			//called again until HasMorePages is set to false
			if(iZeileImText < SpielBerichtTextBox.Lines.Length)
				e.HasMorePages = true;
			
		}
		
		
		
		private void btn_druckvorschau_Click(object sender, System.EventArgs e)
		{
			iZeileImText = 0;
			printDialog1.ShowDialog();
			iZeileImText = 0;
			printDocument1.Print();

		}

		private void btn_vorschau_Click(object sender, System.EventArgs e)
		{
			// The preview renders every page through PrintPage, starting from the line reset here.
			iZeileImText=0;
			printPreviewDialog1.ShowDialog();
	
		}

		private void ladeSprache()
		// Sprache aus Sprachdatei laden
		{
			myLang.loadSprachdatei(Application.StartupPath+"\\lang\\spielbericht\\Deutsch.lang");
			this.Text = myLang.getEintrag("titelStartForm")+" - "+myLang.getEintrag("titelBerichtZeigen");
			BerichtOhneRahmenButton.Text = myLang.getEintrag("BerichtOhneRahmenButton");
			btn_drucken.Text = myLang.getEintrag("DruckenButton");
			btn_vorschau.Text = myLang.getEintrag("DruckVorschauButton");
			SchliessenButton.Text = myLang.getEintrag("SchliessenButton");
		}

		private void printPreviewDialog1_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
		
		}

		/// <summary>
		/// Runs after every print or preview, so the next run starts at the first line and may draw
		/// the report signatures again.
		/// </summary>
		private void printDocument1_EndPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			iZeileImText=0;
			bIsBericht=false;
		}

		private void BerichtsVorschau_Shown(object sender, System.EventArgs e)
		{
			// Opens with the framed layout, which matches the initial "without frame" button
			// caption, and sets iRueckZeilen for printing.
			string strText = myBericht.getSpielBerichtText(true, ref iRueckZeilen)+" \r\n\r\n";

			try
			{
				SpielBerichtTextBox.AppendText(strText);
			}
			catch
			{
				// If appending fails, only a message is shown and the box may stay empty.
				MessageBox.Show("Fehler im VELTEVIK-Spielbericht: Starten Sie den Spielbericht bitte erneut.");
			}
		}
	}
}
