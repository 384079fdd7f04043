/*
 * Builds a per-criterion tally of referee-pair ratings and opens it as a printable report. The
 * Start handler loads game observations and their rating rows from a local SQLite file, limited to
 * the leagues the user may see and to the configured league list. It then calls
 * erstelleMaengelliste once per pair, or once for all games, to add twelve criterion rows to
 * dtAnzeige. For each rating form, AddBogen picks the matching row by setting
 * dtAnzeige.DefaultView.RowFilter. AddPunkte, AddMaengel and AddFehler then write into
 * DefaultView[0], so they only work right after that filter is set. Finally the handler computes
 * weighted points and totals, binds the table to the grid and passes it with a variable table to
 * the report dialog.
 */
using System;

using System.Collections.Generic;


using System.Data;


using System.Linq;


using System.Windows.Forms;

using System.Data.SQLite;

using System.IO;

using GardeLio.VELTEVIK.Klassen;

using WindowsApplication1.Properties;



namespace WindowsApplication1

{
    public partial class frmMaengelliste : Form

    {

        /// <summary>
        /// Owning observer form; only its dtRechte table is read here, to learn which leagues the
        /// user may query.
        /// </summary>
        frmBeobachter myfrmBeobachter = null;        

        /// <summary>
        /// Pairs to report on, as passed in by the caller; read through DefaultView for NR, Name
        /// and Kader, and through Rows for Nr and the form counts "A N", "A HG" and "A Z".
        /// </summary>
        DataTable dtGespanne = null;

        public bool bEdit = false;

        public bool bNurBeobachter = false;

        /// <summary>
        /// Result table built anew on every Start click. It holds one row per criterion per pair
        /// and is shared by all helper methods through its DefaultView filter.
        /// </summary>
        DataTable dtAnzeige = null;//zur Anzeige der Resultate

        /// <summary>
        /// Name/value table of report variables, filled in Start after the points are computed.
        /// </summary>
        DataTable dtv = null;

        /// <summary>
        /// Stores the references it is given. dtGespanne is the caller's own DataTable, so the sort
        /// set on its DefaultView in Start stays visible to the caller.
        /// </summary>
        public frmMaengelliste(frmBeobachter frm, DataTable dt, bool Edit)

        {

            InitializeComponent();

            myfrmBeobachter = frm;

            dtGespanne = dt;

            bEdit = Edit;

        }



        private void frmMaengelliste_Load(object sender, EventArgs e)

        {

            

        }



        /// <summary>
        /// Cancel button: closes the form without loading or reporting anything.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)

        {

            this.Close();

        }





        private void button4_Click(object sender, EventArgs e)

        {





        }



        /// <summary>
        /// Start button. It builds league filters, loads the data, fills dtAnzeige through
        /// erstelleMaengelliste, computes points per row and totals per pair, then shows the grid
        /// and the report. The steps must run in this order, because the totals loop needs the rows
        /// and counters that erstelleMaengelliste writes.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)

