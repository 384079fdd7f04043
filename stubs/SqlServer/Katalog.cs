// Stand-in for SQL Server: one catalog as a SQLite file (<data folder>/<catalog>.db, created with the
// tables of VELTEVIK.sql on first use). Rewrites just the T-SQL that SQLite lacks.
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace GardeLio.Stubs.SqlServer
{
    class Spalte
    {
        public string sName;
        public byte bTyp;
        public int iLaenge;
        public int iPrecision;
        public int iScale;
    }

    class Ergebnis
    {
        public List<Spalte> Spalten;
        public List<object[]> Zeilen;
        public int iBefehl;
        public long iAnzahl;
    }

    class Katalog
    {
        static readonly object mySperre = new object();
        static readonly Regex reJetzt = new Regex(@"\{\s*fn\s+NOW\s*\(\s*\)\s*\}|\bGETDATE\s*\(\s*\)", RegexOptions.IgnoreCase);
        static readonly Regex reTop = new Regex(@"^(\s*SELECT\s+(?:DISTINCT\s+)?)TOP\s+\(?(\d+)\)?\s+", RegexOptions.IgnoreCase);
        static readonly Regex reDatum = new Regex(@"^(\d{1,2})\.(\d{1,2})\.(\d{4})(?: (\d{1,2}):(\d{2})(?::(\d{2}))?)?$");
        static readonly Regex reTyp = new Regex(@"^\s*(\w+)\s*(?:\(\s*(\d+|max)\s*(?:,\s*(\d+)\s*)?\))?", RegexOptions.IgnoreCase);

        // The server's tables (GardeLio.VELTEVIK.Klassen/VELTEVIK.sql, copied beside the stand-in), read
        // at start and written for SQLite: IF NOT EXISTS, IDENTITY as AUTOINCREMENT, text without case.
        static readonly string mySchema = Regex.Replace(Regex.Replace(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VELTEVIK.sql"))
            .Replace("CREATE TABLE ", "CREATE TABLE IF NOT EXISTS "), @"\bint IDENTITY\(1,1\) PRIMARY KEY", "integer PRIMARY KEY AUTOINCREMENT"),
            @"(nvarchar\(\d+\)|ntext)", "$1 COLLATE NOCASE");

        SQLiteConnection myCon;

        public Katalog(string sOrdner, string sName)
        {
            string sDatei = Path.Combine(sOrdner, (sName.Trim() == "" ? "master" : sName.Trim().ToLowerInvariant()) + ".db");
            // One static lock serializes the opening of catalogs and every statement across all
            // catalogs and connections, so queries never run in parallel as they can on SQL
            // Server.
            lock (mySperre)
            {
                // A catalog file that does not exist yet is created here and gets the tables from
                // the schema script, whereas SQL Server refuses a login to a database that does
                // not exist.
                myCon = new SQLiteConnection("Data Source=" + sDatei);
                myCon.Open();
                using (SQLiteCommand cmd = new SQLiteCommand(mySchema, myCon))
                {
                    cmd.ExecuteNonQuery();
                }
            }
        }

        public void Schliessen()
        {
            myCon.Close();
        }

        public List<Ergebnis> Ausfuehren(string sSql, List<KeyValuePair<string, object>> parameter)
        {
            List<Ergebnis> ergebnisse = new List<Ergebnis>();
            lock (mySperre)
            {
                foreach (string sBefehl in Zerlegen(sSql))
                {
                    string s = Umschreiben(sBefehl).Trim();
                    string sWort = s.Split(new char[] { ' ', '\t', '\r', '\n', '(' }, 2)[0].ToUpperInvariant();
                    // SET statements are skipped without effect, where SQL Server would change the
                    // session options.
                    if (sWort == "" || sWort == "SET")
                    {
                        continue;
                    }
                    Ergebnis e = new Ergebnis();
                    e.iBefehl = sWort == "SELECT" ? 0xC1 : sWort == "INSERT" ? 0xC3 : sWort == "DELETE" ? 0xC4 : sWort == "UPDATE" ? 0xC5 : 0;
                    using (SQLiteCommand cmd = new SQLiteCommand(s, myCon))
                    {
                        if (parameter != null)
                        {
                            foreach (KeyValuePair<string, object> p in parameter)
                            {
                                if (s.IndexOf(p.Key, StringComparison.OrdinalIgnoreCase) >= 0)
                                {
                                    cmd.Parameters.AddWithValue(p.Key, FuerSqlite(p.Value));
                                }
                            }
                        }
                        if (sWort == "SELECT")
                        {
                            Lesen(cmd, e);
                        }
                        else
                        {
                            e.iAnzahl = cmd.ExecuteNonQuery();
                        }
                    }
                    ergebnisse.Add(e);
                }
            }
            return ergebnisse;
        }

        static object FuerSqlite(object o)
        {
            if (o is DateTime)
            {
                return Datumstext((DateTime)o);
            }
            if (o is bool)
            {
                return (bool)o ? 1 : 0;
            }
            if (o is decimal)
            {
                return (double)(decimal)o;
            }
            string s = o as string;
            if (s != null && reDatum.IsMatch(s))
            {
                return DeutschesDatum(s);
            }
            return o;
        }

        static string Datumstext(DateTime d)
        {
            return d.ToString(d.Millisecond == 0 ? "yyyy-MM-dd HH:mm:ss" : "yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
        }

        // SQL Server liest '13.12.2026 10:00:00' in einem Vergleich oder als Wert einer Datumsspalte als Datum
        static string DeutschesDatum(string s)
        {
            Match m = reDatum.Match(s);
            DateTime d = new DateTime(int.Parse(m.Groups[3].Value), int.Parse(m.Groups[2].Value), int.Parse(m.Groups[1].Value));
            if (m.Groups[4].Success)
            {
                d = d.AddHours(int.Parse(m.Groups[4].Value)).AddMinutes(int.Parse(m.Groups[5].Value));
            }
            if (m.Groups[6].Success)
            {
                d = d.AddSeconds(int.Parse(m.Groups[6].Value));
            }
            return Datumstext(d);
        }

        static List<string> Zerlegen(string sSql)
        {
            List<string> teile = new List<string>();
            bool bText = false;
            int iStart = 0;
            for (int i = 0; i < sSql.Length; i++)
            {
                if (sSql[i] == '\'')
                {
                    bText = !bText;
                }
                else if (sSql[i] == ';' && !bText)
                {
                    teile.Add(sSql.Substring(iStart, i - iStart));
                    iStart = i + 1;
                }
            }
            teile.Add(sSql.Substring(iStart));
            return teile;
        }

        // GETDATE(), { fn NOW() }, TOP n, N'..', '+' an Texten und Datumstexte in SQLite-Form
        static string Umschreiben(string sBefehl)
        {
            List<string> stuecke = new List<string>();
            int iStart = 0;
            for (int i = 0; i < sBefehl.Length; i++)
            {
                if (sBefehl[i] != '\'')
                {
                    continue;
                }
                stuecke.Add(sBefehl.Substring(iStart, i - iStart));
                int j = i + 1;
                while (j < sBefehl.Length && (sBefehl[j] != '\'' || (j + 1 < sBefehl.Length && sBefehl[j + 1] == '\'')))
                {
                    j += sBefehl[j] == '\'' ? 2 : 1;
                }
                stuecke.Add(sBefehl.Substring(i, Math.Min(j + 1, sBefehl.Length) - i));
                iStart = j + 1;
                i = j;
            }
            stuecke.Add(iStart < sBefehl.Length ? sBefehl.Substring(iStart) : "");
            StringBuilder sb = new StringBuilder();
            for (int k = 0; k < stuecke.Count; k++)
            {
                string s = stuecke[k];
                if (k % 2 == 1)
                {
                    string sInhalt = s.Length >= 2 ? s.Substring(1, s.Length - 2) : "";
                    sb.Append(reDatum.IsMatch(sInhalt) ? "'" + DeutschesDatum(sInhalt) + "'" : s);
                    continue;
                }
                // GETDATE() and { fn NOW() } become SQLite's local time as text without
                // milliseconds, where SQL Server returns a datetime with fractions of a second.
                s = reJetzt.Replace(s, "datetime('now','localtime')");
                // '+' becomes '||' only next to a string literal; between two columns it stays
                // numeric addition in SQLite, while SQL Server concatenates text columns with '+'.
                if (k > 0 && s.TrimStart().StartsWith("+"))
                {
                    int p = s.IndexOf('+');
                    s = s.Substring(0, p) + "||" + s.Substring(p + 1);
                }
                if (k < stuecke.Count - 1)
                {
                    if (Regex.IsMatch(s, @"(^|\W)N$"))
                    {
                        s = s.Substring(0, s.Length - 1);
                    }
                    if (s.TrimEnd().EndsWith("+"))
                    {
                        int p = s.LastIndexOf('+');
                        s = s.Substring(0, p) + "||" + s.Substring(p + 1);
                    }
                }
                sb.Append(s);
            }
            string sNeu = sb.ToString();
            Match m = reTop.Match(sNeu);
            if (m.Success)
            {
                // Only a TOP at the very start of the statement is moved to a trailing LIMIT, so a
                // TOP in a subquery reaches SQLite unchanged, unlike SQL Server, which accepts it
                // there.
                sNeu = m.Groups[1].Value + sNeu.Substring(m.Length) + " LIMIT " + m.Groups[2].Value;
            }
            return sNeu;
        }

        static void Lesen(SQLiteCommand cmd, Ergebnis e)
        {
            e.Spalten = new List<Spalte>();
            e.Zeilen = new List<object[]>();
            using (SQLiteDataReader dr = cmd.ExecuteReader())
            {
                string[] deklariert = new string[dr.FieldCount];
                for (int i = 0; i < dr.FieldCount; i++)
                {
                    Spalte s = new Spalte();
                    s.sName = dr.GetName(i);
                    deklariert[i] = dr.GetDataTypeName(i) ?? "";
                    e.Spalten.Add(s);
                }
                while (dr.Read())
                {
                    object[] zeile = new object[dr.FieldCount];
                    for (int i = 0; i < dr.FieldCount; i++)
                    {
                        TypeAffinity a = dr.GetFieldAffinity(i);
                        zeile[i] = a == TypeAffinity.Null ? DBNull.Value : a == TypeAffinity.Int64 ? dr.GetInt64(i) : a == TypeAffinity.Double ? dr.GetDouble(i)
                            : a == TypeAffinity.Blob ? (object)(byte[])dr.GetValue(i) : dr.GetString(i);
                    }
                    e.Zeilen.Add(zeile);
                }
                for (int i = 0; i < e.Spalten.Count; i++)
                {
                    Festlegen(e.Spalten[i], deklariert[i], e.Zeilen, i);
                }
                e.iAnzahl = e.Zeilen.Count;
            }
        }

        // TDS-Typ der Spalte aus dem deklarierten Typ, bei Ausdrücken aus den Werten; Werte passend wandeln
        static void Festlegen(Spalte s, string sDeklariert, List<object[]> zeilen, int i)
        {
            Match m = reTyp.Match(sDeklariert);
            string sTyp = m.Success ? m.Groups[1].Value.ToLowerInvariant() : "";
            // A column without a declared type, such as an expression, takes its type from its
            // first non-null value, or is reported as text when that value is text or every value
            // is null; SQL Server reports the type of the expression itself.
            if (sTyp == "" || sTyp == "numeric" && !m.Groups[2].Success)
            {
                sTyp = "nvarchar";
                bool bGross = false;
                foreach (object[] z in zeilen)
                {
                    if (z[i] is long)
                    {
                        sTyp = "int";
                        bGross |= (long)z[i] > int.MaxValue || (long)z[i] < int.MinValue;
                    }
                    else if (z[i] is double)
                    {
                        sTyp = "float";
                    }
                    else if (z[i] is byte[])
                    {
                        sTyp = "image";
                    }
                    if (!(z[i] is DBNull))
                    {
                        break;
                    }
                }
                if (bGross)
                {
                    sTyp = "bigint";
                }
            }
            switch (sTyp)
            {
                case "int":
                case "integer":
                case "smallint":
                case "tinyint":
                case "bigint":
                    s.bTyp = 0x26;
                    s.iLaenge = sTyp == "bigint" ? 8 : 4;
                    break;
                case "bit":
                case "boolean":
                    s.bTyp = 0x68;
                    s.iLaenge = 1;
                    break;
                case "float":
                case "real":
                case "double":
                    s.bTyp = 0x6D;
                    s.iLaenge = 8;
                    break;
                case "money":
                case "smallmoney":
                case "decimal":
                case "numeric":
                    s.bTyp = 0x6A;
                    s.iPrecision = sTyp.EndsWith("money") ? 19 : m.Groups[2].Success ? int.Parse(m.Groups[2].Value) : 18;
                    s.iScale = sTyp.EndsWith("money") ? 4 : m.Groups[3].Success ? int.Parse(m.Groups[3].Value) : 0;
                    break;
                case "datetime":
                case "smalldatetime":
                case "date":
                case "datetime2":
                    s.bTyp = 0x6F;
                    s.iLaenge = 8;
                    break;
                case "image":
                case "varbinary":
                case "binary":
                case "blob":
                    s.bTyp = 0xA5;
                    break;
                default:
                    s.bTyp = 0xE7;
                    // Text columns are reported with one fixed maximum length unless a value is
                    // longer than 4000 characters, not with their declared length as SQL Server
                    // does.
                    s.iLaenge = 8000;
                    break;
            }
            foreach (object[] z in zeilen)
            {
                z[i] = Wandeln(s, z[i]);
                if (s.bTyp == 0xE7 && z[i] is string && ((string)z[i]).Length > 4000)
                {
                    s.iLaenge = 0xFFFF;
                }
            }
        }

        // wie SQL Server einen Text in der Spalte lesen würde; was sich nicht wandeln lässt, wird NULL
        static object Wandeln(Spalte s, object o)
        {
            if (o is DBNull)
            {
                return o;
            }
            string sText = o as string;
            switch (s.bTyp)
            {
                case 0x26:
                case 0x68:
                    if (o is double)
                    {
                        return (long)(double)o;
                    }
                    if (sText != null)
                    {
                        long l;
                        bool b;
                        double dbl;
                        if (sText.Trim() == "")
                        {
                            return 0L;
                        }
                        if (long.TryParse(sText.Trim(), out l))
                        {
                            return l;
                        }
                        if (bool.TryParse(sText.Trim(), out b))
                        {
                            return b ? 1L : 0L;
                        }
                        if (double.TryParse(sText, NumberStyles.Float, CultureInfo.InvariantCulture, out dbl))
                        {
                            return (long)dbl;
                        }
                        return DBNull.Value;
                    }
                    return o is long ? o : DBNull.Value;
                case 0x6D:
                case 0x6A:
                    double dWert;
                    if (o is long)
                    {
                        dWert = (long)o;
                    }
                    else if (o is double)
                    {
                        dWert = (double)o;
                    }
                    else if (sText != null && sText.Trim() == "")
                    {
                        dWert = 0;
                    }
                    else if (sText == null || !(double.TryParse(sText, NumberStyles.Float, CultureInfo.InvariantCulture, out dWert)
                        || double.TryParse(sText, NumberStyles.Float, CultureInfo.GetCultureInfo("de-DE"), out dWert)))
                    {
                        return DBNull.Value;
                    }
                    // Money and decimal values pass through double, so digits beyond double
                    // precision are lost, unlike SQL Server's exact decimals.
                    return s.bTyp == 0x6D ? (object)dWert : (decimal)dWert;
                case 0x6F:
                    DateTime d;
                    if (sText == null)
                    {
                        return DBNull.Value;
                    }
                    if (sText.Trim() == "")
                    {
                        return new DateTime(1900, 1, 1);
                    }
                    if (DateTime.TryParse(sText, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)
                        || DateTime.TryParse(sText, CultureInfo.GetCultureInfo("de-DE"), DateTimeStyles.None, out d))
                    {
                        return d;
                    }
                    return DBNull.Value;
                case 0xA5:
                    return o as byte[] ?? Encoding.UTF8.GetBytes(o.ToString());
                default:
                    if (o is double)
                    {
                        return ((double)o).ToString(CultureInfo.InvariantCulture);
                    }
                    return o is byte[] ? Encoding.UTF8.GetString((byte[])o) : o.ToString();
            }
        }
    }
}
