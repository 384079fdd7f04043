/*
 * Builds a matrix for referee teams, one row per team in dtGespanne's view order. Each column
 * holds one past game, by date, with that game's weighted rating. After the game columns come
 * "count/average" values for HG, Z, N and the rating, and criteria averaged over the observations
 * that were counted. The weights for each team come from the "F HG", "F Z" and "F N" columns of
 * the team list. Load builds the table only on its first run, binds it, hands it to
 * cBeobachtungsBericht.Drucken and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;

namespace WindowsApplication1
{
    /// <summary>
    /// Bericht "Schiedsrichter Matrix": eine Zeile je Schiedsrichtergespann, eine Spalte je
    /// vergangenem Spiel ("Spiel 1", "Spiel 2", ... nach Datum) mit der gewichteten Wertung des
    /// Spiels, dazu die Durchschnitte HG, Z, N, Wertung und die Kriterien A1..C.
    /// </summary>
    public partial class frmSchiedsrichterErgebnisseMatrix : Form
    {
        /// <summary>
        /// Calling form, passed to cBeobachtungsBericht.LigaFilter.
        /// </summary>
        frmBeobachter myfrmBeobachter = null;

        /// <summary>
        /// Team list from the caller. Load may set the sort of its view and reads the weight
        /// columns from it.
        /// </summary>
        DataTable dtGespanne = null;

        public bool bEdit = false;

        /// <summary>
        /// Null until the first Load has built the report. Later Loads reuse it.
        /// </summary>
        DataTable dtAnzeige = null;

        /// <summary>
        /// dt ist die Liste der Schiedsrichtergespanne mit den Spalten NR, Name, Kader, G und den
        /// Gewichten "F HG", "F Z" und "F N".
        /// </summary>
        public frmSchiedsrichterErgebnisseMatrix(frmBeobachter frm, DataTable dt, bool Edit)
        {
            InitializeComponent();
            myfrmBeobachter = frm;
            dtGespanne = dt;
            bEdit = Edit;
        }

        private void frmSchiedsrichterErgebnisseMatrix_Load(object sender, EventArgs e)
        {
            // The queries and the table building run only once per instance.
            if (dtAnzeige == null)
            {
                SQLiteConnection conn = new SQLiteConnection();
                conn.ConnectionString = "Data Source=" + Application.StartupPath + "/data/gcbow.db";

                SQLiteDataAdapter da1 = new SQLiteDataAdapter("SELECT * FROM tSpieleBenotung", conn);
                DataTable dt1 = new DataTable("Details");
                // Loads all grading details. Each team's part is picked out later through a
                // RowFilter on InfoID.
                da1.Fill(dt1);

                List<SQLiteParameter> lParameter = new List<SQLiteParameter>();
                string sLigarechtVo1;
                // Returns the condition placed inside the WHERE parentheses and the fragment
                // sLigarechtVo1 appended after it, and fills lParameter.
                string sLigarechtVo = cBeobachtungsBericht.LigaFilter(myfrmBeobachter, lParameter, out sLigarechtVo1);

                // Vergangene Spiele mit den Punktzahlen ihrer Beobachtungen; Beobachtungen ohne
                // Wertung bleiben wie in der Gespannliste draußen.
                SQLiteDataAdapter da = new SQLiteDataAdapter("SELECT tSpieleBeobachtungen.Liga AS Liga, tSpieleBeobachtungen.Spielvon AS Spielvon, tSpieleBeobachtungen.SchiriNr AS Schiri, tBeobachtungenHeim.GesamtPunktzahl AS Heim, tBeobachtungenGast.GesamtPunktzahl AS Gast, tBeobachtungenZeit.GesamtPunktzahl AS Zeit, tBeobachtungenNeutral.GesamtPunktzahl AS Neutral, tBeobachtungenHeim.ID AS IDHeim, tBeobachtungenGast.ID AS IDGast, tBeobachtungenZeit.ID AS IDZeit, tBeobachtungenNeutral.ID AS IDNeutral FROM tSpieleBeobachtungen LEFT JOIN tBeobachtungen AS tBeobachtungenHeim ON (tSpieleBeobachtungen.IDHeim = tBeobachtungenHeim.ID AND tBeobachtungenHeim.OhneWertung <> 'True') LEFT JOIN tBeobachtungen AS tBeobachtungenGast ON (tSpieleBeobachtungen.IDGast = tBeobachtungenGast.ID AND tBeobachtungenGast.OhneWertung <> 'True') LEFT JOIN tBeobachtungen AS tBeobachtungenZeit ON (tSpieleBeobachtungen.IDZeit = tBeobachtungenZeit.ID AND tBeobachtungenZeit.OhneWertung <> 'True') LEFT JOIN tBeobachtungen AS tBeobachtungenNeutral ON (tSpieleBeobachtungen.IDNeutral = tBeobachtungenNeutral.ID AND tBeobachtungenNeutral.OhneWertung <> 'True') WHERE Spielvon < datetime('now') AND (" + sLigarechtVo + ")" + sLigarechtVo1 + " ORDER BY tSpieleBeobachtungen.SchiriNr, tSpieleBeobachtungen.Spielvon", conn);
                da.SelectCommand.Parameters.AddRange(lParameter.ToArray());
                DataTable dt2 = new DataTable("Spiele");
                da.Fill(dt2);

                // Only an unsorted view is changed, here to G in descending order.
                if (dtGespanne.DefaultView.Sort == "")
                    dtGespanne.DefaultView.Sort = "G DESC";

                // So viele Spielspalten wie das Gespann mit den meisten Spielen braucht
                int iSpalten = 0;
                // First pass: the game columns must exist before any row is filled, so their count
                // is the largest number of games of any team. Example: 4, 9 and 2 games give Spiel
                // 1 to Spiel 9.
                for (int j = 0; j < dtGespanne.DefaultView.Count; j++)
                {
                    dt2.DefaultView.RowFilter = "Schiri = " + dtGespanne.DefaultView[j]["NR"].ToString();
                    if (dt2.DefaultView.Count > iSpalten)
                        iSpalten = dt2.DefaultView.Count;
                }
                dtAnzeige = new DataTable("SchiedsrichterMatrix");
                createDTAnzeige(dtAnzeige, iSpalten);

                for (int j = 0; j < dtGespanne.DefaultView.Count; j++)
                {
                    // Narrows the shared dt2 view to this team. Rows keep the query's date order,
                    // so index 0 is the earliest game.
                    dt2.DefaultView.RowFilter = "Schiri = " + dtGespanne.DefaultView[j]["NR"].ToString();

                    double fHG = 0;
                    double fZ = 0;
                    double fN = 0;
                    // Weights are percent texts such as "50 %". The suffix is removed before
                    // parsing, and an unparsable weight stays 0, so that score kind adds nothing
                    // to the rating.
                    double.TryParse(dtGespanne.DefaultView[j]["F HG"].ToString().Replace(" %", ""), out fHG);
                    double.TryParse(dtGespanne.DefaultView[j]["F Z"].ToString().Replace(" %", ""), out fZ);
                    double.TryParse(dtGespanne.DefaultView[j]["F N"].ToString().Replace(" %", ""), out fN);

                    dtAnzeige.Rows.Add();
                    DataRow zeile = dtAnzeige.Rows[dtAnzeige.Rows.Count - 1];
                    zeile["Gespann"] = dtGespanne.DefaultView[j]["Name"];
                    zeile["GespannNr"] = dtGespanne.DefaultView[j]["Nr"];
                    zeile["Kader"] = dtGespanne.DefaultView[j]["Kader"];
                    zeile["G"] = dtGespanne.DefaultView[j]["G"];
                    // Counts all of the team's past games, including games with no usable score.
                    zeile["Spiele"] = dt2.DefaultView.Count;

                    double LiSumHG = 0;
                    int LiAnzHG = 0;
                    double LiSumZ = 0;
                    int LiAnzZ = 0;
                    double LiSumN = 0;
                    int LiAnzN = 0;
                    double LiSumW = 0;
                    int LiAnzW = 0;
                    // IDs der gezählten Beobachtungen, für die Kriterien
                    string sIDs = "";

                    for (int i = 0; i < dt2.DefaultView.Count; i++)
                    {
                        double dHeim = 0;
                        double dGast = 0;
                        double dZeit = 0;
                        double dNeutral = 0;
                        double.TryParse(dt2.DefaultView[i]["Heim"].ToString(), out dHeim);
                        double.TryParse(dt2.DefaultView[i]["Gast"].ToString(), out dGast);
                        double.TryParse(dt2.DefaultView[i]["Zeit"].ToString(), out dZeit);
                        double.TryParse(dt2.DefaultView[i]["Neutral"].ToString(), out dNeutral);

                        // Heim und Gast zählen gemittelt, wenn beide vorliegen und weniger als
                        // iDurchschnitt auseinander liegen
                        double dHG = 0;
                        // The pair counts only when both scores are present and their difference
                        // lies strictly inside plus or minus iDurchschnitt. Otherwise dHG stays 0
                        // for the rating, and neither ID goes to the criteria.
                        if (dHeim > 0 && dGast > 0 && dHeim - dGast < Properties.Settings.Default.iDurchschnitt && dHeim - dGast > -Properties.Settings.Default.iDurchschnitt)
                        {
                            dHG = (dHeim + dGast) / 2;
                            LiSumHG += dHG;
                            LiAnzHG++;
                            // The home and guest IDs join the criteria only together, and only
                            // when the pair was averaged.
                            sIDs += ", " + dt2.DefaultView[i]["IDHeim"] + ", " + dt2.DefaultView[i]["IDGast"];
                        }
                        // Time and neutral scores each count only when positive, and only then are
                        // their IDs added.
                        if (dZeit > 0)
                        {
                            LiSumZ += dZeit;
                            LiAnzZ++;
                            sIDs += ", " + dt2.DefaultView[i]["IDZeit"];
                        }
                        if (dNeutral > 0)
                        {
                            LiSumN += dNeutral;
                            LiAnzN++;
                            sIDs += ", " + dt2.DefaultView[i]["IDNeutral"];
                        }

                        // Wertung des Spiels wie in frmDetailAuswertung: HG, Z und N mit den
                        // Prozenten des Kaders gewichtet
                        double Wertung = dHG * fHG / 100 + dZeit * fZ / 100 + dNeutral * fN / 100;
                        // Example: weights 50, 20 and 30 with HG 77, no time score and N 80 give
                        // 38.5 + 0 + 24 = 62.5. Missing parts add 0, and the weights are not
                        // rescaled. Every game gets a cell here, with 0 when nothing counted.
                        zeile["Spiel " + (i + 1)] = Wertung;
                        // Only positive ratings enter the rating average, so games without usable
                        // scores leave that average unchanged.
                        if (Wertung > 0)
                        {
                            LiSumW += Wertung;
                            LiAnzW++;
                        }
                    }
                    // Stored as "count/average". With nothing counted the division is 0.0/0 and
                    // gives NaN.
                    zeile["HG"] = LiAnzHG + "/" + (LiSumHG / LiAnzHG);
                    zeile["Z"] = LiAnzZ + "/" + (LiSumZ / LiAnzZ);
                    zeile["N"] = LiAnzN + "/" + (LiSumN / LiAnzN);
                    zeile["Wertung"] = LiAnzW + "/" + (LiSumW / LiAnzW);

                    // Kriterien: Durchschnitt der Punkte aller gezählten Beobachtungen
                    if (sIDs != "")
                    {
                        // Substring(2) removes the leading ", ", so ", 3, 4, 7" becomes "InfoID IN
                        // (3, 4, 7)". Without counted observations this step is skipped, and the
                        // criteria cells stay empty.
                        dt1.DefaultView.RowFilter = "InfoID IN (" + sIDs.Substring(2) + ")";
                        cBeobachtungsBericht.setzeKriterien(zeile, dt1);
                    }
                }
            }
            dataGridView1.DataSource = dtAnzeige;

            // Hands the finished table to Drucken under this report name. The form closes right
            // after.
            cBeobachtungsBericht.Drucken(dtAnzeige, "BOW_SchiedsrichterMatrix", bEdit);

            Close();
        }

        /// <summary>
        /// All columns are string columns named as Load uses them. The fixed team columns come
        /// first, then iSpiele game columns, then the averages and the criteria A1 to C.
        /// </summary>
        private static void createDTAnzeige(DataTable dtAnzeige, int iSpiele)
        {
            dtAnzeige.Columns.Add("Gespann");
            dtAnzeige.Columns.Add("GespannNr");
            dtAnzeige.Columns.Add("Kader");
            dtAnzeige.Columns.Add("G");
            for (int i = 1; i <= iSpiele; i++)
                dtAnzeige.Columns.Add("Spiel " + i);
            dtAnzeige.Columns.Add("Spiele");
            dtAnzeige.Columns.Add("HG");
            dtAnzeige.Columns.Add("Z");
            dtAnzeige.Columns.Add("N");
            dtAnzeige.Columns.Add("Wertung");
            dtAnzeige.Columns.Add("A1");
            dtAnzeige.Columns.Add("A2");
            dtAnzeige.Columns.Add("A3");
            dtAnzeige.Columns.Add("A4");
            dtAnzeige.Columns.Add("A5");
            dtAnzeige.Columns.Add("A6");
            dtAnzeige.Columns.Add("A7");
            dtAnzeige.Columns.Add("A8");
            dtAnzeige.Columns.Add("B1");
            dtAnzeige.Columns.Add("B2");
            dtAnzeige.Columns.Add("B3");
            dtAnzeige.Columns.Add("C");
        }
    }
}