        {
            // sRecht collects the OR-joined LIKE terms for the user's rights; sRecht2 collects
            // those for the configured leagues. Both end up in one WHERE clause.
            string sRecht = "";

            string sRecht2 = "";

            // Parameter values whose index matches the placeholder names @recht0, @recht1 and so
            // on, built in the same loop so that names and values stay aligned.
            List<string> lRechte = new List<string>();

            List<string> lLigen = new List<string>();

            //Rechte Liga ermitteln

            myfrmBeobachter.dtRechte.DefaultView.RowFilter = "Art = 12";

            // Filtered to Art = 12, the view holds the rights rows whose Recht text becomes a
            // league prefix. With two rows the text reads " tSpieleBeobachtungen.Liga LIKE @recht0
            // OR tSpieleBeobachtungen.Liga LIKE @recht1".
            for (int i = 0; i < myfrmBeobachter.dtRechte.DefaultView.Count; i++)

            {

                if (i > 0) sRecht += " OR";

                sRecht += " tSpieleBeobachtungen.Liga LIKE @recht" + i;

                // Strips every "?" from the right and appends the SQL LIKE wildcard "%", so the
                // value matches any Liga that begins with the remaining text.
                lRechte.Add(myfrmBeobachter.dtRechte.DefaultView[i]["Recht"].ToString().Replace("?", "") + "%");

            }

            // Clears the filter on the observer form's shared table, so other code that reads
            // dtRechte.DefaultView sees all rows again.
            myfrmBeobachter.dtRechte.DefaultView.RowFilter = "";

            // Same pattern for the league list in the application settings, with placeholders
            // @liga0, @liga1 and so on.
            for (int i = 0; i < Settings.Default.ListeLigen.Rows.Count; i++)

            {

                if (i > 0) sRecht2 += " OR";

                sRecht2 += " tSpieleBeobachtungen.Liga LIKE @liga" + i;

                // Keeps the first 36 characters of each league entry and appends three "_"
                // wildcards, each matching exactly one character in LIKE. Substring throws if an
                // entry is shorter than 36 characters.
                lLigen.Add(Settings.Default.ListeLigen.Rows[i]["Liga"].ToString().Substring(0, 36) + "___");

            }

            // The league terms are ANDed onto the rights terms as a group. With an empty league
            // list no league restriction is added.
            if (sRecht2 != "") sRecht2 = " AND (" + sRecht2 + ")";



            //Datenbank initialisieren

            SQLiteConnection con = new SQLiteConnection("Data Source=" + Application.StartupPath + "/data/gcbow.db");

            // The first adapter loads each observed game with four extra flags from LEFT JOINs on
            // tBeobachtungen, one per form slot (Heim, Gast, Zeit, Neutral). ifnull gives 'False'
            // when a slot has no form. Rows are ordered by Schiri and then Spielvon. Fill opens
            // and closes the connection itself.
            SQLiteDataAdapter da;

            DataTable dtBeobachtungen;

            SQLiteDataAdapter da2;

            DataTable dtBeobachtungenDetails;

            //Daten laden

            da = new SQLiteDataAdapter(@"SELECT tSpieleBeobachtungen.*, ifnull(tBeobachtungenHeim.OhneWertung, 'False') AS OhneWertungHeim, ifnull(tBeobachtungenGast.OhneWertung, 'False') AS OhneWertungGast, ifnull(tBeobachtungenZeit.OhneWertung, 'False') AS OhneWertungZeit, ifnull(tBeobachtungenNeutral.OhneWertung, 'False') AS OhneWertungNeutral FROM tSpieleBeobachtungen LEFT JOIN tBeobachtungen AS tBeobachtungenHeim ON (tSpieleBeobachtungen.IDHeim = tBeobachtungenHeim.ID) LEFT JOIN tBeobachtungen AS tBeobachtungenGast ON (tSpieleBeobachtungen.IDGast = tBeobachtungenGast.ID) LEFT JOIN tBeobachtungen AS tBeobachtungenZeit ON (tSpieleBeobachtungen.IDZeit = tBeobachtungenZeit.ID) LEFT JOIN tBeobachtungen AS tBeobachtungenNeutral ON (tSpieleBeobachtungen.IDNeutral = tBeobachtungenNeutral.ID) WHERE (" + sRecht +

                  ")" + sRecht2 + " ORDER BY tSpieleBeobachtungen.Schiri, tSpieleBeobachtungen.Spielvon", con);

            // Binds the rights and league values under the exact names used in the SQL text. A
            // count mismatch between names and values would leave a placeholder without a value.
            for (int i = 0; i < lRechte.Count; i++) da.SelectCommand.Parameters.AddWithValue("@recht" + i, lRechte[i]);

            for (int i = 0; i < lLigen.Count; i++) da.SelectCommand.Parameters.AddWithValue("@liga" + i, lLigen[i]);

            // dtBeobachtungen holds one row per game; its IDHeim, IDGast, IDZeit and IDNeutral
            // columns point to forms whose rating rows are in tSpieleBenotung.
            dtBeobachtungen = new DataTable();

            da.Fill(dtBeobachtungen);

            // Loads every rating row without a filter. AddBogen later narrows it per form by
            // InfoID through its DefaultView.
            da2 = new SQLiteDataAdapter("SELECT * FROM tSpieleBenotung", con);

            dtBeobachtungenDetails = new DataTable("Details");

            da2.Fill(dtBeobachtungenDetails);



            // A fresh table on every click, so a second Start does not add to the rows of an
            // earlier run.
            dtAnzeige = new DataTable("AuswertungDetail");

            createDTAnzeige(dtAnzeige);



            // Uses name order when the caller set no sort. Pairs are then processed, and their
            // blocks appended, in this order.
            if (dtGespanne.DefaultView.Sort == "") dtGespanne.DefaultView.Sort = "Name Asc";

            // The "ja" option gives one block of twelve rows per pair; "nein" gives a single block
            // for all loaded games.
            if (radioButton1.Checked)

            {

                for (int i = 0; i < dtGespanne.DefaultView.Count; i++)

                {

                    // SchiriNr is compared with NR without quotes, so the filter is numeric. The
                    // view then holds only that pair's games, and erstelleMaengelliste counts them
                    // as Spiele.
                    dtBeobachtungen.DefaultView.RowFilter = "SchiriNr = " + dtGespanne.DefaultView[i]["NR"].ToString();

                    erstelleMaengelliste(dtBeobachtungen.DefaultView, dtGespanne.DefaultView[i]["NR"].ToString(), dtGespanne.DefaultView[i]["Name"].ToString(), dtGespanne.DefaultView[i]["Kader"].ToString(), dtBeobachtungenDetails);

                }

            }

            else

            {

                // In combined mode every row gets an empty GespannNr and name, and the Kader of
                // the first sorted pair. This needs dtGespanne's view to have at least one row.
                dtBeobachtungen.DefaultView.RowFilter = "";

                erstelleMaengelliste(dtBeobachtungen.DefaultView, "", "", dtGespanne.DefaultView[0]["Kader"].ToString(), dtBeobachtungenDetails);

            }

            // Running weighted sum for the pair whose block is being read. It is written back to
            // that block when the next block starts and once more after the loop.
            double dGesamtpunkte = 0.0;

            // Seeds the current pair from the first row. This relies on dtAnzeige having rows,
            // which each erstelleMaengelliste call ensures by appending twelve.
            string sGespannNr = dtAnzeige.Rows[0]["GespannNr"].ToString();

            for (int i = 0; i < dtAnzeige.Rows.Count; i++)

            {

                // A change of GespannNr marks the start of the next block. Rows of one pair are
                // contiguous, because each erstelleMaengelliste call appends its twelve rows at
                // once.
                if (dtAnzeige.Rows[i]["GespannNr"].ToString() != sGespannNr)

                {

                    // Writes the finished total into every row of the previous pair. The report
                    // can then show the total next to each criterion.
                    for (int k = 0; k < dtAnzeige.Rows.Count; k++)

                    {

                        if (dtAnzeige.Rows[k]["GespannNr"].ToString() == sGespannNr)

                        {

                            dtAnzeige.Rows[k]["GesamtPunkte"] = dGesamtpunkte;                        

                        }

                    }

                    // Switches to the new pair before its counts are looked up below, so the
                    // dtGespanne lookup uses the right number.
                    sGespannNr = dtAnzeige.Rows[i]["GespannNr"].ToString();

                    dGesamtpunkte = 0.0;

                }

                int Anzahl = 0;

                double A4 = 0.0;

                double A3 = 0.0;

                double A2 = 0.0;

                double A1 = 0.0;

                double A0 = 0.0;

                // The "0" prefix turns an empty cell into "0" and leaves a count unchanged ("05"
                // gives 5). Anzahl is the number of graded forms, including grade 0.
                Anzahl = Convert.ToInt32("0" + dtAnzeige.Rows[i]["A4"]) + 

                    Convert.ToInt32("0" + dtAnzeige.Rows[i]["A3"]) + 

                    Convert.ToInt32("0" + dtAnzeige.Rows[i]["A2"]) + 

                    Convert.ToInt32("0" + dtAnzeige.Rows[i]["A1"]) +

                    Convert.ToInt32("0" + dtAnzeige.Rows[i]["A0"]);

                // Each grade count is multiplied by its grade value, 4 down to 1. Grade 0 forms
                // raise Anzahl but add no points, which lowers the average.
                A4 = Convert.ToDouble("0" + dtAnzeige.Rows[i]["A4"]) * 4.0;

                A3 = Convert.ToDouble("0" + dtAnzeige.Rows[i]["A3"]) * 3.0;

                A2 = Convert.ToDouble("0" + dtAnzeige.Rows[i]["A2"]) * 2.0;

                A1 = Convert.ToDouble("0" + dtAnzeige.Rows[i]["A1"]) * 1.0;

                A0 = 0.0;

                // Looks up the pair in dtGespanne by Nr and copies its form counts into this row.
                // This happens before the Anzahl check, so the counts are also filled for criteria
                // that have no grades.
                for (int k = 0; k < dtGespanne.Rows.Count; k++)

                {

                    if (dtGespanne.Rows[k]["Nr"].ToString() == sGespannNr)

                    {

                        // Checkbox mapping follows the layout labels: checkBox3 is neutral
                        // observers ("A N"), checkBox1 is clubs ("A HG"), checkBox2 is timekeepers
                        // ("A Z"). An unchecked source writes 0.
                        if (checkBox3.Checked) dtAnzeige.Rows[i]["AnzahlNeutral"] = Convert.ToInt32("0" + dtGespanne.Rows[k]["A N"].ToString());

                        else dtAnzeige.Rows[i]["AnzahlNeutral"] = 0;

                        if (checkBox1.Checked) dtAnzeige.Rows[i]["AnzahlVereine"] = Convert.ToInt32("0" + dtGespanne.Rows[k]["A HG"].ToString());

                        else dtAnzeige.Rows[i]["AnzahlVereine"] = 0;

                        if (checkBox2.Checked) dtAnzeige.Rows[i]["AnzahlZSSK"] = Convert.ToInt32("0" + dtGespanne.Rows[k]["A Z"].ToString());

                        else dtAnzeige.Rows[i]["AnzahlZSSK"] = 0;

                    }

                }

                // A criterion with no graded forms keeps Punkte empty and adds nothing to the
                // total, which also avoids a division by zero.
                if (Anzahl == 0) continue;

                // Example: A4=2, A3=1, A2=0, A1=1, A0=0 gives Anzahl 4 and a sum of 8+3+0+1=12.
                // The average is 12/4=3.0, and with weight x=2 the row adds 6.0 to the pair total.
                dGesamtpunkte += ((A4 + A3 + A2 + A1 + A0) / Convert.ToDouble(Anzahl)) * Convert.ToDouble(dtAnzeige.Rows[i]["x"]);

                dtAnzeige.Rows[i]["PunkteMitFaktor"] = ((A4 + A3 + A2 + A1 + A0) / Convert.ToDouble(Anzahl)) * Convert.ToDouble(dtAnzeige.Rows[i]["x"]);

                // The unweighted average is kept beside the weighted one; both go into string
                // columns.
                dtAnzeige.Rows[i]["Punkte"] = ((A4 + A3 + A2 + A1 + A0) / Convert.ToDouble(Anzahl));

            }

            // The last pair has no following pair, so its total is written here.
            for (int k = 0; k < dtAnzeige.Rows.Count; k++)

            {

                // The loop never reaches a following block for the last pair, so its total is
                // written here with the same rule.
                if (dtAnzeige.Rows[k]["GespannNr"].ToString() == sGespannNr)

                {

                    dtAnzeige.Rows[k]["GesamtPunkte"] = dGesamtpunkte;

                }

            }

            // Shows the same rows in the grid that are handed to the report below.
            dataGridView1.DataSource = dtAnzeige;



            //Listlabel

            if (File.Exists(Application.StartupPath + "\\ListLabel9.dll")) File.Delete(Application.StartupPath + "\\ListLabel9.dll");

            // The report object is given the result rows as its data table and dtv as its
            // variables; the string argument is passed as it is.
            GardeLio.Win.ListLabel.somListLabel ll = new GardeLio.Win.ListLabel.somListLabel("00000");

            ll.llDataTable = dtAnzeige;

            //Variablenliste

            dtv = new DataTable("VELTEVIK");

            // A two-column table; each row is one named value the report layout can print.
            dtv.Columns.Add("Variable");

            dtv.Columns.Add("Wert");

            // The creation text carries the current date in the short date format of the current
            // culture.
            dtv.Rows.Add("erstelltAm", "erstellt mit VELTEVIK-Beobachterwesen am " + DateTime.Now.ToShortDateString());

            // Lists the enabled form sources, joined with "/". With checkBox1 and checkBox3 set
            // and checkBox2 clear, the text is "Vereine/Neutral".
            string enthaelt = "";

            if (checkBox1.Checked) enthaelt += "Vereine";

            if (checkBox2.Checked) 

            {

                if (enthaelt != "") enthaelt += "/";

                enthaelt += "Zeitnehmer";

            }

            if (checkBox3.Checked)

            {

                if (enthaelt != "") enthaelt += "/";

                enthaelt += "Neutral";

            }

            dtv.Rows.Add("enthällt", enthaelt);

            // Takes the Kader of the first sorted pair, the same value combined mode writes into
            // its rows.
            dtv.Rows.Add("Kader", dtGespanne.DefaultView[0]["Kader"].ToString());

            dtv.Rows.Add("GespanneEinzeln", radioButton1.Checked ? "ja" : "nein");

            // The chosen option picks between two report layout names, one per pair block and one
            // combined. ShowDialog then blocks until the report window closes.
            ll.llVars = dtv;

            //Listenart auswählen

            if (radioButton1.Checked) ll.BaseReportName = "BOW_Maengelliste_einzeln";

            else ll.BaseReportName = "BOW_Maengelliste_zusammen"; 

            ll.ShowDialog();

        }



