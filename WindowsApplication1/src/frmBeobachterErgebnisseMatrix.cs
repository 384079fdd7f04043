/*
 * Builds a report table for observer teams, one row per team in dtGespanne's view order. Load
 * first reads all grading details and the past games within the league filter. It then counts the
 * games of each team to decide how many game columns the table needs. A second pass fills each
 * team's row with its neutral scores, their average, the average difference to the home/guest
 * mean, and criteria averaged over the counted observations. Load builds the table only on its
 * first run, binds it to the grid, hands it to cBeobachtungsBericht.Drucken and then closes the
 * form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;

namespace WindowsApplication1
{
    /// <summary>
    /// Bericht "Beobachterergebnisse (Matrix)": eine Zeile je Beobachtergespann, eine Spalte je
    /// beobachtetem vergangenem Spiel ("Spiel 1", "Spiel 2", ... nach Datum) mit der Punktzahl
    /// seiner neutralen Beobachtung, dazu der Durchschnitt N, die Differenz zum Mittel der
    /// Vereinsbeobachtungen (wie in frmAuswertungNachBeobachterDetail) und die Kriterien A1..C.
    /// </summary>
    public partial class frmBeobachterErgebnisseMatrix : Form
    {
        /// <summary>
        /// Calling form, passed to cBeobachtungsBericht.LigaFilter to build the league condition of
        /// the query.
        /// </summary>
        frmBeobachter myfrmBeobachter = null;

        /// <summary>
        /// Team list supplied by the caller. Load may set the Sort of its DefaultView, which
        /// changes the same view the caller holds.
        /// </summary>
        DataTable dtGespanne = null;

        /// <summary>
        /// Passed on unchanged to cBeobachtungsBericht.Drucken.
        /// </summary>
        public bool bEdit = false;

        /// <summary>
        /// Stays null until the first Load builds the report. A later Load reuses it instead of
        /// querying again.
        /// </summary>
        DataTable dtAnzeige = null;

        /// <summary>
        /// dt ist die Liste der Beobachtergespanne mit den Spalten NR, Name und Kader.
        /// </summary>
        public frmBeobachterErgebnisseMatrix(frmBeobachter frm, DataTable dt, bool Edit)
        {
            InitializeComponent();
            myfrmBeobachter = frm;
            dtGespanne = dt;
            bEdit = Edit;
        }

        private void frmBeobachterErgebnisseMatrix_Load(object sender, EventArgs e)
        {
            // The table is built only once per instance. A repeated Load skips all queries and
            // prints the existing table again.
            if (dtAnzeige == null)
            {
                SQLiteConnection conn = new SQLiteConnection();
                conn.ConnectionString = "Data Source=" + Application.StartupPath + "/data/gcbow.db";

                // The whole grading table is read without a filter. Each team's part is selected
                // later with a RowFilter on InfoID.
                SQLiteDataAdapter da1 = new SQLiteDataAdapter("SELECT * FROM tSpieleBenotung", conn);
                DataTable dt1 = new DataTable("Details");
                da1.Fill(dt1);

                List<SQLiteParameter> lParameter = new List<SQLiteParameter>();
                string sLigarechtVo1;
                // LigaFilter returns a condition that goes inside the parentheses of the WHERE
                // clause. It also returns a second fragment in sLigarechtVo1, which is appended
                // right after, and it fills lParameter for the query.
                string sLigarechtVo = cBeobachtungsBericht.LigaFilter(myfrmBeobachter, lParameter, out sLigarechtVo1);

                // Vergangene Spiele mit den Punktzahlen ihrer Beobachtungen; Beobachtungen ohne
                // Wertung bleiben wie in der Gespannliste draußen.
                SQLiteDataAdapter da = new SQLiteDataAdapter("SELECT tSpieleBeobachtungen.Liga AS Liga, tSpieleBeobachtungen.Spielvon AS Spielvon, tSpieleBeobachtungen.NeutralerBeobachterNr AS SBGespann, tBeobachtungenHeim.GesamtPunktzahl AS Heim, tBeobachtungenGast.GesamtPunktzahl AS Gast, tBeobachtungenNeutral.GesamtPunktzahl AS Neutral, tBeobachtungenNeutral.ID AS IDNeutral FROM tSpieleBeobachtungen LEFT JOIN tBeobachtungen AS tBeobachtungenHeim ON (tSpieleBeobachtungen.IDHeim = tBeobachtungenHeim.ID AND tBeobachtungenHeim.OhneWertung <> 'True') LEFT JOIN tBeobachtungen AS tBeobachtungenGast ON (tSpieleBeobachtungen.IDGast = tBeobachtungenGast.ID AND tBeobachtungenGast.OhneWertung <> 'True') LEFT JOIN tBeobachtungen AS tBeobachtungenNeutral ON (tSpieleBeobachtungen.IDNeutral = tBeobachtungenNeutral.ID AND tBeobachtungenNeutral.OhneWertung <> 'True') WHERE Spielvon < datetime('now') AND (" + sLigarechtVo + ")" + sLigarechtVo1 + " ORDER BY tSpieleBeobachtungen.NeutralerBeobachterNr, tSpieleBeobachtungen.Spielvon", conn);
                // Attaches the parameters collected by LigaFilter to the select command, so Fill
                // runs the query with them.
                da.SelectCommand.Parameters.AddRange(lParameter.ToArray());
                DataTable dt2 = new DataTable("Spiele");
                da.Fill(dt2);

                // A sort the caller already chose is kept. Only an unsorted view falls back to
                // team names in ascending order.
                if (dtGespanne.DefaultView.Sort == "")
                    dtGespanne.DefaultView.Sort = "Name ASC";

                // So viele Spielspalten wie das Gespann mit den meisten Spielen braucht
                int iSpalten = 0;
                // First pass: every "Spiel n" column must exist before any row is filled, so the
                // largest game count of any team is found first. Example: teams with 3, 7 and 5
                // games give columns Spiel 1 to Spiel 7. If no team has any game, there are no
                // game columns.
                for (int j = 0; j < dtGespanne.DefaultView.Count; j++)
                {
                    // The same dt2 view is narrowed to one team at a time. Rows keep the query's
                    // order by team and then date, so index 0 is the team's earliest game.
                    dt2.DefaultView.RowFilter = "SBGespann = " + dtGespanne.DefaultView[j]["NR"].ToString();
                    if (dt2.DefaultView.Count > iSpalten)
                        iSpalten = dt2.DefaultView.Count;
                }
                dtAnzeige = new DataTable("BeobachterErgebnisseMatrix");
                createDTAnzeige(dtAnzeige, iSpalten);

                // Second pass: each team gets exactly one row, even a team with no past games.
                for (int j = 0; j < dtGespanne.DefaultView.Count; j++)
                {
                    dt2.DefaultView.RowFilter = "SBGespann = " + dtGespanne.DefaultView[j]["NR"].ToString();

                    dtAnzeige.Rows.Add();
                    DataRow zeile = dtAnzeige.Rows[dtAnzeige.Rows.Count - 1];
                    zeile["Gespann"] = dtGespanne.DefaultView[j]["Name"];
                    zeile["GespannNr"] = dtGespanne.DefaultView[j]["Nr"];
                    zeile["Kader"] = dtGespanne.DefaultView[j]["Kader"];
                    // Counts all past games of the team, including games without a valid neutral
                    // score.
                    zeile["Spiele"] = dt2.DefaultView.Count;

                    double LiSumN = 0;
                    int LiAnzN = 0;
                    double LiSumD = 0;
                    int LiAnzD = 0;
                    // IDs der gezählten neutralen Beobachtungen, für die Kriterien
                    string sIDs = "";

                    for (int i = 0; i < dt2.DefaultView.Count; i++)
                    {
                        double dHeim = 0;
                        double dGast = 0;
                        double dNeutral = 0;
                        double.TryParse(dt2.DefaultView[i]["Heim"].ToString(), out dHeim);
                        double.TryParse(dt2.DefaultView[i]["Gast"].ToString(), out dGast);
                        double.TryParse(dt2.DefaultView[i]["Neutral"].ToString(), out dNeutral);
                        // Only a positive neutral score counts. A missing, unparsable or zero
                        // value leaves dNeutral at 0 and the game's cell empty.
                        if (dNeutral > 0)
                        {
                            // The column number is the game's position among all of the team's
                            // games, so skipped games leave gaps. Example: if the second game has
                            // no neutral score, Spiel 1 and Spiel 3 are filled and Spiel 2 stays
                            // empty.
                            zeile["Spiel " + (i + 1)] = dNeutral;
                            LiSumN += dNeutral;
                            LiAnzN++;
                            // IDs are gathered as ", id" pieces, for example ", 12, 15".
                            sIDs += ", " + dt2.DefaultView[i]["IDNeutral"];

                            // Differenz zum Mittel von Heim und Gast, wenn beide vorliegen und
                            // weniger als iDurchschnitt auseinander liegen
                            if (dHeim > 0 && dGast > 0 && dHeim - dGast < Properties.Settings.Default.iDurchschnitt && dHeim - dGast > -Properties.Settings.Default.iDurchschnitt)
                            {
                                // Adds the neutral score minus the home/guest mean. Example:
                                // Neutral 80, Heim 76 and Gast 78 add 80 - 77 = +3. With a limit
                                // of 5, Heim 76 and Gast 81 would be skipped, because the gap must
                                // be strictly below the limit.
                                LiSumD += dNeutral - (dHeim + dGast) / 2;
                                LiAnzD++;
                            }
                        }
                    }
                    // Stored as "count/average": three scores summing to 240 give "3/80". With no
                    // counted score the division is 0.0/0, which gives NaN.
                    zeile["N"] = LiAnzN + "/" + (LiSumN / LiAnzN);
                    // Uses the same "count/average" form. Only games that passed the home/guest
                    // condition enter this value, so its count can be lower than N's.
                    zeile["Differenz"] = LiAnzD + "/" + (LiSumD / LiAnzD);

                    // Kriterien: Durchschnitt der Punkte seiner neutralen Beobachtungen
                    if (sIDs != "")
                    {
                        // Substring(2) drops the leading ", ", so ", 12, 15" becomes "InfoID IN
                        // (12, 15)". Teams without counted scores skip this step, and their
                        // criteria cells stay empty.
                        dt1.DefaultView.RowFilter = "InfoID IN (" + sIDs.Substring(2) + ")";
                        cBeobachtungsBericht.setzeKriterien(zeile, dt1);
                    }
                }
            }
            dataGridView1.DataSource = dtAnzeige;

            // Hands the finished table to Drucken under this report name. The form closes right
            // after.
            cBeobachtungsBericht.Drucken(dtAnzeige, "BOW_BeobachterErgebnisseMatrix", bEdit);

            Close();
        }

        /// <summary>
        /// Columns.Add with only a name creates string columns, so the numbers written in Load are
        /// stored as text. The column names here must match the keys Load writes. The fixed columns
        /// come first, then iSpiele game columns, then the averages and the criteria.
        /// </summary>
        private static void createDTAnzeige(DataTable dtAnzeige, int iSpiele)
        {
            dtAnzeige.Columns.Add("Gespann");
            dtAnzeige.Columns.Add("GespannNr");
            dtAnzeige.Columns.Add("Kader");
            for (int i = 1; i <= iSpiele; i++)
                dtAnzeige.Columns.Add("Spiel " + i);
            dtAnzeige.Columns.Add("Spiele");
            dtAnzeige.Columns.Add("N");
            dtAnzeige.Columns.Add("Differenz");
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
