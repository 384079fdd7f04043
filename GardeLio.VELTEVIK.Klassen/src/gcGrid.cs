/*
 * User control wrapping a read-only DataGridView that saves the user's column order, widths and
 * visibility to an XML file at SettingsPfad and restores them. SpeicherEinstellungen writes one
 * row per grid column. LadeEinstellungen reads that file back, reorders the bound table's columns
 * and rebinds, then applies widths and visibility. After the first successful LadeEinstellungen,
 * binding a new table or getting a new binding context reapplies the layout, because the grid then
 * recreates its columns with defaults.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace GardeLio.VELTEVIK.Klassen
{
    /// <summary>
    /// Tabelle für DataTables: GridView zeigt DataSource (die DataTable selbst, nicht eine Kopie),
    /// und die Spaltenanordnung (Reihenfolge, Breite, Sichtbarkeit) wird in SettingsPfad gehalten.
    /// </summary>
    public class gcGrid : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private DataGridView dataGridView1;
        private DataTable _DataSource = null;
        private string _SettingsPfad = "";
        /// <summary>
        /// Set by the first LadeEinstellungen that finds the file; until then, rebinding leaves the
        /// columns as generated.
        /// </summary>
        private bool bEinstellungenGeladen = false;

        public gcGrid()
        {
            InitializeComponent();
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
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToOrderColumns = true;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.Size = new System.Drawing.Size(400, 300);
            this.dataGridView1.TabIndex = 0;
            // 
            // gcGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGridView1);
            this.Name = "gcGrid";
            this.Size = new System.Drawing.Size(400, 300);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }

        public DataTable DataSource
        {
            get { return _DataSource; }
            set
            {
                _DataSource = value;
                dataGridView1.DataSource = value;
                // Eine einmal geladene Spaltenanordnung gilt auch für später gebundene Tabellen.
                if (bEinstellungenGeladen) LadeEinstellungen();
            }
        }

        protected override void OnBindingContextChanged(EventArgs e)
        {
            base.OnBindingContextChanged(e);
            // Beim Anzeigen bindet das Raster neu und legt die Spalten neu an.
            if (bEinstellungenGeladen) LadeEinstellungen();
        }

        public DataGridView GridView
        {
            get { return dataGridView1; }
        }

        public string SettingsPfad
        {
            get { return _SettingsPfad; }
            set { _SettingsPfad = value; }
        }

        /// <summary>
        /// Stellt die gespeicherte Spaltenanordnung wieder her; Spalten, die es nicht mehr gibt,
        /// werden übergangen.
        /// </summary>
        public void LadeEinstellungen()
        {
            // Without a path or an existing file nothing changes, and the flag stays false.
            if (_SettingsPfad == "" || !File.Exists(_SettingsPfad)) return;
            bEinstellungenGeladen = true;
            DataTable dtSpalten = new DataTable("Spalten");
            dtSpalten.ReadXml(_SettingsPfad);
            // Position is an int column from the stored schema, so rows sort numerically, 2 before
            // 10.
            dtSpalten.DefaultView.Sort = "Position";
            // Die Reihenfolge kommt über die Spaltenfolge der Tabelle und neues Binden zustande:
            // DisplayIndex einzeln zu setzen ordnet unter Mono gleiche Werte beliebig an.
            if (_DataSource != null)
            {
                for (int i = 0; i < dtSpalten.DefaultView.Count; i++)
                {
                    string sSpalte = dtSpalten.DefaultView[i]["Spalte"].ToString();
                    // SetOrdinal reorders the bound table's own columns. A stored position past
                    // the end is clamped, so position 7 in a five-column table becomes 4.
                    if (_DataSource.Columns.Contains(sSpalte)) _DataSource.Columns[sSpalte].SetOrdinal(Math.Min(Convert.ToInt32(dtSpalten.DefaultView[i]["Position"]), _DataSource.Columns.Count - 1));
                }
                // Rebinding through the grid rather than the DataSource property makes the grid
                // regenerate its columns in the new order without calling LadeEinstellungen again.
                dataGridView1.DataSource = null;
                dataGridView1.DataSource = _DataSource;
            }
            for (int i = 0; i < dtSpalten.DefaultView.Count; i++)
            {
                // Columns are found by name, so widths still match after reordering; names not in
                // the grid are skipped.
                DataGridViewColumn col = dataGridView1.Columns[dtSpalten.DefaultView[i]["Spalte"].ToString()];
                if (col == null) continue;
                col.Width = Convert.ToInt32(dtSpalten.DefaultView[i]["Breite"]);
                col.Visible = Convert.ToBoolean(dtSpalten.DefaultView[i]["Sichtbar"]);
            }
        }

        public void SpeicherEinstellungen()
        {
            if (_SettingsPfad == "") return;
            DataTable dtSpalten = new DataTable("Spalten");
            dtSpalten.Columns.Add("Spalte");
            dtSpalten.Columns.Add("Position", typeof(int));
            dtSpalten.Columns.Add("Breite", typeof(int));
            dtSpalten.Columns.Add("Sichtbar", typeof(bool));
            foreach (DataGridViewColumn col in dataGridView1.Columns)
            {
                // DisplayIndex reflects columns the user has dragged, since the grid allows column
                // reordering.
                dtSpalten.Rows.Add(col.Name, col.DisplayIndex, col.Width, col.Visible);
            }
            string sOrdner = Path.GetDirectoryName(Path.GetFullPath(_SettingsPfad));
            if (!Directory.Exists(sOrdner)) Directory.CreateDirectory(sOrdner);
            // The schema is written so that ReadXml can rebuild the typed Position, Breite and
            // Sichtbar columns.
            dtSpalten.WriteXml(_SettingsPfad, XmlWriteMode.WriteSchema);
        }
    }
}