        /// <summary>
        /// Appends twelve criterion rows for one pair (or for all games when sGespannNr is empty)
        /// and tallies every enabled form of the games in dvSpiele into them through AddBogen. When
        /// it returns, dtAnzeige's filter is cleared.
        /// </summary>
        private void erstelleMaengelliste(DataView dvSpiele, string sGespannNr, string sGespannName, string sGespannKader, DataTable dtBeobachtungenDetails)

        { 

            //tabelle für Bereiche

            DataTable dtBereiche = new DataTable("Bereiche");

            // Fixed criterion catalogue. Each row holds area, criterion number, display names,
            // weight x, up to four deficiency labels NM1–NM4 and up to eight error labels NF1–NF8.
            // The labels are copied into dtAnzeige for the report.
            dtBereiche.Columns.Add("BereichNr");

            dtBereiche.Columns.Add("BereichName");

            dtBereiche.Columns.Add("KriteriumNr");

            dtBereiche.Columns.Add("KriteriumName");

            // Weight per criterion. It is "2" for all area A and B rows and "3" for the C row, and
            // is later multiplied into PunkteMitFaktor.
            dtBereiche.Columns.Add("x");

            dtBereiche.Columns.Add("NM1");

            dtBereiche.Columns.Add("NM2");

            dtBereiche.Columns.Add("NM3");

            dtBereiche.Columns.Add("NM4");

            dtBereiche.Columns.Add("NF1");

            dtBereiche.Columns.Add("NF2");

            dtBereiche.Columns.Add("NF3");

            dtBereiche.Columns.Add("NF4");

            dtBereiche.Columns.Add("NF5");

            dtBereiche.Columns.Add("NF6");

            dtBereiche.Columns.Add("NF7");

            dtBereiche.Columns.Add("NF8");



            //12 Kriterien

            dtBereiche.Rows.Add("A", "Umsetzung Spielregeln", "1", "Spielgedanke/Vorteil", "2", "Spielverständnis", "Entscheid.gegen Spielfluss", "Vorteil mit Fehlern", "Verhältnis Vorteil/Härte", "Spiel \"verstehen/Lesen\"", "Pfiff im Spielaufbau", "Vorteil mit Schritten", "Vorteil auf Kosten Fairn.", "\"schneller Anwurf\"", "Pfiff beim Torwurf", "Vorteil mit Übertreten", "");

            // Empty label strings mark unused slots. Stürmerfoul has three deficiency and five
            // error labels, matching the three AM and five AF counters AddBogen fills for it.
            dtBereiche.Rows.Add("A", "Umsetzung Spielregeln", "2", "Stürmerfoul", "2", "Stürmerfoul mit Ballbesitz", "Stürmerfoul ohne Ballbesitz", "Provozierte Stürmerfouls", "", "anrennen/ anspringen", "anrennen (nach Abspiel)", "Schrittf.z.Zeitgewinn", "einklemmen", "am Torraum", "", "", "");

            dtBereiche.Rows.Add("A", "Umsetzung Spielregeln", "3", "progressiv, Strafmaß", "2", "progressiver Aufbau", "progressiver situationsents.", "Abstand/nachträgl.Strafe", "progressive Schwerpunkte", "generelle Linie", "zu wenig/zu großzügig", "Abstand bei Freiwürfen", "Trikoreißen", "Strafmaß/ Verhältnism.", "zu viel/überzogen", "Vorteil o. notw.Strafe", "\"Ringen\" am Kreis");

            dtBereiche.Rows.Add("A", "Umsetzung Spielregeln", "4", "Spielen des Balles", "2", "Schritte - Linie", "Schritte Anzahl", "Fußfehler", "andere Fehler mit Ball", "schwankende Linie", "zu großzügig (mehr als 3)", "Fuß", "Prellfehler", "zu kleinl.(weniger als 3)", "Fuß zur Abw.(auch A3)", "Zeitfehler (3 Sekunden", "");

            dtBereiche.Rows.Add("A", "Umsetzung Spielregeln", "5", "Betreten Torraum", "2", "Angreifer im Torraum", "Angreifer mit Torerfolg", "Abwehr im Torraum", "", "Hinterlaufen durch TR", "be-/übertreten", "Abwehrarbeit im TR", "abstehen", "Hinterlaufen durch TR", "", "", "");

            dtBereiche.Rows.Add("A", "Umsetzung Spielregeln", "6", "Siebenmeter", "2", "7-m-Enscheidungen", "7-m-Häufigkeit", "7-m-Ursache klare Torgel.", "\"Sonderfälle\" 14:1 a bis c", "unklare Linie", "zu viel", "gesamte Spielfläche", "nicht beteil.Pers./ Offiz.", "zu wenig", "Betreten Torraum", "unberechtigter Pfiff", "");

            dtBereiche.Rows.Add("A", "Umsetzung Spielregeln", "7", "Passives Spiel", "2", "passive Linie", "Einsatz Handzeichen \"pass\"", "Entscheidung \"passiv\"", "", "schwankend", "Handzeichen zu früh", "Entscheidung zu früh", "Hz.Nicht oder zu spät", "Ents.Nicht oder zu spät", "", "", "");

            dtBereiche.Rows.Add("A", "Umsetzung Spielregeln", "8", "andere Regeln", "2", "Spielzeit", "Ordnungsprinzip", "Wurfentscheidung", "Wurfausführung", "Time-out/Team.O.", "Aufstellungsformen", "falscher Wurf/Manns.", "fehlerhaft (auf Linie)", "punktlicher Spielbeginn", "4 Farben-Prinzip", "falscher Ort", "fehlerh. Im Lauf/Sprung");

            dtBereiche.Rows.Add("B", "Persönl. Eindruck", "1", "Persönlichkeit", "2", "die Person SR", "Auftreten der/des SR", "körperl./geist. Bereitschafft", "Zeichengebung", "unnatürlich/ überheblich", "zaghaft/unsicher", "mangelnde Athletik", "optische Handzeichen", "nervös/unsouverän", "beeinflußbar", "nachlassende Konzentr.", "akustische Pfiffe");

            dtBereiche.Rows.Add("B", "Persönl. Eindruck", "2", "Zusammenarbeit", "2", "Teamarbeit", "Stellungspiel", "Aufgabenteilung", "Zusammenarbeit SR/Tisch", "kein geschloss. Team", "ungünst. Beob.-Position", "Aufgabenbereiche", "keine/unkorr.Zeichen", "Domonanz eines SR", "Mangel bei Abstimmung", "FSR/TSR", "weitere Abstimm.-Probl.");

            dtBereiche.Rows.Add("B", "Persönl. Eindruck", "3", "Einflußnahme", "2", "auf Aktive im Spiel", "auf das Bankverhalten", "auf äußere Verhältnisse", "", "Verhalten zu Aktive", "Bankreglement", "SR \"provozieren\" Umfeld", "Kommunik.Unangemes", "Zus.-Arbeit mit Bank", "Verh.Wischer/Ordner ua", "", "");

            // The overall criterion has an empty KriteriumNr, so AddBogen filters it with
            // KriteriumNr = ''.
            dtBereiche.Rows.Add("C", "", "", "Gesamteindruck", "3", "Gesamtlinie", "Einstellung zum Spiel", "Neutralität", "beeinflußt durch A/B", "nicht berechenbar", "Spiel unterschätzt", "Mannschaften ungleich", "Schwerp. \"Regelwerk\"", "nicht gleich (z.B 1/2 HZ)", "übermotiviert", "Spieler ungleich", "Schwerp. \"Per.Eindr.\"");



            // One dtAnzeige row is appended per criterion, in catalogue order. The totals loop in
            // Start relies on these rows being contiguous per pair.
            for (int i = 0; i < dtBereiche.Rows.Count; i++)

            {

                // Adds an empty row and then fills the last row by index. Counter columns stay
                // DBNull until a form touches them.
                dtAnzeige.Rows.Add();

                dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["GespannNr"] = sGespannNr;

                dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["GespannName"] = sGespannName;

                dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["GespannKader"] = sGespannKader;

                // Number of games in the filtered view; the same value goes into all twelve rows
                // of the block.
                dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["Spiele"] = dvSpiele.Count;

                dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["x"] = dtBereiche.Rows[i]["x"];

                dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["BereichNr"] = dtBereiche.Rows[i]["BereichNr"];

                dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["BereichName"] = dtBereiche.Rows[i]["BereichName"];

                dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["KriteriumNr"] = dtBereiche.Rows[i]["KriteriumNr"];

                dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["KriteriumName"] = dtBereiche.Rows[i]["KriteriumName"];

                dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["NM1"] = dtBereiche.Rows[i]["NM1"];

                dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["NM2"] = dtBereiche.Rows[i]["NM2"];

                dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["NM3"] = dtBereiche.Rows[i]["NM3"];

                dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["NM4"] = dtBereiche.Rows[i]["NM4"];

                dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["NF1"] = dtBereiche.Rows[i]["NF1"];

                dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["NF2"] = dtBereiche.Rows[i]["NF2"];

                dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["NF3"] = dtBereiche.Rows[i]["NF3"];

                dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["NF4"] = dtBereiche.Rows[i]["NF4"];

                dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["NF5"] = dtBereiche.Rows[i]["NF5"];

                dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["NF6"] = dtBereiche.Rows[i]["NF6"];

                dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["NF7"] = dtBereiche.Rows[i]["NF7"];

                dtAnzeige.Rows[dtAnzeige.Rows.Count - 1]["NF8"] = dtBereiche.Rows[i]["NF8"];

            }

            bool bOhneWertungHeim, bOhneWertungGast, bOhneWertungZeit, bOhneWertungNeutral;

            // Every game in the view is processed. Each enabled, non-empty form slot adds its
            // rating rows to this pair's block, so one game can add up to four forms.
            for (int j = 0; j < dvSpiele.Count; j++)

            {



                bOhneWertungHeim = dvSpiele[j]["OhneWertungHeim"].ToString().Trim() == "" ? false : Convert.ToBoolean( dvSpiele[j]["OhneWertungHeim"] );

                bOhneWertungGast = dvSpiele[j]["OhneWertungGast"].ToString().Trim() == "" ? false : Convert.ToBoolean(dvSpiele[j]["OhneWertungGast"]);

                bOhneWertungZeit = dvSpiele[j]["OhneWertungZeit"].ToString().Trim() == "" ? false : Convert.ToBoolean(dvSpiele[j]["OhneWertungZeit"]);

                bOhneWertungNeutral = dvSpiele[j]["OhneWertungNeutral"].ToString().Trim() == "" ? false : Convert.ToBoolean(dvSpiele[j]["OhneWertungNeutral"]);

                bOhneWertungHeim = false;

                bOhneWertungGast = false;

                bOhneWertungZeit = false;

                bOhneWertungNeutral = false;



                // Club forms are the home and away slots together, both enabled by the same
                // checkbox.
                if (checkBox1.Checked)

                {

                    if (dvSpiele[j]["IDHeim"].ToString() != "" )

                    {

                        AddBogen(dvSpiele[j]["IDHeim"].ToString(), sGespannNr, dtBeobachtungenDetails);                                                   

                    }

                    if (dvSpiele[j]["IDGast"].ToString() != "" )

                    {

                        AddBogen(dvSpiele[j]["IDGast"].ToString(), sGespannNr, dtBeobachtungenDetails);

                    }

                }

                if (checkBox2.Checked)

                {

                    if (dvSpiele[j]["IDZeit"].ToString() != "" )

                    {

                        AddBogen(dvSpiele[j]["IDZeit"].ToString(), sGespannNr, dtBeobachtungenDetails);

                    }

                }

                if (checkBox3.Checked)

                {

                    if (dvSpiele[j]["IDNeutral"].ToString() != "")

                    {

                        AddBogen(dvSpiele[j]["IDNeutral"].ToString(), sGespannNr, dtBeobachtungenDetails);

                    }

                }

            }

            // AddBogen leaves the filter on the last matched row; clearing it lets the next pair
            // start from an unfiltered view.
            dtAnzeige.DefaultView.RowFilter = "";

        }



