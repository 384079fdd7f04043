/*
 * Reads named Kader and their Gespann numbers from an XML file. ladeKader fills the name list and
 * keeps the parsed document, and getKader later walks that same document to list one Kader's
 * Gespann numbers, so ladeKader has to run first. Before any successful load, getKader returns an
 * empty table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;

namespace WindowsApplication1
{
    /// <summary>
    /// Eigene Kader aus data/EigeneKader.xml: &lt;EigeneKader&gt;&lt;Kader Name="..."&gt;&lt;Gespann Nr="..." /&gt;...
    /// </summary>
    public class cEigeneKader
    {
        private XmlDocument xmlKader = new XmlDocument();
        private List<string> lKader = new List<string>();

        public void ladeKader(string sPfad)
        {
            lKader.Clear();
            // A missing file is not an error; the name list just stays empty.
            if (!File.Exists(sPfad)) return;
            xmlKader.Load(sPfad);
            foreach (XmlElement xKader in xmlKader.SelectNodes("/EigeneKader/Kader"))
            {
                lKader.Add(xKader.GetAttribute("Name"));
            }
        }

        /// <summary>
        /// Returns the live list, so callers share it, and the next ladeKader clears it under them.
        /// </summary>
        public List<string> getKaderListe()
        {
            return lKader;
        }

        /// <summary>
        /// Die Gespanne eines Kaders, eine Zeile je Gespann mit der Spalte Nr.
        /// </summary>
        public DataTable getKader(string sName)
        {
            DataTable dt = new DataTable("Kader");
            dt.Columns.Add("Nr");
            foreach (XmlElement xKader in xmlKader.SelectNodes("/EigeneKader/Kader"))
            {
                // Every Kader element with this name is collected, so duplicate names merge their
                // Gespann rows into one table.
                if (xKader.GetAttribute("Name") != sName) continue;
                foreach (XmlElement xGespann in xKader.SelectNodes("Gespann"))
                {
                    dt.Rows.Add(xGespann.GetAttribute("Nr"));
                }
            }
            return dt;
        }
    }
}
