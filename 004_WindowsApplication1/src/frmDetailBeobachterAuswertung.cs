using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;

namespace WindowsApplication1
{
    /// <summary>
    /// "Beobachter pro Gespann": für jedes Gespann der Liste seine vergangenen Spiele und zu jedem
    /// Spiel die Beobachtungen (Art, Beobachter, Punkte) und das neutrale Beobachtergespann. Die
    /// Tabelle geht an den Bericht BOW_GespannListeBeobachter, danach schließt das Formular.
    /// </summary>
    public partial class frmDetailBeobachterAuswertung : Form
    {
        private frmBeobachter myfrmBeobachter = null;
        private DataTable dtGespanne = null;
        private DataTable dtAnzeige = null;
        public bool bEdit = false;

        public frmDetailBeobachterAuswertung(frmBeobachter frm, DataTable dt, bool Edit)
        {
            InitializeComponent();
            myfrmBeobachter = frm;
            dtGespanne = dt;
            bEdit = Edit;
        }

        private void frmDetailBeobachterAuswertung_Load(object sender, EventArgs e)
        {
            if (dtAnzeige == null)
            {
                SQLiteConnection conn = new SQLiteConnection("Data Source=" + Application.StartupPath + "/data/gcbow.db");
                SQLiteDataAdapter da = new SQLiteDataAdapter("SELECT * FROM tBeobachtungen", conn);
                DataTable dtBeobachtungen = new DataTable("Beobachtungen");
                da.Fill(dtBeobachtungen);

                // Nur Spiele in den Ligen der Rechte mit Art 12 (und der gewählten Ligen), wie in
                // frmAuswertungNachBeobachterDetail.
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

                dtAnzeige = new DataTable("BeobachterProGespann");
                dtAnzeige.Columns.Add("Gespann");
                dtAnzeige.Columns.Add("GespannNr");
                dtAnzeige.Columns.Add("Spiel");
                dtAnzeige.Columns.Add("Datum");
                dtAnzeige.Columns.Add("BeobachterGespann");
                dtAnzeige.Columns.Add("Art");
                dtAnzeige.Columns.Add("Beobachter");
                dtAnzeige.Columns.Add("Punkte");

                if (dtGespanne.DefaultView.Sort == "") dtGespanne.DefaultView.Sort = "G DESC";
                string[] sIDSpalten = new string[] { "IDHeim", "IDGast", "IDZeit", "IDNeutral" };
                for (int g = 0; g < dtGespanne.DefaultView.Count; g++)
                {
                    dtSpiele.DefaultView.RowFilter = "SchiriNr = " + dtGespanne.DefaultView[g]["NR"].ToString();
                    for (int s = 0; s < dtSpiele.DefaultView.Count; s++)
                    {
                        foreach (string sIDSpalte in sIDSpalten)
                        {
                            if (dtSpiele.DefaultView[s][sIDSpalte].ToString() == "") continue;
                            DataRow[] drBeobachtung = dtBeobachtungen.Select("ID = " + dtSpiele.DefaultView[s][sIDSpalte].ToString());
                            if (drBeobachtung.Length == 0) continue;
                            dtAnzeige.Rows.Add(dtGespanne.DefaultView[g]["Name"].ToString(),
                                dtGespanne.DefaultView[g]["NR"].ToString(),
                                dtSpiele.DefaultView[s]["Liga"].ToString().Substring(36, 3),
                                Convert.ToDateTime(dtSpiele.DefaultView[s]["Spielvon"]).ToShortDateString(),
                                dtSpiele.DefaultView[s]["NeutralerBeobachterNr"].ToString(),
                                drBeobachtung[0]["BeobachterArt"].ToString(),
                                drBeobachtung[0]["NamedesBeobachters"].ToString(),
                                drBeobachtung[0]["GesamtPunktzahl"].ToString());
                        }
                    }
                }
            }
            dataGridView1.DataSource = dtAnzeige;

            GardeLio.Win.ListLabel.somListLabel myLL = new GardeLio.Win.ListLabel.somListLabel("00000");
            myLL.llDataTable = dtAnzeige;
            DataTable dtVars = new DataTable("VELTEVIK");
            dtVars.Columns.Add("Variable");
            dtVars.Columns.Add("Wert");
            dtVars.Rows.Add("erstelltAm", "erstellt mit VELTEVIK-Beobachterwesen am " + DateTime.Now.ToShortDateString());
            myLL.llVars = dtVars;
            myLL.BaseReportName = "BOW_GespannListeBeobachter";
            if (bEdit) myLL.edit();
            else myLL.run();
            this.Close();
        }
    }
}
