/*
 * Lets the user pick a Gespanne row from a grid and returns it to the caller. init loads all rows
 * into dtGespanneBase, binds the filter combos and restores saved choices. ctlinit then turns the
 * number and name boxes and the Kader, type and association filters into one DataView row filter.
 * When the rules panel is on, FilterGespanne works on a copy of the base table, narrowed by
 * blocked dates in SRTAGE and by shared persons. AddFaktoren then fills the score columns of every
 * visible row. bDarfCTLInit holds all three steps back until init has finished, and the print
 * buttons pass copies of the visible rows to report forms that stay cached until the next filter
 * change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using GardeLio.VELTEVIK.Klassen;
using System.Diagnostics;
using System.Data.SQLite;
using Calendar;

namespace WindowsApplication1
{

    public partial class frmGespannWaehlen : Form
    {
        /// <summary>
        /// Report forms, each created on first use by its print method and then reused. ctlinit
        /// sets all of them back to null, so the next print after a filter change builds the form
        /// again from the rows visible at that moment.
        /// </summary>
        frmBeobachterErgebnisseMatrix frmMatrixBeobachterErgebnisse = null;
        frmSchiedsrichterErgebnisseMatrix frmMatrixSchiedsrichterErgebnisse = null;
        frmDetailAuswertung frmDetailDruck = null;
        frmDetailBeobachterAuswertung frmDetailBeobachterDruck = null;
        frmAuswertungNachBeobachterDetail frmDetailDruckBeobachter = null;
        frmMaengelliste frmMaengelliste = null;
        /// <summary>
        /// Own squads read from EigeneKader.xml. init lists them in comboBox1 with negative
        /// numbers, and ctlinit turns one of them into an OR filter over its Nr values.
        /// </summary>
        cEigeneKader meineKader = null;
        frmBeobachter myfrmBeobachter = null;
        /// <summary>
        /// Stays false until init has bound every control and loaded the settings, so the change
        /// events raised during binding do no filtering or scoring. ctlinit also clears it for a
        /// moment while it switches the combos on and off.
        /// </summary>
        bool bDarfCTLInit = false;
        /// <summary>
        /// When false, loadSettings leaves the Kader checkbox as it is, and SaveSettings neither
        /// stores the Kader checkbox nor the Kader value.
        /// </summary>
        bool bSpeicherKaderChecked = true;
        /// <summary>
        /// A non-empty value forces the type filter on with this value and keeps SaveSettings from
        /// overwriting the stored type choice. loadSettings reads it during the constructor's init,
        /// so a value set after construction only reaches SaveSettings.
        /// </summary>
        string _GespannTyp = "";

        /// <summary>
        /// Start of the current game. It is shown in the day view and serves as the lower bound of
        /// the overlap test against SRTAGE blocked dates. It defaults to today.
        /// </summary>
        DateTime _SpielVon = DateTime.Today;

        public DateTime SpielVon
        {
            set { _SpielVon = value; }
        }
        /// <summary>
        /// End of the current game, used as the upper bound of the SRTAGE overlap test and as the
        /// end of the grey block in the day view.
        /// </summary>
        DateTime _SpielBis = DateTime.Today;

        public DateTime SpielBis
        {
            set { _SpielBis = value; }
        }

        /// <summary>
        /// Runs init straight away, so the properties below can only change behaviour that reads
        /// them later: ctlinit, FilterGespanne, SaveSettings or a repeated call to init.
        /// </summary>
        public frmGespannWaehlen(frmBeobachter frm)
        {
            InitializeComponent();
            // init reads the database and the rights table through this form, so the reference has
            // to be stored before init is called.
            myfrmBeobachter = frm;
            init();
        }

        public string GespannTyp
        {
            get { return _GespannTyp; }
            set { _GespannTyp = value; }
        }

        /// <summary>
        /// A non-empty text unlocks the rules checkbox, the right panel and the day view, while an
        /// empty text locks all three. Because the checkbox is disabled until this is set,
        /// loadSettings skips the rule settings during the constructor's init.
        /// </summary>
        public string FreiterminText
        {
            set
            {
                this.chkBeachteFreitermine.Text = value;
                if (value.Length > 0)
                {
                    this.chkBeachteFreitermine.Enabled = true;
                    this.splitContainer1.Panel2.Enabled = true;
                    this.gcDayView1.Enabled = true;
                }
                else
                {
                    this.chkBeachteFreitermine.Enabled = false;
                    this.splitContainer1.Panel2.Enabled = false;
                    this.gcDayView1.Enabled = false;
                }
            }
        }

        private void frmGespannWaehlen_Load(object sender, EventArgs e)
        {
            
            // Mono ließe die Druckknöpfe sonst an ihrer Stelle aus dem Überlauf, unter der Auswahlbox
            toolStrip1.PerformLayout();
        }

        /// <summary>
        /// Lets the caller keep the stored Kader choice out of this dialog: when false, the Kader
        /// filter is neither restored nor saved.
        /// </summary>
        public bool checkKader
        {
            get
            {
                return bSpeicherKaderChecked;
            }
            set
            {
                bSpeicherKaderChecked = value;
            }
        }


        /// <summary>
        /// Order matters here: the table and grid come first, then the combo data sources, then the
        /// saved settings, and only then bDarfCTLInit and ctlinit. Selection events fired while the
        /// combos are bound hit ctlinit with the flag still false, so they do not build filters on
        /// half-filled combos.
        /// </summary>
        public void init()
        {
            splitContainer1.Panel2MinSize = 250;
            CreateFaktorPunkteListe();
            // Loads every row with a non-empty name, including its six person slots. This table is
            // the unfiltered source that FilterGespanne copies each time it runs.
            dtGespanneBase = myfrmBeobachter.myMDB.getAsDataTable(GespanneSQL());
            // The score columns are added only when the query did not already return them. Added
            // with just a name they are text columns, so AddFaktoren writes strings such as
            // "56.00" into them and KompaktDruck has to convert G to a number before sorting.
            if (!dtGespanneBase.Columns.Contains("F HG")) dtGespanneBase.Columns.Add("F HG");
            if (!dtGespanneBase.Columns.Contains("F Z")) dtGespanneBase.Columns.Add("F Z");
            if (!dtGespanneBase.Columns.Contains("F N")) dtGespanneBase.Columns.Add("F N");
            if (!dtGespanneBase.Columns.Contains("Lehrgang")) dtGespanneBase.Columns.Add("Lehrgang");
            if (!dtGespanneBase.Columns.Contains("HG")) dtGespanneBase.Columns.Add("HG");
            if (!dtGespanneBase.Columns.Contains("Z")) dtGespanneBase.Columns.Add("Z");
            if (!dtGespanneBase.Columns.Contains("N")) dtGespanneBase.Columns.Add("N");
            if (!dtGespanneBase.Columns.Contains("G")) dtGespanneBase.Columns.Add("G");
            if (!dtGespanneBase.Columns.Contains("Spiele")) dtGespanneBase.Columns.Add("Spiele");
            if (!dtGespanneBase.Columns.Contains("A HG")) dtGespanneBase.Columns.Add("A HG");
            if (!dtGespanneBase.Columns.Contains("A Z")) dtGespanneBase.Columns.Add("A Z");
            if (!dtGespanneBase.Columns.Contains("A N")) dtGespanneBase.Columns.Add("A N");

            bool LadeEinstellungen = false;
            // The saved grid layout is loaded only on the first binding, when the grid has no data
            // source yet. Binding again later does not overwrite the layout the user has changed.
            if (gcGrid1.DataSource == null) LadeEinstellungen = true;

            gcGrid1.DataSource = dtGespanneBase;
            if (LadeEinstellungen) gcGrid1.LadeEinstellungen();

            gcGrid1.GridView.SelectionChanged += new EventHandler(GridView_SelectionChanged);
            gcGrid1.GridView.CellBeginEdit += new DataGridViewCellCancelEventHandler(GridView_CellBeginEdit);
            gcGrid1.GridView.CellEndEdit += new DataGridViewCellEventHandler(GridView_CellEndEdit);
            gcGrid1.GridView.CellDoubleClick += new DataGridViewCellEventHandler(GridView_CellDoubleClick);
            // The grid is editable, but GridView_CellBeginEdit cancels every edit outside the
            // Lehrgang column.
            gcGrid1.GridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            gcGrid1.GridView.ReadOnly = false;
            
            
            
            

            
            // Typen

            DataTable dt = myfrmBeobachter.myMDB.getAsDataTable("SELECT Nr, Name FROM Kader");
            meineKader = new cEigeneKader();
            meineKader.ladeKader(Application.StartupPath + "/data/EigeneKader.xml");
            for (int i = 0; i < meineKader.getKaderListe().Count; i++)
            {
                // Own squads get numbers counting up from -4000, so the first is -4000 and the
                // third is -3998. Every number stays negative as long as the list has fewer than
                // 4000 entries, and ctlinit relies on that sign to tell own squads from database
                // Kader rows.
                dt.Rows.Add(i - 4000, meineKader.getKaderListe()[i].ToString());
            }
            comboBox1.DataSource = dt;
            comboBox1.DisplayMember = "Name";
            comboBox1.ValueMember = "Nr";


            // The type filter offers only these three function numbers. ctlinit chooses the print
            // reports by the values 360 and 300, and AddFaktoren uses 360 for the Kader weights.
            comboBox2.DataSource = myfrmBeobachter.myMDB.getAsDataTable("SELECT Nr, Name FROM Funktionen WHERE Nr = 360 OR Nr = 410000 OR Nr = 300 ORDER BY NR");
            comboBox2.DisplayMember = "Name";
            comboBox2.ValueMember = "Nr";
            // The numbers are turned into text so the LIKE filter can test their digits. Only rows
            // whose number ends in seven zeros remain, and these are the top-level entries for
            // comboBox3.
            DataTable dtVereine = myfrmBeobachter.myMDB.getAsDataTable("SELECT CSTR(Nr) AS Nr, Name FROM VEREINE");
            dtVereine.DefaultView.RowFilter = "Nr LIKE '%0000000'";
            comboBox3.DataSource = dtVereine;
            comboBox3.DisplayMember = "Name";
            comboBox3.ValueMember = "Nr";
            // Spiele

            gcDayView1.dayToShow = _SpielVon;

            // A locked grey appointment marks the period from _SpielVon to _SpielBis in the day
            // view, so each person's entries can be compared against it.
            Appointment app = new Appointment();
            app.Locked = true;
            app.StartDate = _SpielVon;
            app.EndDate = _SpielBis;
            app.BorderColor = Color.LightGray;
            app.Color = Color.LightGray;
            app.Title = "Aktuelles Spiel!";
            gcDayView1.Spiel = app;

            loadSettings();

            // Only from here on do ctlinit, FilterGespanne and AddFaktoren do their work; this
            // call builds the first filter and fills the scores.
            bDarfCTLInit = true;
            ctlinit();
        }

        /// <summary>
        /// Makes sure the stored table of Lehrgang factors exists and has every column before it is
        /// filtered or written. Nr and Faktor are added first when the table is new, which is the
        /// order in which GridView_CellEndEdit adds a row with two values.
        /// </summary>
        private static void CreateFaktorPunkteListe()
        {
            if (Properties.Settings.Default.ListeLehrgangFaktoren == null)
            {
                Properties.Settings.Default.ListeLehrgangFaktoren = new DataTable("Lehrgang");
            }
            if (!Properties.Settings.Default.ListeLehrgangFaktoren.Columns.Contains("Nr")) Properties.Settings.Default.ListeLehrgangFaktoren.Columns.Add("Nr");
            if (!Properties.Settings.Default.ListeLehrgangFaktoren.Columns.Contains("Faktor")) Properties.Settings.Default.ListeLehrgangFaktoren.Columns.Add("Faktor");

            if (!Properties.Settings.Default.ListeLehrgangFaktoren.Columns.Contains("AnzahlHeim")) Properties.Settings.Default.ListeLehrgangFaktoren.Columns.Add("AnzahlHeim");
            if (!Properties.Settings.Default.ListeLehrgangFaktoren.Columns.Contains("PunkteHeim")) Properties.Settings.Default.ListeLehrgangFaktoren.Columns.Add("PunkteHeim");

            if (!Properties.Settings.Default.ListeLehrgangFaktoren.Columns.Contains("AnzahlGast")) Properties.Settings.Default.ListeLehrgangFaktoren.Columns.Add("AnzahlGast");
            if (!Properties.Settings.Default.ListeLehrgangFaktoren.Columns.Contains("PunkteGast")) Properties.Settings.Default.ListeLehrgangFaktoren.Columns.Add("PunkteGast");

            if (!Properties.Settings.Default.ListeLehrgangFaktoren.Columns.Contains("AnzahlZeit")) Properties.Settings.Default.ListeLehrgangFaktoren.Columns.Add("AnzahlZeit");
            if (!Properties.Settings.Default.ListeLehrgangFaktoren.Columns.Contains("PunkteZeit")) Properties.Settings.Default.ListeLehrgangFaktoren.Columns.Add("PunkteZeit");

            if (!Properties.Settings.Default.ListeLehrgangFaktoren.Columns.Contains("AnzahlNeutral")) Properties.Settings.Default.ListeLehrgangFaktoren.Columns.Add("AnzahlNeutral");
            if (!Properties.Settings.Default.ListeLehrgangFaktoren.Columns.Contains("PunkteNeutral")) Properties.Settings.Default.ListeLehrgangFaktoren.Columns.Add("PunkteNeutral");
        }

        /// <summary>
        /// A double-click on a row confirms it just like the Übernehmen button: settings are saved
        /// and the dialog closes with OK.
        /// </summary>
        private void GridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            button1_Click(this, e);
        }

        /// <summary>
        /// Stores an edited Lehrgang value as a factor for that row's NR. Text that does not parse
        /// as a number changes nothing.
        /// </summary>
        private void GridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            double faktor = 0;
            if (double.TryParse(gcGrid1.GridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out faktor))
            {
                // The factor is always stored as zero or less: entering 5 stores -5, and entering
                // -5 stays -5. Added to G in AddFaktoren, it lowers the total.
                if (faktor > 0) faktor *= -1;
                Properties.Settings.Default.ListeLehrgangFaktoren.DefaultView.RowFilter = "Nr = " + gcGrid1.GridView.Rows[e.RowIndex].Cells["NR"].Value.ToString();
                // Without a stored row for this NR a new one is added with Nr and Faktor.
                // Otherwise the existing row's Faktor is overwritten, so there is never more than
                // one row per number.
                if (Properties.Settings.Default.ListeLehrgangFaktoren.DefaultView.Count == 0)
                {
                    Properties.Settings.Default.ListeLehrgangFaktoren.Rows.Add(gcGrid1.GridView.Rows[e.RowIndex].Cells["NR"].Value.ToString(), faktor.ToString());
                }
                else Properties.Settings.Default.ListeLehrgangFaktoren.DefaultView[0]["Faktor"] = faktor.ToString();
                // Runs once the grid has finished with the edit: AddFaktoren rewrites every row.
                BeginInvoke(new MethodInvoker(AddFaktoren));
            }
        }

        private void GridView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // The header text is compared, so only the column shown as Lehrgang can be edited; all
            // other edits are cancelled before they start.
            if (gcGrid1.GridView.Columns[e.ColumnIndex].HeaderText != "Lehrgang") e.Cancel = true;
        }

        private void GridView_SelectionChanged(object sender, EventArgs e)
        {
            // The day view only follows the selection while free dates are enabled, that is while
            // FreiterminText has been set to a non-empty text.
            if (gcGrid1.GridView.SelectedRows != null && gcGrid1.GridView.SelectedRows.Count > 0 && chkBeachteFreitermine.Enabled) gcDayView1.setGespann(gcGrid1.GridView.SelectedRows[0].Cells["Nr"].Value.ToString());
        }

        /// <summary>
        /// The checkboxes are restored before their values, because each value block only runs when
        /// its checkbox is ticked. A preset GespannTyp ticks the type filter whatever was stored.
        /// </summary>
        private void loadSettings()
        {
            checkBox4.Checked = Properties.Settings.Default.ListeGespanneLVCheck;
            if (checkKader)
                checkBox2.Checked = Properties.Settings.Default.ListeGespanneKaderCheck;
            if (GespannTyp != "") checkBox3.Checked = true;
            else
                checkBox3.Checked = Properties.Settings.Default.ListeGespanneTypCheck;

            if (checkBox4.Checked)
            {
                comboBox3.SelectedValue = Properties.Settings.Default.ListeGespanneLV1Value;
                comboBox4.SelectedValue = Properties.Settings.Default.ListeGespanneLV2Value;
            }

            if (checkBox3.Checked)
            {
                // The value is converted to an integer to match the numeric Nr values of
                // comboBox2, so GespannTyp must hold digits only.
                if (GespannTyp != "") comboBox2.SelectedValue = Convert.ToInt32(GespannTyp);
                else
                    comboBox2.SelectedValue = Convert.ToInt32(Properties.Settings.Default.ListeGespanneTypValue);
            }
            if (checkBox2.Checked)
            {
                comboBox1.SelectedValue = Convert.ToInt32(Properties.Settings.Default.ListeGespanneKaderValue);
            }
            // Rule settings are restored only while the rules checkbox is enabled; in the
            // constructor's init it is still disabled, so this block is skipped there.
            if (chkBeachteFreitermine.Enabled)
            {
                chkBeachteFreitermine.Checked = Properties.Settings.Default.FreitermineBeachten;
                chkFreitermine.Checked = Properties.Settings.Default.Freitermine;
                chkKeineSpieleSelberTag.Checked = Properties.Settings.Default.KeineSpieleAmSelbenTag;
                chkVerfuegbarkeitWochentag.Checked = Properties.Settings.Default.VerfuegbarkeitNachWochenTag;
                chkUnvertraeglichkeitenLigen.Checked = Properties.Settings.Default.UnvertraeglichkeitLigen;
                chkNichtDieSelbeMannschaft.Checked = Properties.Settings.Default.NichtDieSelbeMannschaft;
                txtTage.Text = Properties.Settings.Default.NichtDieSelbeMannschaftTage;
                chkUnvertraeglichkeitMannschaften.Checked = Properties.Settings.Default.UnvertraeglichkeitMannschaften;
                chkUnvertraeglichkeitVereine.Checked = Properties.Settings.Default.UnvertraeglichkeitVereine;
                chkRekursiv.Checked = Properties.Settings.Default.AndereGespanneBeachten;
            }
        }
        /// <summary>
        /// Full result of GespanneSQL, loaded once in init. FilterGespanne copies it, and the grid
        /// may show either this table or such a copy.
        /// </summary>
        DataTable dtGespanneBase = null;

        /// <summary>
        /// Access-style SQL (CSTR, the #date# literals built in SqlDatum). NR is returned as text
        /// so the number filters can use LIKE. S01 to S06 hold the person numbers, each a pair
        /// Nr1/Nr2, but names are joined only for the first three slots. The INNER JOIN with KADER
        /// drops rows whose Typ has no Kader entry.
        /// </summary>
        private static string GespanneSQL()
        {
            return "SELECT CSTR(GESPANNE.Nr) AS NR, GESPANNE.Name AS Name, GESPANNE.Typ AS Typ, GESPANNE.Art AS Art, FUNKTIONEN.Name AS Gespanntyp, KADER.Name AS Kader, ADRESSEN.Vorname, ADRESSEN.Name, ADRESSEN_1.Vorname, ADRESSEN_1.Name, ADRESSEN_2.Vorname, ADRESSEN_2.Name, GESPANNE.S01Nr1, GESPANNE.S01Nr2, GESPANNE.S02Nr1, GESPANNE.S02Nr2, GESPANNE.S03Nr1, GESPANNE.S03Nr2, GESPANNE.S04Nr1, GESPANNE.S04Nr2, GESPANNE.S05Nr1, GESPANNE.S05Nr2, GESPANNE.S06Nr1, GESPANNE.S06Nr2 FROM ((((GESPANNE LEFT JOIN FUNKTIONEN ON GESPANNE.Art = FUNKTIONEN.Nr) INNER JOIN KADER ON GESPANNE.Typ = KADER.Nr) LEFT JOIN ADRESSEN ON (GESPANNE.S01nr2 = ADRESSEN.Nr1) AND (GESPANNE.S01nr1 = ADRESSEN.Nr)) LEFT JOIN ADRESSEN AS ADRESSEN_1 ON (GESPANNE.S02nr2 = ADRESSEN_1.Nr1) AND (GESPANNE.S02nr1 = ADRESSEN_1.Nr)) LEFT JOIN ADRESSEN AS ADRESSEN_2 ON (GESPANNE.S03nr2 = ADRESSEN_2.Nr1) AND (GESPANNE.S03nr1 = ADRESSEN_2.Nr) WHERE (((GESPANNE.Name)<>''));";
        }

        /// <summary>
        /// Called by every filter control. It clears the cached report forms and, if allowed, sets
        /// the combos' enabled state and builds one row filter joined with AND. It then always
        /// calls FilterGespanne, which checks the flag for itself.
        /// </summary>
        private void ctlinit()
        {
            frmDetailDruck = null;
            frmDetailBeobachterDruck = null;
            frmDetailDruckBeobachter = null;
            frmMatrixBeobachterErgebnisse = null;
            frmMatrixSchiedsrichterErgebnisse = null;
            frmMaengelliste = null;

            if (bDarfCTLInit)
            {
                // The flag is dropped while the combos are switched on and off and set again just
                // before the filter is built, so a handler that calls back into ctlinit during
                // this stretch skips the rebuild.
                bDarfCTLInit = false;
                comboBox1.Enabled = checkBox2.Checked;
                comboBox2.Enabled = checkBox3.Checked;
                comboBox3.Enabled = checkBox4.Checked;
                comboBox4.Enabled = false;

                // comboBox4 is only offered when the selected association's third character is not
                // 0, which expects a value at least three characters long.
                // comboBox3_SelectedIndexChanged tests the same condition before it fills
                // comboBox4.
                if (checkBox4.Checked && comboBox3.SelectedValue != null && comboBox3.SelectedValue.ToString().Substring(2, 1) != "0")
                {
                    comboBox4.Enabled = true;
                }
                bDarfCTLInit = true;

                string filter = "";
                // Quotes are doubled so the text can sit inside a LIKE literal: typing O'Neil
                // gives Nr LIKE '%O''Neil%'. Both boxes match anywhere in the value.
                if (textBox1.Text != "") filter += "Nr LIKE '%" + textBox1.Text.Replace("'", "''") + "%'";
                if (textBox2.Text != "")
                {
                    if (filter != "") filter += " AND ";
                    filter += "Name LIKE '%" + textBox2.Text.Replace("'", "''") + "%'";
                }

                if (checkBox2.Checked)
                {
                    // A negative value marks an own squad from EigeneKader.xml. Its team numbers
                    // are OR-ed into one bracketed condition; an empty squad adds none.
                    if (Convert.ToInt32(comboBox1.SelectedValue) < 0)
                    {
                        DataTable dt = meineKader.getKader(((DataRowView)comboBox1.SelectedItem)["Name"].ToString());
                        if (dt.Rows.Count > 0)
                        {
                            if (filter != "") filter += " AND ";
                            filter += "(";
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                if (i > 0) filter += " OR ";
                                filter += "Nr=" + dt.Rows[i]["Nr"].ToString();
                            }
                            filter += ")";
                        }
                    }
                    else
                    {
                        if (filter != "") filter += " AND ";
                        // A Kader from the database filters on the Typ column, which holds the
                        // Kader number taken from the GESPANNE table.
                        filter += "Typ = " + comboBox1.SelectedValue;
                    }
                }

                // The report list is rebuilt on every call: it is filled only when a type is
                // chosen, and function 360 and function 300 each get their own set of reports; any
                // other type disables it.
                toolStripComboBox1.Text = "";
                toolStripComboBox1.Enabled = true;
                toolStripComboBox1.Items.Clear();
                if (checkBox3.Checked)
                {
                    if (filter != "") filter += " AND ";
                    filter += "Art = " + comboBox2.SelectedValue;

                    if (comboBox2.SelectedValue.ToString() == "360")
                    {
                        toolStripComboBox1.Items.Add("Kaderliste (kompakt)");
                        toolStripComboBox1.Items.Add("Kaderliste (detail)");
                        toolStripComboBox1.Items.Add("Beobachter pro Gespann");
                        toolStripComboBox1.Items.Add("Schiedsrichter Matrix");
                        toolStripComboBox1.Items.Add("Mängelliste");
                    }
                    else if (comboBox2.SelectedValue.ToString() == "300")
                    {
                        toolStripComboBox1.Items.Add("Beobachter (detail)");
                        toolStripComboBox1.Items.Add("Beobachterergebnisse (Matrix)");
                    }
                    else
                    {
                        toolStripComboBox1.Enabled = false;
                    }
                    if (toolStripComboBox1.Items.Count > 0) toolStripComboBox1.SelectedIndex = 0;
                }
                else
                {
                    toolStripComboBox1.Enabled = false;
                }

                // A value of "0" counts as no association. When comboBox4 is enabled its
                // sub-association takes precedence. Either way, kurzNummer shortens the number to
                // a prefix, so every row whose Nr starts with it is kept.
                if (checkBox4.Checked && comboBox3.SelectedValue.ToString() != "0")
                {
                    if (filter != "") filter += " AND ";
                    if (comboBox4.Enabled)
                    {
                        filter += "Nr LIKE '" + kurzNummer(comboBox4.SelectedValue.ToString()) + "%'";
                    }
                    else
                    {
                        filter += "Nr LIKE '" + kurzNummer(comboBox3.SelectedValue.ToString()) + "%'";
                    }
                }


                // Set on the table the grid currently shows, which may be a copy made by
                // FilterGespanne. FilterGespanne reads this filter back from the grid when it
                // builds its next copy.
                gcGrid1.DataSource.DefaultView.RowFilter = filter;
            }
            FilterGespanne();
        }

        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            ctlinit();
        }

        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            ctlinit();
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            ctlinit();
        }

        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            ctlinit();
        }

        /// <summary>
        /// Typing does not filter right away; timer2 waits until the text has stayed the same for a
        /// full tick before it calls ctlinit.
        /// </summary>
        private void textBox2_TextChanged(object sender, EventArgs e)
        {
            timer2.Start();
        }

        /// <summary>
        /// Same debounce as the name box, with timer1; both timers compare against the same
        /// GespannSuchText.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            timer1.Start();
        }

        private void checkBox4_CheckedChanged(object sender, EventArgs e)
        {
            ctlinit();
        }

        /// <summary>
        /// Fills comboBox4 with the sub-associations of the selected association before ctlinit
        /// reads the combos. The condition matches the one in ctlinit that enables comboBox4.
        /// </summary>
        private void comboBox3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (checkBox4.Checked && comboBox3.SelectedValue != null && comboBox3.SelectedValue.ToString().Substring(2, 1) != "0")
            {
                // A copy is used so comboBox4 gets its own DefaultView and filter; filtering the
                // shared table would also narrow comboBox3.
                DataTable dt = ((DataTable)comboBox3.DataSource).Copy();
                // Keeps values with the same first three characters that end in 000. For a
                // selected value 1230000000 the filter is Nr LIKE '123%' AND Nr LIKE '%000'.
                dt.DefaultView.RowFilter = "Nr LIKE '" + comboBox3.SelectedValue.ToString().Substring(0, 3) + "%' AND Nr LIKE '%000'";
                comboBox4.DataSource = dt;
                comboBox4.DisplayMember = "Name";
                comboBox4.ValueMember = "Nr";
            }
            ctlinit();
        }

        private void comboBox4_SelectedIndexChanged(object sender, EventArgs e)
        {
            ctlinit();
        }

        /// <summary>
        /// Removes trailing zeros in fixed steps from 10 to 7, 5, 3, 2 and 1 characters to get a
        /// LIKE prefix. 1230000000 becomes 1230000, then 12300, then 123, and stops there because
        /// 123 does not end in 0. 1000000000 goes all the way down to 1. A step only applies when
        /// the length and the trailing zeros both match.
        /// </summary>
        private string kurzNummer(string Nr)
        {
            if (Nr.EndsWith("000"))
            {
                Nr = Nr.Substring(0, 7);
            }
            if (Nr.Length == 7 && Nr.EndsWith("00"))
            {
                Nr = Nr.Substring(0, 5);
            }
            if (Nr.Length == 5 && Nr.EndsWith("00"))
            {
                Nr = Nr.Substring(0, 3);
            }
            if (Nr.Length == 3 && Nr.EndsWith("0"))
            {
                Nr = Nr.Substring(0, 2);
            }
            if (Nr.Length == 2 && Nr.EndsWith("0"))
            {
                Nr = Nr.Substring(0, 1);
            }
            return Nr;
        }

        /// <summary>
        /// Saves the filter choices, then closes with OK; closing also raises FormClosing, which
        /// saves the grid layout.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            SaveSettings();
            DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Copies the current choices into Properties.Settings.Default. The Kader choice is stored
        /// only when checkKader is true, and the type choice only when no GespannTyp was preset.
        /// comboBox3 must have a selection, since its value is read without a null check.
        /// </summary>
        private void SaveSettings()
        {
            Properties.Settings.Default.ListeGespanneLVCheck = checkBox4.Checked;
            if (checkKader)
                Properties.Settings.Default.ListeGespanneKaderCheck = checkBox2.Checked;
            if (GespannTyp == "") Properties.Settings.Default.ListeGespanneTypCheck = checkBox3.Checked;
            Properties.Settings.Default.ListeGespanneLV1Value = comboBox3.SelectedValue.ToString();
            if (comboBox4.SelectedValue != null) Properties.Settings.Default.ListeGespanneLV2Value = comboBox4.SelectedValue.ToString();
            if (GespannTyp == "") Properties.Settings.Default.ListeGespanneTypValue = comboBox2.SelectedValue.ToString();
            if (checkKader) Properties.Settings.Default.ListeGespanneKaderValue = comboBox1.SelectedValue.ToString();

            if (chkBeachteFreitermine.Enabled)
            {
                Properties.Settings.Default.FreitermineBeachten = chkBeachteFreitermine.Checked;

                // The individual rules are stored only while the rules checkbox is ticked;
                // unticking it keeps the earlier rule values.
                if (chkBeachteFreitermine.Checked)
                {
                    Properties.Settings.Default.Freitermine = chkFreitermine.Checked;
                    Properties.Settings.Default.KeineSpieleAmSelbenTag = chkKeineSpieleSelberTag.Checked;
                    Properties.Settings.Default.VerfuegbarkeitNachWochenTag = chkVerfuegbarkeitWochentag.Checked;
                    Properties.Settings.Default.UnvertraeglichkeitLigen = chkUnvertraeglichkeitenLigen.Checked;
                    Properties.Settings.Default.NichtDieSelbeMannschaft = chkNichtDieSelbeMannschaft.Checked;
                    Properties.Settings.Default.NichtDieSelbeMannschaftTage = txtTage.Text;
                    Properties.Settings.Default.UnvertraeglichkeitMannschaften = chkUnvertraeglichkeitMannschaften.Checked;
                    Properties.Settings.Default.UnvertraeglichkeitVereine = chkUnvertraeglichkeitVereine.Checked;
                    Properties.Settings.Default.AndereGespanneBeachten = chkRekursiv.Checked;
                }
            }
        }

        /// <summary>
        /// Cancel saves the grid layout but not the filter choices. Close raises FormClosing, which
        /// saves the layout a second time.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            gcGrid1.SpeicherEinstellungen();
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Returns the grid's own selected-rows collection, so the caller should read it before the
        /// form is disposed.
        /// </summary>
        public DataGridViewSelectedRowCollection getSelectedRows()
        {
            return gcGrid1.GridView.SelectedRows;
        }

        /// <summary>
        /// Returns "" when no row is selected or the lookup fails; the exception is swallowed.
        /// Otherwise it returns the NR text of the first selected row.
        /// </summary>
        public string getGespannNr()
        {
            string s = "";
            try
            {
                s = gcGrid1.GridView.SelectedRows[0].Cells["NR"].Value.ToString();
            }
            catch
            {
            }
            return s;
        }

        /// <summary>
        /// Like getGespannNr but reads the type name column; it returns "" whenever the lookup
        /// throws.
        /// </summary>
        public string getGespannTyp()
        {
            string s = "";
            try
            {
                s = gcGrid1.GridView.SelectedRows[0].Cells["GespannTyp"].Value.ToString();
            }
            catch
            {
            }
            return s;
        }

        /// <summary>
        /// Only NR values exactly ten characters long are passed on to the day view; any exception
        /// is swallowed.
        /// </summary>
        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (gcGrid1.GridView.SelectedRows != null && gcGrid1.GridView.SelectedRows.Count > 0)
                {
                    if (gcGrid1.GridView.SelectedRows[0].Cells["Nr"].Value.ToString().Length == 10)
                    {
                        string gespann = gcGrid1.GridView.SelectedRows[0].Cells["Nr"].Value.ToString();
                        gcDayView1.setGespann(gespann);
                    }
                }
            }
            catch
            {
            }
        }

        
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {

        }

        /// <summary>
        /// Shows or hides the rules panel along with the checkbox, then reruns the filtering and
        /// scoring.
        /// </summary>
        private void chkBeachteFreitermine_CheckedChanged(object sender, EventArgs e)
        {
            groupBox3.Visible = chkBeachteFreitermine.Checked;
            FilterGespanne();
        }

        /// <summary>
        /// Only runs when the rules are on and init has finished. It works on a fresh copy of
        /// dtGespanneBase that carries the grid's current row filter, removes rows by blocked dates
        /// and can widen the result to rows sharing a person. The grid is then rebound to the copy,
        /// so dtGespanneBase itself is never changed. AddFaktoren runs in every case.
        /// </summary>
        private void FilterGespanne()
        {
            if (chkBeachteFreitermine.Checked && bDarfCTLInit)
            {
                GardeLio.VELTEVIK.Klassen.veltevikMDB mdb = new GardeLio.VELTEVIK.Klassen.veltevikMDB("c:\\sishandball\\CLIENT.mdb", "<MDB_PASSWORD>");
                DataTable dt = dtGespanneBase.Copy();
                dt.DefaultView.RowFilter = ((DataTable)gcGrid1.GridView.DataSource).DefaultView.RowFilter;
                List<string> gesuchteNrs = new List<string>();
                List<string> gesuchteNr1 = new List<string>();
                List<string> gefundeneNrs = new List<string>();
                // Goes through the visible rows and gathers every filled person slot. Only numbers
                // with exactly ten characters count, and each is stored with its Nr2 at the same
                // index, so gesuchteNrs[i] and gesuchteNr1[i] always form one pair.
                for (int i = 0; i < dt.DefaultView.Count; i++)
                {
                    gefundeneNrs.Add(dt.DefaultView[i]["Nr"].ToString());

                    string nr;
                    string nr1;
                    for (int j = 1; j <= 6; j++)
                    {
                        nr = dt.DefaultView[i]["S0" + j + "Nr1"].ToString();
                        nr1 = dt.DefaultView[i]["S0" + j + "Nr2"].ToString();

                        if (nr.Length == 10)
                        {
                            gesuchteNrs.Add(nr);
                            gesuchteNr1.Add(nr1);
                        }
                    }
                }

                if (chkRekursiv.Checked)
                {
                    // Each person adds six slot terms to the filter, so the limit keeps that
                    // expression to at most 600 pairs.
                    if (gesuchteNrs.Count <= 100)
                    {
                        string filter = "";
                        for (int i = 0; i < gesuchteNrs.Count; i++)
                        {
                            if (i > 0) filter += " OR ";
                            // AND binds tighter than OR, so each "(a) AND (b) OR" forms one slot
                            // test. For the pair A/B the filter reads (S01Nr1 = A) AND (S01Nr2 =
                            // B) OR (S02Nr1 = A) AND ..., matching a row where any of the six
                            // slots holds that person.
                            filter += "(S01Nr1 = " + gesuchteNrs[i] + ") AND (S01Nr2 = " + gesuchteNr1[i] + ") OR";
                            filter += "(S02Nr1 = " + gesuchteNrs[i] + ") AND (S02Nr2 = " + gesuchteNr1[i] + ") OR";
                            filter += "(S03Nr1 = " + gesuchteNrs[i] + ") AND (S03Nr2 = " + gesuchteNr1[i] + ") OR";
                            filter += "(S04Nr1 = " + gesuchteNrs[i] + ") AND (S04Nr2 = " + gesuchteNr1[i] + ") OR";
                            filter += "(S05Nr1 = " + gesuchteNrs[i] + ") AND (S05Nr2 = " + gesuchteNr1[i] + ") OR";
                            filter += "(S06Nr1 = " + gesuchteNrs[i] + ") AND (S06Nr2 = " + gesuchteNr1[i] + ")";
                        }
                        // This replaces the user's filter on the copy, so every row of the full
                        // base table that shares a person with the earlier result now matches.
                        dt.DefaultView.RowFilter = filter;

                        for (int i = 0; i < dt.DefaultView.Count; i++)
                        {
                            if (!gefundeneNrs.Contains(dt.DefaultView[i]["Nr"].ToString())) gefundeneNrs.Add(dt.DefaultView[i]["Nr"].ToString());
                        }
                    }
                    else
                    {
                        MessageBox.Show("Die Anzahl der zu suchenden Adressen ist größer als 100. Bitte grenzen Sie die Suche ein.");
                        // Clearing the box raises CheckedChanged, which runs FilterGespanne again
                        // with the recursive search off, nested inside this call; the outer call
                        // then carries on.
                        chkRekursiv.Checked = false;
                    }
                }

                // When the recursive search ran this is its person filter, not the user's filter,
                // so the final view lists every row that shares a person with the earlier result.
                string originalFilter = dt.DefaultView.RowFilter;

                if (chkFreitermine.Checked)
                {
                    // Picks blocked periods (Was not 0) that overlap the game: they start before
                    // it ends and end after it starts. A block from the 20th to the 25th overlaps
                    // a game on the 24th, but not one on the 26th.
                    DataTable dtFrei = mdb.getAsDataTable("SELECT * FROM SRTAGE WHERE Was <> 0 AND DTvon <= " + SqlDatum(_SpielBis) + " AND DTbis >= " + SqlDatum(_SpielVon));

                    StringBuilder filter = new StringBuilder();
                    for (int i = 0; i < gesuchteNrs.Count; i++)
                    {
                        if (gesuchteNrs[i].Length == 10)
                        {
                            // No OR is written before the first term. With no persons gathered the
                            // filter stays empty, and an empty RowFilter lets every blocked entry
                            // in the period through.
                            if (i > 0 && filter.ToString() != "") filter.Append(" OR ");
                            filter.Append("(Nr = ");
                            filter.Append(gesuchteNrs[i]);
                            filter.Append(" AND Nr1 = ");
                            filter.Append(gesuchteNr1[i]);
                            filter.Append(")");
                        }
                    }
                    dtFrei.DefaultView.RowFilter = filter.ToString();
                    dataGridView2.DataSource = dtFrei;

                    for (int i = 0; i < dtFrei.DefaultView.Count; i++)
                    {
                        // For each blocked person, the first row whose first slot (S01) holds that
                        // person is deleted; people in slots S02 to S06 do not remove a row here.
                        // Two blocked entries for the same person delete two such rows.
                        dt.DefaultView.RowFilter = "S01Nr1 = " + dtFrei.DefaultView[i]["Nr"] + " AND S01Nr2 = " + dtFrei.DefaultView[i]["Nr1"];
                        if (dt.DefaultView.Count > 0)
                        {
                            dt.DefaultView[0].Delete();
                        }
                    }

                    // Commits the deletions, so the deleted rows leave the copy before the
                    // original filter is restored.
                    dt.AcceptChanges();
                }

                dt.DefaultView.RowFilter = originalFilter;
                if (dt.Columns.Contains("^")) dt.Columns.Remove("^");
                // From here on the grid shows the copy, so AddFaktoren writes its scores into it,
                // and the next ctlinit sets its filter on it.
                gcGrid1.DataSource = dt;
            }
            AddFaktoren();
        }

        /// <summary>
        /// Scores the visible teams of the table the grid shows (dtGespanneBase or its filtered
        /// copy) from past games and their observations. Nothing is calculated before init has
        /// finished.
        /// </summary>
        private void AddFaktoren()
        {
            if (bDarfCTLInit)
            {
                // Works on whichever table the grid shows and writes only into the rows its
                // DefaultView lets through; hidden rows keep their old values.
                DataTable dtGespanne = gcGrid1.DataSource;
                SQLiteConnection mdb = new SQLiteConnection("Data Source=" + Application.StartupPath + "/data/gcbow.db");
                // Observations marked OhneWertung are left out of every average. The adapter opens
                // and closes the connection itself while it fills the table.
                SQLiteDataAdapter adapt = new SQLiteDataAdapter("SELECT * FROM tBeobachtungen WHERE OhneWertung <> 'True'", mdb);
                DataTable dtBeobachtungen = new DataTable("Beobachtungen");
                adapt.Fill(dtBeobachtungen);

                Stopwatch sw = new Stopwatch();
                sw.Start();
                // Without an association filter, games count if their Schiri starts with 1. With
                // one, the same prefix from kurzNummer as in ctlinit is used, passed as the
                // @Verband parameter.
                string SQLVerband = "1%";
                string SQLLigen = "";

                if (checkBox4.Checked)
                {
                    if (comboBox4.Enabled)
                    {
                        SQLVerband = kurzNummer(comboBox4.SelectedValue.ToString()) + "%";
                    }
                    else
                    {
                        SQLVerband = kurzNummer(comboBox3.SelectedValue.ToString()) + "%";
                    }
                }

                string SQLRechte = "";

                string SQLLigenEinschraenkung = "";
                // The rights with Art 12 become an OR list of Liga prefixes, with question marks
                // removed and quotes doubled. The filter is cleared afterwards so other users of
                // dtRechte see all rows again.
                myfrmBeobachter.dtRechte.DefaultView.RowFilter = "Art = 12";
                for (int i = 0; i < myfrmBeobachter.dtRechte.DefaultView.Count; i++)
                {
                    if (i > 0) SQLRechte += " OR";
                    SQLRechte += " Liga LIKE '" + myfrmBeobachter.dtRechte.DefaultView[i]["Recht"].ToString().Replace("?", "").Replace("'", "''") + "%'";
                }
                myfrmBeobachter.dtRechte.DefaultView.RowFilter = "";

                for (int i = 0; i < Properties.Settings.Default.ListeLigen.Rows.Count; i++)
                {
                    if (i > 0)  SQLLigenEinschraenkung += " OR";
                    // Each stored league keeps its first 36 characters followed by three
                    // single-character wildcards, so it matches any Liga with that prefix and
                    // exactly three more characters. The stored value must have at least 36
                    // characters.
                    SQLLigenEinschraenkung += " Liga LIKE '" + Properties.Settings.Default.ListeLigen.Rows[i]["Liga"].ToString().Substring(0, 36).Replace("'", "''") + "___'";
                }
                if (SQLLigenEinschraenkung != "") SQLLigenEinschraenkung = " AND (" + SQLLigenEinschraenkung + ")";

                // Only games that have already started count, limited by the association prefix,
                // the rights and the league list.
                DataTable dtSpiele = myfrmBeobachter.myMDB.getAsDataTable("SELECT Liga, Schiri FROM Spiele WHERE Spielvon < NOW() AND Schiri LIKE @Verband AND (" + SQLRechte + ")" + SQLLigenEinschraenkung, new veltevikMDBParameter("@Verband", SQLVerband));
                for (int i = 0; i < dtGespanne.DefaultView.Count; i++)
                {
                    // Copies the stored Lehrgang factor for this NR into the row. Rows without one
                    // keep their current value, which AddFaktoren later parses as 0 when it is
                    // empty.
                    Properties.Settings.Default.ListeLehrgangFaktoren.DefaultView.RowFilter = "Nr = " + dtGespanne.DefaultView[i]["NR"].ToString();
                    if (Properties.Settings.Default.ListeLehrgangFaktoren.DefaultView.Count > 0) dtGespanne.DefaultView[i]["Lehrgang"] = Properties.Settings.Default.ListeLehrgangFaktoren.DefaultView[0]["Faktor"].ToString();



                    // The weights in F HG, F Z and F N come from ListeKader. With a Kader filter
                    // on, every row gets the selected Kader's weights; otherwise only rows of Art
                    // 360 get the weights of their own Typ. When no entry is found, the columns
                    // keep their earlier values.
                    if (checkBox2.Checked && Properties.Settings.Default.ListeKader != null && comboBox1.SelectedValue.ToString() != "")
                    {
                        Properties.Settings.Default.ListeKader.DefaultView.RowFilter = "Nr = " + comboBox1.SelectedValue.ToString();
                        if (Properties.Settings.Default.ListeKader.DefaultView.Count > 0)
                        {
                            dtGespanne.DefaultView[i]["F HG"] = Properties.Settings.Default.ListeKader.DefaultView[0]["HG"].ToString() + " %";
                            dtGespanne.DefaultView[i]["F Z"] = Properties.Settings.Default.ListeKader.DefaultView[0]["Z"].ToString() + " %";
                            dtGespanne.DefaultView[i]["F N"] = Properties.Settings.Default.ListeKader.DefaultView[0]["N"].ToString() + " %";
                        }
                    }
                    else
                    {
                        if (dtGespanne.DefaultView[i]["Art"].ToString() == "360" && Properties.Settings.Default.ListeKader != null)
                        {
                            Properties.Settings.Default.ListeKader.DefaultView.RowFilter = "Nr = " + dtGespanne.DefaultView[i]["Typ"].ToString();
                            if (Properties.Settings.Default.ListeKader.DefaultView.Count > 0)
                            {
                                dtGespanne.DefaultView[i]["F HG"] = Properties.Settings.Default.ListeKader.DefaultView[0]["HG"].ToString() + " %";
                                dtGespanne.DefaultView[i]["F Z"] = Properties.Settings.Default.ListeKader.DefaultView[0]["Z"].ToString() + " %";
                                dtGespanne.DefaultView[i]["F N"] = Properties.Settings.Default.ListeKader.DefaultView[0]["N"].ToString() + " %";
                            }
                        }
                    }

                    // Gathers the finished games whose Schiri equals this row's NR.
                    dtSpiele.DefaultView.RowFilter = "Schiri = " + dtGespanne.DefaultView[i]["NR"].ToString();
                    double GesamtHGPunkte = 0;
                    int GesamtHGAnzahl = 0;
                    double GesamtGPunkte = 0;
                    int GesamtGAnzahl = 0;
                    double GesamtSPunkte = 0;
                    int GesamtSAnzahl = 0;
                    double GesamtZPunkte = 0;
                    int GesamtZAnzahl = 0;
                    double GesamtNPunkte = 0;
                    int GesamtNAnzahl = 0;
                    int DurchschnittGespanneAnzahl = 0;
                    for (int x = 0; x < dtSpiele.DefaultView.Count; x++)
                    {
                        double HGPunkte = 0;
                        double GPunkte = 0;
                        double SPunkte = 0;
                        double ZPunkte = 0;
                        double NPunkte = 0;

                        // Observations are matched to a game by its Liga value stored as
                        // Spielnummer.
                        dtBeobachtungen.DefaultView.RowFilter = "Spielnummer = '" + dtSpiele.DefaultView[x]["Liga"].ToString() + "'";
                        bool bBeobachterSchreibtAnzeige = false;
                        bool bBeobachterSchreibtGast = false;
                        bool bZeitnehmerSchreibt = false;
                        bool bNeutralerBeobachterSchreibt = false;

                        for (int y = 0; y < dtBeobachtungen.DefaultView.Count; y++)
                        {
                            // Home-side points come from VereinsbeobachtungHeim, or from
                            // Vereinsbeobachtung when the observer's name equals the home club;
                            // the guest side follows the same rule. A value that does not parse
                            // becomes 0, and only values above 0 are counted.
                            if (dtBeobachtungen.DefaultView[y]["BeobachterArt"].ToString() == "VereinsbeobachtungHeim")
                            {
                                double.TryParse(dtBeobachtungen.DefaultView[y]["GesamtPunktzahl"].ToString(), out HGPunkte);
                                if (HGPunkte > 0)
                                {
                                    bBeobachterSchreibtAnzeige = true;
                                    GesamtHGAnzahl++;
                                    GesamtHGPunkte += HGPunkte;
                                }
                            }
                            else if (dtBeobachtungen.DefaultView[y]["BeobachterArt"].ToString() == "VereinsbeobachtungGast")
                            {
                                double.TryParse(dtBeobachtungen.DefaultView[y]["GesamtPunktzahl"].ToString(), out GPunkte);
                                if (GPunkte > 0)
                                {
                                    bBeobachterSchreibtGast = true;
                                    GesamtGAnzahl++;
                                    GesamtGPunkte += GPunkte;
                                }
                            }
                            else if (dtBeobachtungen.DefaultView[y]["BeobachterArt"].ToString() == "Vereinsbeobachtung")
                            {
                                if (dtBeobachtungen.DefaultView[y]["Heimverein"].ToString() == dtBeobachtungen.DefaultView[y]["NamedesBeobachters"].ToString())
                                {
                                    double.TryParse(dtBeobachtungen.DefaultView[y]["GesamtPunktzahl"].ToString(), out HGPunkte);
                                    if (HGPunkte > 0)
                                    {
                                        bBeobachterSchreibtAnzeige = true;
                                        GesamtHGAnzahl++;
                                        GesamtHGPunkte += HGPunkte;
                                    }
                                }
                                else if (dtBeobachtungen.DefaultView[y]["Gastverein"].ToString() == dtBeobachtungen.DefaultView[y]["NamedesBeobachters"].ToString())
                                {
                                    double.TryParse(dtBeobachtungen.DefaultView[y]["GesamtPunktzahl"].ToString(), out GPunkte);
                                    if (GPunkte > 0)
                                    {
                                        bBeobachterSchreibtGast = true;
                                        GesamtGAnzahl++;
                                        GesamtGPunkte += GPunkte;
                                    }
                                }
                                else
                                {
                                    // Beobachter gehört zu keinem der beiden am Spiel beteiligten Vereine
                                }
                            }
                            else if (dtBeobachtungen.DefaultView[y]["BeobachterArt"].ToString() == "Zeitnehmersichtung")
                            {
                                if (bZeitnehmerSchreibt)
                                {
                                    string ad = dtBeobachtungen.DefaultView[y]["Spielnummer"].ToString();
                                }
                                double.TryParse(dtBeobachtungen.DefaultView[y]["GesamtPunktzahl"].ToString(), out ZPunkte);
                                if (ZPunkte > 0)
                                {
                                    bZeitnehmerSchreibt = true;
                                    GesamtZAnzahl++;
                                    GesamtZPunkte += ZPunkte;
                                }
                            }
                            else if (dtBeobachtungen.DefaultView[y]["BeobachterArt"].ToString() == "Neutrale Beobachtung")
                            {
                                if (bNeutralerBeobachterSchreibt)
                                {
                                    string ad = dtBeobachtungen.DefaultView[y]["Spielnummer"].ToString();
                                }
                                double.TryParse(dtBeobachtungen.DefaultView[y]["GesamtPunktzahl"].ToString(), out NPunkte);
                                if (NPunkte > 0)
                                {
                                    bNeutralerBeobachterSchreibt = true;
                                    GesamtNAnzahl++;
                                    GesamtNPunkte += NPunkte;
                                }
                            }
                        }

                        // For each game the last home and guest values read are compared. Both
                        // must be above 0 and differ by less than iDurchschnitt in either
                        // direction. With 80 and 74 and iDurchschnitt 10 the difference is 6, so
                        // 77 is added; with 80 and 60 the difference is 20 and the game is left
                        // out.
                        if (GPunkte > 0 && HGPunkte > 0)
                        {
                            if (HGPunkte - GPunkte < Properties.Settings.Default.iDurchschnitt && HGPunkte - GPunkte > -Properties.Settings.Default.iDurchschnitt)
                            {
                                DurchschnittGespanneAnzahl++;
                                GesamtSPunkte += (Convert.ToDouble(HGPunkte) + Convert.ToDouble(GPunkte)) / 2;
                            }
                        }
                    }

                    // Spiele counts every matched game, including those without any usable
                    // observation.
                    dtGespanne.DefaultView[i]["Spiele"] = dtSpiele.DefaultView.Count.ToString();
                    if (GesamtZAnzahl > 0)
                    {
                        dtGespanne.DefaultView[i]["A Z"] = GesamtZAnzahl;
                        // The "##.00" format always writes two decimals but no leading zero: 7.5
                        // becomes "7.50" and 0.5 becomes ".50".
                        dtGespanne.DefaultView[i]["Z"] = (GesamtZPunkte / GesamtZAnzahl).ToString("##.00");
                    }
                    else
                    {
                        dtGespanne.DefaultView[i]["A Z"] = "0";
                        dtGespanne.DefaultView[i]["Z"] = "0";
                    }
                    if (GesamtNAnzahl > 0)
                    {
                        dtGespanne.DefaultView[i]["A N"] = GesamtNAnzahl;
                        dtGespanne.DefaultView[i]["N"] = (GesamtNPunkte / GesamtNAnzahl).ToString("##.00");
                    }
                    else
                    {
                        dtGespanne.DefaultView[i]["A N"] = "0";
                        dtGespanne.DefaultView[i]["N"] = "0";
                    }
                    if (DurchschnittGespanneAnzahl > 0)
                    {
                        dtGespanne.DefaultView[i]["A HG"] = DurchschnittGespanneAnzahl;
                        // HG is the mean of the per-game home/guest averages that passed the
                        // check, and A HG is how many games were used.
                        dtGespanne.DefaultView[i]["HG"] = (GesamtSPunkte / DurchschnittGespanneAnzahl).ToString("##.00");

                       
                        
                    }
                    else
                    {
                        dtGespanne.DefaultView[i]["A HG"] = "0";
                        dtGespanne.DefaultView[i]["HG"] = "0";
                    }

                    // Lehrgang holds the stored non-positive factor; empty or non-numeric text
                    // parses as 0.
                    double Lehrgang = 0;
                    double.TryParse(dtGespanne.DefaultView[i]["Lehrgang"].ToString(), out Lehrgang);

                    double PROCENTHG = 0;
                    double PROCENTZ = 0;
                    double PROCENTN = 0;
                    // The weights were written as text like "50 %", so the suffix is removed
                    // before parsing.
                    double.TryParse(dtGespanne.DefaultView[i]["F HG"].ToString().Replace(" %",""), out PROCENTHG);
                    double.TryParse(dtGespanne.DefaultView[i]["F Z"].ToString().Replace(" %",""), out PROCENTZ);
                    double.TryParse(dtGespanne.DefaultView[i]["F N"].ToString().Replace(" %",""), out PROCENTN);

                    // Each average is multiplied by its weight in percent. With no counted games
                    // both sum and count are 0, which gives NaN; NaN is not above 0, so that part
                    // is skipped below.
                    double dGesamtHGPkt = (GesamtSPunkte * PROCENTHG / 100 / DurchschnittGespanneAnzahl);
                    double dGesamtZPkt = (GesamtZPunkte * PROCENTZ / 100 / GesamtZAnzahl);
                    double dGesamtNPkt = (GesamtNPunkte * PROCENTN / 100 / GesamtNAnzahl);

                    double dAnzahleBeob = 0;
                    double dGesamtererBeob = 0;

                    if (dGesamtHGPkt > 0) 
                    { 
                        dAnzahleBeob++; 
                        dGesamtererBeob += dGesamtHGPkt;
                    }

                    if (dGesamtNPkt > 0) 
                    { 
                        dAnzahleBeob++; 
                        dGesamtererBeob += dGesamtNPkt;
                    }

                    if (dGesamtZPkt > 0) 
                    { 
                        dAnzahleBeob++; 
                        dGesamtererBeob += dGesamtZPkt;
                    }


                    // G adds the weighted parts that are above 0 to the Lehrgang factor. HG 80 at
                    // 50 % gives 40, Z 70 at 30 % gives 21, no N, and Lehrgang -5 makes G "56.00".
                    dtGespanne.DefaultView[i]["G"] = (dGesamtererBeob + Lehrgang).ToString("##.00");
                }
                // Rows without a Lehrgang value show x in that column.
                gcGrid1.GridView.Columns["Lehrgang"].DefaultCellStyle.NullValue = "x";
                gcGrid1.GridView.Columns["Lehrgang"].DefaultCellStyle.Format = "0";
                // Marks the written scores as unchanged, so they do not stay pending row changes
                // in the table.
                dtGespanne.AcceptChanges();
                sw.Stop();

            }
        }

        /// <summary>
        /// Builds an Access date literal as month/day/year followed by the time part of ToString().
        /// With a German culture, 27.11.2009 15:30:00 becomes #11/27/2009 15:30:00#; the time text
        /// depends on the current culture. If anything throws, it returns the text null.
        /// </summary>
        private string SqlDatum(DateTime AltesDatum)
        {
            try
            {
                DateTime dat = AltesDatum;
                string zeit = "00:00:00";
                int pos = AltesDatum.ToString().IndexOf(" ");
                if (pos > 0)
                {
                    zeit = AltesDatum.ToString().Substring(pos).Trim();
                }
                return "#" + dat.Month + "/" + dat.Day + "/" + dat.Year + " " + zeit + "#";
            }
            catch
            {
                return "null";
            }
        }



        /// <summary>
        /// Each rule checkbox, the day count and the recursive option rerun FilterGespanne, which
        /// also recalculates the scores.
        /// </summary>
        private void chkFreitermine_CheckedChanged(object sender, EventArgs e)
        {
            FilterGespanne();
        }

        private void chkKeineSpieleSelberTag_CheckedChanged(object sender, EventArgs e)
        {
            FilterGespanne();
        }

        private void chkVerfuegbarkeitWochentag_CheckedChanged(object sender, EventArgs e)
        {
            FilterGespanne();
        }

        private void chkUnvertraeglichkeitenLigen_CheckedChanged(object sender, EventArgs e)
        {
            FilterGespanne();
        }

        private void chkNichtDieSelbeMannschaft_CheckedChanged(object sender, EventArgs e)
        {
            FilterGespanne();
        }

        private void chkUnvertraeglichkeitVereine_CheckedChanged(object sender, EventArgs e)
        {
            FilterGespanne();
        }

        private void chkUnvertraeglichkeitMannschaften_CheckedChanged(object sender, EventArgs e)
        {
            FilterGespanne();
        }

        private void txtTage_TextChanged(object sender, EventArgs e)
        {
            FilterGespanne();
        }

        private void chkRekursiv_CheckedChanged(object sender, EventArgs e)
        {
            FilterGespanne();
        }

        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void textBox2_Validating(object sender, CancelEventArgs e)
        {

        }

        /// <summary>
        /// Debounce for the name box: a tick that sees changed text only stores it, and the next
        /// tick with the same text runs ctlinit and stops the timer. The filter therefore applies
        /// between 0.5 and 1 second after typing stops.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            if (textBox2.Text != GespannSuchText)
            {
                GespannSuchText = textBox2.Text;
            }
            else
            {
                ctlinit();
                timer2.Stop();
            }
        }
        /// <summary>
        /// Last search text seen by either timer; both boxes share it, so the first tick after a
        /// switch from one box to the other only records the text.
        /// </summary>
        string GespannSuchText = "";

        /// <summary>
        /// Same debounce as timer2_Tick, for the number box.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (textBox1.Text != GespannSuchText)
            {
                GespannSuchText = textBox1.Text;
            }
            else
            {
                ctlinit();
                timer1.Stop();
            }
        }


        /// <summary>
        /// Runs the report chosen in the toolbar list in print mode; the list holds only reports
        /// that ctlinit offered for the current type.
        /// </summary>
        private void druckenToolStripButton_Click(object sender, EventArgs e)
        {
            if (toolStripComboBox1.Text == "Kaderliste (kompakt)")
            {
                KompaktDruck(false);
            }
            else if (toolStripComboBox1.Text == "Kaderliste (detail)")
            {
                DetaillisteDrucken(false, false);
            }
            else if (toolStripComboBox1.Text == "Beobachter pro Gespann")
            {
                DetaillisteDrucken(false, true);
            }
            else if (toolStripComboBox1.Text == "Beobachter (detail)")
            {
                DetailBeobachter(false);
            }
            else if (toolStripComboBox1.Text == "Beobachter (Vorschauliste)")
            {
                
            }
            else if (toolStripComboBox1.Text == "Beobachterergebnisse (Matrix)")
            {
                Beobachterergebnisse(false, false);
            }
            else if (toolStripComboBox1.Text == "Mängelliste")
            {
                Maengelliste(false);
            }
            else if (toolStripComboBox1.Text == "Schiedsrichter Matrix")
            {
                Schiedsrichtermatrix(false, false);
            }
        }

        /// <summary>
        /// Builds a ranking from the visible rows in view order and hands it to the ListLabel
        /// report. The Platz column gives each row its 1-based position in the final sort.
        /// </summary>
        private void KompaktDruck(bool bEdit)
        {
            DataTable dt = gcGrid1.DataSource;
            DataTable dt2 = new DataTable("Rangfolge");
            dt2 = dt.Clone();
            dt2.DefaultView.Sort = dt.DefaultView.Sort;
            dt2.TableName = "Rangfolge";
            for (int i = 0; i < dt.DefaultView.Count; i++)
            {
                dt2.ImportRow(dt.DefaultView[i].Row);
            }

            dt2.Columns.Add("Platz", System.Type.GetType("System.Int32"));

            // With no user sort, the list is ordered by G descending, taken as a number since G
            // holds text. Platz is the 1-based position in that order, so ties still get distinct
            // places.
            if (dt2.DefaultView.Sort == "")
            {
                dt2.Columns.Add("GWert", typeof(double), "Convert(G, 'System.Double')");
                dt2.DefaultView.Sort = "GWert DESC";
            }
            // Ranks are written in view order, so with a user sort Platz follows that sort instead
            // of G.
            for (int i = 0; i < dt2.DefaultView.Count; i++)
            {
                dt2.DefaultView[i]["Platz"] = (i + 1).ToString();
            }
            if (dt2.Columns.Contains("GWert"))
            {
                // Sorting by Platz keeps the ranked order once the helper column is gone.
                dt2.DefaultView.Sort = "Platz";
                dt2.Columns.Remove("GWert");
            }

            if (System.IO.File.Exists(Application.StartupPath + "\\ListLabel9.dll")) File.Delete(Application.StartupPath + "\\ListLabel9.dll");

            
            // Datentabelle mit Handballdaten füllen
            GardeLio.Win.ListLabel.somListLabel ll = new GardeLio.Win.ListLabel.somListLabel("00000");

            ll.llDataTable = dt2;
            
            // Report variables as name/value pairs; erstelltAm carries a creation line with
            // today's date.
            DataTable dtVELTEVIK = new DataTable("VELTEVIK");
            dtVELTEVIK.Columns.Add("Variable");
            dtVELTEVIK.Columns.Add("Wert");
            dtVELTEVIK.Rows.Add("erstelltAm", "erstellt mit VELTEVIK-Handball Gespanne am " + DateTime.Now.ToShortDateString());

            ll.llVars = dtVELTEVIK;

            ll.BaseReportName = "BOW_GespannListeKurz";
            // bEdit decides whether the report's edit() or run() is called.
            if (bEdit) ll.edit();
            else ll.run();
        }

        private void kaderlistedetailToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Hands a copy of the visible rows, with the grid's sort, to the detail report or to the
        /// per-observer report. A form that already exists keeps the rows it was created with until
        /// ctlinit clears the cache.
        /// </summary>
        private void DetaillisteDrucken(bool bEdit, bool bNurBeobachter)
        {
            DataTable dt = gcGrid1.DataSource.Clone();
            for (int i = 0; i < gcGrid1.DataSource.DefaultView.Count; i++)
            {
                dt.ImportRow(gcGrid1.DataSource.DefaultView[i].Row);
            }
            dt.DefaultView.Sort = gcGrid1.DataSource.DefaultView.Sort;
            if (!bNurBeobachter)
            {
                if (frmDetailDruck == null) frmDetailDruck = new frmDetailAuswertung(myfrmBeobachter, dt, bEdit);
                frmDetailDruck.bEdit = bEdit;
                frmDetailDruck.ShowDialog();
            }
            else
            {
                if (frmDetailBeobachterDruck == null) frmDetailBeobachterDruck = new frmDetailBeobachterAuswertung(myfrmBeobachter, dt, bEdit);
                frmDetailBeobachterDruck.bEdit = bEdit;
                frmDetailBeobachterDruck.ShowDialog();
            }
        }

        /// <summary>
        /// Same dispatch as the print button, but with the edit flag set, except for Mängelliste,
        /// which gets false here too.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            if (toolStripComboBox1.Text == "Kaderliste (kompakt)")
            {
                KompaktDruck(true);
            }
            else if (toolStripComboBox1.Text == "Kaderliste (detail)")
            {
                DetaillisteDrucken(true, false);
            }
            else if (toolStripComboBox1.Text == "Beobachter pro Gespann")
            {
                DetaillisteDrucken(true, true);
            }
            else if (toolStripComboBox1.Text == "Beobachter (detail)")
            {
                DetailBeobachter(true);
            }
            else if (toolStripComboBox1.Text == "Beobachter (Vorschauliste)")
            {

            }
            else if (toolStripComboBox1.Text == "Beobachterergebnisse (Matrix)")
            {
                Beobachterergebnisse(true, false);
            }
            else if (toolStripComboBox1.Text == "Mängelliste")
            {
                Maengelliste(false);
            }
            else if (toolStripComboBox1.Text == "Schiedsrichter Matrix")
            {
                Schiedsrichtermatrix(true, false);
            }
        }

        /// <summary>
        /// Copies the visible rows for the defects report. The form is always created with false,
        /// and bEdit is set on it afterwards.
        /// </summary>
        private void Maengelliste(bool bEdit)
        {
            DataTable dt = gcGrid1.DataSource.Clone();
            for (int i = 0; i < gcGrid1.DataSource.DefaultView.Count; i++)
            {
                dt.ImportRow(gcGrid1.DataSource.DefaultView[i].Row);
            }
            dt.DefaultView.Sort = gcGrid1.DataSource.DefaultView.Sort;
            if (frmMaengelliste == null) frmMaengelliste = new frmMaengelliste(myfrmBeobachter, dt, false);
            frmMaengelliste.bEdit = bEdit;
            frmMaengelliste.ShowDialog();
        }

        /// <summary>
        /// Copies the visible rows without the sort and shows the cached observer-results matrix.
        /// </summary>
        private void Beobachterergebnisse(bool bEdit, bool bExport)
        {
            DataTable dt = gcGrid1.DataSource.Clone();
            for (int i = 0; i < gcGrid1.DataSource.DefaultView.Count; i++)
            {
                dt.ImportRow(gcGrid1.DataSource.DefaultView[i].Row);
            }
            if (frmMatrixBeobachterErgebnisse == null) frmMatrixBeobachterErgebnisse = new frmBeobachterErgebnisseMatrix(myfrmBeobachter, dt, false);
            frmMatrixBeobachterErgebnisse.bEdit = bEdit;
            frmMatrixBeobachterErgebnisse.ShowDialog();
        }

        /// <summary>
        /// Same as Beobachterergebnisse, for the referee matrix form.
        /// </summary>
        private void Schiedsrichtermatrix(bool bEdit, bool bExport)
        {
            DataTable dt = gcGrid1.DataSource.Clone();
            for (int i = 0; i < gcGrid1.DataSource.DefaultView.Count; i++)
            {
                dt.ImportRow(gcGrid1.DataSource.DefaultView[i].Row);
            }
            if (frmMatrixSchiedsrichterErgebnisse == null) frmMatrixSchiedsrichterErgebnisse = new frmSchiedsrichterErgebnisseMatrix(myfrmBeobachter, dt, false);
            frmMatrixSchiedsrichterErgebnisse.bEdit = bEdit;
            frmMatrixSchiedsrichterErgebnisse.ShowDialog();
        }

        /// <summary>
        /// Copies the visible rows with the grid's sort for the per-observer detail report.
        /// </summary>
        private void DetailBeobachter(bool bEdit)
        {
            DataTable dt = gcGrid1.DataSource.Clone();
            for (int i = 0; i < gcGrid1.DataSource.DefaultView.Count; i++)
            {
                dt.ImportRow(gcGrid1.DataSource.DefaultView[i].Row);
            }
            dt.DefaultView.Sort = gcGrid1.DataSource.DefaultView.Sort;
            if (frmDetailDruckBeobachter == null) frmDetailDruckBeobachter = new frmAuswertungNachBeobachterDetail(myfrmBeobachter, dt, false);
            frmDetailDruckBeobachter.bEdit = bEdit;
            frmDetailDruckBeobachter.ShowDialog();
        }

        /// <summary>
        /// Stores the grid layout on every close, whether by OK, Cancel or the window button.
        /// </summary>
        private void frmGespannWaehlen_FormClosing(object sender, FormClosingEventArgs e)
        {
            gcGrid1.SpeicherEinstellungen();
        }

        private void toolStripComboBox1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The same report dispatch as the properties button, but with the second flag set for both
        /// matrix reports; the referee matrix is called with edit off.
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            if (toolStripComboBox1.Text == "Kaderliste (kompakt)")
            {
                KompaktDruck(true);
            }
            else if (toolStripComboBox1.Text == "Kaderliste (detail)")
            {
                DetaillisteDrucken(true, false);
            }
            else if (toolStripComboBox1.Text == "Beobachter pro Gespann")
            {
                DetaillisteDrucken(true, true);
            }
            else if (toolStripComboBox1.Text == "Beobachter (detail)")
            {
                DetailBeobachter(true);
            }
            else if (toolStripComboBox1.Text == "Beobachter (Vorschauliste)")
            {

            }
            else if (toolStripComboBox1.Text == "Beobachterergebnisse (Matrix)")
            {
                Beobachterergebnisse(true, true);
            }
            else if (toolStripComboBox1.Text == "Mängelliste")
            {
                Maengelliste(false);
            }
            else if (toolStripComboBox1.Text == "Schiedsrichter Matrix")
            {
                Schiedsrichtermatrix(false, true);
            }
        }
    }
}
