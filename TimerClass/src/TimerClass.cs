/*
 * Holds shared match data (league, teams, player tables, last event, score and a time string) in
 * an object derived from MarshalByRefObject, so other application domains reach it by reference.
 */
using System;
using System.Data;


namespace TimerClass
{
    public class TimerClass:MarshalByRefObject
    {
        /// <summary>
        /// Starts empty and is read or replaced only through getTime and setTime.
        /// </summary>
        private string time="";
        public string sLiga="";
        public string sLigaName = "";
        public string sHeim="";
        public string sGast="";
        public bool bSpielerImptortieren = false; 
        public bool ZeitspielAufheben = false;
        public System.Data.DataTable HeimSpieler = new System.Data.DataTable("Heimspieler"); 
        public System.Data.DataTable GastSpieler = new System.Data.DataTable("Heimspieler");
        public string sLastEreignis="";
        public string sSpielstand="";

        /// <summary>
        /// Returns true unconditionally, so it reports nothing beyond the call completing.
        /// </summary>
        public bool isConnected()
        {
            return true;
        }

        public string getTime()
        {
            return time;
        }

        public void setTime(string a)
        {
            time = a;
        }


        /// <summary>
        /// Returning null gives the remoting lease an infinite lifetime, so the object is not
        /// disconnected after idle time.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
