/*
 * A WinForms user control that wraps one Calendar DayView and shows a game appointment next to the
 * blocked days of the members of a chosen team pair. dayToShow passes straight through to the
 * view's StartDate. The Spiel setter rebuilds the appointment list with only the game. setGespann
 * rebuilds the list from the stored game plus the SRTAGE rows read from the database. The _Spiel
 * field is the state both paths share, so the game survives each rebuild.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Calendar;
using GardeLio.VELTEVIK.Klassen;

namespace WindowsApplication1
{
    /// <summary>
    /// Tagesansicht neben der Gespannliste: das aktuelle Spiel (Spiel) und die gesperrten Tage
    /// (SRTAGE) der Mitglieder des gewählten Gespanns am Tag dayToShow.
    /// </summary>
    public class gcDayView : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private DayView dayView1;
        /// <summary>
        /// Kept here so that setGespann can put the game back after it clears the view's
        /// appointments.
        /// </summary>
        private Appointment _Spiel = null;

        public gcDayView()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dayView1 = new Calendar.DayView();
            this.SuspendLayout();
            // 
            // dayView1
            // 
            this.dayView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dayView1.Location = new System.Drawing.Point(0, 0);
            this.dayView1.Name = "dayView1";
            this.dayView1.Size = new System.Drawing.Size(273, 288);
            this.dayView1.TabIndex = 0;
            // 
            // gcDayView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dayView1);
            this.Name = "gcDayView";
            this.Size = new System.Drawing.Size(273, 288);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The control keeps no date of its own: the value is read from and written to
        /// dayView1.StartDate.
        /// </summary>
        public DateTime dayToShow
        {
            get { return dayView1.StartDate; }
            set { dayView1.StartDate = value; }
        }

        public Appointment Spiel
        {
            get { return _Spiel; }
            set
            {
                _Spiel = value;
                // Clearing also drops any blocked days added by setGespann, which come back only
                // after another setGespann call.
                dayView1.Appointments.Clear();
                if (_Spiel != null) dayView1.Appointments.Add(_Spiel);
                dayView1.Invalidate();
            }
        }

        /// <summary>
        /// Zeigt neben dem Spiel die gesperrten Tage (SRTAGE, Was &lt;&gt; 0) aller Mitglieder des
        /// Gespanns, die den angezeigten Tag berühren.
        /// </summary>
        public void setGespann(string sGespannNr)
        {
            // Clearing first and re-adding the game means repeated calls for different pairs
            // replace the entries instead of piling them up.
            dayView1.Appointments.Clear();
            if (_Spiel != null) dayView1.Appointments.Add(_Spiel);

            veltevikMDB mdb = new veltevikMDB("c:\\sishandball\\CLIENT.mdb", "<MDB_PASSWORD>");
            // Only the first matching row is used; if the number is not found, the view shows just
            // the game.
            DataTable dtGespann = mdb.getAsDataTable("SELECT S01Nr1, S01Nr2, S02Nr1, S02Nr2, S03Nr1, S03Nr2, S04Nr1, S04Nr2, S05Nr1, S05Nr2, S06Nr1, S06Nr2 FROM GESPANNE WHERE Nr = @Nr", new veltevikMDBParameter("@Nr", sGespannNr));
            if (dtGespann.Rows.Count > 0)
            {
                for (int j = 1; j <= 6; j++)
                {
                    // The column names are built from j, so j = 3 reads S03Nr1 and S03Nr2.
                    string nr = dtGespann.Rows[0]["S0" + j + "Nr1"].ToString();
                    string nr1 = dtGespann.Rows[0]["S0" + j + "Nr2"].ToString();
                    // A slot whose first number is not exactly 10 characters is skipped, for
                    // example an empty DBNull column, whose ToString gives "". The second number
                    // is not checked.
                    if (nr.Length != 10) continue;

                    veltevikMDBParameter paras = new veltevikMDBParameter("@Nr", nr);
                    paras.Add("@Nr1", nr1);
                    // With the LEFT JOIN, a blocked day whose person has no ADRESSEN row is still
                    // listed, and its name parts come out empty in the title.
                    DataTable dtFrei = mdb.getAsDataTable("SELECT SRTAGE.DTvon, SRTAGE.DTbis, ADRESSEN.Vorname, ADRESSEN.Name FROM SRTAGE LEFT JOIN ADRESSEN ON (SRTAGE.Nr = ADRESSEN.Nr) AND (SRTAGE.Nr1 = ADRESSEN.Nr1) WHERE SRTAGE.Was <> 0 AND SRTAGE.Nr = @Nr AND SRTAGE.Nr1 = @Nr1", paras);
                    for (int i = 0; i < dtFrei.Rows.Count; i++)
                    {
                        Appointment app = new Appointment();
                        app.Locked = true;
                        app.StartDate = Convert.ToDateTime(dtFrei.Rows[i]["DTvon"]);
                        app.EndDate = Convert.ToDateTime(dtFrei.Rows[i]["DTbis"]);
                        app.BorderColor = Color.DarkRed;
                        app.Color = Color.MistyRose;
                        app.Title = "Gesperrt: " + dtFrei.Rows[i]["Vorname"] + " " + dtFrei.Rows[i]["Name"];
                        dayView1.Appointments.Add(app);
                    }
                }
            }
            // Repaints once after all the appointments have been added.
            dayView1.Invalidate();
        }
    }
}
