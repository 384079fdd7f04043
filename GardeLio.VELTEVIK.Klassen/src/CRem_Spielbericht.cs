/*
 * Serves game-report data to callers in other application domains: the teams of a league, upcoming
 * games with supervisor and referee details, lists of players cleared to play for a club, and
 * single name lookups. Each query method first calls setConnection with the sport, which rewrites
 * the two connection-string fields. The first field then points at the catalog with league, game,
 * address and user tables, and the second at the catalog with pass tables. IDs are fixed-width
 * digit strings in which trailing zero groups mark a league, and LIKE patterns with underscores
 * select related IDs. The pass methods report failures inside their try blocks by renaming the
 * returned table rather than throwing.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace GardeLio.VELTEVIK.Klassen
{
    /// <summary>
    /// Derives from MarshalByRefObject, so callers in another application domain work through a
    /// proxy on this one instance. The connection-string fields and sStatus are instance state
    /// shared by all calls made on it.
    /// </summary>
    public class CRem_Spielbericht : MarshalByRefObject
    {
        /// <summary>
        /// Connection to the league, game, hall, address and user tables. setConnection replaces it
        /// at the start of each query method, and this initial value is the one setConnection picks
        /// for any sport other than handballat.
        /// </summary>
        private string sSqlServer1 = veltevikSQLServer.Verbindung("Data Source=db1.example\\MSROBOTS;user id=<DB_USER>;password=<DB_PASSWORD>;initial catalog=Handball");
        /// <summary>
        /// Connection to the player pass tables, used only by the two pass methods. setConnection
        /// sets it together with the first field.
        /// </summary>
        private string sSqlServer2 = veltevikSQLServer.Verbindung("Data Source=db2.example\\MSROBOTS;user id=<DB_USER>;password=<DB_PASSWORD>;initial catalog=Paesse_Handball");
        /// <summary>
        /// Trace text written only by getPaesseNeu. Each call resets it to ANFANG; and branches
        /// then append to it or overwrite it. When a pass query is built, it ends as the label of
        /// that query's kind.
        /// </summary>
        public string sStatus = "";

        public CRem_Spielbericht() { }

        /// <summary>
        /// Shorthand that keeps the near time window for games, because bAlleSpiele is false.
        /// </summary>
        public DataTable getSpielDaten(string sSpielNr, string sSportArt)
        {
            return getSpielDaten(sSpielNr, false, sSportArt);
        }

        /// <summary>
        /// Returns either the teams of a league or the games matching a game ID, depending on
        /// whether the ID ends in five zeros. An empty ID is replaced by a default league ID for
        /// the current season, so the league branch runs. In the game branch each row then gets a
        /// supervisor name and a referee pair from two extra queries per row, so the cost grows
        /// with the number of games.
        /// </summary>
        public DataTable getSpielDaten(string sSpielNr, bool bAlleSpiele, string sSportArt)
        {
            setConnection(sSportArt);
            string sJahr;
            DataTable dt = new DataTable("Spieldaten");
            //Jahr für alle IDs ermitteln
            //Wenn nach Juni, dann Folgejahr
            sJahr = System.DateTime.Now.Year.ToString().Substring(2);
            if(System.DateTime.Now.Month>6)
            {
                sJahr = System.DateTime.Now.AddYears(1).Year.ToString().Substring(2);
            }
            //wenn trotzdem ID fehlt --> 99.99 Mannschaft
            if (sSpielNr == "")
            {
                if (sSportArt.ToLower() == "handball")
                {
                    // Default ID for handball is prefix 0015, the season digits, then zeros; every
                    // other sport gets prefix 0025. Both end in zeros, so the league branch below
                    // is taken.
                    sSpielNr = "0015" + sJahr + "000000000000000000000000000000000";
                }
                else
                {
                    sSpielNr = "0025" + sJahr + "000000000000000000000000000000000";
                }
            }

            //Wenn mit 99.99 endet, dann ist es eine Liga...nur eine ID für die Staffel
            if (sSpielNr.EndsWith("00000"))
            {

                // Builds a 39-character LIKE pattern: the ID shortened by kurzLiga, then three
                // single-character wildcards, then zeros. Take a default ID of 0015, two season
                // digits and zeros: kurzLiga strips all trailing 000 groups and leaves the
                // six-character prefix. The pattern then matches every 39-character ID with that
                // prefix, any three characters and zeros.
                string sID = (kurzLiga(sSpielNr, sSportArt, sJahr) + "___0000000000000000000000000000000000000000").Substring(0, 39);
                // Second pattern matches IDs that share the first 33 characters, differ only in
                // characters 34 to 36, and end in 000.
                string sID2 = sSpielNr.Substring(0, 33) + "___000";
                SqlConnection con = new SqlConnection(sSqlServer1);
                // Not Liga = @spielNr excludes the row of the given ID itself, and Name <> ''
                // drops unnamed rows in SQL.
                SqlDataAdapter da = new SqlDataAdapter("SELECT * FROM ClientLiga WHERE (Liga Like @id OR Liga LIKE @id2) AND Not Liga = @spielNr And Name <> '' Order by Liga", con);
                da.SelectCommand.Parameters.AddWithValue("@id", sID);
                da.SelectCommand.Parameters.AddWithValue("@id2", sID2);
                da.SelectCommand.Parameters.AddWithValue("@spielNr", sSpielNr);
                da.Fill(dt);

                // Also marks rows whose name is only whitespace. Rows loaded by Fill are flagged
                // Deleted rather than removed, so Rows.Count stays the same during the loop. The
                // flagged rows remain in the returned table until AcceptChanges is called.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["Name"].ToString().Trim() == "")
                    {
                        dt.Rows[i].Delete();
                    }
                }

            }
            else
            {
                //has ID --> full info
                SqlConnection con = new SqlConnection(sSqlServer1);
                SqlDataAdapter da = null;
                if(bAlleSpiele == true)
                {
                    // Loads every game whose Liga matches the pattern. Each row carries both team
                    // names (CLIENTLIGA joined twice), the hall, two address records keyed by
                    // ZeitNr1/ZeitNr2 and SekNr1/SekNr2, the Schiri number and both ART2 values.
                    // The LEFT JOINs keep games lacking a hall or those addresses, while the INNER
                    // JOINs drop games whose team IDs have no CLIENTLIGA row.
                    da = new SqlDataAdapter("SELECT CLIENTSPIELE.Liga, CLIENTSPIELE.SpielVon, CLIENTLIGA.Name, CLIENTLIGA_1.Name, CLIENTSPIELE.SpielBis, CLIENTHALLEN.Nr, CLIENTHALLEN.Name, CLIENTHALLEN.PLZORT, CLIENTADRESSEN.Nr, CLIENTADRESSEN.Nr1, CLIENTADRESSEN.Name, CLIENTADRESSEN.Vorname, CLIENTADRESSEN.Strasse, CLIENTADRESSEN.PLZORT, CLIENTADRESSEN.TelPriv, CLIENTADRESSEN_1.Nr, CLIENTADRESSEN_1.Nr1, CLIENTADRESSEN_1.Name, CLIENTADRESSEN_1.Vorname, CLIENTADRESSEN_1.Strasse, CLIENTADRESSEN_1.PLZORT, CLIENTADRESSEN_1.TelPriv, CLIENTSPIELE.Schiri, CLIENTLIGA.ART2, CLIENTLIGA_1.ART2 FROM ((((CLIENTSPIELE INNER JOIN CLIENTLIGA ON CLIENTSPIELE.Mannschaft1 = CLIENTLIGA.Liga) INNER JOIN CLIENTLIGA AS CLIENTLIGA_1 ON CLIENTSPIELE.Mannschaft2 = CLIENTLIGA_1.Liga) LEFT JOIN CLIENTADRESSEN ON (CLIENTSPIELE.ZeitNr2 = CLIENTADRESSEN.Nr1) AND (CLIENTSPIELE.ZeitNr1 = CLIENTADRESSEN.Nr)) LEFT JOIN CLIENTADRESSEN AS CLIENTADRESSEN_1 ON (CLIENTSPIELE.SekNr2 = CLIENTADRESSEN_1.Nr1) AND (CLIENTSPIELE.SekNr1 = CLIENTADRESSEN_1.Nr)) LEFT JOIN CLIENTHALLEN ON CLIENTSPIELE.Halle = CLIENTHALLEN.Nr WHERE (((CLIENTSPIELE.Liga) Like @liga))  ORDER BY CLIENTSPIELE.SpielVon", con);
                }
                else
                {
                    
                    // Same query, limited to games starting between one hour ago and two days
                    // ahead. The two bounds are inserted as text produced by DateTime.ToString()
                    // in the current culture.
                    da = new SqlDataAdapter("SELECT CLIENTSPIELE.Liga, CLIENTSPIELE.SpielVon, CLIENTLIGA.Name, CLIENTLIGA_1.Name, CLIENTSPIELE.SpielBis, CLIENTHALLEN.Nr, CLIENTHALLEN.Name, CLIENTHALLEN.PLZORT, CLIENTADRESSEN.Nr, CLIENTADRESSEN.Nr1, CLIENTADRESSEN.Name, CLIENTADRESSEN.Vorname, CLIENTADRESSEN.Strasse, CLIENTADRESSEN.PLZORT, CLIENTADRESSEN.TelPriv, CLIENTADRESSEN_1.Nr, CLIENTADRESSEN_1.Nr1, CLIENTADRESSEN_1.Name, CLIENTADRESSEN_1.Vorname, CLIENTADRESSEN_1.Strasse, CLIENTADRESSEN_1.PLZORT, CLIENTADRESSEN_1.TelPriv, CLIENTSPIELE.Schiri, CLIENTLIGA.ART2, CLIENTLIGA_1.ART2 FROM ((((CLIENTSPIELE INNER JOIN CLIENTLIGA ON CLIENTSPIELE.Mannschaft1 = CLIENTLIGA.Liga) INNER JOIN CLIENTLIGA AS CLIENTLIGA_1 ON CLIENTSPIELE.Mannschaft2 = CLIENTLIGA_1.Liga) LEFT JOIN CLIENTADRESSEN ON (CLIENTSPIELE.ZeitNr2 = CLIENTADRESSEN.Nr1) AND (CLIENTSPIELE.ZeitNr1 = CLIENTADRESSEN.Nr)) LEFT JOIN CLIENTADRESSEN AS CLIENTADRESSEN_1 ON (CLIENTSPIELE.SekNr2 = CLIENTADRESSEN_1.Nr1) AND (CLIENTSPIELE.SekNr1 = CLIENTADRESSEN_1.Nr)) LEFT JOIN CLIENTHALLEN ON CLIENTSPIELE.Halle = CLIENTHALLEN.Nr WHERE (((CLIENTSPIELE.Liga) Like @liga) AND (CLIENTSPIELE.SpielVon) >= '" + DateTime.Now.AddMinutes(-60).ToString() + "' AND (CLIENTSPIELE.SpielVon) <= '" + DateTime.Now.AddDays(2).ToString() + "')  ORDER BY CLIENTSPIELE.SpielVon", con);
                }
                // Uses the first 36 characters of the game ID plus three wildcards, so every game
                // sharing those 36 characters is returned, not only the one passed in. An ID
                // shorter than 36 characters throws ArgumentOutOfRangeException here, and this
                // method has no catch.
                da.SelectCommand.Parameters.AddWithValue("@liga", sSpielNr.Substring(0, 36) + "___");
                da.Fill(dt);
                // Five text columns are added after Fill, behind the 25 selected columns. The
                // positional indexes 0 and 22 used below therefore still point at
                // CLIENTSPIELE.Liga and CLIENTSPIELE.Schiri.
                dt.Columns.Add("Spielaufsicht");
                dt.Columns.Add("Schiri1_1");
                dt.Columns.Add("Schiri1_2");
                dt.Columns.Add("Schiri2_1");
                dt.Columns.Add("Schiri2_2");

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                   
                    // Looks up the supervisor by the row's game ID in column 0. Only the first
                    // matching row is used, giving the first name and surname from reader columns
                    // 2 and 1.
                    SqlCommand cmds = new SqlCommand("SELECT Serverspielaufsicht.Liga, CLIENTADRESSEN.Name, CLIENTADRESSEN.Vorname, CLIENTADRESSEN.Strasse, CLIENTADRESSEN.PLZORT, CLIENTADRESSEN.TelPriv FROM serverspielaufsicht INNER JOIN CLIENTADRESSEN ON (serverspielaufsicht.PersNr1 = CLIENTADRESSEN.Nr1) AND (serverspielaufsicht.PersNr = CLIENTADRESSEN.Nr) WHERE (((serverspielaufsicht.Liga)=@liga))", con);
                    cmds.Parameters.AddWithValue("@liga", dt.Rows[i][0].ToString());
                    // The same connection is opened and closed around each query in turn, because
                    // opening a SqlConnection that is already open throws.
                    con.Open();
                    SqlDataReader dr = cmds.ExecuteReader();
                    if (dr.Read())
                    {
                        dt.Rows[i]["Spielaufsicht"] = dr[2].ToString() + " " + dr[1].ToString();
                    }
                    else
                    {
                        // Placeholder text used when no supervisor row exists.
                        dt.Rows[i]["Spielaufsicht"] = "Keine Spielaufsicht";
                    }
                    dr.Close();
                    con.Close();

                    cmds = new SqlCommand("SELECT CLIENTGESPANNE.Nr, CLIENTADRESSEN.Vorname, CLIENTADRESSEN.Name, CLIENTADRESSEN.Strasse, CLIENTADRESSEN.PLZORT, CLIENTADRESSEN.TelPriv, CLIENTADRESSEN_1.Vorname, CLIENTADRESSEN_1.Name, CLIENTADRESSEN_1.Strasse, CLIENTADRESSEN_1.PLZORT, CLIENTADRESSEN_1.TelPriv FROM (CLIENTGESPANNE INNER JOIN CLIENTADRESSEN ON (CLIENTGESPANNE.S01nr2 = CLIENTADRESSEN.Nr1) AND (CLIENTGESPANNE.S01nr1 = CLIENTADRESSEN.Nr)) INNER JOIN CLIENTADRESSEN AS CLIENTADRESSEN_1 ON (CLIENTGESPANNE.S02nr2 = CLIENTADRESSEN_1.Nr1) AND (CLIENTGESPANNE.S02nr1 = CLIENTADRESSEN_1.Nr) WHERE (((CLIENTGESPANNE.Nr)=@nr))", con);
                    // Column 22 holds CLIENTSPIELE.Schiri, the number of the referee pair in
                    // CLIENTGESPANNE. A DBNull there becomes a NULL parameter, which matches no
                    // row.
                    cmds.Parameters.AddWithValue("@nr", dt.Rows[i][22]);
                    con.Open();
                    dr = cmds.ExecuteReader();
                    if (dr.Read())
                    {
                        // Each referee gets a line of first name, surname, Strasse and PLZORT in
                        // SchiriN_1, and the TelPriv value in SchiriN_2. If no pair row is found,
                        // these four columns stay DBNull.
                        dt.Rows[i]["Schiri1_1"] = dr[1].ToString() + " " + dr[2].ToString() + ", " + dr[3].ToString() + ", " + dr[4].ToString();
                        dt.Rows[i]["Schiri1_2"] = dr[5].ToString();
                        dt.Rows[i]["Schiri2_1"] = dr[6].ToString() + " " + dr[7].ToString() + ", " + dr[8].ToString() + ", " + dr[9].ToString();
                        dt.Rows[i]["Schiri2_2"] = dr[10].ToString();
                    }
                    con.Close();

                }
            }
            return dt;
        }

        /// <summary>
        /// Cuts an ID to its first 33 characters, then strips trailing 000 groups three digits at a
        /// time; a prefix followed by 27 zeros loses nine groups. A group such as 500 stops the
        /// loop. If Liga is shorter than 33 characters, Substring throws, and the catch returns the
        /// sport's bare prefix plus the season digits instead.
        /// </summary>
        private string kurzLiga(string Liga, string sSportArt, string sJahr)
        {
            string sERG = "";
            try
            {
                sERG = Liga.Substring(0, 33);
                while (sERG.EndsWith("000"))
                {
                    sERG = sERG.Substring(0, (sERG.Length - 3));
                }
            }
            catch
            {
                if (sSportArt.ToLower() == "handball")
                {
                    sERG = "0015" + sJahr + "";
                }
                else
                {
                    sERG = "0025" + sJahr + "";
                }
            }
            return sERG;
        }

        /// <summary>
        /// Shorthand that applies the league's birth-year setting.
        /// </summary>
        public DataTable getPaesseNeu(string sUser, string sSportArt, string sLiga)
        {
            return getPaesseNeu(sUser, sSportArt, sLiga, true);
        }

        public DataTable getPaesseNeu(string sUser, string sSportArt, string sLiga, bool bLigaEinstellungBeachten)
        {
            setConnection(sSportArt);
            DataTable dt = new DataTable("Paesse");
            sStatus = "ANFANG;";
            // Step counter for error reports: 1 after start, 2 after the table choice, 3 after the
            // user lookup, 4 after the pass query and filter. For example, a null sLiga in a
            // non-handball call throws at sLiga.ToString(), and the table is named with the
            // message and ;Nr:3.
            int iZlr = 0;
            try
            {
                string sUserNr = "";
                string sVereinsNr = "";
                string sSQlPaesse = "tPaesse";
                string sWhere = "";

                iZlr++;
                // Handball passes are in paesse_dhb and all other sports use tPaesse. The
                // comparison is exact after lowercasing, so handballat uses tPaesse.
                if (sSportArt.ToLower() == "handball")
                {
                    sSQlPaesse = "paesse_dhb";
                }
                iZlr++;
                sUserNr = getUserNr(sUser, sSportArt);
                iZlr++;
                if (sUserNr != "")
                {
                    bool bJahrgang = false;
                    DateTime dJahrgangVon = DateTime.MinValue;
                    DateTime dJahrgangBis = DateTime.MinValue;
                    bool bVertragsspieler = false;
                    string sGender = "";
                    sVereinsNr = sUser;
                    // Column text spliced into the SELECT list: Nr for handball, PassNrAT
                    // otherwise.
                    string sNr = ", Nr";
                    if (sSportArt.ToUpper() == "HANDBALL")
                    {
                        sStatus = "Vertragsspieler";
                        // For handball, selects players with a running contract at the club or a
                        // running second playing right there, and not blocked. { fn NOW() } is the
                        // ODBC escape for the server's current time.
                        sWhere = "SELECT Vereinsnr" + sNr + ", NachName, VorName, Geburtsdatum, TrikotNr FROM " + sSQlPaesse + " WHERE (Vereinsnr = @verein AND (VertragBis > { fn NOW() }) AND Gesperrt = '0') OR (ZweitspielrechtBeiNr = @verein AND (ZweitspielrechtBis > { fn NOW() }) AND Gesperrt = '0')";

                    }
                    else
                    {
                        sNr = ", PassNrAT";
                        // A 39-character sLiga is treated as a game or league ID; any other length
                        // goes to the query without league settings.
                        if (sLiga.ToString().Length == 39)
                        {
                            sStatus += "es ist eine Liga!;";
                            SqlDataAdapter da = new SqlDataAdapter("SELECT * FROM ClientLiga WHERE Liga = @liga", sSqlServer1);
                            // The first 36 characters plus 000 form the ID of the league row that
                            // holds the gender, contract and birth-year settings.
                            da.SelectCommand.Parameters.AddWithValue("@liga", sLiga.ToString().Substring(0, 36) + "000");
                            DataTable dtl = new DataTable("Spieldaten");
                            da.Fill(dtl);
                            // Columns.Count > 1 guards the named-column reads below. If no row is
                            // found, every setting keeps its default: no gender filter, no
                            // contract rule, no birth-year filter.
                            if (dtl.Rows.Count > 0 && dtl.Columns.Count > 1)
                            {
                                sStatus += "es gibt spieldaten;";
                                DataRow r = dtl.Rows[0];
                                sGender = r["Geschlecht"].ToString();
                                if (r["VertragsSpieler"].ToString() != "")
                                {
                                    // Convert.ToBoolean is only called on non-empty text.
                                    // DBNull.ToString() is empty, so a NULL setting counts as
                                    // false.
                                    bVertragsspieler = Convert.ToBoolean(r["VertragsSpieler"]);
                                }

                                // With bLigaEinstellungBeachten false, bJahrgang stays false and
                                // no birth-year filter is applied. If Jahrgang is true,
                                // JahrgangVon and JahrgangBis must hold dates; a NULL throws, and
                                // the table is renamed with ;Nr:3.
                                if (bLigaEinstellungBeachten == true)
                                {
                                    if (r["Jahrgang"].ToString() != "")
                                    {
                                        bJahrgang = Convert.ToBoolean(r["Jahrgang"]);
                                    }

                                    if (bJahrgang == true)
                                    {
                                        dJahrgangVon = Convert.ToDateTime(r["JahrgangVon"]);
                                        dJahrgangBis = Convert.ToDateTime(r["JahrgangBis"]);
                                    }
                                }

                            }
                            sStatus += sGender + "(MW);" + bJahrgang.ToString() + ";";
                            // Any gender value other than empty or B adds a Geschlecht filter.
                            // Until the full statement below replaces it, sWhere holds only this
                            // fragment, which that statement embeds.
                            if (sGender != "" && sGender != "B")
                            {
                                sWhere = " AND Geschlecht = @gender";
                            }


                            if (bVertragsspieler == true)
                            {
                                sStatus = "Vertragsspieler";
                                // Contract rule: a running contract at the club, a loan to the
                                // club, or a playing community with it. Each case also requires
                                // not blocked and carries the gender fragment when one is set.
                                sWhere = "SELECT Vereinsnr" + sNr + ", NachName, VorName, Geburtsdatum, TrikotNr FROM " + sSQlPaesse + " WHERE (Vereinsnr = @verein AND (VertragBis > GETDATE()) AND Gesperrt = '0'" + sWhere + ") OR (LeihvertragBeiNr = @verein AND Gesperrt = '0'" + sWhere + ") OR (SpGemeinschaftNr = @verein AND Gesperrt = '0'" + sWhere + ")";

                            }
                            else
                            {
                                sStatus = "Spielberechtigt";
                                // Without the contract rule, selects players with a pass number
                                // other than 0, not blocked, matching the gender fragment. They
                                // must be club members not on loan elsewhere (LeihvertragBeiNr
                                // empty or NULL), on loan to the club, or holding a double playing
                                // right or community there. Results are sorted by PassNrAT.
                                sWhere = "SELECT Vereinsnr" + sNr + ", NachName, VorName, Geburtsdatum, TrikotNr FROM " + sSQlPaesse + " WHERE PassNrAT <> 0 AND Gesperrt = '0'" + sWhere + " AND ((Vereinsnr = @verein AND (LeihvertragBeiNr = '' OR LeihvertragBeiNr IS NULL) ) OR (LeihvertragBeiNr = @verein) OR DoppelspielrechtBeiNr = @verein OR SpGemeinschaftNr = @verein) ORDER BY PassNrAT";
                            }
                        }
                        else
                        {
                        sStatus = "keine Liga";
                            // Same as the rule above, but never filtered by gender, and the
                            // selected number column is always PassNrAT.
                            sWhere = "SELECT Vereinsnr" + ", PassNrAT" + ", NachName, VorName, Geburtsdatum, TrikotNr FROM " + sSQlPaesse + " WHERE PassNrAT <> 0 AND Gesperrt = '0' AND ((Vereinsnr = @verein AND (LeihvertragBeiNr = '' OR LeihvertragBeiNr IS NULL) ) OR (LeihvertragBeiNr = @verein) OR DoppelspielrechtBeiNr = @verein OR SpGemeinschaftNr = @verein) ORDER BY PassNrAT";
                        }
                    }
                    SqlConnection conM = new SqlConnection(sSqlServer2);
                    SqlDataAdapter da1 = new SqlDataAdapter(sWhere, conM);
                    // @gender is always added, and statements that do not reference it ignore it.
                    da1.SelectCommand.Parameters.AddWithValue("@verein", sVereinsNr ?? "");
                    da1.SelectCommand.Parameters.AddWithValue("@gender", sGender);
                    da1.Fill(dt);
                    // The birth-year filter runs only when the league asks for it and league
                    // settings are honoured; bJahrgang can only become true in that case.
                    if (bJahrgang == true)
                    {
                        if (bLigaEinstellungBeachten == true)
                        {
                            loescheJahrgang(bJahrgang, ref dJahrgangVon, ref dJahrgangBis, dt);
                        }
                    }
                    iZlr++;
                }
            }
            catch (Exception x)
            {
                dt.TableName = x.Message + ";Nr:" + iZlr.ToString();
            }
            return dt;
        }

        /// <summary>
        /// Removes players whose Geburtsdatum lies outside JahrgangVon to JahrgangBis, both ends
        /// inclusive, so a birth date equal to JahrgangBis is kept. Rows with a NULL or unparsable
        /// birth date keep DateTime.MinValue and are also kept. Rows are only flagged during the
        /// loop so indexes stay valid, and AcceptChanges afterwards removes them. The ref
        /// parameters are read but not changed.
        /// </summary>
        private static void loescheJahrgang(bool bJahrgang, ref DateTime dJahrgangVon, ref DateTime dJahrgangBis, DataTable dt)
        {
            if (bJahrgang == true)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DateTime dGeb = DateTime.MinValue;
                    try
                    {
                        // Parses the text form with the current culture. A failure is swallowed,
                        // and the row is treated as having no birth date.
                        dGeb = Convert.ToDateTime(dt.Rows[i]["Geburtsdatum"].ToString());
                    }
                    catch
                    {

                    }
                    if (dGeb != DateTime.MinValue)
                    {
                        if (!(dGeb >= dJahrgangVon && dGeb <= dJahrgangBis))
                        {
                            dt.Rows[i].Delete();
                        }
                    }
                }
                dt.AcceptChanges();
            }
        }

        /// <summary>
        /// Uses the RECHT value that getVereinsRecht finds for the user number as the club number.
        /// One contract or second-right query is used for every sport, with Nr or PassNrAT as the
        /// number column. Errors are reported through TableName as in getPaesseNeu, with steps 4 to
        /// 6 around the right lookup and 7 and 8 around the fill.
        /// </summary>
        public DataTable getPaesse(string sUser, string sSportArt)
        {
           setConnection(sSportArt);
            DataTable dt = new DataTable("Paesse");
            int iZlr = 0;
            try
            {
                string sUserNr = "";
                string sVereinsNr = "";
                string sSQlPaesse = "tPaesse";
                string sWhere = "";

                iZlr++;
                if (sSportArt.ToLower() == "handball")
                {
                    sSQlPaesse = "paesse_dhb";
                }
                iZlr++;
                sUserNr = getUserNr(sUser, sSportArt);
                iZlr++;
                if (sUserNr != "")
                {
                    iZlr++;
                    sVereinsNr = getVereinsRecht(sUserNr, sSportArt);
                        iZlr++;
                    iZlr++;
                    string sNr = ", Nr";
                    if (sSportArt.ToUpper() != "HANDBALL")
                    {
                        sNr = ", PassNrAT";
                    }
                    sWhere = "SELECT Vereinsnr" + sNr + ", NachName, VorName, Geburtsdatum, TrikotNr FROM " + sSQlPaesse + " WHERE (Vereinsnr = @verein AND (VertragBis > { fn NOW() }) AND Gesperrt = '0') OR (ZweitspielrechtBeiNr = @verein AND (ZweitspielrechtBis > { fn NOW() }) AND Gesperrt = '0')";
                    SqlConnection conM = new SqlConnection(sSqlServer2);
                    SqlDataAdapter da = new SqlDataAdapter(sWhere, conM);
                    // If no Art 8 right row exists, the club number is empty and the query runs
                    // with an empty @verein.
                    da.SelectCommand.Parameters.AddWithValue("@verein", sVereinsNr);
                    iZlr++;
                    da.Fill(dt);
                    iZlr++;
                }
            }
            catch (Exception x)
            {
                dt.TableName = x.Message + ";Nr:" + iZlr.ToString();
            }
            return dt;
        }

        /// <summary>
        /// Returns the RECHT value of the first ServerNutzerRechte row with Art 8 for the user
        /// number, or an empty string if none exists.
        /// </summary>
        private string getVereinsRecht(string sUserNr,string sSportArt)
        {
            string sRet = "";
            setConnection(sSportArt);
            SqlConnection con = new SqlConnection(sSqlServer1);
            SqlCommand cmds = new SqlCommand("SELECT RECHT FROM ServerNutzerRechte where Art=8 AND Nr=@nr", con);
            cmds.Parameters.AddWithValue("@nr", sUserNr ?? "");
            con.Open();
            SqlDataReader dr = cmds.ExecuteReader();
            if (dr.Read())
            {
                sRet = dr[0].ToString();
            }
            dr.Close();
            con.Close();
            return sRet;
        }

        /// <summary>
        /// Returns the name of the first club row with that number, or an empty string; a null
        /// number is sent as an empty string.
        /// </summary>
        public string getVereinsName(string sNummer, string sSportArt)
        {
            string sRet = "";
            setConnection(sSportArt);
            SqlConnection con = new SqlConnection(sSqlServer1);
            SqlCommand cmds = new SqlCommand("SELECT Name FROM Clientvereine WHERE  Nr=@nr", con);
            cmds.Parameters.AddWithValue("@nr", sNummer ?? "");
            con.Open();
            SqlDataReader dr = cmds.ExecuteReader();
            if (dr.Read())
            {
                sRet = dr[0].ToString();
            }
            dr.Close();
            con.Close();
            return sRet;
        }

        /// <summary>
        /// Returns the name of the first league row with that ID, or an empty string; a null ID is
        /// sent as an empty string.
        /// </summary>
        public string getLigaName(string sNummer, string sSportArt)
        {
            string sRet = "";
            setConnection(sSportArt);
            SqlConnection con = new SqlConnection(sSqlServer1);
            SqlCommand cmds = new SqlCommand("SELECT Name FROM Clientliga WHERE  Liga=@liga", con);
            cmds.Parameters.AddWithValue("@liga", sNummer ?? "");
            con.Open();
            SqlDataReader dr = cmds.ExecuteReader();
            if (dr.Read())
            {
                sRet = dr[0].ToString();
            }
            dr.Close();
            con.Close();
            return sRet;
        }

        /// <summary>
        /// Only for handball (exact after lowercasing) is the name looked up in ServerNutzer; its
        /// Nr is returned, or an empty string for an unknown name. Every other sport, handballat
        /// included, returns sUser unchanged, so any non-empty name passes the check in the pass
        /// methods.
        /// </summary>
        private string getUserNr(string sUser, string sSportArt)
        {
            string sRet = "";
            if (sSportArt.ToLower() == "handball")
            {
                setConnection(sSportArt);
                SqlConnection con = new SqlConnection(sSqlServer1);
                SqlCommand cmds = new SqlCommand("SELECT Nr FROM ServerNutzer WHERE Name = @name", con);
                cmds.Parameters.AddWithValue("@name", sUser ?? "");
                con.Open();
                SqlDataReader dr = cmds.ExecuteReader();
                if (dr.Read())
                {
                    sRet = dr[0].ToString();
                }
                con.Close();
            }
            else
            {
                sRet = sUser;
            }
            return sRet;
        }

        private void setConnection(string sSportart)
        {
            // Only handballat, in any case, selects the Handballat and Paesse_Handballat catalogs;
            // any other value, handball included, selects Handball and Paesse_Handball. Both
            // fields are reassigned on each call, so the latest call's sport decides the catalogs
            // for the queries that follow. A null sport throws NullReferenceException here.
            if (sSportart.ToLower() == "handballat")
            {
                sSqlServer1 = veltevikSQLServer.Verbindung("Data Source=db1.example\\MSROBOTS;user id=<DB_USER>;password=<DB_PASSWORD>;initial catalog=Handballat");
                sSqlServer2 = veltevikSQLServer.Verbindung("Data Source=db2.example\\MSROBOTS;user id=<DB_USER>;password=<DB_PASSWORD>;initial catalog=Paesse_Handballat");
            }
            else
            {
                sSqlServer1 = veltevikSQLServer.Verbindung("Data Source=db1.example\\MSROBOTS;user id=<DB_USER>;password=<DB_PASSWORD>;initial catalog=Handball");
                sSqlServer2 = veltevikSQLServer.Verbindung("Data Source=db2.example\\MSROBOTS;user id=<DB_USER>;password=<DB_PASSWORD>;initial catalog=Paesse_Handball");
            }
        }

        /// <summary>
        /// Returning null gives the remoted object no lease, so it lives as long as its application
        /// domain instead of expiring after the default lease time.
        /// </summary>
        public override object InitializeLifetimeService()
        { return null; }
    }
}
