/*
 * Answers permission questions against a table whose rows carry Art, RechtAls and Recht columns.
 * The table is handed in once through the constructor and read on every call. Each hatRecht method
 * scans all rows and keeps those whose Art equals a fixed or given number and whose RechtAls
 * either equals the requested level (bExact true) or is at most that level (bExact false). It
 * reports true if the requested string starts with any kept row's Recht after every '?' is
 * removed. The two-argument overloads pass bExact false, getRechte hands out a filtered copy of
 * the table, and getErstesRecht looks up a Recht text by Art compared as a string.
 */
using System;
using System.Data;


namespace GardeLio.VELTEVIK.Klassen
{
    /// <summary>
    /// Holds one shared table reference; no method in this class changes its rows, so one instance
    /// can answer any number of checks in any order.
    /// </summary>
    public class veltevikRechte
    {

        /// <summary>
        /// Expected columns are Art and RechtAls, whose text must parse as Int32 for the hatRecht
        /// methods, and Recht, a prefix string that may contain '?' characters. A null table makes
        /// every method other than the constructor throw NullReferenceException.
        /// </summary>
        public DataTable dtRechte;

        /// <summary>
        /// Keeps the reference, not a copy, so rows the caller later adds to or removes from this
        /// table are seen by the checks.
        /// </summary>
        public veltevikRechte(DataTable dtRechte)
        {
            this.dtRechte = dtRechte;
        }

        /// <summary>
        /// Returns a copy of the whole table whose DefaultView is filtered to rows with the given
        /// Art, while the copy's Rows collection still holds every row, so callers must read
        /// through DefaultView to see only that Art. Example: with rows of Art 2 and Art 4,
        /// getRechte(4).DefaultView.Count counts only the Art 4 rows, while Rows.Count counts both.
        /// </summary>
        public DataTable getRechte(int iArt)
        {
            DataTable dtRechteLokal = new DataTable("Rechte");

            // Copying keeps the filter off dtRechte's own DefaultView, which every other reader of
            // the shared table would otherwise see.
            DataTable dtRechteAlle = dtRechte.Copy();
            // The filter is built by concatenation, so iArt 3 gives the expression "Art = 3",
            // which the DataView evaluates against the Art column of each row.
            dtRechteAlle.DefaultView.RowFilter = "Art = " + iArt;

            dtRechteLokal = dtRechteAlle;
            return dtRechteLokal;
        }
        /// <summary>
        /// Non-exact form: a stored RechtAls at or below sRechtAls also grants the right.
        /// </summary>
        public bool hatRecht(int iArt, string sRecht, int sRechtAls)
        {
            return this.hatRecht(iArt, sRecht, sRechtAls, false);
        }

