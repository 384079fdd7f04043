/*
 * Lists each referee team from dtGespanne that has past games, in view order. Each game gets one
 * row with the Liga text, date, league name, neutral observer team and the home/guest, time and
 * neutral scores. A summary row after the team's games names every observer team with its game
 * count and gives "count/average" values for HG, Z and N. League and observer team names are
 * looked up per game through myfrmBeobachter.myMDB. Load builds the table only on its first run,
 * binds it to the grid, hands it to cBeobachtungsBericht.Drucken and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;

using GardeLio.VELTEVIK.Klassen;

namespace WindowsApplication1
{
    /// <summary>
    /// Bericht "Beobachter pro Gespann": für jedes Schiedsrichtergespann eine Zeile je vergangenem
    /// Spiel mit dem neutralen Beobachtergespann und den Noten, danach eine Summenzeile mit den
    /// Beobachtergespannen und ihrer Anzahl. Die Tabelle geht an den Report, dann schließt die Form.
    /// </summary>
    public partial class frmDetailBeobachterAuswertung : Form
    {
        /// <summary>
        /// Calling form. It supplies the league filter and the myMDB lookups for league and team
        /// names.
        /// </summary>
        frmBeobachter myfrmBeobachter = null;

        /// <summary>
        /// Referee team list from the caller. Setting its view sort in Load also changes the view
        /// the caller holds.
        /// </summary>
        DataTable dtGespanne = null;

        /// <summary>
        /// Passed on unchanged to cBeobachtungsBericht.Drucken.
        /// </summary>
        public bool bEdit = false;

        /// <summary>
        /// Null until the first Load has built the report.
        /// </summary>
        DataTable dtAnzeige = null;

        /// <summary>
        /// dt ist die Liste der Schiedsrichtergespanne mit den Spalten NR, Name, Kader und G.
        /// </summary>
        public frmDetailBeobachterAuswertung(frmBeobachter frm, DataTable dt, bool Edit)
        {
            InitializeComponent();
            myfrmBeobachter = frm;
            dtGespanne = dt;
            bEdit = Edit;
        }

        private void frmDetailBeobachterAuswertung_Load(object sender, EventArgs e)
        {
            // Later Loads on the same instance reuse the table and only print it again.
            if (dtAnzeige == null)
            {
                SQLiteConnection conn = new SQLiteConnection();
                conn.ConnectionString = "Data Source=" + Application.StartupPath + "/data/gcbow.db";

                List<SQLiteParameter> lParameter = new List<SQLiteParameter>();
                string sLigarechtVo1;
                // Gives the condition for inside the WHERE parentheses and the trailing fragment
                // sLigarechtVo1, and fills lParameter for both.
                string sLigarechtVo = cBeobachtungsBericht.LigaFilter(myfrmBeobachter, lParameter, out sLigarechtVo1);

                // Vergangene Spiele mit den Punktzahlen ihrer Beobachtungen; Beobachtungen ohne
                // Wertung bleiben wie in der Gespannliste draußen.
                SQLiteDataAdapter da = new SQLiteDataAdapter("SELECT tSpieleBeobachtungen.Liga AS Liga, tSpieleBeobachtungen.Spielvon AS Spielvon, tSpieleBeobachtungen.SchiriNr AS Schiri, tSpieleBeobachtungen.NeutralerBeobachterNr AS SBGespann, tBeobachtungenHeim.GesamtPunktzahl AS Heim, tBeobachtungenGast.GesamtPunktzahl AS Gast, tBeobachtungenZeit.GesamtPunktzahl AS Zeit, tBeobachtungenNeutral.GesamtPunktzahl AS Neutral FROM tSpieleBeobachtungen LEFT JOIN tBeobachtungen AS tBeobachtungenHeim ON (tSpieleBeobachtungen.IDHeim = tBeobachtungenHeim.ID AND tBeobachtungenHeim.OhneWertung <> 'True') LEFT JOIN tBeobachtungen AS tBeobachtungenGast ON (tSpieleBeobachtungen.IDGast = tBeobachtungenGast.ID AND tBeobachtungenGast.OhneWertung <> 'True') LEFT JOIN tBeobachtungen AS tBeobachtungenZeit ON (tSpieleBeobachtungen.IDZeit = tBeobachtungenZeit.ID AND tBeobachtungenZeit.OhneWertung <> 'True') LEFT JOIN tBeobachtungen AS tBeobachtungenNeutral ON (tSpieleBeobachtungen.IDNeutral = tBeobachtungenNeutral.ID AND tBeobachtungenNeutral.OhneWertung <> 'True') WHERE Spielvon < datetime('now') AND (" + sLigarechtVo + ")" + sLigarechtVo1 + " ORDER BY tSpieleBeobachtungen.SchiriNr, tSpieleBeobachtungen.Spielvon", conn);
                // The parameters must be on the command before Fill runs the query.
                da.SelectCommand.Parameters.AddRange(lParameter.ToArray());
                DataTable dt2 = new DataTable("Spiele");
                // Holds all filtered past games, ordered by referee team and then by date.
                da.Fill(dt2);

                dtAnzeige = new DataTable("BeobachterProGespann");
                createDTAnzeige(dtAnzeige);

                // Only an unsorted view is changed, here to G in descending order. A caller's own
                // sort is kept.
                if (dtGespanne.DefaultView.Sort == "")
                    dtGespanne.DefaultView.Sort = "G DESC";

                for (int j = 0; j < dtGespanne.DefaultView.Count; j++)
                {
                    // Narrows the shared dt2 view to this team.
                    dt2.DefaultView.RowFilter = "Schiri = " + dtGespanne.DefaultView[j]["NR"].ToString();

                    // A team without past games produces no rows at all, not even a summary row.
                    if (dt2.DefaultView.Count > 0)
                    {
                        double LiSumHG = 0;
                        int LiAnzHG = 0;
                        double LiSumZ = 0;
                        int LiAnzZ = 0;
                        double LiSumN = 0;
                        int LiAnzN = 0;
                        // Beobachtergespanne dieses Gespanns in der Reihenfolge ihres ersten Spiels
                        List<string> lBeobachter = new List<string>();
                        // Counts games per observer team name. lBeobachter keeps the order in
                        // which names first appear, since a Dictionary does not promise any
                        // enumeration order.
                        Dictionary<string, int> dBeobachterSpiele = new Dictionary<string, int>();

                        for (int i = 0; i < dt2.DefaultView.Count; i++)
                        {
                            dtAnzeige.Rows.Add();
                            DataRow zeile = dtAnzeige.Rows[dtAnzeige.Rows.Count - 1];
                            // Takes Liga from character 35 onward. This line and the lookup below
                            // require Liga values of at least 36 characters, or Substring throws.
                            zeile["Spiel"] = dt2.DefaultView[i]["Liga"].ToString().Substring(35);
                            zeile["Datum"] = dt2.DefaultView[i]["Spielvon"];
                            // Looks up the league name using the first 36 characters of Liga
                            // followed by "000". This runs one database query per game row.
                            zeile["Spielklasse"] = myfrmBeobachter.myMDB.getScalarString("SELECT Name FROM Liga WHERE Liga = @Liga", true, new veltevikMDBParameter("@Liga", dt2.DefaultView[i]["Liga"].ToString().Substring(0, 36) + "000"));
                            zeile["Gespann"] = dtGespanne.DefaultView[j]["Name"];
                            // Comes from dt2, and the row filter makes it equal to the team's NR.
                            zeile["GespannNr"] = dt2.DefaultView[i]["Schiri"];
                            zeile["Kader"] = dtGespanne.DefaultView[j]["Kader"];

                            string sSBGespannNr = dt2.DefaultView[i]["SBGespann"].ToString();
                            // Games without a neutral observer team leave both SBGespann cells
                            // empty and do not enter the observer list.
                            if (sSBGespannNr != "")
                            {
                                string sSBGespann = myfrmBeobachter.myMDB.getScalarString("SELECT Name FROM Gespanne WHERE Nr = @Nr", true, new veltevikMDBParameter("@Nr", sSBGespannNr));
                                zeile["SBGespann"] = sSBGespann;
                                zeile["SBGespannNr"] = sSBGespannNr;
                                // Entries are keyed by the looked-up name, so two team numbers
                                // that share a name are counted together.
                                if (!dBeobachterSpiele.ContainsKey(sSBGespann))
                                {
                                    lBeobachter.Add(sSBGespann);
                                    dBeobachterSpiele[sSBGespann] = 0;
                                }
                                dBeobachterSpiele[sSBGespann]++;
                            }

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
                            if (dHeim > 0 && dGast > 0)
                            {
                                // Both scores present but too far apart: the cell shows "0" and
                                // the game stays out of the HG average.
                                zeile["HG"] = "0";
                                // The difference must lie strictly inside plus or minus
                                // iDurchschnitt. With a limit of 5, Heim 76 and Gast 78 give HG
                                // 77, while 76 and 81 do not.
                                if (dHeim - dGast < Properties.Settings.Default.iDurchschnitt && dHeim - dGast > -Properties.Settings.Default.iDurchschnitt)
                                {
                                    zeile["HG"] = (dHeim + dGast) / 2;
                                    LiSumHG += (dHeim + dGast) / 2;
                                    LiAnzHG++;
                                }
                            }
                            else if (dHeim > 0 || dGast > 0)
                            {
                                // Only one of the two scores is present: the cell is marked "x"
                                // and not averaged. With neither present, HG stays empty.
                                zeile["HG"] = "x";
                            }
                            // Z and N each count only when positive. Zero, missing or unparsable
                            // values leave their cells empty.
                            if (dZeit > 0)
                            {
                                zeile["Z"] = dZeit;
                                LiSumZ += dZeit;
                                LiAnzZ++;
                            }
                            if (dNeutral > 0)
                            {
                                zeile["N"] = dNeutral;
                                LiSumN += dNeutral;
                                LiAnzN++;
                            }
                        }

                        // Summenzeile: die Beobachtergespanne mit der Zahl ihrer Spiele, z.B.
                        // "Meier/Kunz (2), Roth/Lang (1)"
                        string sBeobachter = "";
                        // Joins "name (games)" entries with ", " in first-appearance order.
                        for (int i = 0; i < lBeobachter.Count; i++)
                        {
                            if (i > 0)
                                sBeobachter += ", ";
                            sBeobachter += lBeobachter[i] + " (" + dBeobachterSpiele[lBeobachter[i]] + ")";
                        }
                        // The summary row comes right after the team's game rows, so the table
                        // reads team by team: games first, then totals.
                        dtAnzeige.Rows.Add();
                        DataRow summe = dtAnzeige.Rows[dtAnzeige.Rows.Count - 1];
                        summe["Gespann"] = dtGespanne.DefaultView[j]["Name"];
                        summe["GespannNr"] = dtGespanne.DefaultView[j]["Nr"];
                        summe["Kader"] = dtGespanne.DefaultView[j]["Kader"];
                        summe["SBGespann"] = sBeobachter;
                        // Counts the distinct observer team names. Only summary rows fill this
                        // column.
                        summe["Beobachter"] = lBeobachter.Count;
                        // Counts all the team's past games, including games whose scores did not
                        // count.
                        summe["Spiele"] = dt2.DefaultView.Count;
                        // Each average is stored as "count/average": HG values 77 and 79 give
                        // "2/78". With nothing counted the average is NaN.
                        summe["HG"] = LiAnzHG + "/" + (LiSumHG / LiAnzHG);
                        summe["Z"] = LiAnzZ + "/" + (LiSumZ / LiAnzZ);
                        summe["N"] = LiAnzN + "/" + (LiSumN / LiAnzN);
                    }
                }
            }
            dataGridView1.DataSource = dtAnzeige;

            // Hands the finished table to Drucken under this report name. The form closes right
            // after.
            cBeobachtungsBericht.Drucken(dtAnzeige, "BOW_GespannListeBeobachterProGespann", bEdit);

            Close();
        }

        /// <summary>
        /// Every column is a string column, so game rows and summary rows can share them with
        /// different kinds of content, such as "x", "0" or "2/78" in HG.
        /// </summary>
        private static void createDTAnzeige(DataTable dtAnzeige)
        {
            dtAnzeige.Columns.Add("Spiel");
            dtAnzeige.Columns.Add("Datum");
            dtAnzeige.Columns.Add("Spielklasse");
            dtAnzeige.Columns.Add("Gespann");
            dtAnzeige.Columns.Add("GespannNr");
            dtAnzeige.Columns.Add("Kader");
            dtAnzeige.Columns.Add("SBGespann");
            dtAnzeige.Columns.Add("SBGespannNr");
            dtAnzeige.Columns.Add("Beobachter");
            dtAnzeige.Columns.Add("Spiele");
            dtAnzeige.Columns.Add("HG");
            dtAnzeige.Columns.Add("Z");
            dtAnzeige.Columns.Add("N");
        }
    }
}