        /// <summary>
        /// Tallies all rating rows of one form (InfoID = ID) into the pair's rows. For each rating
        /// row it maps the Was text to one criterion row, selects that row by filter, and calls the
        /// counter helpers, which write to DefaultView[0].
        /// </summary>
        private void AddBogen(string ID, string sGespannNr, DataTable dtBeobachtungenDetails)

        {

            // Narrows the shared details table to this form's ratings. The filter stays set after
            // the method returns and is replaced on the next call.
            dtBeobachtungenDetails.DefaultView.RowFilter = "InfoID = " + ID;

            DataView dvDaten = dtBeobachtungenDetails.DefaultView;            

            for (int j = 0; j < dvDaten.Count; j++)

            {

                // The Was text must match exactly; each known text selects one (BereichNr,
                // KriteriumNr) row of the current pair.
                if (dvDaten[j]["Was"].ToString() == "A.Spielgedanke / Vorteil")

                {

                    dtAnzeige.DefaultView.RowFilter = "BereichNr = 'A' AND KriteriumNr = '1' AND GespannNr = '" + sGespannNr + "'";

                }

                else if (dvDaten[j]["Was"].ToString() == "A.Stürmerfoul")

                {

                    dtAnzeige.DefaultView.RowFilter = "BereichNr = 'A' AND KriteriumNr = '2' AND GespannNr = '" + sGespannNr + "'";

                }

                else if (dvDaten[j]["Was"].ToString() == "A.Progress./Strafmaß")

                {

                    dtAnzeige.DefaultView.RowFilter = "BereichNr = 'A' AND KriteriumNr = '3' AND GespannNr = '" + sGespannNr + "'";

                }

                else if (dvDaten[j]["Was"].ToString() == "A.Spielen des Balles")

                {

                    dtAnzeige.DefaultView.RowFilter = "BereichNr = 'A' AND KriteriumNr = '4' AND GespannNr = '" + sGespannNr + "'";

                }

                else if (dvDaten[j]["Was"].ToString() == "A.Betreten Torraum")

                {

                    dtAnzeige.DefaultView.RowFilter = "BereichNr = 'A' AND KriteriumNr = '5' AND GespannNr = '" + sGespannNr + "'";

                }

                else if (dvDaten[j]["Was"].ToString() == "A.Siebenmeter")

                {

                    dtAnzeige.DefaultView.RowFilter = "BereichNr = 'A' AND KriteriumNr = '6' AND GespannNr = '" + sGespannNr + "'";

                }

                else if (dvDaten[j]["Was"].ToString() == "A.Passives Spiel")

                {

                    dtAnzeige.DefaultView.RowFilter = "BereichNr = 'A' AND KriteriumNr = '7' AND GespannNr = '" + sGespannNr + "'";

                }

                else if (dvDaten[j]["Was"].ToString() == "A.andere Regeln")

                {

                    dtAnzeige.DefaultView.RowFilter = "BereichNr = 'A' AND KriteriumNr = '8' AND GespannNr = '" + sGespannNr + "'";

                }

                else if (dvDaten[j]["Was"].ToString() == "B.Persönlichkeit")

                {

                    dtAnzeige.DefaultView.RowFilter = "BereichNr = 'B' AND KriteriumNr = '1' AND GespannNr = '" + sGespannNr + "'";

                }

                else if (dvDaten[j]["Was"].ToString() == "B.Zusammenarbeit")

                {

                    dtAnzeige.DefaultView.RowFilter = "BereichNr = 'B' AND KriteriumNr = '2' AND GespannNr = '" + sGespannNr + "'";

                }

                else if (dvDaten[j]["Was"].ToString() == "B.Einflussnahme")

                {

                    dtAnzeige.DefaultView.RowFilter = "BereichNr = 'B' AND KriteriumNr = '3' AND GespannNr = '" + sGespannNr + "'";

                }

                else if (dvDaten[j]["Was"].ToString() == "C.Gesamteindruck")

                {

                    // The C row is stored with an empty KriteriumNr, which this filter matches. In
                    // combined mode GespannNr is empty too, so '' also matches that block.
                    dtAnzeige.DefaultView.RowFilter = "BereichNr = 'C' AND KriteriumNr = '' AND GespannNr = '" + sGespannNr + "'";

                }

                else

                {

                    // An unknown Was text clears the filter, so the view shows all rows. Its count
                    // is then twelve or more, and the row is skipped below.
                    dtAnzeige.DefaultView.RowFilter = "";

                }

                // Counts only when exactly one row is selected. No match, or several pairs with
                // the same number in dtAnzeige, leaves the rating row uncounted.
                if (dtAnzeige.DefaultView.Count == 1)

                {
                    // The calls with an empty code only turn null counters into 0, so the report
                    // shows 0 instead of a blank.
                    AddMaengel(dvDaten, j, "AM1", "");
                    AddMaengel(dvDaten, j, "AM2", "");
                    AddMaengel(dvDaten, j, "AM3", "");
                    AddMaengel(dvDaten, j, "AM4", "");
                    AddFehler(dvDaten, j, "AF1", "");
                    AddFehler(dvDaten, j, "AF2", "");
                    AddFehler(dvDaten, j, "AF3", "");
                    AddFehler(dvDaten, j, "AF4", "");
                    AddFehler(dvDaten, j, "AF5", "");
                    AddFehler(dvDaten, j, "AF6", "");
                    AddFehler(dvDaten, j, "AF7", "");
                    AddFehler(dvDaten, j, "AF8", "");
                    // Grade buckets get the same null-to-zero step before AddPunkte adds to one of
                    // them.
                    if (dtAnzeige.DefaultView[0]["A4"].ToString() == "") dtAnzeige.DefaultView[0]["A4"] = 0;
                    if (dtAnzeige.DefaultView[0]["A3"].ToString() == "") dtAnzeige.DefaultView[0]["A3"] = 0;
                    if (dtAnzeige.DefaultView[0]["A2"].ToString() == "") dtAnzeige.DefaultView[0]["A2"] = 0;
                    if (dtAnzeige.DefaultView[0]["A1"].ToString() == "") dtAnzeige.DefaultView[0]["A1"] = 0;
                    if (dtAnzeige.DefaultView[0]["A0"].ToString() == "") dtAnzeige.DefaultView[0]["A0"] = 0;
                    // Adds one to the grade bucket A0–A4 that matches this rating's Punkte value.
                    AddPunkte(dvDaten, j);
                    // Each criterion owns its own block of global code numbers, mapped onto local
                    // slots. Here deficiency codes 1–4 become AM1–AM4 and error codes 1–7 become
                    // AF1–AF7; Stürmerfoul continues with deficiencies 5–7 and errors 8–12, and so
                    // on up to 44 and 82.
                    if (dvDaten[j]["Was"].ToString() == "A.Spielgedanke / Vorteil")
                    {
                        AddMaengel(dvDaten, j, "AM1", "1");
                        AddMaengel(dvDaten, j, "AM2", "2");
                        AddMaengel(dvDaten, j, "AM3", "3");
                        AddMaengel(dvDaten, j, "AM4", "4");
                        AddFehler(dvDaten, j, "AF1", "1");
                        AddFehler(dvDaten, j, "AF2", "2");
                        AddFehler(dvDaten, j, "AF3", "3");
                        AddFehler(dvDaten, j, "AF4", "4");
                        AddFehler(dvDaten, j, "AF5", "5");
                        AddFehler(dvDaten, j, "AF6", "6");
                        AddFehler(dvDaten, j, "AF7", "7");
                    }
                    else if (dvDaten[j]["Was"].ToString() == "A.Stürmerfoul")
                    {
                        AddMaengel(dvDaten, j, "AM1", "5");
                        AddMaengel(dvDaten, j, "AM2", "6");
                        AddMaengel(dvDaten, j, "AM3", "7");
                        AddFehler(dvDaten, j, "AF1", "8");
                        AddFehler(dvDaten, j, "AF2", "9");
                        AddFehler(dvDaten, j, "AF3", "10");
                        AddFehler(dvDaten, j, "AF4", "11");
                        AddFehler(dvDaten, j, "AF5", "12");
                    }
                    else if (dvDaten[j]["Was"].ToString() == "A.Progress./Strafmaß")
                    {
                        AddMaengel(dvDaten, j, "AM1", "8");
                        AddMaengel(dvDaten, j, "AM2", "9");
                        AddMaengel(dvDaten, j, "AM3", "10");
                        AddMaengel(dvDaten, j, "AM4", "11");
                        AddFehler(dvDaten, j, "AF1", "13");
                        AddFehler(dvDaten, j, "AF2", "14");
                        AddFehler(dvDaten, j, "AF3", "15");
                        AddFehler(dvDaten, j, "AF4", "16");
                        AddFehler(dvDaten, j, "AF5", "17");
                        AddFehler(dvDaten, j, "AF6", "18");
                        AddFehler(dvDaten, j, "AF7", "19");
                        AddFehler(dvDaten, j, "AF8", "20");
                    }
                    else if (dvDaten[j]["Was"].ToString() == "A.Spielen des Balles")
                    {
                        AddMaengel(dvDaten, j, "AM1", "12");
                        AddMaengel(dvDaten, j, "AM2", "13");
                        AddMaengel(dvDaten, j, "AM3", "14");
                        AddMaengel(dvDaten, j, "AM4", "15");
                        AddFehler(dvDaten, j, "AF1", "21");
                        AddFehler(dvDaten, j, "AF2", "22");
                        AddFehler(dvDaten, j, "AF3", "23");
                        AddFehler(dvDaten, j, "AF4", "24");
                        AddFehler(dvDaten, j, "AF5", "25");
                        AddFehler(dvDaten, j, "AF6", "26");
                        AddFehler(dvDaten, j, "AF7", "27");
                    }
                    else if (dvDaten[j]["Was"].ToString() == "A.Betreten Torraum")
                    {
                        AddMaengel(dvDaten, j, "AM1", "16");
                        AddMaengel(dvDaten, j, "AM2", "17");
                        AddMaengel(dvDaten, j, "AM3", "18");
                        AddFehler(dvDaten, j, "AF1", "28");
                        AddFehler(dvDaten, j, "AF2", "29");
                        AddFehler(dvDaten, j, "AF3", "30");
                        AddFehler(dvDaten, j, "AF4", "31");
                        AddFehler(dvDaten, j, "AF5", "32");
                    }
                    else if (dvDaten[j]["Was"].ToString() == "A.Siebenmeter")
                    {
                        AddMaengel(dvDaten, j, "AM1", "19");
                        AddMaengel(dvDaten, j, "AM2", "20");
                        AddMaengel(dvDaten, j, "AM3", "21");
                        AddMaengel(dvDaten, j, "AM4", "22");
                        AddFehler(dvDaten, j, "AF1", "33");
                        AddFehler(dvDaten, j, "AF2", "34");
                        AddFehler(dvDaten, j, "AF3", "35");
                        AddFehler(dvDaten, j, "AF4", "36");
                        AddFehler(dvDaten, j, "AF5", "37");
                        AddFehler(dvDaten, j, "AF6", "38");
                        AddFehler(dvDaten, j, "AF7", "39");
                    }
                    else if (dvDaten[j]["Was"].ToString() == "A.Passives Spiel")
                    {
                        AddMaengel(dvDaten, j, "AM1", "23");
                        AddMaengel(dvDaten, j, "AM2", "24");
                        AddMaengel(dvDaten, j, "AM3", "25");
                        AddFehler(dvDaten, j, "AF1", "40");
                        AddFehler(dvDaten, j, "AF2", "41");
                        AddFehler(dvDaten, j, "AF3", "42");
                        AddFehler(dvDaten, j, "AF4", "43");
                        AddFehler(dvDaten, j, "AF5", "44");
                    }
                    else if (dvDaten[j]["Was"].ToString() == "A.andere Regeln")
                    {
                        AddMaengel(dvDaten, j, "AM1", "26");
                        AddMaengel(dvDaten, j, "AM2", "27");
                        AddMaengel(dvDaten, j, "AM3", "28");
                        AddMaengel(dvDaten, j, "AM4", "29");
                        AddFehler(dvDaten, j, "AF1", "45");
                        AddFehler(dvDaten, j, "AF2", "46");
                        AddFehler(dvDaten, j, "AF3", "47");
                        AddFehler(dvDaten, j, "AF4", "48");
                        AddFehler(dvDaten, j, "AF5", "49");
                        AddFehler(dvDaten, j, "AF6", "50");
                        AddFehler(dvDaten, j, "AF7", "51");
                        AddFehler(dvDaten, j, "AF8", "52");
                    }
                    else if (dvDaten[j]["Was"].ToString() == "B.Persönlichkeit")
                    {
                        AddMaengel(dvDaten, j, "AM1", "30");
                        AddMaengel(dvDaten, j, "AM2", "31");
                        AddMaengel(dvDaten, j, "AM3", "32");
                        AddMaengel(dvDaten, j, "AM4", "33");
                        AddFehler(dvDaten, j, "AF1", "53");
                        AddFehler(dvDaten, j, "AF2", "54");
                        AddFehler(dvDaten, j, "AF3", "55");
                        AddFehler(dvDaten, j, "AF4", "56");
                        AddFehler(dvDaten, j, "AF5", "57");
                        AddFehler(dvDaten, j, "AF6", "58");
                        AddFehler(dvDaten, j, "AF7", "59");
                        AddFehler(dvDaten, j, "AF8", "60");
                    }
                    else if (dvDaten[j]["Was"].ToString() == "B.Zusammenarbeit")
                    {
                        AddMaengel(dvDaten, j, "AM1", "34");
                        AddMaengel(dvDaten, j, "AM2", "35");
                        AddMaengel(dvDaten, j, "AM3", "36");
                        AddMaengel(dvDaten, j, "AM4", "37");
                        AddFehler(dvDaten, j, "AF1", "61");
                        AddFehler(dvDaten, j, "AF2", "62");
                        AddFehler(dvDaten, j, "AF3", "63");
                        AddFehler(dvDaten, j, "AF4", "64");
                        AddFehler(dvDaten, j, "AF5", "65");
                        AddFehler(dvDaten, j, "AF6", "66");
                        AddFehler(dvDaten, j, "AF7", "67");
                        AddFehler(dvDaten, j, "AF8", "68");
                    }
                    else if (dvDaten[j]["Was"].ToString() == "B.Einflussnahme")
                    {
                        AddMaengel(dvDaten, j, "AM1", "38");
                        AddMaengel(dvDaten, j, "AM2", "39");
                        AddMaengel(dvDaten, j, "AM3", "40");
                        AddFehler(dvDaten, j, "AF1", "69");
                        AddFehler(dvDaten, j, "AF2", "70");
                        AddFehler(dvDaten, j, "AF3", "71");
                        AddFehler(dvDaten, j, "AF4", "72");
                        AddFehler(dvDaten, j, "AF5", "73");
                        AddFehler(dvDaten, j, "AF6", "74");
                    }
                    else if (dvDaten[j]["Was"].ToString() == "C.Gesamteindruck")
                    {
                        AddMaengel(dvDaten, j, "AM1", "41");
                        AddMaengel(dvDaten, j, "AM2", "42");
                        AddMaengel(dvDaten, j, "AM3", "43");
                        AddMaengel(dvDaten, j, "AM4", "44");
                        AddFehler(dvDaten, j, "AF1", "75");
                        AddFehler(dvDaten, j, "AF2", "76");
                        AddFehler(dvDaten, j, "AF3", "77");
                        AddFehler(dvDaten, j, "AF4", "78");
                        AddFehler(dvDaten, j, "AF5", "79");
                        AddFehler(dvDaten, j, "AF6", "80");
                        AddFehler(dvDaten, j, "AF7", "81");
                        AddFehler(dvDaten, j, "AF8", "82");
                    }

                }

            }

        }

