/*
 * Builds a per-observer detail report of past games, lists it in a grid, then hands the table to a
 * ListLabel report for printing or layout editing and closes the form. The Load handler reads
 * observations, detail grades and filtered games from the SQLite file, then walks the caller's
 * observer list in its sort order. Each observer with games gets one row per game, followed by a
 * summary row of counts and averages. Club ratings, timekeeper and neutral scores and per-category
 * detail points are gathered into that table. berechneDetailSummeEinzel sums detail points within
 * whatever row filter the caller set beforehand, and createDTAnzeige defines the output columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using GardeLio.VELTEVIK.Klassen;

namespace WindowsApplication1
{
    public class frmAuswertungNachBeobachterDetail : Form
    {
        private DataGridView dataGridView1;

        /// <summary>
        /// Supplies the league filter for the game query and the myMDB lookups for league and pair
        /// names.
        /// </summary>
        frmBeobachter myfrmBeobachter = null;


        /// <summary>
        /// Observer list given by the caller; the Load handler reads its Name, NR/Nr and Kader
        /// columns and iterates its DefaultView.
        /// </summary>
        DataTable dtGespanne = null;

        /// <summary>
        /// Chooses at the end of Load whether the report layout is opened for editing or the report
        /// is run.
        /// </summary>
        public bool bEdit = false;
        public bool bNurBeobachter = false;

        /// <summary>
        /// Output table; stays null until the first Load builds it, so a repeated Load only rebinds
        /// and reprints.
        /// </summary>
        DataTable dtAnzeige = null;

        /// <summary>
        /// Only stores the arguments; all database work waits until the form's Load event.
        /// </summary>
        public frmAuswertungNachBeobachterDetail(frmBeobachter frm, DataTable dt, bool Edit)
        {
            InitializeComponent();
            myfrmBeobachter = frm;
            dtGespanne = dt;
            bEdit = Edit;
        }

		private void frmAuswertungNachBeobachterDetail_Load(object sender, EventArgs e)
		{
			// The whole build is skipped once dtAnzeige exists.
			if (dtAnzeige == null)
			{
				SQLiteConnection conn = new SQLiteConnection();
				// The database file sits in a data folder under the program's start directory;
				// each Fill below opens and closes this connection itself.
				conn.ConnectionString = "Data Source=" + Application.StartupPath + "/data/gcbow.db";
				// All observations, later narrowed per game through a RowFilter on Spielnummer.
				SQLiteDataAdapter da = new SQLiteDataAdapter("SELECT * FROM tBeobachtungen", conn);
				DataTable dt = new DataTable("Beobachtungen");
				da.Fill(dt);

				// All detail grade lines, later narrowed per neutral observation through a
				// RowFilter on InfoID.
				SQLiteDataAdapter da1 = new SQLiteDataAdapter("SELECT * FROM tSpieleBenotung", conn);
				DataTable dt1 = new DataTable("Details");
				da1.Fill(dt1);

				List<SQLiteParameter> lParameter = new List<SQLiteParameter>();
				string sLigarechtVo1;
				// LigaFilter returns the main condition, puts the values it needs into lParameter,
				// and passes back a second SQL fragment through sLigarechtVo1; both fragments are
				// spliced into the query text below.
				string sLigarechtVo = cBeobachtungsBericht.LigaFilter(myfrmBeobachter, lParameter, out sLigarechtVo1);

				// Only games that started before the current time are selected, ordered by the
				// neutral observer number and then by start time.
				da = new SQLiteDataAdapter("SELECT tSpieleBeobachtungen.Liga AS Liga, tSpieleBeobachtungen.Spielvon AS Spielvon, tSpieleBeobachtungen.SchiriNr AS Schiri, tSpieleBeobachtungen.NeutralerBeobachterNr AS SBGespann FROM tSpieleBeobachtungen LEFT JOIN tBeobachtungen AS tBeobachtungenNeutral ON (tSpieleBeobachtungen.IDNeutral = tBeobachtungenNeutral.ID) WHERE Spielvon < datetime('now') AND (" + sLigarechtVo + ")" + sLigarechtVo1+ " ORDER BY tSpieleBeobachtungen.NeutralerBeobachterNr, tSpieleBeobachtungen.Spielvon", conn);
				// The parameters named inside the LigaFilter fragments must be attached before
				// Fill, or the query cannot bind them.
				da.SelectCommand.Parameters.AddRange(lParameter.ToArray());
				DataTable dt2 = new DataTable("Spiele");
				da.Fill(dt2);

				dtAnzeige = new DataTable("AuswertungDetail");
				createDTAnzeige(dtAnzeige);

				// Without a sort set by the caller, observers are listed alphabetically by name.
				if( dtGespanne.DefaultView.Sort == "")
					dtGespanne.DefaultView.Sort = "Name ASC";

				for (int j = 0; j < dtGespanne.DefaultView.Count; j++)
				{
					// The filter value is not quoted, so NR is compared as a number against
					// SBGespann.
					dt2.DefaultView.RowFilter = "SBGespann = " + dtGespanne.DefaultView[j]["NR"].ToString();

					// Observers with no matching games produce no rows at all, not even a summary
					// row.
					if (dt2.DefaultView.Count > 0)
					{
                        // Per-observer totals: each Sum holds a running sum and its Anz partner
                        // the number of values added, and together they give the summary row's
                        // averages.
                        double LiSumHo1 = 0;
                        int LiAnzHo2 = 0;
                        double LiSumGa3 = 0;
                        int LiAnzGa4 = 0;
                        double LiSumHGT5 = 0;
                        int LiAnzHGT6 = 0;
                        double LiSumZ7 = 0;
                        int LiAnzZ8 = 0;
                        double LiSumN9 = 0;
                        int LiAnzN10 = 0;
                        double LiSumW11 = 0;
                        int LiAnzW12 = 0;
                        double LiSumD13 = 0;
                        int LiAnzD15 = 0;
                        double LiAkktiv16 = 0;
                        double LiAntiz17 = 0;
                        double LiAvorb18 = 0;
                        double LiAbal19 = 0;
                        double LiAtorr20 = 0;
                        double LiAmeter21 = 0;
                        double LiApassiv22 = 0;
                        double LiAother23 = 0;
                        double LiBpers24 = 0;
                        double LiBzusa25 = 0;
                        double LiBeinfl26 = 0;
                        double LiC27 = 0;
                        // Each game adds one detail row; every later write in this loop goes to
                        // the last row, so nothing may be inserted between these steps.
                        for (int i = 0; i < dt2.DefaultView.Count; i++)
						{
							dtAnzeige.Rows.Add();
							// Shows the game key from character index 35 on.
							dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["Spiel"] = dt2.DefaultView[i]["Liga"].ToString().Substring(35);
                            dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["Datum"] = dt2.DefaultView[i]["Spielvon"];
                            // The league name is looked up with the first 36 characters of the
                            // game key followed by "000".
                            dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["Spielklasse"] = myfrmBeobachter.myMDB.getScalarString("SELECT Name FROM Liga WHERE Liga = @Liga", true, new veltevikMDBParameter("@Liga", dt2.DefaultView[i]["Liga"].ToString().Substring(0, 36)+"000"));
                            // Only a ten-character referee number triggers the name lookup;
                            // otherwise Gespann stays empty while GespannNr still receives the raw
                            // value.
                            if( dt2.DefaultView[i]["Schiri"].ToString().Length == 10)
							    dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["Gespann"] = myfrmBeobachter.myMDB.getScalarString("SELECT Name FROM Gespanne WHERE Nr = @Nr", true,new veltevikMDBParameter("@Nr", dt2.DefaultView[i]["Schiri"].ToString()));

                            dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["GespannNr"] = dt2.DefaultView[i]["Schiri"];
                            dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["SBGespann"] = dtGespanne.DefaultView[j]["Name"];
                            dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["SBGespannNr"] = dt2.DefaultView[i]["SBGespann"];
                            dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["Kader"] = dtGespanne.DefaultView[j]["Kader"];

                            // Reset for each game; inside the loop below they keep the last value
                            // parsed for each kind of observation, and the code after the loop
                            // reads them.
                            double sumHo1 = 0;
                            double sumGa2 = 0;
                            double sumZe3 = 0;
                            double sumSB4 = 0;

                            // Limits dt to the observations whose Spielnummer equals the full game
                            // key.
                            dt.DefaultView.RowFilter = "Spielnummer = '" + dt2.DefaultView[i]["Liga"].ToString() + "'";

                            bool bOHo = false;
                            bool bOGa = false;
                            bool bOZeit = false;
                            bool bONeutral = false;
                            string s;
                            // Scores count only when positive; a failed parse sets the target to
                            // 0, which also keeps it out of the totals.
                            for (int k = 0; k < dt.DefaultView.Count; k++)
                            {
                                if (dt.DefaultView[k]["BeobachterArt"].ToString() == "VereinsbeobachtungHeim")
                                {
                                    double.TryParse(dt.DefaultView[k]["GesamtPunktzahl"].ToString(), out sumHo1);
                                    if (sumHo1 > 0)
                                    {
                                        bOHo = true;
                                        LiAnzHo2++;
                                        LiSumHo1 += sumHo1;
                                        dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["IDHeim"] = dt.DefaultView[k]["ID"];
                                    }
                                }
                                else if (dt.DefaultView[k]["BeobachterArt"].ToString() == "VereinsbeobachtungGast")
                                {
                                    double.TryParse(dt.DefaultView[k]["GesamtPunktzahl"].ToString(), out sumGa2);
                                    if (sumGa2 > 0)
                                    {
                                        bOGa = true;
                                        LiAnzGa4++;
                                        LiSumGa3 += sumGa2;
                                        dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["IDGast"] = dt.DefaultView[k]["ID"];
                                    }
                                }
                                else if (dt.DefaultView[k]["BeobachterArt"].ToString() == "Vereinsbeobachtung")
                                {
                                    // A plain club observation is assigned to the home or away
                                    // side by comparing the observer's name with each club name,
                                    // checking home first.
                                    if (dt.DefaultView[k]["Heimverein"].ToString() == dt.DefaultView[k]["NamedesBeobachters"].ToString())
                                    {
                                        double.TryParse(dt.DefaultView[k]["GesamtPunktzahl"].ToString(), out sumHo1);
                                        if (sumHo1 > 0)
                                        {
                                            bOHo = true;
                                            LiAnzHo2++;
                                            LiSumHo1 += sumHo1;
                                            dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["IDHeim"] = dt.DefaultView[k]["ID"];
                                        }
                                    }
                                    else if (dt.DefaultView[k]["Gastverein"].ToString() == dt.DefaultView[k]["NamedesBeobachters"].ToString())
                                    {
                                        double.TryParse(dt.DefaultView[k]["GesamtPunktzahl"].ToString(), out sumGa2);
                                        if (sumGa2 > 0)
                                        {
                                            bOGa = true;
                                            LiAnzGa4++;
                                            LiSumGa3 += sumGa2;
                                            dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["IDGast"] = dt.DefaultView[k]["ID"];
                                        }
                                    }
                                }
                                else if (dt.DefaultView[k]["BeobachterArt"].ToString() == "Zeitnehmersichtung")
                                {
                                    if (bOZeit)
                                    {
                                        s = dt.DefaultView[k]["Spielnummer"].ToString();
                                    }
                                    // A positive timekeeper score goes straight into column Z and
                                    // into the observer's totals.
                                    double.TryParse(dt.DefaultView[k]["GesamtPunktzahl"].ToString(), out sumZe3);
                                    if (sumZe3 > 0)
                                    {
                                        bOZeit = true;
                                        LiAnzZ8++;
                                        dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["Z"] = sumZe3;
                                        LiSumZ7 += sumZe3;
                                        dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["IDZeit"] = dt.DefaultView[k]["ID"];
                                    }
                                }
                                else if (dt.DefaultView[k]["BeobachterArt"].ToString() == "Neutrale Beobachtung")
                                {
                                    if (bONeutral)
                                    {
                                        s = dt.DefaultView[k]["Spielnummer"].ToString();
                                    }
                                    // A positive neutral score fills N and IDNeutral; a
                                    // non-positive one writes 0 into N and leaves IDNeutral empty,
                                    // so the detail step below is skipped.
                                    double.TryParse(dt.DefaultView[k]["GesamtPunktzahl"].ToString(), out sumSB4);
                                    if (sumSB4 > 0)
                                    {
                                        bONeutral = true;
                                        LiAnzN10++;
                                        dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["N"] = sumSB4;
                                        LiSumN9 += sumSB4;
                                        dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["IDNeutral"] = dt.DefaultView[k]["ID"];
                                    }
                                    else
                                    {
                                        dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["N"] = 0;
                                    }
                                }
                            }
                            // Stays 0 unless both club scores exist and lie close together.
                            double sumHG5 = 0;
                            if (sumGa2 > 0 && sumHo1 > 0)
                            {
                                dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["HG"] = 0;
                                dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["AnzHG"] = 2;
                                // The two club scores are averaged only when their gap is strictly
                                // smaller than the iDurchschnitt setting, e.g. 40 and 36 with a
                                // setting of 5 give HG 38, while 40 and 30 give HG 0 and AnzHG 0.
                                if (sumHo1 - sumGa2 < Properties.Settings.Default.iDurchschnitt && sumHo1 - sumGa2 > -Properties.Settings.Default.iDurchschnitt)
                                {
                                    sumHG5 = (Convert.ToDouble(sumHo1) + Convert.ToDouble(sumGa2)) / 2;
                                    LiSumHGT5 += sumHG5;
                                    LiAnzHGT6++;
                                    dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["AnzHG"] = 2;
                                    dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["HG"] = sumHG5;
                                }
                                else
                                {
                                    dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["AnzHG"] = 0;
                                    dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["HG"] = 0;
                                }
                            }

                            // Difference of neutral score and club average, e.g. 41 − 38 = 3;
                            // without both values the row shows 0 and the totals are left alone.
                            if (sumHG5 > 0 && sumSB4 > 0)
                            {
                                double diff = sumSB4 - sumHG5;
                                LiSumD13 += diff;
                                LiAnzD15++;
                                dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["Differenz"] = diff;
                            }
                            else
                            {
                                dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["Differenz"] = 0;
                            }

                            // Detail categories are read only for games with a positive neutral
                            // observation.
                            if( dtAnzeige.Rows[dtAnzeige.Rows.Count-1]["IDNeutral"].ToString().Trim() != "")
                            {
                                s = "InfoID = " +dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["IDNeutral"];
                                dt1.DefaultView.RowFilter = s;
                                // The assignment expression yields the value just stored in the
                                // cell, so each line fills the column and adds to the total in one
                                // step; A and B categories are weighted ×2, C by ×3.
                                LiAkktiv16 += Convert.ToDouble(dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["A1"] = berechneDetailSummeEinzel("A.Spielgedanke / Vorteil", dt1) * 2);
                                LiAntiz17 += Convert.ToDouble(dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["A2"] = berechneDetailSummeEinzel("A.Stürmerfoul", dt1) * 2);
                                LiAvorb18 += Convert.ToDouble(dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["A3"] = berechneDetailSummeEinzel("A.Progress./Strafmaß", dt1) * 2);
                                LiAbal19 += Convert.ToDouble(dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["A4"] = berechneDetailSummeEinzel("A.Spielen des Balles", dt1) * 2);
                                LiAtorr20 += Convert.ToDouble(dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["A5"] = berechneDetailSummeEinzel("A.Betreten Torraum", dt1) * 2);
                                LiAmeter21 += Convert.ToDouble(dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["A6"] = berechneDetailSummeEinzel("A.Siebenmeter", dt1) * 2);
                                LiApassiv22 += Convert.ToDouble(dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["A7"] = berechneDetailSummeEinzel("A.Passives Spiel", dt1) * 2);
                                LiAother23 += Convert.ToDouble(dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["A8"] = berechneDetailSummeEinzel("A.andere Regeln", dt1) * 2);
                                LiBpers24 += Convert.ToDouble(dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["B1"] = berechneDetailSummeEinzel("B.Persönlichkeit", dt1) * 2);
                                LiBzusa25 += Convert.ToDouble(dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["B2"] = berechneDetailSummeEinzel("B.Zusammenarbeit", dt1) * 2);
                                LiBeinfl26 += Convert.ToDouble(dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["B3"] = berechneDetailSummeEinzel("B.Einflussnahme", dt1) * 2);
                                LiC27 += Convert.ToDouble(dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["C"] = berechneDetailSummeEinzel("C.Gesamteindruck", dt1) * 3);
                            }
                        }

                        // Summary row for the observer, written after all of their games.
                        dtAnzeige.Rows.Add();
                        dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["Gespann"] = dtGespanne.DefaultView[j]["Name"];
                        dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["GespannNr"] = dtGespanne.DefaultView[j]["Nr"];
                        dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["Kader"] = dtGespanne.DefaultView[j]["Kader"];
                        dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["AnzHG"] = LiAnzHGT6;
                        // Count and average go in as text "count/average", e.g. 2 pairs summing 76
                        // give "2/38"; a count of 0 makes the double division give NaN.
                        dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["HG"] = LiAnzHGT6 + "/" + (LiSumHGT5/LiAnzHGT6);
                        dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["Z"] = LiAnzZ8 + "/" + (LiSumZ7 / LiAnzZ8);
                        dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["N"] = LiAnzN10 + "/" + (LiSumN9 / LiAnzN10);
                        dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["Wertung"] = LiAnzW12 + "/" + (LiSumW11 / LiAnzW12);
                        // Detail averages divide by every game of the observer, including games
                        // that had no neutral detail grades.
                        dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["A1"] = LiAkktiv16   / dt2.DefaultView.Count;
                        dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["A2"] = LiAntiz17    / dt2.DefaultView.Count;
                        dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["A3"] = LiAvorb18    / dt2.DefaultView.Count;
                        dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["A4"] = LiAbal19     / dt2.DefaultView.Count;
                        dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["A5"] = LiAtorr20    / dt2.DefaultView.Count;
                        dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["A6"] = LiAmeter21   / dt2.DefaultView.Count;
                        dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["A7"] = LiApassiv22  / dt2.DefaultView.Count;
                        dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["A8"] = LiAother23   / dt2.DefaultView.Count;
                        dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["B1"] = LiBpers24    / dt2.DefaultView.Count;
                        dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["B2"] = LiBzusa25    / dt2.DefaultView.Count;
                        dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["B3"] = LiBeinfl26   / dt2.DefaultView.Count;
                        dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["C"] = LiC27         / dt2.DefaultView.Count;
                        dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["Differenz"] =  LiAnzD15 + "/" +(LiSumD13 / LiAnzD15);
					}

				}
			}
			// Binding happens on every Load, whether the table was just built or already existed.
			dataGridView1.DataSource = dtAnzeige;

			if(  System.IO.File.Exists(Application.StartupPath + "\\ListLabel9.dll") ) 
				System.IO.File.Delete(Application.StartupPath+ "\\ListLabel9.dll"); 

			GardeLio.Win.ListLabel.somListLabel ll = new GardeLio.Win.ListLabel.somListLabel("00000");
			ll.llDataTable = dtAnzeige;

			// Extra report variables as name/value pairs; erstelltAm carries a creation text with
			// today's short date.
			DataTable llVars = new DataTable("VELTEVIK");
			llVars.Columns.Add("Variable");
			llVars.Columns.Add("Wert");
			llVars.Rows.Add("erstelltAm", "erstellt mit VELTEVIK-Beobachterwesen am " + DateTime.Now.ToShortDateString());

			ll.llVars = llVars;

            // Selects the layout file the report engine uses for this list.
            ll.BaseReportName = "BOW_GespannListeBeobachterDetail";
			
			if( bEdit )
				ll.edit();
			else
				ll.run();

			// The form closes as soon as the report call returns, so the grid is only shown while
			// the report is open.
			Close();
		}

        /// <summary>
        /// Adds up Punkte of all rows in the current DefaultView whose Was equals sText, so the
        /// result depends on the RowFilter the caller set on dtBenotung; unparseable points are
        /// skipped and no match gives 0.
        /// </summary>
        private double berechneDetailSummeEinzel(string sText, DataTable dtBenotung)
        {
            double iGesamtpunktzahl = 0;

            for (int i = 0; i < dtBenotung.DefaultView.Count; i++)
            {
                double d = 0;
                if (dtBenotung.DefaultView[i]["Was"].ToString() == sText)
                {
                    d = 0;
                    if (double.TryParse(dtBenotung.DefaultView[i]["Punkte"].ToString(), out d))
                    {
                        iGesamtpunktzahl += d;
                    }
                }
            }

            return iGesamtpunktzahl;
        }

        /// <summary>
        /// Except for the int column AnzHG, all columns use the default string type, which lets the
        /// summary row hold texts such as "2/38" in number columns.
        /// </summary>
        private static void createDTAnzeige(DataTable dtAnzeige)
        {
            dtAnzeige.Columns.Add("Spiel");
            dtAnzeige.Columns.Add("Datum");
            dtAnzeige.Columns.Add("Spielklasse");
            dtAnzeige.Columns.Add("Gespann");
            dtAnzeige.Columns.Add("GespannNr");
            dtAnzeige.Columns.Add("SBGespann");
            dtAnzeige.Columns.Add("SBGespannNr");
            dtAnzeige.Columns.Add("Kader");
            dtAnzeige.Columns.Add("AnzHG", typeof(int));
            dtAnzeige.Columns.Add("HG");
            dtAnzeige.Columns.Add("F HG");
            dtAnzeige.Columns.Add("Z");
            dtAnzeige.Columns.Add("F Z");
            dtAnzeige.Columns.Add("N");
            dtAnzeige.Columns.Add("F N");
            dtAnzeige.Columns.Add("Wertung");
            dtAnzeige.Columns.Add("IDHeim");
            dtAnzeige.Columns.Add("IDGast");
            dtAnzeige.Columns.Add("IDZeit");
            dtAnzeige.Columns.Add("IDNeutral");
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
            dtAnzeige.Columns.Add("Differenz");
        }




        #region Vom Designer generierter Code

        /// <summary>
        /// Frees the designer's component container, if one exists, before the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Docks the grid over the whole client area and hooks up the Load handler that builds and
        /// prints the report.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();

            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(621, 390);
            this.dataGridView1.TabIndex = 0;
            // 
            // frmAuswertungNachBeobachterDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(621, 390);
            this.Controls.Add(this.dataGridView1);
            this.Name = "frmAuswertungNachBeobachterDetail";
            this.Text = "frmAuswertungNachBeobachterDetail";
            this.Load += new System.EventHandler(this.frmAuswertungNachBeobachterDetail_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
        /// <summary>
        /// No components are created in InitializeComponent, so this stays null and Dispose skips
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion
        #endregion
    }
}
