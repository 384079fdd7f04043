/*
 * Shows the observation-sheet status of one game for four roles: home, guest, timekeeper and
 * neutral. The host passes in the IDs, user, password and game number through the setters, and
 * these must be set before any double-click, since the handlers read them then. Each set…Vorhanden
 * call reveals a "Ja" picture and a score label over the "Nein" picture at the same spot; the "Ja"
 * picture was added to Controls earlier, so it is in front. Double-click handlers find the role
 * from a substring of the sender's Name. They then open the existing sheet by its stored ID, or,
 * after the user confirms, a new sheet for that role.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace WindowsApplication1
{
    public partial class ctlAnzeigeBeobachtungen : UserControl
    {
        /// <summary>
        /// Game number from setSpielNummer; it goes into the new-sheet and game-page URLs.
        /// </summary>
        private string sLiga = "";
        private string sPass = "";

        /// <summary>
        /// Sheet IDs per role; an empty ID means a double-click on that role opens nothing.
        /// </summary>
        private string sIDHeim = "";
        private string sIDGast = "";
        private string sIDZeit = "";
        private string sIDNeutral = "";
        private string sUser = "";

        public ctlAnzeigeBeobachtungen()
        {
            InitializeComponent();

        }

        private void ctlAnzeigeBeobachtungen_Load(object sender, EventArgs e)
        {

        }

        public void setUser(string User)
        {
            sUser = User;
        }
        public void setPass(string Pass)
        {
            sPass = Pass;
        }
        public void setIDHeim(string _ID)
        {
            sIDHeim = _ID;
        }
        public void setIDGast(string _ID)
        {
            sIDGast = _ID;
        }
        public void setIDZeit(string _ID)
        {
            sIDZeit = _ID;
        }
        public void setIDNeutral(string _ID)
        {
            sIDNeutral = _ID;
        }

        /// <summary>
        /// Recomputes the average each time, so it appears as soon as both the home and guest
        /// scores are present, in either order.
        /// </summary>
        public void setHeimVorhanden(string Punkte)
        {
            HeimJa.Visible = true;
            lblHeim.Visible = true;
            lblHeim.Text = Punkte;
            berechneSchnitt();
        }
        public void setGastVorhanden(string Punkte)
        {
            GastJa.Visible = true;
            lblGast.Visible = true;
            lblGast.Text = Punkte;
            berechneSchnitt();
        }

        /// <summary>
        /// Shows the mean only if both labels parse as integers and differ by less than 40.
        /// Example: 85 and 100 give 92.5, while 50 and 95 show nothing. This method never hides or
        /// clears a mean that is already shown.
        /// </summary>
        private void berechneSchnitt()
        {
            int iHeim;
            int iGast;
            if (Int32.TryParse(lblHeim.Text, out iHeim))
            {
                if (Int32.TryParse(lblGast.Text, out iGast))
                {
                    if ((iHeim < iGast + 40) && (iGast < iHeim + 40))
                    {
                        lblSchnitt.Visible = true;
                        lblSchnitt.Text = ((Convert.ToDouble(iHeim) + Convert.ToDouble(iGast))/2.0).ToString();
                    }
                }
            }
        }
        /// <summary>
        /// Returns 0 while the average label is still empty, as it is at start.
        /// </summary>
        private int getSchnitt()
        {
            int i = 0;
            if (lblSchnitt.Text != "")
            {
                i = Convert.ToInt32(lblSchnitt.Text);
            }
            return i;
        }
        public void setZeitNehmerVorhanden(string Punkte)
        {
            ZeitnehmerJa.Visible = true;
            lblZeit.Visible = true;
            lblZeit.Text = Punkte;
        }
        public void setNeutralVorhanden(string Punkte)
        {
            NeutralJa.Visible = true;
            lblNeutral.Visible = true;
            lblNeutral.Text = Punkte;
        }

        public void setText(string sText)
        {
            label1.Text = sText;
        }

        public void setGespann(string sText)
        {
            lblSchiri.Text = sText; 
        }
        public void setSpielNummer(string sText)
        {
            sLiga = sText;
        }

        /// <summary>
        /// Escapes a value for a URL query; null becomes an empty value.
        /// </summary>
        private static string UrlWert(string sWert)
        {
            return Uri.EscapeDataString(sWert ?? "");
        }

        private void pictureBoxAnsehen_Click(object sender, EventArgs e)
        {
            Control c = sender as Control;
             string sID = "";

             // The checks run in sequence and the last match wins; each label and picture name
             // holds only one role word, for example lblZeit and ZeitnehmerJa.
             if (c.Name.Contains("Heim"))
             {
                 sID = sIDHeim;
             }
             if (c.Name.Contains("Gast"))
             {
                 sID = sIDGast;
             }
             if (c.Name.Contains("Zeit"))
             {
                 sID = sIDZeit;
             }
             if (c.Name.Contains("Neutral"))
             {
                 sID = sIDNeutral;
             }
             if (sID!="")
             {
                 System.Diagnostics.Process.Start("http://www.spielportal.example/schiribeobachtung/Funktionaer.aspx?id=" + UrlWert(sID) + "&user=" + UrlWert(sUser) + "&passwort=" + UrlWert(sPass));
             }
        }

        private void pictureBoxNeu_DoubleClick(object sender, EventArgs e)
        {
            Control c = sender as Control;
            string sArt = "";

            if (c.Name.Contains("Heim"))
            {
                sArt = "Heim";
            }
            if (c.Name.Contains("Gast"))
            {
                sArt = "Gast";
            }
            if (c.Name.Contains("Zeit"))
            {
                sArt = "Zeit";
            }
            if (c.Name.Contains("Neutral"))
            {
                sArt = "Neutral";
            }
            // The role word is appended without escaping because it can only be one of the four
            // fixed words above.
            if (sArt != "")
            {
              if (MessageBox.Show("Möchten Sie diesen Beobachterbogen einrichten?", "Beobachterbogen anlegen?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    System.Diagnostics.Process.Start("http://www.spielportal.example/schiribeobachtung/NeueBeobachtung.aspx?liga=" + UrlWert(sLiga) + "&user=" + UrlWert(sUser) + "&passwort=" + UrlWert(sPass) + "&art=" + sArt);
                }
            }
        }

        private void pictureBox1_DoubleClick(object sender, EventArgs e)
        {
            // Opens the game's page for the number stored by setSpielNummer.
            System.Diagnostics.Process.Start("http://www.spielportal.example/web/Default.aspx?view=Spiel&Liga=" + UrlWert(sLiga));
        }

    }
}