        /// <summary>
        /// Adds one to the deficiency counter column sBezeichnung of the selected row when the
        /// rating's Maengel text contains sZahl. An empty sZahl only makes the counter numeric.
        /// </summary>
        private void AddMaengel(DataView dv, int i, string sBezeichnung, string sZahl)

        {

            if (sZahl == "")

            {

                // "0" + "" gives 0 for an empty cell, and "0" + "3" gives 3, so an existing count
                // is kept.
                dtAnzeige.DefaultView[0][sBezeichnung] = Convert.ToInt32("0" + dtAnzeige.DefaultView[0][sBezeichnung].ToString());

            }

            else

            {

                // The test is a plain substring search on the Maengel text; no splitting into
                // separate numbers is done.
                if (dv[i]["Maengel"].ToString().Contains(sZahl))

                {

                    dtAnzeige.DefaultView[0][sBezeichnung] = Convert.ToInt32("0" + dtAnzeige.DefaultView[0][sBezeichnung].ToString()) + 1;

                }

            }

        }

        /// <summary>
        /// Same as AddMaengel, but it reads the Fehler text and writes the AF error counters.
        /// </summary>
        private void AddFehler(DataView dv, int i, string sBezeichnung, string sZahl)

        {

            if (sZahl == "")

            {

                dtAnzeige.DefaultView[0][sBezeichnung] = Convert.ToInt32("0" + dtAnzeige.DefaultView[0][sBezeichnung].ToString());

            }

            else

            {

                // Substring search on the Fehler text, incremented by one per rating row that
                // contains sZahl.
                if (dv[i]["Fehler"].ToString().Contains(sZahl))

                {

                    dtAnzeige.DefaultView[0][sBezeichnung] = Convert.ToInt32("0" + dtAnzeige.DefaultView[0][sBezeichnung].ToString()) + 1;

                }

            }

        }



