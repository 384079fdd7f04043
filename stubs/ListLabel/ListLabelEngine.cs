// Stand-in for the ListLabel reporting engine (native Windows, not served): no layout engine.
// It takes a report's name, its variables and its rows, writes the report as a plain text file
// named after the report (variables first, then the rows as a table) and shows that file.
// Design shows the report's layout the same way: the variables and the fields it can use.
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace GardeLio.Win.ListLabel
{
    public class ListLabelEngine
    {
        public string Print(string sReportDatei, DataTable dtVars, DataTable dtDaten)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Bericht: " + Path.GetFileName(sReportDatei));
            sb.AppendLine();
            if (dtVars != null)
            {
                foreach (DataRow row in dtVars.Rows)
                {
                    sb.AppendLine(row[0] + ": " + row[1]);
                }
            }
            sb.AppendLine();
            if (dtDaten != null)
            {
                string[] zeile = new string[dtDaten.Columns.Count];
                for (int i = 0; i < zeile.Length; i++)
                {
                    zeile[i] = dtDaten.Columns[i].ColumnName;
                }
                sb.AppendLine(string.Join("\t", zeile));
                foreach (DataRow row in dtDaten.Rows)
                {
                    for (int i = 0; i < zeile.Length; i++)
                    {
                        zeile[i] = Convert.ToString(row[i]);
                    }
                    sb.AppendLine(string.Join("\t", zeile));
                }
            }
            return Schreibe(sReportDatei + ".txt", sb.ToString());
        }

        public string Design(string sReportDatei, DataTable dtVars, DataTable dtDaten)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Layout: " + Path.GetFileName(sReportDatei));
            sb.AppendLine();
            sb.AppendLine("Variablen:");
            if (dtVars != null)
            {
                foreach (DataRow row in dtVars.Rows)
                {
                    sb.AppendLine("  " + row[0]);
                }
            }
            sb.AppendLine("Felder:");
            if (dtDaten != null)
            {
                foreach (DataColumn col in dtDaten.Columns)
                {
                    sb.AppendLine("  " + col.ColumnName);
                }
            }
            return Schreibe(sReportDatei + ".layout.txt", sb.ToString());
        }

        private string Schreibe(string sDatei, string sText)
        {
            string sOrdner = Path.GetDirectoryName(sDatei);
            if (sOrdner != "" && !Directory.Exists(sOrdner))
            {
                Directory.CreateDirectory(sOrdner);
            }
            File.WriteAllText(sDatei, sText, Encoding.UTF8);
            using (Form f = new Form())
            {
                TextBox txt = new TextBox();
                txt.Multiline = true;
                txt.ReadOnly = true;
                txt.ScrollBars = ScrollBars.Both;
                // unwrapped, with both scroll bars: wrapping the lines of a report makes
                // libgdiplus 6.1 (Mono's System.Drawing) write past a buffer while measuring text
                txt.WordWrap = false;
                txt.Dock = DockStyle.Fill;
                txt.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9);
                txt.Text = sText.Replace("\r\n", "\n").Replace("\n", "\r\n");
                f.Text = sDatei;
                f.ClientSize = new System.Drawing.Size(700, 500);
                f.Controls.Add(txt);
                f.ShowDialog();
            }
            return sDatei;
        }
    }
}
