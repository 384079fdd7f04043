using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;

namespace WindowsApplication1
{
    /// <summary>
    /// Was die Berichte frmDetailBeobachterAuswertung, frmSchiedsrichterErgebnisseMatrix und
    /// frmBeobachterErgebnisseMatrix gemeinsam haben: Ligafilter nach Rechten (auch für
    /// frmAuswertungNachBeobachterDetail), Kriterien, Druck.
    /// </summary>
    public static class cBeobachtungsBericht
    {
        /// <summary>
        /// Bedingung auf tSpieleBeobachtungen.Liga aus den Rechten der Art 12, jedes als Präfix
        /// (ohne '?'); sLigen ist " AND (...)" aus den Ligen der Auswertung (die ersten 36 Zeichen
        /// und drei beliebige) oder leer. Die Werte kommen in lParameter.
        /// </summary>
        public static string LigaFilter(frmBeobachter myfrmBeobachter, List<SQLiteParameter> lParameter, out string sLigen)
        {
            string sRechte = "";
            sLigen = "";
            myfrmBeobachter.dtRechte.DefaultView.RowFilter = "Art = 12";
            for (int i = 0; i < myfrmBeobachter.dtRechte.DefaultView.Count; i++)
            {
                if (i > 0)
                    sRechte += " OR";
                sRechte += " tSpieleBeobachtungen.Liga LIKE @Recht" + i;
                lParameter.Add(new SQLiteParameter("@Recht" + i, myfrmBeobachter.dtRechte.DefaultView[i]["Recht"].ToString().Replace("?", "") + "%"));
            }
            myfrmBeobachter.dtRechte.DefaultView.RowFilter = "";

            for (int i = 0; i < Properties.Settings.Default.ListeLigen.Rows.Count; i++)
            {
                if (i > 0)
                    sLigen += " OR";
                sLigen += " tSpieleBeobachtungen.Liga LIKE @Liga" + i;
                lParameter.Add(new SQLiteParameter("@Liga" + i, Properties.Settings.Default.ListeLigen.Rows[i]["Liga"].ToString().Substring(0, 36) + "___"));
            }
            if (sLigen != "")
                sLigen = " AND (" + sLigen + ")";
            return sRechte;
        }

        /// <summary>
        /// Schreibt die Kriterien A1..C als Durchschnitt der aktuellen Sicht von dtBenotung in zeile.
        /// </summary>
        public static void setzeKriterien(DataRow zeile, DataTable dtBenotung)
        {
            zeile["A1"] = berechneDetailSchnitt("A.Spielgedanke / Vorteil", dtBenotung);
            zeile["A2"] = berechneDetailSchnitt("A.Stürmerfoul", dtBenotung);
            zeile["A3"] = berechneDetailSchnitt("A.Progress./Strafmaß", dtBenotung);
            zeile["A4"] = berechneDetailSchnitt("A.Spielen des Balles", dtBenotung);
            zeile["A5"] = berechneDetailSchnitt("A.Betreten Torraum", dtBenotung);
            zeile["A6"] = berechneDetailSchnitt("A.Siebenmeter", dtBenotung);
            zeile["A7"] = berechneDetailSchnitt("A.Passives Spiel", dtBenotung);
            zeile["A8"] = berechneDetailSchnitt("A.andere Regeln", dtBenotung);
            zeile["B1"] = berechneDetailSchnitt("B.Persönlichkeit", dtBenotung);
            zeile["B2"] = berechneDetailSchnitt("B.Zusammenarbeit", dtBenotung);
            zeile["B3"] = berechneDetailSchnitt("B.Einflussnahme", dtBenotung);
            zeile["C"] = berechneDetailSchnitt("C.Gesamteindruck", dtBenotung);
        }

        /// <summary>
        /// Durchschnitt der lesbaren Punkte der Zeilen in der aktuellen Sicht von dtBenotung, deren
        /// Was gleich sText ist; leer, wenn keine passt.
        /// </summary>
        private static object berechneDetailSchnitt(string sText, DataTable dtBenotung)
        {
            double dPunkte = 0;
            int iAnzahl = 0;
            for (int p = 0; p < dtBenotung.DefaultView.Count; p++)
            {
                double d = 0;
                if (dtBenotung.DefaultView[p]["Was"].ToString() == sText && double.TryParse(dtBenotung.DefaultView[p]["Punkte"].ToString(), out d))
                {
                    dPunkte += d;
                    iAnzahl++;
                }
            }
            if (iAnzahl == 0)
                return DBNull.Value;
            return dPunkte / iAnzahl;
        }

        /// <summary>
        /// Übergibt dtAnzeige dem Berichtsmodul als Bericht sReport: bearbeiten oder drucken.
        /// </summary>
        public static void Drucken(DataTable dtAnzeige, string sReport, bool bEdit)
        {
            if (System.IO.File.Exists(Application.StartupPath + "\\ListLabel9.dll"))
                System.IO.File.Delete(Application.StartupPath + "\\ListLabel9.dll");

            GardeLio.Win.ListLabel.somListLabel ll = new GardeLio.Win.ListLabel.somListLabel("00000");
            ll.llDataTable = dtAnzeige;

            DataTable llVars = new DataTable("VELTEVIK");
            llVars.Columns.Add("Variable");
            llVars.Columns.Add("Wert");
            llVars.Rows.Add("erstelltAm", "erstellt mit VELTEVIK-Beobachterwesen am " + DateTime.Now.ToShortDateString());
            ll.llVars = llVars;

            ll.BaseReportName = sReport;

            if (bEdit)
                ll.edit();
            else
                ll.run();
        }
    }
}