        /// <summary>
        /// Adds one to the grade bucket named "A" plus the rating's Punkte value on the row
        /// selected by AddBogen's filter.
        /// </summary>
        private void AddPunkte(DataView dv, int i)

        {

            int Note = 0;

            // Text that cannot be parsed leaves Note at 0, so it counts as grade 0. Only A0 to A4
            // exist, so any other parsed number names a missing column.
            int.TryParse(dv[i]["Punkte"].ToString(), out Note);

            dtAnzeige.DefaultView[0]["A" + Note.ToString() ] = Convert.ToInt32("0" + dtAnzeige.DefaultView[0]["A" + Note.ToString()].ToString()) + 1;

        }



        /// <summary>
        /// Defines the result layout. Counters are Int32 columns; all other columns have the
        /// default string type, so points, weights and labels are stored as text.
        /// </summary>
        private static void createDTAnzeige(DataTable dtAnzeige)

        {

            dtAnzeige.Columns.Add("GespannNr");

            dtAnzeige.Columns.Add("GespannName");

            dtAnzeige.Columns.Add("GespannKader");

            dtAnzeige.Columns.Add("Spiele");

            dtAnzeige.Columns.Add("BereichNr");

            dtAnzeige.Columns.Add("BereichName");

            dtAnzeige.Columns.Add("KriteriumNr");

            dtAnzeige.Columns.Add("KriteriumName");

            // Grade buckets: number of forms that gave this criterion grade 4, 3, 2, 1 or 0. Start
            // weights them 4 to 0.
            dtAnzeige.Columns.Add("A4", System.Type.GetType("System.Int32"));

            dtAnzeige.Columns.Add("A3", System.Type.GetType("System.Int32"));

            dtAnzeige.Columns.Add("A2", System.Type.GetType("System.Int32"));

            dtAnzeige.Columns.Add("A1", System.Type.GetType("System.Int32"));

            dtAnzeige.Columns.Add("A0", System.Type.GetType("System.Int32"));

            // Weight, copied as text from the catalogue and turned into a double when the points
            // are computed.
            dtAnzeige.Columns.Add("x");

            dtAnzeige.Columns.Add("Punkte");

            dtAnzeige.Columns.Add("PunkteMitFaktor");

            dtAnzeige.Columns.Add("GesamtPunkte");

            // Form counts per source, copied from dtGespanne, or 0 when the source is deselected.
            dtAnzeige.Columns.Add("AnzahlNeutral", System.Type.GetType("System.Int32"));

            dtAnzeige.Columns.Add("AnzahlVereine", System.Type.GetType("System.Int32"));

            dtAnzeige.Columns.Add("AnzahlZSSK", System.Type.GetType("System.Int32"));

            // Per-slot counters for deficiencies (AM) and errors (AF). Their meaning comes from
            // the matching NM and NF label columns below.
            dtAnzeige.Columns.Add("AM1", System.Type.GetType("System.Int32"));

            dtAnzeige.Columns.Add("AM2", System.Type.GetType("System.Int32"));

            dtAnzeige.Columns.Add("AM3", System.Type.GetType("System.Int32"));

            dtAnzeige.Columns.Add("AM4", System.Type.GetType("System.Int32"));

            dtAnzeige.Columns.Add("AF1", System.Type.GetType("System.Int32"));

            dtAnzeige.Columns.Add("AF2", System.Type.GetType("System.Int32"));

            dtAnzeige.Columns.Add("AF3", System.Type.GetType("System.Int32"));

            dtAnzeige.Columns.Add("AF4", System.Type.GetType("System.Int32"));

            dtAnzeige.Columns.Add("AF5", System.Type.GetType("System.Int32"));

            dtAnzeige.Columns.Add("AF6", System.Type.GetType("System.Int32"));

            dtAnzeige.Columns.Add("AF7", System.Type.GetType("System.Int32"));

            dtAnzeige.Columns.Add("AF8", System.Type.GetType("System.Int32"));

            // Label texts for the counter slots, copied from the criterion catalogue; empty where
            // a criterion has fewer slots.
            dtAnzeige.Columns.Add("NM1");

            dtAnzeige.Columns.Add("NM2");

            dtAnzeige.Columns.Add("NM3");

            dtAnzeige.Columns.Add("NM4");

            dtAnzeige.Columns.Add("NF1");

            dtAnzeige.Columns.Add("NF2");

            dtAnzeige.Columns.Add("NF3");

            dtAnzeige.Columns.Add("NF4");

            dtAnzeige.Columns.Add("NF5");

            dtAnzeige.Columns.Add("NF6");

            dtAnzeige.Columns.Add("NF7");

            dtAnzeige.Columns.Add("NF8");

        }

    }

}
