using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;

namespace WindowsApplication1
{
    /// <summary>
    /// "Beobachterergebnisse (Matrix)": eine Zeile je Beobachtergespann der Liste, eine Spalte je
    /// Schiedsrichtergespann, das es neutral beobachtet hat, mit dem Schnitt seiner Punkte. Die
    /// Tabelle geht an den Bericht BOW_BeobachterMatrix, danach schließt das Formular.
    /// </summary>
    public partial class frmBeobachterErgebnisseMatrix : Form
    {
        private frmBeobachter myfrmBeobachter = null;
        private DataTable dtGespanne = null;
        private DataTable dtAnzeige = null;
        public bool bEdit = false;

        public frmBeobachterErgebnisseMatrix(frmBeobachter frm, DataTable dt, bool Edit)
        {
            InitializeComponent();
            myfrmBeobachter = frm;
            dtGespanne = dt;
            bEdit = Edit;
        }

        private void frmBeobachterErgebnisseMatrix_Load(object sender, EventArgs e)
        {
            if (dtAnzeige == null)
            {
                SQLiteConnection conn = new SQLiteConnection("Data Source=" + Application.StartupPath + "/data/gcbow.db");
                SQLiteDataAdapter da = new SQLiteDataAdapter("SELECT * FROM tBeobachtungen WHERE OhneWertung <> 'True'", conn);
                DataTable dtBeobachtungen = new DataTable("Beobachtungen");
                da.Fill(dtBeobachtungen);

                // Nur Spiele in den Ligen der Rechte mit Art 12 (und der gewählten Ligen).
                string sRechte = "";
                string sLigen = "";
                List<SQLiteParameter> lParameter = new List<SQLiteParameter>();
                myfrmBeobachter.dtRechte.DefaultView.RowFilter = "Art = 12";
                for (int i = 0; i < myfrmBeobachter.dtRechte.DefaultView.Count; i++)
                {
                    if (i > 0) sRechte += " OR";
                    sRechte += " Liga LIKE @Recht" + i;
                    lParameter.Add(new SQLiteParameter("@Recht" + i, myfrmBeobachter.dtRechte.DefaultView[i]["Recht"].ToString().Replace("?", "") + "%"));
                }
                myfrmBeobachter.dtRechte.DefaultView.RowFilter = "";
                for (int i = 0; i < Properties.Settings.Default.ListeLigen.Rows.Count; i++)
                {
                    if (i > 0) sLigen += " OR";
                    sLigen += " Liga LIKE @Liga" + i;
                    lParameter.Add(new SQLiteParameter("@Liga" + i, Properties.Settings.Default.ListeLigen.Rows[i]["Liga"].ToString().Substring(0, 36) + "___"));
                }
                if (sLigen != "") sLigen = " AND (" + sLigen + ")";

                da = new SQLiteDataAdapter("SELECT Liga, Spielvon, SchiriNr, NeutralerBeobachterNr, IDHeim, IDGast, IDZeit, IDNeutral FROM tSpieleBeobachtungen WHERE Spielvon < datetime('now') AND (" + sRechte + ")" + sLigen + " ORDER BY Spielvon", conn);
                da.SelectCommand.Parameters.AddRange(lParameter.ToArray());
                DataTable dtSpiele = new DataTable("Spiele");
                da.Fill(dtSpiele);

                dtAnzeige = new DataTable("BeobachterMatrix");
                dtAnzeige.Columns.Add("Gespann");
                dtAnzeige.Columns.Add("GespannNr");
                if (dtGespanne.DefaultView.Sort == "") dtGespanne.DefaultView.Sort = "G DESC";
                // Eine Spalte je beobachtetem Schiedsrichtergespann, der Wert ist der Schnitt der
                // neutralen Beobachtungen, die das Beobachtergespann bei diesem Gespann abgegeben hat;
                // am Ende der Schnitt aller seiner Beobachtungen.
                for (int g = 0; g < dtGespanne.DefaultView.Count; g++)
                {
                    DataRow drZeile = dtAnzeige.NewRow();
                    drZeile["Gespann"] = dtGespanne.DefaultView[g]["Name"].ToString();
                    drZeile["GespannNr"] = dtGespanne.DefaultView[g]["NR"].ToString();
                    dtSpiele.DefaultView.RowFilter = "NeutralerBeobachterNr = " + dtGespanne.DefaultView[g]["NR"].ToString();
                    Dictionary<string, double> dSummen = new Dictionary<string, double>();
                    Dictionary<string, int> iAnzahlen = new Dictionary<string, int>();
                    for (int s = 0; s < dtSpiele.DefaultView.Count; s++)
                    {
                        double dPunkte = getPunkte(dtBeobachtungen, dtSpiele.DefaultView[s]["IDNeutral"].ToString());
                        if (dPunkte <= 0) continue;
                        string sSchiri = dtSpiele.DefaultView[s]["SchiriNr"].ToString();
                        if (!dSummen.ContainsKey(sSchiri))
                        {
                            dSummen[sSchiri] = 0;
                            iAnzahlen[sSchiri] = 0;
                        }
                        dSummen[sSchiri] += dPunkte;
                        iAnzahlen[sSchiri]++;
                    }
                    double dSumme = 0;
                    int iAnzahl = 0;
                    foreach (string sSchiri in dSummen.Keys)
                    {
                        if (!dtAnzeige.Columns.Contains(sSchiri)) dtAnzeige.Columns.Add(sSchiri);
                        drZeile[sSchiri] = (dSummen[sSchiri] / iAnzahlen[sSchiri]).ToString("0.00");
                        dSumme += dSummen[sSchiri];
                        iAnzahl += iAnzahlen[sSchiri];
                    }
                    if (!dtAnzeige.Columns.Contains("Schnitt")) dtAnzeige.Columns.Add("Schnitt");
                    if (iAnzahl > 0) drZeile["Schnitt"] = (dSumme / iAnzahl).ToString("0.00");
                    dtAnzeige.Rows.Add(drZeile);
                }
                // Der Schnitt steht als letzte Spalte hinter allen Gespannen.
                dtAnzeige.Columns["Schnitt"].SetOrdinal(dtAnzeige.Columns.Count - 1);
            }
            dataGridView1.DataSource = dtAnzeige;

            GardeLio.Win.ListLabel.somListLabel myLL = new GardeLio.Win.ListLabel.somListLabel("00000");
            myLL.llDataTable = dtAnzeige;
            DataTable dtVars = new DataTable("VELTEVIK");
            dtVars.Columns.Add("Variable");
            dtVars.Columns.Add("Wert");
            dtVars.Rows.Add("erstelltAm", "erstellt mit VELTEVIK-Beobachterwesen am " + DateTime.Now.ToShortDateString());
            myLL.llVars = dtVars;
            myLL.BaseReportName = "BOW_BeobachterMatrix";
            if (bEdit) myLL.edit();
            else myLL.run();
            this.Close();
        }

        private static double getPunkte(DataTable dtBeobachtungen, string sID)
        {
            double dPunkte = 0;
            if (sID == "") return 0;
            DataRow[] dr = dtBeobachtungen.Select("ID = " + sID);
            if (dr.Length > 0) double.TryParse(dr[0]["GesamtPunktzahl"].ToString(), out dPunkte);
            return dPunkte;
        }
    }
}
