/*
 * Form that sends a report file, the variables table and the data table to ListLabelEngine, either
 * to print (run) or to design (edit). The public fields must be set before either call, and each
 * call uses a new engine.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace GardeLio.Win.ListLabel
{
    /// <summary>
    /// Druckt einen Bericht (BaseReportName) mit den Variablen llVars (Variable, Wert) und den
    /// Zeilen llDataTable über die ListLabel-Engine; als Dialog wählt man Drucken oder Bearbeiten.
    /// </summary>
    public class somListLabel : Form
    {
        public DataTable llDataTable = null;
        public DataTable llVars = null;
        public string BaseReportName = "";
        public string ReportOrdner = Application.StartupPath;
        private string sLizenz = "";

        private Label lblBericht;
        private Button btnDrucken;
        private Button btnBearbeiten;
        private Button btnAbbrechen;

        public somListLabel(string sLizenz)
        {
            this.sLizenz = sLizenz;
            InitializeComponent();
        }

        private string ReportDatei
        {
            // Backslashes in ReportOrdner become the platform separator; the report file is
            // ReportOrdner/BaseReportName.
            get { return Path.Combine(ReportOrdner.Replace('\\', Path.DirectorySeparatorChar), BaseReportName); }
        }

        /// <summary>
        /// Bericht drucken; liefert die geschriebene Datei
        /// </summary>
        public string run()
        {
            return new ListLabelEngine().Print(ReportDatei, llVars, llDataTable);
        }

        /// <summary>
        /// Layout des Berichts bearbeiten
        /// </summary>
        public string edit()
        {
            return new ListLabelEngine().Design(ReportDatei, llVars, llDataTable);
        }

        private void somListLabel_Load(object sender, EventArgs e)
        {
            // Set on Load rather than in the constructor, because the caller assigns
            // BaseReportName after constructing the form.
            lblBericht.Text = "Bericht: " + BaseReportName;
        }

        private void btnDrucken_Click(object sender, EventArgs e)
        {
            run();
            // OK closes a modal dialog after printing. Bearbeiten leaves the dialog open, so the
            // edited layout can be printed next.
            DialogResult = DialogResult.OK;
        }

        private void btnBearbeiten_Click(object sender, EventArgs e)
        {
            edit();
        }

        private void InitializeComponent()
        {
            this.lblBericht = new System.Windows.Forms.Label();
            this.btnDrucken = new System.Windows.Forms.Button();
            this.btnBearbeiten = new System.Windows.Forms.Button();
            this.btnAbbrechen = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // lblBericht
            //
            this.lblBericht.Location = new System.Drawing.Point(12, 12);
            this.lblBericht.Name = "lblBericht";
            this.lblBericht.Size = new System.Drawing.Size(330, 23);
            //
            // btnDrucken
            //
            this.btnDrucken.Location = new System.Drawing.Point(12, 45);
            this.btnDrucken.Name = "btnDrucken";
            this.btnDrucken.Size = new System.Drawing.Size(100, 25);
            this.btnDrucken.Text = "Drucken";
            this.btnDrucken.Click += new System.EventHandler(this.btnDrucken_Click);
            //
            // btnBearbeiten
            //
            this.btnBearbeiten.Location = new System.Drawing.Point(127, 45);
            this.btnBearbeiten.Name = "btnBearbeiten";
            this.btnBearbeiten.Size = new System.Drawing.Size(100, 25);
            this.btnBearbeiten.Text = "Bearbeiten";
            this.btnBearbeiten.Click += new System.EventHandler(this.btnBearbeiten_Click);
            //
            // btnAbbrechen
            //
            this.btnAbbrechen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAbbrechen.Location = new System.Drawing.Point(242, 45);
            this.btnAbbrechen.Name = "btnAbbrechen";
            this.btnAbbrechen.Size = new System.Drawing.Size(100, 25);
            this.btnAbbrechen.Text = "Abbrechen";
            //
            // somListLabel
            //
            this.CancelButton = this.btnAbbrechen;
            this.ClientSize = new System.Drawing.Size(354, 82);
            this.Controls.Add(this.lblBericht);
            this.Controls.Add(this.btnDrucken);
            this.Controls.Add(this.btnBearbeiten);
            this.Controls.Add(this.btnAbbrechen);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "somListLabel";
            this.Text = "Drucken";
            this.Load += new System.EventHandler(this.somListLabel_Load);
            this.ResumeLayout(false);
        }
    }
}