        /// <summary>
        /// Generic check that the named wrappers either repeat in full or call. iArt selects which
        /// Art rows take part, sRechtAls is the requested level and sRecht the requested right
        /// string. The result is false for a table with no rows.
        /// </summary>
        public bool hatRecht(int iArt, string sRecht, int sRechtAls, bool bExact)
        {
            bool bHatRecht = false;

            string sRechtL = "";
            int x = 0;

            // Scans every row without stopping at the first hit; once any row has matched,
            // bHatRecht stays true for the rest of the loop.
            for (x = 0; x < dtRechte.Rows.Count; x++)
            {
                // With bExact true, RechtAls must equal sRechtAls. With false, any RechtAls up to
                // sRechtAls is accepted, so a higher requested level covers the lower stored ones.
                if (true == bExact) //exakt
                {
                    // Art and RechtAls are read as text and parsed, and an empty or non-numeric
                    // value throws FormatException out of the method because this test sits
                    // outside the try. Example: stored RechtAls 2 with requested 3 fails here in
                    // exact mode but passes the <= test in the else branch.
                    if (Convert.ToInt32(dtRechte.Rows[x]["Art"].ToString()) == iArt && Convert.ToInt32(dtRechte.Rows[x]["RechtAls"].ToString()) == sRechtAls)
                    {
                        // Every '?' is removed before the prefix test, wherever it stands in the
                        // stored text, so a stored "AB?" is compared as "AB".
                        sRechtL = dtRechte.Rows[x]["Recht"].ToString().Replace("?", "");
                        // Substring throws ArgumentOutOfRangeException when sRecht is shorter than
                        // the stripped stored text, and a null sRecht throws
                        // NullReferenceException. The empty catch turns both into no match for
                        // this row, and the scan goes on.
                        try
                        {
                            // Prefix match, ordinal and case-sensitive. With stored "AB" (from
                            // "AB?"), sRecht "ABC" gives Substring(0, 2) = "AB" and matches, "AX"
                            // does not match, and "A" throws and the row is skipped.
                            if (sRechtL == sRecht.Substring(0, sRechtL.Length))
                            {
                                bHatRecht = true;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                else
                {
                    // Same steps as the exact branch except the level test. Example: stored
                    // RechtAls 2 and requested 3 gives 2 <= 3, so a stored Recht "AB?" with sRecht
                    // "ABC" yields true.
                    if (Convert.ToInt32(dtRechte.Rows[x]["Art"].ToString()) == iArt && Convert.ToInt32(dtRechte.Rows[x]["RechtAls"].ToString()) <= sRechtAls)
                    {
                        sRechtL = dtRechte.Rows[x]["Recht"].ToString().Replace("?", "");
                        try
                        {
                            if (sRechtL == sRecht.Substring(0, sRechtL.Length))
                            {
                                bHatRecht = true;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            return bHatRecht;
        }

        /// <summary>
        /// Fixes Art to 0 (see iLigaRecht) and uses the non-exact level test.
        /// </summary>
        public bool hatRechtLiga(string sRecht, int sRechtAls)
        {
            return this.hatRechtLiga(sRecht, sRechtAls, false);
        }

        /// <summary>
        /// Same matching as hatRecht with iArt 0, written out in full rather than delegating, so a
        /// change to the matching rules in hatRecht does not reach this method.
        /// </summary>
        public bool hatRechtLiga(string sRecht, int sRechtAls, bool bExact)
        {
            bool bHatRecht = false;

            string sRechtL = "";
            // The Art number this check is bound to; rows of any other Art are ignored.
            int iLigaRecht = 0;

            for (int x = 0; x < dtRechte.Rows.Count; x++)
            {
                if (true == bExact) //exact
                {
                    if (Convert.ToInt32(dtRechte.Rows[x]["Art"].ToString()) == iLigaRecht && Convert.ToInt32(dtRechte.Rows[x]["RechtAls"].ToString()) == sRechtAls)
                    {
                        sRechtL = dtRechte.Rows[x]["Recht"].ToString().Replace("?", "");
                        try
                        {
                            if (sRechtL == sRecht.Substring(0, sRechtL.Length))
                            {
                                bHatRecht = true;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                else
                {
                    if (Convert.ToInt32(dtRechte.Rows[x]["Art"].ToString()) == iLigaRecht && Convert.ToInt32(dtRechte.Rows[x]["RechtAls"].ToString()) <= sRechtAls)
                    {
                        sRechtL = dtRechte.Rows[x]["Recht"].ToString().Replace("?", "");
                        try
                        {
                            if (sRechtL == sRecht.Substring(0, sRechtL.Length))
                            {
                                bHatRecht = true;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            return bHatRecht;
        }


        /// <summary>
        /// Non-exact wrapper for the Art 2 check.
        /// </summary>
        public bool hatRechtSpielOrte(string sRecht, int sRechtAls)
        {
            return this.hatRechtSpielOrte(sRecht, sRechtAls, false);
        }

        /// <summary>
        /// Full check for Art 2, matching as hatRecht does: the level test is chosen by bExact,
        /// then the '?'-stripped Recht is tested as a prefix of sRecht.
        /// </summary>
        public bool hatRechtSpielOrte(string sRecht, int sRechtAls, bool bExact)
        {
            bool bHatRecht = false;

            string sRechtL = "";
            // Only rows whose Art parses to 2 take part.
            int iRechtArt = 2; //Spielorte

            for (int x = 0; x < dtRechte.Rows.Count; x++)
            {
                if (true == bExact) //exakt
                {
                    if (Convert.ToInt32(dtRechte.Rows[x]["Art"].ToString()) == iRechtArt && Convert.ToInt32(dtRechte.Rows[x]["RechtAls"].ToString()) == sRechtAls)
                    {
                        sRechtL = dtRechte.Rows[x]["Recht"].ToString().Replace("?", "");
                        try
                        {
                            if (sRechtL == sRecht.Substring(0, sRechtL.Length))
                            {
                                bHatRecht = true;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                else
                {
                    if (Convert.ToInt32(dtRechte.Rows[x]["Art"].ToString()) == iRechtArt && Convert.ToInt32(dtRechte.Rows[x]["RechtAls"].ToString()) <= sRechtAls)
                    {
                        sRechtL = dtRechte.Rows[x]["Recht"].ToString().Replace("?", "");
                        try
                        {
                            if (sRechtL == sRecht.Substring(0, sRechtL.Length))
                            {
                                bHatRecht = true;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            return bHatRecht;
        }


        /// <summary>
        /// Non-exact wrapper for the Art 3 check.
        /// </summary>
        public bool hatRechtVereineVerbaende(string sRecht, int sRechtAls)
        {
            return this.hatRechtVereineVerbaende(sRecht, sRechtAls, false);
        }

        /// <summary>
        /// Full check for Art 3 with the same row scan, level test and prefix test as hatRecht.
        /// Failures in the prefix test are swallowed row by row, while a non-numeric Art or
        /// RechtAls still throws.
        /// </summary>
        public bool hatRechtVereineVerbaende(string sRecht, int sRechtAls, bool bExact)
        {
            bool bHatRecht = false;

            string sRechtL = "";
            int iRechtArt = 3;

            for (int x = 0; x < dtRechte.Rows.Count; x++)
            {
                if (true == bExact) //exakt
                {

                    if (Convert.ToInt32(dtRechte.Rows[x]["Art"].ToString()) == iRechtArt && Convert.ToInt32(dtRechte.Rows[x]["RechtAls"].ToString()) == sRechtAls)
                    {
                        sRechtL = dtRechte.Rows[x]["Recht"].ToString().Replace("?", "");
                        try
                        {
                            if (sRechtL == sRecht.Substring(0, sRechtL.Length))
                            {
                                bHatRecht = true;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                else 
                {

                    if (Convert.ToInt32(dtRechte.Rows[x]["Art"].ToString()) == iRechtArt && Convert.ToInt32(dtRechte.Rows[x]["RechtAls"].ToString()) <= sRechtAls)
                    {
                        sRechtL = dtRechte.Rows[x]["Recht"].ToString().Replace("?", "");
                        try
                        {
                            if (sRechtL == sRecht.Substring(0, sRechtL.Length))
                            {
                                bHatRecht = true;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            return bHatRecht;
        }

        /// <summary>
        /// Non-exact wrapper for the Art 4 check.
        /// </summary>
        public bool hatRechtAdressen(string sRecht, int sRechtAls)
        {
            return this.hatRechtAdressen(sRecht, sRechtAls, false);
        }

        /// <summary>
        /// Full check for Art 4. Example: take a row with Art 4, RechtAls 1 and Recht "K?", and no
        /// other Art 4 rows. Then hatRechtAdressen("KL", 1, true) and hatRechtAdressen("KL", 5)
        /// both return true, because "KL" starts with "K" and 1 == 1 or 1 &lt;= 5.
        /// hatRechtAdressen("KL", 5, true) returns false, because 1 != 5.
        /// </summary>
        public bool hatRechtAdressen(string sRecht, int sRechtAls, bool bExact)
        {
            bool bHatRecht = false;

            string sRechtL = "";
            int iRechtArt = 4; //Adress(e)n

            for (int x = 0; x < dtRechte.Rows.Count; x++)
            {
                if (true == bExact) //exakt
                {
                    if (Convert.ToInt32(dtRechte.Rows[x]["Art"].ToString()) == iRechtArt && Convert.ToInt32(dtRechte.Rows[x]["RechtAls"].ToString()) == sRechtAls)
                    {
                        sRechtL = dtRechte.Rows[x]["Recht"].ToString().Replace("?", "");
                        try
                        {
                            if (sRechtL == sRecht.Substring(0, sRechtL.Length))
                            {
                                bHatRecht = true;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                else
                {
                    if (Convert.ToInt32(dtRechte.Rows[x]["Art"].ToString()) == iRechtArt && Convert.ToInt32(dtRechte.Rows[x]["RechtAls"].ToString()) <= sRechtAls)
                    {
                        sRechtL = dtRechte.Rows[x]["Recht"].ToString().Replace("?", "");
                        try
                        {
                            if (sRechtL == sRecht.Substring(0, sRechtL.Length))
                            {
                                bHatRecht = true;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            return bHatRecht;
        }

        /// <summary>
        /// Non-exact wrapper for the Art 5 check.
        /// </summary>
        public bool hatRechtGespanne(string sRecht, int sRechtAls)
        {
            return this.hatRechtGespanne(sRecht, sRechtAls, false);
        }

        /// <summary>
        /// Full check for Art 5, repeating the hatRecht matching rules, including the per-row catch
        /// around the prefix test.
        /// </summary>
        public bool hatRechtGespanne(string sRecht, int sRechtAls, bool bExact)
        {
            bool bHatRecht = false;

            string sRechtL = "";
            int iRechtArt = 5; //Gespanne

            for (int x = 0; x < dtRechte.Rows.Count; x++)
            {
                if (true == bExact) //exakt
                {
                    if (Convert.ToInt32(dtRechte.Rows[x]["Art"].ToString()) == iRechtArt && Convert.ToInt32(dtRechte.Rows[x]["RechtAls"].ToString()) == sRechtAls)
                    {
                        sRechtL = dtRechte.Rows[x]["Recht"].ToString().Replace("?", "");
                        try
                        {
                            if (sRechtL == sRecht.Substring(0, sRechtL.Length))
                            {
                                bHatRecht = true;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                else
                {
                    if (Convert.ToInt32(dtRechte.Rows[x]["Art"].ToString()) == iRechtArt && Convert.ToInt32(dtRechte.Rows[x]["RechtAls"].ToString()) <= sRechtAls)
                    {
                        sRechtL = dtRechte.Rows[x]["Recht"].ToString().Replace("?", "");
                        try
                        {
                            if (sRechtL == sRecht.Substring(0, sRechtL.Length))
                            {
                                bHatRecht = true;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            return bHatRecht;
        }

        /// <summary>
        /// Non-exact wrapper for the Art 6 check.
        /// </summary>
        public bool hatRechtRahmenPlaene(string sRecht, int sRechtAls)
        {
            return this.hatRechtRahmenPlaene(sRecht, sRechtAls, false);
        }

        /// <summary>
        /// Full check for Art 6, repeating the hatRecht matching rules; an empty table or no
        /// matching Art 6 row yields false.
        /// </summary>
        public bool hatRechtRahmenPlaene(string sRecht, int sRechtAls, bool bExact)
        {
            bool bHatRecht = false;

            string sRechtL = "";
            int iRechtArt = 6; //Rahmenspielpläne

            for (int x = 0; x < dtRechte.Rows.Count; x++)
            {
                if (true == bExact) //exakt
                {
                    if (Convert.ToInt32(dtRechte.Rows[x]["Art"].ToString()) == iRechtArt && Convert.ToInt32(dtRechte.Rows[x]["RechtAls"].ToString()) == sRechtAls)
                    {
                        sRechtL = dtRechte.Rows[x]["Recht"].ToString().Replace("?", "");
                        try
                        {
                            if (sRechtL == sRecht.Substring(0, sRechtL.Length))
                            {
                                bHatRecht = true;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                else
                {
                    if (Convert.ToInt32(dtRechte.Rows[x]["Art"].ToString()) == iRechtArt && Convert.ToInt32(dtRechte.Rows[x]["RechtAls"].ToString()) <= sRechtAls)
                    {
                        sRechtL = dtRechte.Rows[x]["Recht"].ToString().Replace("?", "");
                        try
                        {
                            if (sRechtL == sRecht.Substring(0, sRechtL.Length))
                            {
                                bHatRecht = true;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            return bHatRecht;
        }

        /// <summary>
        /// Non-exact wrapper for the Art 7 check.
        /// </summary>
        public bool hatRechtVereinsbearbeitungSpiele(string sRecht, int sRechtAls)
        {
            return this.hatRechtVereinsbearbeitungSpiele(sRecht, sRechtAls, false);
        }

        /// <summary>
        /// Full check for Art 7, repeating the hatRecht matching rules: RechtAls equal to or at
        /// most sRechtAls, depending on bExact, then the '?'-stripped prefix test.
        /// </summary>
        public bool hatRechtVereinsbearbeitungSpiele(string sRecht, int sRechtAls, bool bExact)
        {
            bool bHatRecht = false;

            string sRechtL = "";
            int iRechtArt = 7; //Vereinsbearbeitugn der Spiele

            for (int x = 0; x < dtRechte.Rows.Count; x++)
            {
                if (true == bExact) //exakt
                {
                    if (Convert.ToInt32(dtRechte.Rows[x]["Art"].ToString()) == iRechtArt && Convert.ToInt32(dtRechte.Rows[x]["RechtAls"].ToString()) == sRechtAls)
                    {
                        sRechtL = dtRechte.Rows[x]["Recht"].ToString().Replace("?", "");
                        try
                        {
                            if (sRechtL == sRecht.Substring(0, sRechtL.Length))
                            {
                                bHatRecht = true;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                else
                {
                    if (Convert.ToInt32(dtRechte.Rows[x]["Art"].ToString()) == iRechtArt && Convert.ToInt32(dtRechte.Rows[x]["RechtAls"].ToString()) <= sRechtAls)
                    {
                        sRechtL = dtRechte.Rows[x]["Recht"].ToString().Replace("?", "");
                        try
                        {
                            if (sRechtL == sRecht.Substring(0, sRechtL.Length))
                            {
                                bHatRecht = true;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            return bHatRecht;
        }

        /// <summary>
        /// Non-exact wrapper for the Art 8 check.
        /// </summary>
        public bool hatRechtPassbearbeitungVerein(string sRecht, int sRechtAls)
        {
            return this.hatRechtPassbearbeitungVerein(sRecht, sRechtAls, false);
        }

        /// <summary>
        /// Full check for Art 8, repeating the hatRecht matching rules row by row.
        /// </summary>
        public bool hatRechtPassbearbeitungVerein(string sRecht, int sRechtAls, bool bExact)
        {
            bool bHatRecht = false;

            string sRechtL = "";
            int iRechtArt = 8; 

            for (int x = 0; x < dtRechte.Rows.Count; x++)
            {
                if (true == bExact) //exakt
                {
                    if (Convert.ToInt32(dtRechte.Rows[x]["Art"].ToString()) == iRechtArt && Convert.ToInt32(dtRechte.Rows[x]["RechtAls"].ToString()) == sRechtAls)
                    {
                        sRechtL = dtRechte.Rows[x]["Recht"].ToString().Replace("?", "");
                        try
                        {
                            if (sRechtL == sRecht.Substring(0, sRechtL.Length))
                            {
                                bHatRecht = true;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                else
                {
                    if (Convert.ToInt32(dtRechte.Rows[x]["Art"].ToString()) == iRechtArt && Convert.ToInt32(dtRechte.Rows[x]["RechtAls"].ToString()) <= sRechtAls)
                    {
                        sRechtL = dtRechte.Rows[x]["Recht"].ToString().Replace("?", "");
                        try
                        {
                            if (sRechtL == sRecht.Substring(0, sRechtL.Length))
                            {
                                bHatRecht = true;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            return bHatRecht;
        }

        /// <summary>
        /// Non-exact wrapper for the Art 9 check.
        /// </summary>
        public bool hatRechtVereinsstrafenBescheidwesen(string sRecht, int sRechtAls)
        {
            return this.hatRechtVereinsstrafenBescheidwesen(sRecht, sRechtAls, false);
        }

        /// <summary>
        /// Full check for Art 9, repeating the hatRecht matching rules; a sRecht shorter than a
        /// stored prefix just skips that row.
        /// </summary>
        public bool hatRechtVereinsstrafenBescheidwesen(string sRecht, int sRechtAls, bool bExact)
        {
            bool bHatRecht = false;

            string sRechtL = "";
            int iRechtArt = 9; //Vereinsstrafenbescheidwesen

            for (int x = 0; x < dtRechte.Rows.Count; x++)
            {
                if (true == bExact) //exakt
                {
                    if (Convert.ToInt32(dtRechte.Rows[x]["Art"].ToString()) == iRechtArt && Convert.ToInt32(dtRechte.Rows[x]["RechtAls"].ToString()) == sRechtAls)
                    {
                        sRechtL = dtRechte.Rows[x]["Recht"].ToString().Replace("?", "");
                        try
                        {
                            if (sRechtL == sRecht.Substring(0, sRechtL.Length))
                            {
                                bHatRecht = true;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                else
                {
                    if (Convert.ToInt32(dtRechte.Rows[x]["Art"].ToString()) == iRechtArt && Convert.ToInt32(dtRechte.Rows[x]["RechtAls"].ToString()) <= sRechtAls)
                    {
                        sRechtL = dtRechte.Rows[x]["Recht"].ToString().Replace("?", "");
                        try
                        {
                            if (sRechtL == sRecht.Substring(0, sRechtL.Length))
                            {
                                bHatRecht = true;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            return bHatRecht;
        }

            /// <summary>
            /// Non-exact wrapper for the Art 10 check.
            /// </summary>
            public bool hatRechtXMLLiga(string sRecht, int sRechtAls)
        {
            return this.hatRechtXMLLiga(sRecht, sRechtAls, false);
        }

        /// <summary>
        /// Full check for Art 10, repeating the hatRecht matching rules row by row.
        /// </summary>
        public bool hatRechtXMLLiga(string sRecht, int sRechtAls, bool bExact)
        {
            bool bHatRecht = false;

            string sRechtL = "";
            int iRechtArt = 10; //XML Liga

            for (int x = 0; x < dtRechte.Rows.Count; x++)
            {
                if (true == bExact) //exakt
                {
                    if (Convert.ToInt32(dtRechte.Rows[x]["Art"].ToString()) == iRechtArt && Convert.ToInt32(dtRechte.Rows[x]["RechtAls"].ToString()) == sRechtAls)
                    {
                        sRechtL = dtRechte.Rows[x]["Recht"].ToString().Replace("?", "");
                        try
                        {
                            if (sRechtL == sRecht.Substring(0, sRechtL.Length))
                            {
                                bHatRecht = true;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                else
                {
                    if (Convert.ToInt32(dtRechte.Rows[x]["Art"].ToString()) == iRechtArt && Convert.ToInt32(dtRechte.Rows[x]["RechtAls"].ToString()) <= sRechtAls)
                    {
                        sRechtL = dtRechte.Rows[x]["Recht"].ToString().Replace("?", "");
                        try
                        {
                            if (sRechtL == sRecht.Substring(0, sRechtL.Length))
                            {
                                bHatRecht = true;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            return bHatRecht;
        }

        /// <summary>
        /// Non-exact wrapper for the Art 11 check.
        /// </summary>
        public bool hatRechtXMLVerein(string sRecht, int sRechtAls)
        {
            return this.hatRechtXMLVerein(sRecht, sRechtAls, false);
        }

        /// <summary>
        /// Full check for Art 11, the same Art that getErstesRechtXMLVereine looks up, repeating
        /// the hatRecht matching rules.
        /// </summary>
        public bool hatRechtXMLVerein(string sRecht, int sRechtAls, bool bExact)
        {
            bool bHatRecht = false;

            string sRechtL = "";
            int iRechtArt = 11; //XML Spiele Vereine

            for (int x = 0; x < dtRechte.Rows.Count; x++)
            {
                if (true == bExact) //exakt
                {
                    if (Convert.ToInt32(dtRechte.Rows[x]["Art"].ToString()) == iRechtArt && Convert.ToInt32(dtRechte.Rows[x]["RechtAls"].ToString()) == sRechtAls)
                    {
                        sRechtL = dtRechte.Rows[x]["Recht"].ToString().Replace("?", "");
                        try
                        {
                            if (sRechtL == sRecht.Substring(0, sRechtL.Length))
                            {
                                bHatRecht = true;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                else
                {
                    if (Convert.ToInt32(dtRechte.Rows[x]["Art"].ToString()) == iRechtArt && Convert.ToInt32(dtRechte.Rows[x]["RechtAls"].ToString()) <= sRechtAls)
                    {
                        sRechtL = dtRechte.Rows[x]["Recht"].ToString().Replace("?", "");
                        try
                        {
                            if (sRechtL == sRecht.Substring(0, sRechtL.Length))
                            {
                                bHatRecht = true;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            return bHatRecht;
        }

        /// <summary>
        /// Delegates to hatRecht with Art 12 and the non-exact level test.
        /// </summary>
        public bool hatRechtSchiriBeobachtung(string sRecht, int sRechtAls)
        {
            return this.hatRecht(12, sRecht, sRechtAls);
        }

        /// <summary>
        /// Delegates with Art 12 and the caller's bExact, so it follows the same rules as the
        /// hand-written wrappers above, and any later change to hatRecht also reaches it.
        /// </summary>
        public bool hatRechtSchiriBeobachtung(string sRecht, int sRechtAls, bool bExact)
        {
            return this.hatRecht(12, sRecht, sRechtAls, bExact);
        }



        /// <summary>
        /// Despite the name, returns the Recht of the last row whose Art text equals sArt, because
        /// each match overwrites sReturn. It returns an empty string when no row matches, and the
        /// Recht is returned as stored, with any '?' kept.
        /// </summary>
        public string getErstesRecht(string sArt)
        {
            string sReturn = "";
            for (int x = 0; x < dtRechte.Rows.Count; x++)
            {
                // Art is compared here as text, not parsed as in the hatRecht methods. A stored "
                // 11" or "011" therefore does not match sArt "11", although Convert.ToInt32 reads
                // both as 11.
                if(dtRechte.Rows[x]["Art"].ToString() == sArt)
                {
                    sReturn = dtRechte.Rows[x]["Recht"].ToString();
                }
            } 
            return sReturn;
        }
        /// <summary>
        /// Looks up Art 11, the same Art that hatRechtXMLVerein checks, and returns the Recht text
        /// of the last matching row.
        /// </summary>
        public string getErstesRechtXMLVereine()
        {
            string sReturn = this.getErstesRecht("11");
            
            return sReturn;
        }
    }
    
}
