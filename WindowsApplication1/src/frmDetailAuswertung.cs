/*
 * Builds an evaluation table of observation scores for referee teams, with one row per past game
 * plus summary rows, shows it in the grid and passes it to a report object before closing the
 * form. All the work happens in the Load handler. It reads observations and per-criterion grades
 * from a local SQLite file and reads games through the owning form's database object. It then
 * walks the caller's team table and, for each team's games, picks one score per observation kind,
 * combines them and averages criterion points through berechneDetailSummeEinzel into columns that
 * createDTAnzeige defines. Many steps reuse the DefaultView.RowFilter of shared tables, so each
 * filter must be set right before the rows it selects are read.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using GardeLio.VELTEVIK.Klassen;
using System.IO;

namespace WindowsApplication1
{
    public partial class frmDetailAuswertung : Form
    {
        /// <summary>
        /// Owning form; it supplies the rights table dtRechte and the database object myMDB used
        /// for the game query, so it must be set before Load runs.
        /// </summary>
        private frmBeobachter myfrmBeobachter = null;
        /// <summary>
        /// Caller's team table, held by reference, so sorting its DefaultView in Load also changes
        /// the view the caller sees. Rows are read through that view for NR, Nr, Name, Kader,
        /// Lehrgang and the three percentage columns "F HG", "F Z" and "F N".
        /// </summary>
        private DataTable dtGespanne = null;
        /// <summary>
        /// Result table; it stays null until the first Load builds it, and Load only rebuilds it
        /// while it is null.
        /// </summary>
        private System.Data.DataTable dtAnzeige = null;
        /// <summary>
        /// Chooses edit() over run() on the report object at the end of Load.
        /// </summary>
        public bool bEdit = false;
        public bool bNurBeobachter = false;
        /// <summary>
        /// Stores the references only; no work happens until the form's Load event, which
        /// InitializeComponent wires to the handler below.
        /// </summary>
        public frmDetailAuswertung(frmBeobachter frm,System.Data.DataTable dt, bool Edit)
        {
            InitializeComponent();
            myfrmBeobachter = frm;
            dtGespanne = dt;
            bEdit = Edit;
        }

        /// <summary>
        /// Does the whole job in one pass: gathers data, fills dtAnzeige, binds it to the grid,
        /// hands it to the report object and then closes the form from inside its own Load handler.
        /// </summary>
        private void frmDetailAuswertung_Load(object sender, EventArgs e)
        {
            if (dtAnzeige == null)
            {
                // Both tables are read whole into memory, and each Fill opens and closes the
                // still-closed connection by itself. Later loops narrow these tables with
                // RowFilter instead of querying once per game.
                System.Data.SQLite.SQLiteConnection myCon = new System.Data.SQLite.SQLiteConnection("Data Source=" + System.Windows.Forms.Application.StartupPath + "/data/gcbow.db");
                System.Data.SQLite.SQLiteDataAdapter adapter = new System.Data.SQLite.SQLiteDataAdapter("SELECT * FROM tBeobachtungen", myCon);
                System.Data.DataTable dtBeobachtungen = new System.Data.DataTable("Beobachtungen");
                adapter.Fill(dtBeobachtungen);
                System.Data.SQLite.SQLiteDataAdapter adapterDetails = new System.Data.SQLite.SQLiteDataAdapter("SELECT * FROM tSpieleBenotung", myCon);
                System.Data.DataTable dtDetails = new System.Data.DataTable("Details");
                adapterDetails.Fill(dtDetails);
                string sFilter = "";
                string sLigen = "";
                // The default view of dtRechte is shared with the owning form, so the filter is
                // set only while the league prefixes are collected and is cleared afterwards. Each
                // matching Recht value becomes a LIKE prefix with "?" removed and single quotes
                // doubled, so two rights a and b give " Spiele.Liga LIKE 'a%' OR Spiele.Liga LIKE
                // 'b%'".
                myfrmBeobachter.dtRechte.DefaultView.RowFilter = "Art = 12";
                for (int i = 0; i < myfrmBeobachter.dtRechte.DefaultView.Count; i++)
                {
                    if (i > 0) sFilter += " OR";
                    sFilter += " Spiele.Liga LIKE '" + myfrmBeobachter.dtRechte.DefaultView[i]["Recht"].ToString().Replace("?", "").Replace("'", "''") + "%'";
                }
                myfrmBeobachter.dtRechte.DefaultView.RowFilter = "";
                // Optional second restriction from the ListeLigen setting: each entry contributes
                // its first 36 characters followed by three single-character wildcards, and the
                // parts are ORed together and ANDed onto the WHERE clause. An entry shorter than
                // 36 characters makes Substring throw ArgumentOutOfRangeException. With no entries
                // sLigen stays empty and adds nothing.
                for (int i = 0; i < Properties.Settings.Default.ListeLigen.Rows.Count; i++)
                {
                    if (i > 0) sLigen += " OR";
                    sLigen += " Spiele.Liga LIKE '" + Properties.Settings.Default.ListeLigen.Rows[i]["Liga"].ToString().Substring(0,36).Replace("'", "''") + "___'";
                }
                if (sLigen != "") sLigen = " AND (" + sLigen + ")";
                // Joins each game to the Liga table twice, once for the home team name and once
                // for the guest name. It keeps only games that began before the database's current
                // time and match the rights filter, and sorts by Schiri and then start time, so
                // each team's games later come out in date order.
                DataTable dtsp = myfrmBeobachter.myMDB.getAsDataTable(
                        "SELECT Spiele.Liga AS Liga, Spiele.Spielvon AS Spielvon, Spiele.Schiri AS Schiri, " +
                                    "Liga1.Name AS Heim, Liga2.Name AS Gast " +
                            "FROM " +
                               "(" +
                                    "Spiele INNER JOIN " +
                                        "Liga AS Liga2 ON Spiele.Mannschaft2 = Liga2.Liga" +
                               ") INNER JOIN Liga AS Liga1 ON Spiele.Mannschaft1 = Liga1.Liga " +
                            "WHERE " +
                                    "Spiele.Spielvon < NOW() AND (" +
                                        sFilter +
                                    ")" + sLigen +
                            " ORDER BY " +
                                    "Spiele.Schiri, Spiele.Spielvon"
                    );


                // The column layout comes from createDTAnzeige, and every column name written
                // below must be one of those.
                dtAnzeige = new System.Data.DataTable("AuswertungDetail");
                createDTAnzeige(dtAnzeige);
                // A sort the caller already set is kept; otherwise the view is ordered by column G
                // descending, which fixes the order of the team blocks in the output.
                if (dtGespanne.DefaultView.Sort == "") dtGespanne.DefaultView.Sort = "G DESC";
                // Overall accumulators across all teams: point sums paired with counts for each
                // score kind, the criterion sums A1 to C with their divisors, the total game count
                // CSpiele and the summed Lehrgang values GCSpiele. Only the marker rows filled
                // after the team loop read them.
                double GesHeimPunkte = 0;
                int GesHeimAnz = 0;
                double GesGastPunkte = 0;
                int GesGastAnz = 0;
                double GesHGPunkte = 0;
                int GesHGAnz = 0;
                double GesZPunkte = 0;
                int GesZAnz = 0;
                double GesNPunkte = 0;
                int GesNAnz = 0;
                double GesWertung = 0;
                int GesWertungAnz = 0;
                double GesGesamt = 0;
                int GesGesamtAnz = 0;
                double A1 = 0;
                double A2 = 0;
                double A3 = 0;
                double A4 = 0;
                double A5 = 0;
                double A6 = 0;
                double A7 = 0;
                double A8 = 0;
                double B1 = 0;
                double B2 = 0;
                double B3 = 0;
                double C = 0;
                int A1Anz = 0;
                int A2Anz = 0;
                int A3Anz = 0;
                int A4Anz = 0;
                int A5Anz = 0;
                int A6Anz = 0;
                int A7Anz = 0;
                int A8Anz = 0;
                int B1Anz = 0;
                int B2Anz = 0;
                int B3Anz = 0;
                int CAnz = 0;
                int CSpiele = 0;
                double GCSpiele = 0;
                // These three factors are declared outside the team loop, so after it ends they
                // still hold the last processed team's percentages, which the overall rows then
                // use.
                double fHG = 0;
                double fZ = 0;
                double fN = 0;
                double WertungNote, ZNote, NNote;
                // Teams are visited in the view's sort order. A team whose number matches no game
                // gets no rows at all and adds nothing to the overall totals.
                for (int i = 0; i < dtGespanne.DefaultView.Count; i++)
                {

                    // Narrows the game list to this team by matching Schiri against the team's NR,
                    // which is placed into the filter without quotes.
                    dtsp.DefaultView.RowFilter = "Schiri = " + dtGespanne.DefaultView[i]["NR"].ToString();
                    if (dtsp.DefaultView.Count > 0)
                    {
                        // Per-team accumulators, reset for every team; the G-prefixed counts are
                        // the divisors for the team summary row.
                        double GHeimNote = 0;
                        int GHeimAnz = 0;
                        double GGastNote = 0;
                        int GGastAnz = 0;
                        double GHGNote = 0;
                        int GHGHGAnz = 0;
                        double GZNote = 0;
                        int GZHGAnz = 0;
                        double GNNote = 0;
                        int GNHGAnz = 0;
                        double GWertung = 0;
                        int GWertungAnz = 0;
                        double GGesamt = 0;
                        int GGesamtAnz = 0;
                        double GA1 = 0;
                        double GA2 = 0;
                        double GA3 = 0;
                        double GA4 = 0;
                        double GA5 = 0;
                        double GA6 = 0;
                        double GA7 = 0;
                        double GA8 = 0;
                        double GB1 = 0;
                        double GB2 = 0;
                        double GB3 = 0;
                        double GC = 0;
                        
                        // Percent text such as "40 %" becomes 40. When the text is empty or not a
                        // number, TryParse sets the factor to 0, which removes that kind from the
                        // weighted Wertung.
                        double.TryParse(dtGespanne.DefaultView[i]["F HG"].ToString().Replace(" %",""),out fHG);
                        double.TryParse(dtGespanne.DefaultView[i]["F Z"].ToString().Replace(" %",""),out fZ);
                        double.TryParse(dtGespanne.DefaultView[i]["F N"].ToString().Replace(" %",""), out fN);

                        int iGespann = 0;
                        GCSpiele += System.Convert.ToDouble( dtGespanne.DefaultView[i]["Lehrgang"].ToString() != "" ? dtGespanne.DefaultView[i]["Lehrgang"] : "0");
                        for (int x = 0; x < dtsp.DefaultView.Count; x++)
                        {
                            // Each game gets one new row, and every write below targets the last
                            // row, so no other rows may be added to dtAnzeige until this game is
                            // finished.
                            dtAnzeige.Rows.Add();
                            iGespann++;
                            // Substring(35) keeps everything from index 35 onward. A 39-character
                            // Liga value shows as its last 4 characters, and a value shorter than
                            // 35 characters throws.
                            dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["Spiel"] = dtsp.DefaultView[x]["Liga"].ToString().Substring(35);
                            dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["Datum"] = dtsp.DefaultView[x]["Spielvon"];
                            dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["Gespann"] = dtGespanne.DefaultView[i]["Name"];
                            dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["GespannNr"] = dtsp.DefaultView[x]["Schiri"];
                            dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["Kader"] = dtGespanne.DefaultView[i]["Kader"];
                            dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["Lehrgang"] = dtGespanne.DefaultView[i]["Lehrgang"].ToString() != "" ? dtGespanne.DefaultView[i]["Lehrgang"] : "0";
                            dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["Heim"] = dtsp.DefaultView[x]["Heim"].ToString();
                            dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["Gast"] = dtsp.DefaultView[x]["Gast"].ToString();
                            dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["AnzHG"] = 0;
                            // Raw scores for this game: HG from the home-side club observation,
                            // HGG from the guest side, and Z and N from the other two kinds. All
                            // start at 0, so a missing observation counts as absent.
                            double HG = 0;
                            double HGG = 0;
                            double Z = 0;
                            double N = 0; 
                            // Observations are matched to the game by the full, untrimmed Liga
                            // value.
                            dtBeobachtungen.DefaultView.RowFilter = "Spielnummer = '" + dtsp.DefaultView[x]["Liga"].ToString() + "'";
                            // One flag per slot. Once a slot has taken a positive score, later
                            // observations for the same slot are passed over, so the first
                            // positive score in view order wins. bHGG guards the home slot and bHG
                            // guards the guest slot.
                            bool bHG = false;
                            bool bHGG = false;
                            bool bZ = false;
                            bool bN = false;
                            for (int p = 0; p < dtBeobachtungen.DefaultView.Count; p++)
                            {
                                // Home scores come either from "VereinsbeobachtungHeim" or from a
                                // "Vereinsbeobachtung" whose observer name equals the home club,
                                // and both paths share the bHGG flag. The guest side mirrors this
                                // with bHG.
                                if (dtBeobachtungen.DefaultView[p]["BeobachterArt"].ToString() == "VereinsbeobachtungHeim")
                                {
                                    if (bHGG)
                                    {
                                        string f = dtBeobachtungen.DefaultView[p]["Spielnummer"].ToString();
                                    }
                                    else
                                    {
                                        // A score of 0 or less, including one from a failed parse,
                                        // is not taken and leaves the slot open for a later row.
                                        double.TryParse(dtBeobachtungen.DefaultView[p]["GesamtPunktzahl"].ToString(), out HG);
                                        if (HG > 0)
                                        {
                                            bHGG = true;
                                            GHeimAnz += 1;
                                            GesHeimAnz += 1;
                                            GHeimNote += HG;
                                            GesHeimPunkte += HG;
                                            dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["IDHeim"] = dtBeobachtungen.DefaultView[p]["ID"];
                                        }
                                    }
                                }
                                else if (dtBeobachtungen.DefaultView[p]["BeobachterArt"].ToString() == "VereinsbeobachtungGast")
                                {
                                    if (bHG)
                                    {
                                        string f = dtBeobachtungen.DefaultView[p]["Spielnummer"].ToString();
                                    }
                                    else
                                    {
                                        double.TryParse(dtBeobachtungen.DefaultView[p]["GesamtPunktzahl"].ToString(), out HGG);
                                        if (HGG > 0)
                                        {
                                            bHG = true;
                                            GGastAnz += 1;
                                            GesGastAnz += 1;
                                            GGastNote += HGG;
                                            GesGastPunkte += HGG;
                                            dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["IDGast"] = dtBeobachtungen.DefaultView[p]["ID"];
                                        }
                                    }
                                }
                                else if (dtBeobachtungen.DefaultView[p]["BeobachterArt"].ToString() == "Vereinsbeobachtung")
                                {
                                    // A plain club observation has no side in its kind, so the
                                    // side is chosen by comparing the observer's name with the
                                    // home and guest club names. A row that matches neither is
                                    // ignored.
                                    if (dtBeobachtungen.DefaultView[p]["Heimverein"].ToString() == dtBeobachtungen.DefaultView[p]["NamedesBeobachters"].ToString())
                                    {
                                        if (bHGG)
                                        {
                                            string f = dtBeobachtungen.DefaultView[p]["Spielnummer"].ToString();
                                        }
                                        else
                                        {
                                            double.TryParse(dtBeobachtungen.DefaultView[p]["GesamtPunktzahl"].ToString(), out HG);
                                            if (HG > 0)
                                            {
                                                bHGG = true;
                                                GHeimAnz += 1;
                                                GesHeimAnz += 1;
                                                GHeimNote += HG;
                                                GesHeimPunkte += HG;
                                                dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["IDHeim"] = dtBeobachtungen.DefaultView[p]["ID"];
                                            }
                                        }
                                    }
                                    else if (dtBeobachtungen.DefaultView[p]["Gastverein"].ToString() == dtBeobachtungen.DefaultView[p]["NamedesBeobachters"].ToString())
                                    {
                                        if (bHG)
                                        {
                                            string f = dtBeobachtungen.DefaultView[p]["Spielnummer"].ToString();
                                        }
                                        else
                                        {
                                            double.TryParse(dtBeobachtungen.DefaultView[p]["GesamtPunktzahl"].ToString(), out HGG);
                                            if (HGG > 0)
                                            {
                                                bHG = true;
                                                GGastAnz += 1;
                                                GesGastAnz += 1;
                                                GGastNote += HGG;
                                                GesGastPunkte += HGG;
                                                dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["IDGast"] = dtBeobachtungen.DefaultView[p]["ID"];
                                            }
                                        }
                                    }
                                    else {
                                        //frei
                                    }
                                }
                                else if (dtBeobachtungen.DefaultView[p]["BeobachterArt"].ToString() == "Zeitnehmersichtung")
                                {
                                    if (bZ)
                                    {
                                        string f = dtBeobachtungen.DefaultView[p]["Spielnummer"].ToString();
                                    }
                                    else
                                    {
                                        double.TryParse(dtBeobachtungen.DefaultView[p]["GesamtPunktzahl"].ToString(), out Z);
                                        if (Z > 0)
                                        {
                                            bZ = true;
                                            GZHGAnz += 1;
                                            GesZAnz += 1;
                                            // Timekeeper and neutral scores are written to the row
                                            // as soon as they are taken, while the two club scores
                                            // are combined only after all observations have been
                                            // read.
                                            dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["Z"] = Z;
                                            GZNote += Z;
                                            GesZPunkte += Z;
                                            dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["IDZeit"] = dtBeobachtungen.DefaultView[p]["ID"];
                                        }

                                    }
                                }
                                else if (dtBeobachtungen.DefaultView[p]["BeobachterArt"].ToString() == "Neutrale Beobachtung")
                                {
                                    if (bN)
                                    {
                                        string f = dtBeobachtungen.DefaultView[p]["Spielnummer"].ToString();
                                    }
                                    else
                                    {
                                        double.TryParse(dtBeobachtungen.DefaultView[p]["GesamtPunktzahl"].ToString(), out N);
                                        if (N > 0)
                                        {
                                            bN = true;
                                            GNHGAnz += 1;
                                            GesNAnz += 1;
                                            GNNote += N;
                                            GesNPunkte += N;
                                            dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["N"] = N;
                                            dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["IDNeutral"] = dtBeobachtungen.DefaultView[p]["ID"];
                                        }
                                    }
                                }

                            }
                            // HGT is the combined club score and stays 0 unless both sides were
                            // taken and lie close together.
                            double HGT = 0;
                            // With both club scores present, AnzHG becomes 2 and HG defaults to
                            // "0". The mean is used only when their difference lies strictly
                            // inside ±iDurchschnitt. With a setting of 5, scores of 80 and 76
                            // differ by 4 and give 78, while 80 and 70 differ by 10 and leave "0"
                            // with HGT at 0.
                            if (HGG > 0 && HG > 0)
                            {
                                dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["HG"] = "0";
                                dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["AnzHG"] = 2;
                                if (HG - HGG < Properties.Settings.Default.iDurchschnitt && HG - HGG > -Properties.Settings.Default.iDurchschnitt)
                                {
                                    HGT = (System.Convert.ToDouble(HG) + System.Convert.ToDouble(HGG)) / 2;
                                    GHGNote += HGT;
                                    GesHGPunkte += HGT;
                                    dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["AnzHG"] = 2;
                                    dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["HG"] = HGT;
                                }
                                else
                                {
                                    dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["HG"] = "0";
                                }
                            }
                            else
                            {
                                // With just one club score the cell shows "x"; with none it stays
                                // empty.
                                if (HGG > 0 || HG > 0)
                                {
                                    dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["HG"] = "x";
                                }
                            }
                            // The factors are copied as stored, including any " %" text.
                            dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["F HG"] = dtGespanne.DefaultView[i]["F HG"];
                            dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["F Z"] = dtGespanne.DefaultView[i]["F Z"];
                            dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["F N"] = dtGespanne.DefaultView[i]["F N"];
                            double dLehrgang = 0;
                            double.TryParse(dtGespanne.DefaultView[i]["Lehrgang"].ToString(), out dLehrgang);

                            // Weighted per-game mark: each score times its percentage over 100,
                            // adding only the positive parts. With HGT 78 at 50, Z 80 at 20 and N
                            // 70 at 30, the result is 39 + 16 + 21 = 76. Games whose mark is 0 are
                            // left out of the team and overall Wertung counts.
                            double Wertung = 0;
                            WertungNote = HGT * fHG / 100;
                            ZNote = Z * fZ / 100;
                            NNote = N * fN / 100;
                            Wertung = 0;
                            if (WertungNote > 0)
                            {
                                Wertung += WertungNote;
                            }
                            if (NNote > 0)
                            {
                                Wertung += NNote;
                            }
                            if (ZNote > 0)
                            {
                                Wertung += ZNote;
                            }
                            if (Wertung > 0)
                            {
                                
                                GWertung += Wertung; 
                                GWertungAnz += 1; 
                                GesWertung += Wertung;
                                GesWertungAnz += 1;
                            }
                            dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["Wertung"] = Wertung;
                            // Gesamt is a plain average of the raw scores used, where an accepted
                            // club pair counts as two scores and each other kind as one. With HG
                            // 80, HGG 76, Z 80 and N 70, the sum 306 over 4 gives 76.5. A pair
                            // rejected by the distance check adds nothing here.
                            int CountWertung = 0;
                            double GesGesamtside = 0;
                            bool bHGI = false;
                            bool bZI = false;
                            bool bNI = false;
                            if (HGT > 0)
                            {
                                CountWertung += 2;
                                // GHGHGAnz counts accepted pairs, and it is the divisor for the
                                // team's HG average rather than the number of games.
                                GHGHGAnz += 1;
                                GesHGAnz += 1;
                                GesGesamtside += (HG + HGG);
                                bHGI = true;
                            }
                            if (Z > 0)
                            {
                                CountWertung += 1;
                                GesGesamtside += Z; 
                                bZI = true;
                            }
                            if (N > 0)
                            {
                                CountWertung += 1;
                                GesGesamtside += N;
                                bNI = true;
                            }
                            if (GesGesamtside > 0)
                            {
                                GGesamt += GesGesamtside;
                                GGesamtAnz += CountWertung;
                                GesGesamt += GesGesamtside;
                                GesGesamtAnz += CountWertung;
                            }
                            // When no score was used, CountWertung is 0 and the double division
                            // stores NaN.
                            dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["Gesamt"] = GesGesamtside / CountWertung;
                            dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["Anzahl"] = CountWertung;
                            // Collects the IDs of the observations actually used, so that only
                            // their detail grades are summed. IDs written for a club pair that
                            // failed the distance check are left out, because bHGI stays false.
                            string Filter = "";

                            if (bHGI) Filter = "InfoID = " + dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["IDHeim"];
                            if (bHGI) {
                                if (Filter != "") Filter += " OR ";
                                Filter += "InfoID = " + dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["IDGast"]; 
                            }
                                
                            
                            if (bZI)
                            {
                                if (Filter != "") Filter += " OR ";
                                Filter += "InfoID = " + dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["IDZeit"];
                            }
                            if (bNI)
                            {
                                if (Filter != "") Filter += " OR ";
                                Filter += "InfoID = " + dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["IDNeutral"];
                            }
                            if (bNI || bZI || bHGI)
                            {
                                dtDetails.DefaultView.RowFilter = Filter;
                                // Each assignment both stores the criterion value in its cell and,
                                // through its result, adds that value to the team sum. The value
                                // is the criterion's points summed across the used observations
                                // and divided by CountWertung, so points of 8, 7, 9 and 6 over
                                // four scores give 7.5. Games without any used observation leave
                                // these cells empty and add nothing.
                                GA1 += System.Convert.ToDouble(dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["A1"] = berechneDetailSummeEinzel("A.Spielgedanke / Vorteil", dtDetails) * 1 / CountWertung);
                                GA2 += System.Convert.ToDouble(dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["A2"] = berechneDetailSummeEinzel("A.Stürmerfoul", dtDetails) * 1 / CountWertung);
                                GA3 += System.Convert.ToDouble(dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["A3"] = berechneDetailSummeEinzel("A.Progress./Strafmaß", dtDetails) * 1 / CountWertung);
                                GA4 += System.Convert.ToDouble(dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["A4"] = berechneDetailSummeEinzel("A.Spielen des Balles", dtDetails) * 1 / CountWertung);
                                GA5 += System.Convert.ToDouble(dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["A5"] = berechneDetailSummeEinzel("A.Betreten Torraum", dtDetails) * 1 / CountWertung);
                                GA6 += System.Convert.ToDouble(dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["A6"] = berechneDetailSummeEinzel("A.Siebenmeter", dtDetails) * 1 / CountWertung);
                                GA7 += System.Convert.ToDouble(dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["A7"] = berechneDetailSummeEinzel("A.Passives Spiel", dtDetails) * 1 / CountWertung);
                                GA8 += System.Convert.ToDouble(dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["A8"] = berechneDetailSummeEinzel("A.andere Regeln", dtDetails) * 1 / CountWertung);

                                GB1 += System.Convert.ToDouble(dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["B1"] = berechneDetailSummeEinzel("B.Persönlichkeit", dtDetails) * 1 / CountWertung);
                                GB2 += System.Convert.ToDouble(dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["B2"] = berechneDetailSummeEinzel("B.Zusammenarbeit", dtDetails) * 1 / CountWertung);
                                GB3 += System.Convert.ToDouble(dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["B3"] = berechneDetailSummeEinzel("B.Einflussnahme", dtDetails) * 1 / CountWertung);

                                GC += System.Convert.ToDouble(dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["C"] = berechneDetailSummeEinzel("C.Gesamteindruck", dtDetails) * 1 / CountWertung);

                                

                            }
                            else
                            {
                                
                            }
                            
                        }
                        // Team summary row, added after all of the team's game rows. Score columns
                        // read "count/average", so three accepted pairs totalling 234 give "3/78".
                        // A kind with no accepted score shows NaN as its average.
                        dtAnzeige.Rows.Add();
                        dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["Gespann"] = dtGespanne.DefaultView[i]["Name"];
                        dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["GespannNr"] = dtGespanne.DefaultView[i]["Nr"];
                        dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["Kader"] = dtGespanne.DefaultView[i]["Kader"];
                        dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["Lehrgang"] = dtGespanne.DefaultView[i]["Lehrgang"].ToString() != "" ? dtGespanne.DefaultView[i]["Lehrgang"] : "0"; ;
                        dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["AnzHG"] = GHGHGAnz;
                        dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["HG"] = GHGHGAnz + "/" + (GHGNote / GHGHGAnz);
                        dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["Z"] = GZHGAnz + "/" + (GZNote / GZHGAnz);
                        dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["N"] = GNHGAnz + "/" + (GNNote / GNHGAnz);
                        double NHGNote = 0;
                        double NNNote = 0;
                        double NZNote = 0;
                        // The team Wertung is built from the per-kind averages, not from the
                        // per-game marks, so averages of 78, 80 and 70 weighted 50, 20 and 30 give
                        // 76. A factor of 0 drops that kind, and a positive factor for a kind with
                        // no scores makes the sum NaN.
                        if (fHG > 0) NHGNote = GHGNote / GHGHGAnz / 100 * fHG;
                        if (fN > 0) NNNote = GNNote / GNHGAnz / 100 * fN;
                        if (fZ > 0) NZNote = GZNote / GZHGAnz / 100 * fZ;
                        double GNoteGesamt = NHGNote + NNNote + NZNote;
                        dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["Wertung"] = GWertungAnz + "/" + GNoteGesamt;
                        // Uses the same per-score average as the game rows, taken over all of the
                        // team's games.
                        dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["Gesamt"] = GGesamt / GGesamtAnz;
                        dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["Anzahl"] = GGesamtAnz;

                        // Criterion averages divide by all of the team's games, including games
                        // that contributed nothing, so such games pull the average down.
                        dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["A1"] = GA1 / dtsp.DefaultView.Count;
                        dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["A2"] = GA2 / dtsp.DefaultView.Count;
                        dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["A3"] = GA3 / dtsp.DefaultView.Count;
                        dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["A4"] = GA4 / dtsp.DefaultView.Count;
                        dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["A5"] = GA5 / dtsp.DefaultView.Count;
                        dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["A6"] = GA6 / dtsp.DefaultView.Count;
                        dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["A7"] = GA7 / dtsp.DefaultView.Count;
                        dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["A8"] = GA8 / dtsp.DefaultView.Count;

                        dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["B1"] = GB1 / dtsp.DefaultView.Count;
                        dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["B2"] = GB2 / dtsp.DefaultView.Count;
                        dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["B3"] = GB3 / dtsp.DefaultView.Count;

                        dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["C"] = GC / dtsp.DefaultView.Count;
                        // iGespann equals the number of games in the filtered view, because it
                        // grows by one for each game row.
                        dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["Spiele"] = iGespann;

                        // A marker row with Gespann "G" follows every team block. The loop after
                        // the teams fills each of these rows with the same overall totals, so the
                        // overall summary repeats after every team.
                        dtAnzeige.Rows.Add();
                        dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["Gespann"] = "G";
                        A1 += GA1;
                        A2 += GA2;
                        A3 += GA3;
                        A4 += GA4;
                        A5 += GA5;
                        A6 += GA6;
                        A7 += GA7;
                        A8 += GA8;
                        B1 += GB1;
                        B2 += GB2;
                        B3 += GB3;
                        C += GC;
                        // The overall criterion divisors grow by the team's full game count,
                        // matching the per-team divisor above.
                        A1Anz += dtsp.DefaultView.Count;
                        A2Anz += dtsp.DefaultView.Count;
                        A3Anz += dtsp.DefaultView.Count;
                        A4Anz += dtsp.DefaultView.Count;
                        A5Anz += dtsp.DefaultView.Count;
                        A6Anz += dtsp.DefaultView.Count;
                        A7Anz += dtsp.DefaultView.Count;
                        A8Anz += dtsp.DefaultView.Count;
                        B1Anz += dtsp.DefaultView.Count;
                        B2Anz += dtsp.DefaultView.Count;
                        B3Anz += dtsp.DefaultView.Count;
                        CAnz += dtsp.DefaultView.Count;
                        CSpiele += iGespann;
                        iGespann = 0;
                    }
                }

                //Gesamt

                for (int i = 0; i < dtAnzeige.Rows.Count; i++)
                {
                    if (dtAnzeige.Rows[i]["Gespann"].ToString() == "G")
                    {
                        // Team-specific cells are blanked so that the row reads as an overall
                        // total.
                        dtAnzeige.Rows[i]["Gespann"] = "";
                        dtAnzeige.Rows[i]["GespannNr"] = "";
                        dtAnzeige.Rows[i]["Kader"] = "";
                        dtAnzeige.Rows[i]["Lehrgang"] = "";
                                 dtAnzeige.Rows[i]["AnzHG"] = GesHGAnz;
                                 // Overall score columns use the same "count/average" form as the
                                 // team rows, but over every team's accepted scores.
                                 dtAnzeige.Rows[i]["HG"] = GesHGAnz + "/" + (GesHGPunkte / GesHGAnz);
                                 dtAnzeige.Rows[i]["Z"] = GesZAnz + "/" + (GesZPunkte / GesZAnz);
                                 dtAnzeige.Rows[i]["N"] = GesNAnz + "/" + (GesNPunkte / GesNAnz);
                                 double NHGNote1 = 0;
                                 double NNNote1 = 0;
                                 double NZNote1 = 0;
                                 // These weights use fHG, fN and fZ as the last processed team
                                 // left them.
                                 if (fHG > 0)  NHGNote1 = GesHGPunkte / GesHGAnz / 100 * fHG;
                                 if (fN > 0)  NNNote1 = GesNPunkte / GesNAnz / 100 *fN;
                                 if (fZ > 0)  NZNote1 = GesZPunkte / GesZAnz / 100 * fZ;
                                 double GNoteGesamt1 = NHGNote1 + NNNote1 + NZNote1;
                                 dtAnzeige.Rows[i]["Wertung"] = GesWertungAnz + "/" + GNoteGesamt1;
                                 dtAnzeige.Rows[i]["Gesamt"] = GesGesamt / GesGesamtAnz;
                                 dtAnzeige.Rows[i]["Anzahl"] = GesGesamtAnz;

                                 dtAnzeige.Rows[i]["A1"] = A1 / A1Anz;
                                 dtAnzeige.Rows[i]["A2"] = A2 / A2Anz;
                                 dtAnzeige.Rows[i]["A3"] = A3 / A3Anz;
                                 dtAnzeige.Rows[i]["A4"] = A4 / A4Anz;
                                 dtAnzeige.Rows[i]["A5"] = A5 / A5Anz;
                                 dtAnzeige.Rows[i]["A6"] = A6 / A6Anz;
                                 dtAnzeige.Rows[i]["A7"] = A7 / A7Anz;
                                 dtAnzeige.Rows[i]["A8"] = A8 / A8Anz;

                                 dtAnzeige.Rows[i]["B1"] = B1 / B1Anz;
                                 dtAnzeige.Rows[i]["B2"] = B2 / B2Anz;
                                 dtAnzeige.Rows[i]["B3"] = B3 / B3Anz;

                                 dtAnzeige.Rows[i]["C"] = C / CAnz;
                                 dtAnzeige.Rows[i]["Spiele"] = CSpiele;
                                 // Overall Lehrgang is the summed Lehrgang of the teams with games
                                 // divided by all teams in the view, including teams without
                                 // games. With values 2 and 4 for two teams with games and one
                                 // team without, the result is 2.
                                 dtAnzeige.Rows[i]["Lehrgang"] = GCSpiele / dtGespanne.DefaultView.Count;

                    }
                }


            }
            // The grid is bound whether dtAnzeige was built just now or already existed.
            dataGridView1.DataSource = dtAnzeige;

            if (System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + "\\ListLabel9.dll")) System.IO.File.Delete(System.Windows.Forms.Application.StartupPath + "\\ListLabel9.dll");
            
            // The report object receives the result table as its data and a two-column name/value
            // table as its variables, and BaseReportName then sets the report name.
            GardeLio.Win.ListLabel.somListLabel myLL = new GardeLio.Win.ListLabel.somListLabel("00000");
            myLL.llDataTable = dtAnzeige;
            System.Data.DataTable dtVars = new DataTable("VELTEVIK");
            dtVars.Columns.Add("Variable");
            dtVars.Columns.Add("Wert");
            // The single variable erstelltAm carries a text with today's date in the current
            // culture's short date format.
            dtVars.Rows.Add("erstelltAm", "erstellt mit VELTEVIK-Beobachterwesen am " + System.DateTime.Now.ToShortDateString());
            myLL.llVars = dtVars;

            myLL.BaseReportName = "BOW_GespannListeDetail";
            // bEdit picks edit() over run(); after either call returns, Close ends the form from
            // inside its Load handler.
            if (bEdit) myLL.edit();
            else myLL.run();
            this.Close();
        }

        /// <summary>
        /// Sums the Punkte values of the rows currently visible in dtBenotung's DefaultView whose
        /// Was text equals sText exactly, so the caller must set RowFilter first. Rows whose Punkte
        /// cannot be parsed are skipped, and no match returns 0. Two matching rows with 8 and 7
        /// give 15.
        /// </summary>
        private double berechneDetailSummeEinzel(string sText,System.Data.DataTable dtBenotung)
        {
            double dPunkte = 0;
            for (int p = 0; p < dtBenotung.DefaultView.Count; p++)
            {
                double dbPunkte = 0;
                if (dtBenotung.DefaultView[p]["Was"].ToString() == sText)
                {
                    dbPunkte = 0;
                    if (double.TryParse(dtBenotung.DefaultView[p]["Punkte"].ToString(), out dbPunkte))
                    {
                        dPunkte += dbPunkte;
                    }
                }
            }
            return dPunkte;
        }
        /// <summary>
        /// Defines the result columns in display order. All columns are text except AnzHG, which is
        /// Int32, so summary values such as "3/78" fit into the score columns, and numbers written
        /// to text columns are stored in their string form.
        /// </summary>
        private static void createDTAnzeige(System.Data.DataTable dtAnzeige)
        {
            dtAnzeige.Columns.Add("Spiel");
            dtAnzeige.Columns.Add("Datum");
            dtAnzeige.Columns.Add("Gespann");
            dtAnzeige.Columns.Add("GespannNr");
            dtAnzeige.Columns.Add("Kader");
            dtAnzeige.Columns.Add("Lehrgang");
            dtAnzeige.Columns.Add("AnzHG",System.Type.GetType("System.Int32"));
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
            dtAnzeige.Columns.Add("Anzahl");
            dtAnzeige.Columns.Add("Gesamt");
            dtAnzeige.Columns.Add("Heim");
            dtAnzeige.Columns.Add("Gast");
            dtAnzeige.Columns.Add("Spiele");
        }
    }
}
