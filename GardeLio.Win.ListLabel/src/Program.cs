/*
 * Prints a report without showing a dialog. It loads variables and data rows from two XML files in
 * the user's documents folder and passes them to somListLabel.run; any error while reading or
 * printing is shown in a message box.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace GardeLio.Win.ListLabel
{
    /// <summary>
    /// Druckprogramm des Spielberichts: liest llVars.xml und llDataTable.xml aus dem Ordner
    /// Personal und druckt den Bericht aus dem Berichtsordner (Argument, z.B. "esb\").
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            string sOrdner = args.Length > 0 ? args[0] : "esb\\";
            // The trailing separator is trimmed so that GetFileName yields the folder name: "esb\"
            // gives report folder StartupPath/esb and report name esb.
            sOrdner = sOrdner.Replace('\\', Path.DirectorySeparatorChar).TrimEnd(Path.DirectorySeparatorChar);
            string sPersonal = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            try
            {
                DataTable dtVars = new DataTable();
                dtVars.ReadXml(Path.Combine(sPersonal, "llVars.xml"));
                DataTable dtDaten = new DataTable();
                dtDaten.ReadXml(Path.Combine(sPersonal, "llDataTable.xml"));

                somListLabel ll = new somListLabel("00000");
                ll.ReportOrdner = Path.Combine(Application.StartupPath, sOrdner);
                ll.BaseReportName = Path.GetFileName(sOrdner);
                ll.llVars = dtVars;
                ll.llDataTable = dtDaten;
                // The dialog form is never shown here; run prints directly.
                ll.run();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Der Bericht konnte nicht gedruckt werden: " + ex.Message, "Drucken");
            }
        }
    }
}
