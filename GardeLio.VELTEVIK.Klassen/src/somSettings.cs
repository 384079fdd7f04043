/*
 * Keeps key=value settings in a dictionary. loadSetting replaces its contents from a UTF-8 file,
 * getSetting and setSetting work on memory only, and changes reach disk only through saveSetting.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace GardeLio.VELTEVIK.Klassen
{
    /// <summary>
    /// Einstellungen als Datei mit Zeilen Schluessel=Wert
    /// </summary>
    public class somSettings
    {
        Dictionary<string, string> mySettings = new Dictionary<string, string>();

        public void loadSetting(string sPfad)
        {
            // Backslashes become the platform separator, so Windows-style paths also work on other
            // systems.
            sPfad = sPfad.Replace('\\', Path.DirectorySeparatorChar);
            // Cleared before the existence check, so a missing file leaves no settings and every
            // getSetting returns its default.
            mySettings.Clear();
            if (!File.Exists(sPfad))
            {
                return;
            }
            foreach (string sZeile in File.ReadAllLines(sPfad, Encoding.UTF8))
            {
                int iPos = sZeile.IndexOf('=');
                // The split is at the first '=', so "a=b=c" gives key a and value b=c. Lines
                // without '=' or starting with it are skipped, nothing is trimmed, and a repeated
                // key keeps its last value.
                if (iPos > 0)
                {
                    mySettings[sZeile.Substring(0, iPos)] = sZeile.Substring(iPos + 1);
                }
            }
        }

        public string getSetting(string sSchluessel, string sStandard)
        {
            string sWert;
            if (mySettings.TryGetValue(sSchluessel, out sWert))
            {
                return sWert;
            }
            return sStandard;
        }

        public void setSetting(string sSchluessel, string sWert)
        {
            mySettings[sSchluessel] = sWert;
        }

        public void saveSetting(string sPfad)
        {
            sPfad = sPfad.Replace('\\', Path.DirectorySeparatorChar);
            string sOrdner = Path.GetDirectoryName(sPfad);
            if (sOrdner != "" && !Directory.Exists(sOrdner))
            {
                Directory.CreateDirectory(sOrdner);
            }
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, string> kv in mySettings)
            {
                sb.Append(kv.Key + "=" + kv.Value + "\r\n");
            }
            File.WriteAllText(sPfad, sb.ToString(), Encoding.UTF8);
        }
    }
}
