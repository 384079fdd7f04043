/*
 * Loads every row of tBeobachtungen from the SQLite file under the application's data folder and
 * removes rows whose Spielnummer lacks right level 2. It shortens the Spielnummer of the rows that
 * remain and shows them in the grid. Grid settings are loaded after binding and saved on closing.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SQLite;
using GardeLio.VELTEVIK.Klassen;

namespace WindowsApplication1
{
    public partial class frmLetzteBeobachtungen : Form
    {
        veltevikRechte myRechte = null;
        public frmLetzteBeobachtungen(veltevikRechte myRechte)
        {
            this.myRechte = myRechte;
            InitializeComponent();
        }

        private void frmLetzteBeobachtungen_FormClosing(object sender, FormClosingEventArgs e)
        {
            gcGrid1.SpeicherEinstellungen();
        }
        private void frmLetzteBeobachtungen_Load(object sender, EventArgs e)
        {
            SQLiteConnection con = new SQLiteConnection("Data Source=" + Application.StartupPath + "/data/gcbow.db");
            SQLiteDataAdapter adapt = new SQLiteDataAdapter("SELECT * FROM tBeobachtungen", con);
            DataTable dt = new DataTable("Beobachtungen");
            adapt.Fill(dt);


            for (int iCount = dt.Rows.Count - 1; iCount >= 0; iCount--)
            {
                if (myRechte.hatRechtLiga(dt.Rows[iCount]["Spielnummer"].ToString(), 2) == true)
                {
                    // Keeps three characters starting at index 36; a shorter value throws
                    // ArgumentOutOfRangeException.
                    dt.Rows[iCount]["Spielnummer"] = dt.Rows[iCount]["Spielnummer"].ToString().Substring(36, 3);
                }
                else
                {
                    // Marks the filled row as deleted, so the grid's default view leaves it out.
                    dt.Rows[iCount].Delete();
                }
            }

            gcGrid1.DataSource = dt;
            gcGrid1.LadeEinstellungen();
        }
    }
}
