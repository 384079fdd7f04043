/*
 * Answers permission checks against an in-memory table of granted rights. The constructor stores a
 * DataTable whose rows carry integer Art and RechtAls columns and a text Recht column, and each
 * check then scans all rows of that table at call time. A row grants a request when three tests
 * pass. Its Art must equal the category being checked. Its RechtAls must equal the requested level
 * in exact mode, or be at most that level in the default mode. Its Recht, with every '?' removed,
 * must be a leading prefix of the requested right string. The per-category methods run that scan
 * with a built-in Art number, and the getErstesRecht pair return a stored Recht text for an Art.
 */
using System;
using System.Data;

namespace GardeLio.VELTEVIK.Klassen
{
    /// <summary>
    /// Keeps no state besides the table reference, so one instance can answer any number of checks.
    /// Results change if rows are added to or edited in the referenced table between calls.
    /// </summary>
    public class veltevikRechte
    {
        /// <summary>
        /// Public and writable: replacing this field or editing its rows changes every later
        /// answer. Rows are read through the column names Art, RechtAls and Recht, so the table
        /// must contain all three columns, or the DataRow indexer throws during a check.
        /// </summary>
        public DataTable dtRechte;

        /// <summary>
        /// Stores the reference as given, without copying or validating it. A null table only fails
        /// later, when a check reads dtRechte.Rows.
        /// </summary>
        public veltevikRechte(DataTable dtRechte)
        {
            this.dtRechte = dtRechte;
        }

        /// <summary>
        /// Default (ranked) mode: passes bExact as false, so any row of the given Art whose
        /// RechtAls is at or below sRechtAls can grant the right.
        /// </summary>
        public bool hatRecht(int iArt, string sRecht, int sRechtAls)
        {
            return hatRecht(iArt, sRecht, sRechtAls, false);
        }

        /// <summary>
        /// General check for any Art number passed in, and the one hatRechtSchiriBeobachtung
        /// delegates to. Returns true if at least one row passes all three tests. A later row never
        /// resets a true result, and the loop does not stop after a hit, so every call makes one
        /// full pass over the table.
        /// </summary>
        public bool hatRecht(int iArt, string sRecht, int sRechtAls, bool bExact)
        {
            // Stays false for an empty table, for a null sRecht, or when no row qualifies.
            bool bHatRecht = false;
            string sOwnRecht = "";

            // Rows are visited in table order, but order has no effect on the result because any
            // single matching row is enough.
            for (int i = 0;i < dtRechte.Rows.Count; i++)
            {
                // bExact only changes the level test; the Art test and the prefix test are the
                // same in both branches.
                if (bExact) {
                    // Art and RechtAls are read via ToString and Convert.ToInt32, so a text "3"
                    // and a stored int 3 compare alike. A value that is not integer text,
                    // including DBNull (whose ToString is empty), throws FormatException. That
                    // exception is not caught here and ends the whole check.
                    if (Convert.ToInt32(dtRechte.Rows[i]["Art"].ToString()) == iArt) {
                        // Exact mode: only rows stored at exactly the requested level count. For
                        // example, a row with RechtAls 2 does not satisfy a request for level 3.
                        if (Convert.ToInt32(dtRechte.Rows[i]["RechtAls"].ToString()) == sRechtAls) {
                            // Every '?' anywhere in the stored text is dropped, not only trailing
                            // ones. For example, a stored "01??" becomes "01", and "0?1" also
                            // becomes "01".
                            sOwnRecht = dtRechte.Rows[i]["Recht"].ToString().Replace("?", "");
                            // The stored text must be a leading prefix of sRecht. With stored
                            // "01", a request "0105" gives Substring(0, 2) = "01" and matches,
                            // while "0205" does not. If sRecht is shorter than the stored text,
                            // Substring throws ArgumentOutOfRangeException, the catch below treats
                            // the row as a non-match, and the scan goes on. A stored text that is
                            // empty after removing '?' compares against Substring(0, 0) and so
                            // matches any non-null request.
                            try
                            {
                                if ((sOwnRecht != null) && (sRecht != null) && (sOwnRecht == sRecht.Substring(0, sOwnRecht.Length)))
                                    bHatRecht = true;
                            }
                            catch(Exception ep) {
                                // nix tun
                            }
                        }
                    }
                } else {
                    if (Convert.ToInt32(dtRechte.Rows[i]["Art"].ToString()) == iArt) {
                        // Ranked mode: a row counts when its level is at or below the requested
                        // one. With sRechtAls 3, rows stored at RechtAls 0 through 3 qualify and a
                        // row at 4 does not.
                        if (Convert.ToInt32(dtRechte.Rows[i]["RechtAls"].ToString()) <= sRechtAls) {
                            sOwnRecht = dtRechte.Rows[i]["Recht"].ToString().Replace("?", "");
                            try
                            {
                                // Same prefix test and exception handling as in the exact branch
                                // above.
                                if ((sOwnRecht != null) && (sRecht != null) && (sOwnRecht == sRecht.Substring(0, sOwnRecht.Length)))
                                    bHatRecht = true;
                            }
                            catch(Exception ep) {
                                // nix tun
                            }
                        }
                    }
                }
            }

            // Only true or false is reported; which row granted the right is not exposed to the
            // caller.
            return bHatRecht;
        }

        /// <summary>
        /// Ranked-mode shortcut for the Art 0 check below.
        /// </summary>
        public bool hatRechtLiga(string sRecht, int sRechtAls)
        {
            return hatRechtLiga(sRecht, sRechtAls, false);
        }

        /// <summary>
        /// Runs the same scan as hatRecht, but with the category fixed to Art 0 instead of taken
        /// from the caller. This method and the per-category copies after it, up to
        /// hatRechtXMLVerein, do not call hatRecht. Any change to the matching rules therefore has
        /// to be repeated in each of them.
        /// </summary>
        public bool hatRechtLiga(string sRecht, int sRechtAls, bool bExact)
        {
            bool bHatRecht = false;
            string sOwnRecht = "";
            // Rows of any other Art value are ignored here, even when their Recht text would
            // match.
            int iArt = 0;
            for (int i = 0; i < dtRechte.Rows.Count; i++)
            {
                if (bExact)
                {
                    // Exact mode for Art 0: RechtAls must equal sRechtAls.
                    if (Convert.ToInt32(dtRechte.Rows[i]["Art"].ToString()) == iArt)
                    {
                        if (Convert.ToInt32(dtRechte.Rows[i]["RechtAls"].ToString()) == sRechtAls)
                        {
                            sOwnRecht = dtRechte.Rows[i]["Recht"].ToString().Replace("?", "");
                            try
                            {
                                if ((sOwnRecht != null) && (sRecht != null) && (sOwnRecht == sRecht.Substring(0, sOwnRecht.Length)))
                                    bHatRecht = true;
                            }
                            catch (Exception ep)
                            {
                                // nix tun
                            }
                        }
                    }
                }
                else
                {
                    if (Convert.ToInt32(dtRechte.Rows[i]["Art"].ToString()) == iArt)
                    {
                        // Ranked mode for Art 0: RechtAls must be at or below sRechtAls.
                        if (Convert.ToInt32(dtRechte.Rows[i]["RechtAls"].ToString()) <= sRechtAls)
                        {
                            sOwnRecht = dtRechte.Rows[i]["Recht"].ToString().Replace("?", "");
                            try
                            {
                                if ((sOwnRecht != null) && (sRecht != null) && (sOwnRecht == sRecht.Substring(0, sOwnRecht.Length)))
                                    bHatRecht = true;
                            }
                            catch (Exception ep)
                            {
                                // nix tun
                            }
                        }
                    }
                }
            }

            return bHatRecht;
        }

        /// <summary>
        /// Ranked-mode shortcut for the Art 2 check below.
        /// </summary>
        public bool hatRechtSpielOrte(string sRecht, int sRechtAls)
        {
            return hatRechtSpielOrte(sRecht, sRechtAls, false);
        }

        /// <summary>
        /// Prefix check restricted to rows with Art 2. Its logic matches hatRecht line for line.
        /// </summary>
        public bool hatRechtSpielOrte(string sRecht, int sRechtAls, bool bExact)
        {
            bool bHatRecht = false;
            string sOwnRecht = "";
            // No method with a built-in category uses Art 1, so such rows are reached only by
            // calling hatRecht or getErstesRecht with that value.
            int iArt = 2;
            for (int i = 0; i < dtRechte.Rows.Count; i++)
            {
                if (bExact)
                {
                    if (Convert.ToInt32(dtRechte.Rows[i]["Art"].ToString()) == iArt)
                    {
                        // Exact mode for Art 2: RechtAls must equal sRechtAls.
                        if (Convert.ToInt32(dtRechte.Rows[i]["RechtAls"].ToString()) == sRechtAls)
                        {
                            sOwnRecht = dtRechte.Rows[i]["Recht"].ToString().Replace("?", "");
                            try
                            {
                                if ((sOwnRecht != null) && (sRecht != null) && (sOwnRecht == sRecht.Substring(0, sOwnRecht.Length)))
                                    bHatRecht = true;
                            }
                            catch (Exception ep)
                            {
                                // nix tun
                            }
                        }
                    }
                }
                else
                {
                    if (Convert.ToInt32(dtRechte.Rows[i]["Art"].ToString()) == iArt)
                    {
                        // Ranked mode for Art 2: a row stored at level 1 grants a request at level
                        // 1 or higher.
                        if (Convert.ToInt32(dtRechte.Rows[i]["RechtAls"].ToString()) <= sRechtAls)
                        {
                            sOwnRecht = dtRechte.Rows[i]["Recht"].ToString().Replace("?", "");
                            try
                            {
                                if ((sOwnRecht != null) && (sRecht != null) && (sOwnRecht == sRecht.Substring(0, sOwnRecht.Length)))
                                    bHatRecht = true;
                            }
                            catch (Exception ep)
                            {
                                // nix tun
                            }
                        }
                    }
                }
            }

            return bHatRecht;
        }

        /// <summary>
        /// Ranked-mode shortcut for the Art 3 check below.
        /// </summary>
        public bool hatRechtVereineVerbaende(string sRecht, int sRechtAls)
        {
            return hatRechtVereineVerbaende(sRecht, sRechtAls, false);
        }

        /// <summary>
        /// Prefix check restricted to rows with Art 3, following the same three tests as hatRecht.
        /// </summary>
        public bool hatRechtVereineVerbaende(string sRecht, int sRechtAls, bool bExact)
        {
            bool bHatRecht = false;
            string sOwnRecht = "";
            // Fixed category for this copy; only this value differs from the neighbouring methods.
            int iArt = 3;
            for (int i = 0; i < dtRechte.Rows.Count; i++)
            {
                if (bExact)
                {
                    if (Convert.ToInt32(dtRechte.Rows[i]["Art"].ToString()) == iArt)
                    {
                        if (Convert.ToInt32(dtRechte.Rows[i]["RechtAls"].ToString()) == sRechtAls)
                        {
                            sOwnRecht = dtRechte.Rows[i]["Recht"].ToString().Replace("?", "");
                            try
                            {
                                if ((sOwnRecht != null) && (sRecht != null) && (sOwnRecht == sRecht.Substring(0, sOwnRecht.Length)))
                                    bHatRecht = true;
                            }
                            catch (Exception ep)
                            {
                                // nix tun
                            }
                        }
                    }
                }
                else
                {
                    if (Convert.ToInt32(dtRechte.Rows[i]["Art"].ToString()) == iArt)
                    {
                        // Ranked mode for Art 3: RechtAls must be at or below sRechtAls.
                        if (Convert.ToInt32(dtRechte.Rows[i]["RechtAls"].ToString()) <= sRechtAls)
                        {
                            sOwnRecht = dtRechte.Rows[i]["Recht"].ToString().Replace("?", "");
                            try
                            {
                                if ((sOwnRecht != null) && (sRecht != null) && (sOwnRecht == sRecht.Substring(0, sOwnRecht.Length)))
                                    bHatRecht = true;
                            }
                            catch (Exception ep)
                            {
                                // nix tun
                            }
                        }
                    }
                }
            }

            return bHatRecht;
        }

        /// <summary>
        /// Ranked-mode shortcut for the Art 4 check below.
        /// </summary>
        public bool hatRechtAdressen(string sRecht, int sRechtAls)
        {
            return hatRechtAdressen(sRecht, sRechtAls, false);
        }

        /// <summary>
        /// Prefix check restricted to rows with Art 4, following the same three tests as hatRecht.
        /// </summary>
        public bool hatRechtAdressen(string sRecht, int sRechtAls, bool bExact)
        {
            bool bHatRecht = false;
            string sOwnRecht = "";
            // Fixed category for this copy.
            int iArt = 4;
            for (int i = 0; i < dtRechte.Rows.Count; i++)
            {
                if (bExact)
                {
                    if (Convert.ToInt32(dtRechte.Rows[i]["Art"].ToString()) == iArt)
                    {
                        if (Convert.ToInt32(dtRechte.Rows[i]["RechtAls"].ToString()) == sRechtAls)
                        {
                            sOwnRecht = dtRechte.Rows[i]["Recht"].ToString().Replace("?", "");
                            try
                            {
                                if ((sOwnRecht != null) && (sRecht != null) && (sOwnRecht == sRecht.Substring(0, sOwnRecht.Length)))
                                    bHatRecht = true;
                            }
                            catch (Exception ep)
                            {
                                // nix tun
                            }
                        }
                    }
                }
                else
                {
                    if (Convert.ToInt32(dtRechte.Rows[i]["Art"].ToString()) == iArt)
                    {
                        if (Convert.ToInt32(dtRechte.Rows[i]["RechtAls"].ToString()) <= sRechtAls)
                        {
                            sOwnRecht = dtRechte.Rows[i]["Recht"].ToString().Replace("?", "");
                            try
                            {
                                if ((sOwnRecht != null) && (sRecht != null) && (sOwnRecht == sRecht.Substring(0, sOwnRecht.Length)))
                                    bHatRecht = true;
                            }
                            catch (Exception ep)
                            {
                                // nix tun
                            }
                        }
                    }
                }
            }

            return bHatRecht;
        }

        /// <summary>
        /// Ranked-mode shortcut for the Art 5 check below.
        /// </summary>
        public bool hatRechtGespanne(string sRecht, int sRechtAls)
        {
            return hatRechtGespanne(sRecht, sRechtAls, false);
        }

        /// <summary>
        /// Prefix check restricted to rows with Art 5, following the same three tests as hatRecht.
        /// </summary>
        public bool hatRechtGespanne(string sRecht, int sRechtAls, bool bExact)
        {
            bool bHatRecht = false;
            string sOwnRecht = "";
            // Fixed category for this copy.
            int iArt = 5;
            for (int i = 0; i < dtRechte.Rows.Count; i++)
            {
                if (bExact)
                {
                    if (Convert.ToInt32(dtRechte.Rows[i]["Art"].ToString()) == iArt)
                    {
                        if (Convert.ToInt32(dtRechte.Rows[i]["RechtAls"].ToString()) == sRechtAls)
                        {
                            sOwnRecht = dtRechte.Rows[i]["Recht"].ToString().Replace("?", "");
                            try
                            {
                                if ((sOwnRecht != null) && (sRecht != null) && (sOwnRecht == sRecht.Substring(0, sOwnRecht.Length)))
                                    bHatRecht = true;
                            }
                            catch (Exception ep)
                            {
                                // nix tun
                            }
                        }
                    }
                }
                else
                {
                    if (Convert.ToInt32(dtRechte.Rows[i]["Art"].ToString()) == iArt)
                    {
                        if (Convert.ToInt32(dtRechte.Rows[i]["RechtAls"].ToString()) <= sRechtAls)
                        {
                            sOwnRecht = dtRechte.Rows[i]["Recht"].ToString().Replace("?", "");
                            try
                            {
                                if ((sOwnRecht != null) && (sRecht != null) && (sOwnRecht == sRecht.Substring(0, sOwnRecht.Length)))
                                    bHatRecht = true;
                            }
                            catch (Exception ep)
                            {
                                // nix tun
                            }
                        }
                    }
                }
            }

            return bHatRecht;
        }

        /// <summary>
        /// Ranked-mode shortcut for the Art 6 check below.
        /// </summary>
        public bool hatRechtRahmenPlaene(string sRecht, int sRechtAls)
        {
            return hatRechtRahmenPlaene(sRecht, sRechtAls, false);
        }

        /// <summary>
        /// Prefix check restricted to rows with Art 6, following the same three tests as hatRecht.
        /// </summary>
        public bool hatRechtRahmenPlaene(string sRecht, int sRechtAls, bool bExact)
        {
            bool bHatRecht = false;
            string sOwnRecht = "";
            // Fixed category for this copy.
            int iArt = 6;
            for (int i = 0; i < dtRechte.Rows.Count; i++)
            {
                if (bExact)
                {
                    if (Convert.ToInt32(dtRechte.Rows[i]["Art"].ToString()) == iArt)
                    {
                        if (Convert.ToInt32(dtRechte.Rows[i]["RechtAls"].ToString()) == sRechtAls)
                        {
                            sOwnRecht = dtRechte.Rows[i]["Recht"].ToString().Replace("?", "");
                            try
                            {
                                if ((sOwnRecht != null) && (sRecht != null) && (sOwnRecht == sRecht.Substring(0, sOwnRecht.Length)))
                                    bHatRecht = true;
                            }
                            catch (Exception ep)
                            {
                                // nix tun
                            }
                        }
                    }
                }
                else
                {
                    if (Convert.ToInt32(dtRechte.Rows[i]["Art"].ToString()) == iArt)
                    {
                        if (Convert.ToInt32(dtRechte.Rows[i]["RechtAls"].ToString()) <= sRechtAls)
                        {
                            sOwnRecht = dtRechte.Rows[i]["Recht"].ToString().Replace("?", "");
                            try
                            {
                                if ((sOwnRecht != null) && (sRecht != null) && (sOwnRecht == sRecht.Substring(0, sOwnRecht.Length)))
                                    bHatRecht = true;
                            }
                            catch (Exception ep)
                            {
                                // nix tun
                            }
                        }
                    }
                }
            }

            return bHatRecht;
        }

        /// <summary>
        /// Ranked-mode shortcut for the Art 7 check below.
        /// </summary>
        public bool hatRechtVereinsbearbeitungSpiele(string sRecht, int sRechtAls)
        {
            return hatRechtVereinsbearbeitungSpiele(sRecht, sRechtAls, false);
        }

        /// <summary>
        /// Prefix check restricted to rows with Art 7, following the same three tests as hatRecht.
        /// </summary>
        public bool hatRechtVereinsbearbeitungSpiele(string sRecht, int sRechtAls, bool bExact)
        {
             bool bHatRecht = false;
             string sOwnRecht = "";
             // Fixed category for this copy.
             int iArt = 7;
             for (int i = 0; i < dtRechte.Rows.Count; i++)
             {
                 if (bExact)
                 {
                     if (Convert.ToInt32(dtRechte.Rows[i]["Art"].ToString()) == iArt)
                     {
                         if (Convert.ToInt32(dtRechte.Rows[i]["RechtAls"].ToString()) == sRechtAls)
                         {
                             sOwnRecht = dtRechte.Rows[i]["Recht"].ToString().Replace("?", "");
                             try
                             {
                                 if ((sOwnRecht != null) && (sRecht != null) && (sOwnRecht == sRecht.Substring(0, sOwnRecht.Length)))
                                     bHatRecht = true;
                             }
                             catch (Exception ep)
                             {
                                 // nix tun
                             }
                         }
                     }
                 }
                 else
                 {
                     if (Convert.ToInt32(dtRechte.Rows[i]["Art"].ToString()) == iArt)
                     {
                         if (Convert.ToInt32(dtRechte.Rows[i]["RechtAls"].ToString()) <= sRechtAls)
                         {
                             sOwnRecht = dtRechte.Rows[i]["Recht"].ToString().Replace("?", "");
                             try
                             {
                                 if ((sOwnRecht != null) && (sRecht != null) && (sOwnRecht == sRecht.Substring(0, sOwnRecht.Length)))
                                     bHatRecht = true;
                             }
                             catch (Exception ep)
                             {
                                 // nix tun
                             }
                         }
                     }
                 }
             }

            return bHatRecht;
        }

        /// <summary>
        /// Ranked-mode shortcut for the Art 8 check below.
        /// </summary>
        public bool hatRechtPassbearbeitungVerein(string sRecht, int sRechtAls)
        {
            return hatRechtPassbearbeitungVerein(sRecht, sRechtAls, false);
        }

        /// <summary>
        /// Prefix check restricted to rows with Art 8, following the same three tests as hatRecht.
        /// </summary>
        public bool hatRechtPassbearbeitungVerein(string sRecht, int sRechtAls, bool bExact)
        {
            bool bHatRecht = false;
            string sOwnRecht = "";
            // Fixed category for this copy.
            int iArt = 8;
            for (int i = 0; i < dtRechte.Rows.Count; i++)
            {
                if (bExact)
                {
                    if (Convert.ToInt32(dtRechte.Rows[i]["Art"].ToString()) == iArt)
                    {
                        if (Convert.ToInt32(dtRechte.Rows[i]["RechtAls"].ToString()) == sRechtAls)
                        {
                            sOwnRecht = dtRechte.Rows[i]["Recht"].ToString().Replace("?", "");
                            try
                            {
                                if ((sOwnRecht != null) && (sRecht != null) && (sOwnRecht == sRecht.Substring(0, sOwnRecht.Length)))
                                    bHatRecht = true;
                            }
                            catch (Exception ep)
                            {
                                // nix tun
                            }
                        }
                    }
                }
                else
                {
                    if (Convert.ToInt32(dtRechte.Rows[i]["Art"].ToString()) == iArt)
                    {
                        if (Convert.ToInt32(dtRechte.Rows[i]["RechtAls"].ToString()) <= sRechtAls)
                        {
                            sOwnRecht = dtRechte.Rows[i]["Recht"].ToString().Replace("?", "");
                            try
                            {
                                if ((sOwnRecht != null) && (sRecht != null) && (sOwnRecht == sRecht.Substring(0, sOwnRecht.Length)))
                                    bHatRecht = true;
                            }
                            catch (Exception ep)
                            {
                                // nix tun
                            }
                        }
                    }
                }
            }

            return bHatRecht;
        }

        /// <summary>
        /// Ranked-mode shortcut for the Art 9 check below.
        /// </summary>
        public bool hatRechtVereinsstrafenBescheidwesen(string sRecht, int sRechtAls)
        {
            return hatRechtVereinsstrafenBescheidwesen(sRecht, sRechtAls, false);
        }

        /// <summary>
        /// Prefix check restricted to rows with Art 9, following the same three tests as hatRecht.
        /// </summary>
        public bool hatRechtVereinsstrafenBescheidwesen(string sRecht, int sRechtAls, bool bExact)
        {
            bool bHatRecht = false;
            string sOwnRecht = "";
            // Fixed category for this copy.
            int iArt = 9;
            for (int i = 0; i < dtRechte.Rows.Count; i++)
            {
                 if (bExact)
                {
                    if (Convert.ToInt32(dtRechte.Rows[i]["Art"].ToString()) == iArt)
                    {
                        if (Convert.ToInt32(dtRechte.Rows[i]["RechtAls"].ToString()) == sRechtAls)
                        {
                            sOwnRecht = dtRechte.Rows[i]["Recht"].ToString().Replace("?", "");
                            try
                            {
                                if ((sOwnRecht != null) && (sRecht != null) && (sOwnRecht == sRecht.Substring(0, sOwnRecht.Length)))
                                    bHatRecht = true;
                            }
                            catch (Exception ep)
                            {
                                // nix tun
                            }
                        }
                    }
                }
                else
                {
                    if (Convert.ToInt32(dtRechte.Rows[i]["Art"].ToString()) == iArt)
                    {
                        if (Convert.ToInt32(dtRechte.Rows[i]["RechtAls"].ToString()) <= sRechtAls)
                        {
                            sOwnRecht = dtRechte.Rows[i]["Recht"].ToString().Replace("?", "");
                            try
                            {
                                if ((sOwnRecht != null) && (sRecht != null) && (sOwnRecht == sRecht.Substring(0, sOwnRecht.Length)))
                                    bHatRecht = true;
                            }
                            catch (Exception ep)
                            {
                                // nix tun
                            }
                        }
                    }
                }
            }

            return bHatRecht;
        }

        /// <summary>
        /// Ranked-mode shortcut for the Art 10 check below.
        /// </summary>
        public bool hatRechtXMLLiga(string sRecht, int sRechtAls)
        {
            return hatRechtXMLLiga(sRecht, sRechtAls, false);
        }

        /// <summary>
        /// Prefix check restricted to rows with Art 10, following the same three tests as hatRecht.
        /// </summary>
        public bool hatRechtXMLLiga(string sRecht, int sRechtAls, bool bExact)
        {
            bool bHatRecht = false;
            string sOwnRecht = "";
            // Fixed category for this copy.
            int iArt = 10;
            for (int i = 0; i < dtRechte.Rows.Count; i++)
            {
                if (bExact)
                {
                    if (Convert.ToInt32(dtRechte.Rows[i]["Art"].ToString()) == iArt)
                    {
                        if (Convert.ToInt32(dtRechte.Rows[i]["RechtAls"].ToString()) == sRechtAls)
                        {
                            sOwnRecht = dtRechte.Rows[i]["Recht"].ToString().Replace("?", "");
                            try
                            {
                                if ((sOwnRecht != null) && (sRecht != null) && (sOwnRecht == sRecht.Substring(0, sOwnRecht.Length)))
                                    bHatRecht = true;
                            }
                            catch (Exception ep)
                            {
                                // nix tun
                            }
                        }
                    }
                }
                else
                {
                    if (Convert.ToInt32(dtRechte.Rows[i]["Art"].ToString()) == iArt)
                    {
                        if (Convert.ToInt32(dtRechte.Rows[i]["RechtAls"].ToString()) <= sRechtAls)
                        {
                            sOwnRecht = dtRechte.Rows[i]["Recht"].ToString().Replace("?", "");
                            try
                            {
                                if ((sOwnRecht != null) && (sRecht != null) && (sOwnRecht == sRecht.Substring(0, sOwnRecht.Length)))
                                    bHatRecht = true;
                            }
                            catch (Exception ep)
                            {
                                // nix tun
                            }
                        }
                    }
                }
            }

            return bHatRecht;
        }

        /// <summary>
        /// Ranked-mode shortcut for the Art 11 check below.
        /// </summary>
        public bool hatRechtXMLVerein(string sRecht, int sRechtAls)
        {
            return hatRechtXMLVerein(sRecht, sRechtAls, false);
        }

        /// <summary>
        /// Prefix check restricted to rows with Art 11, following the same three tests as hatRecht.
        /// </summary>
        public bool hatRechtXMLVerein(string sRecht, int sRechtAls, bool bExact)
        {
            bool bHatRecht = false;
            string sOwnRecht = "";
            // Art 11 is also the value getErstesRechtXMLVereine passes as text, so both read the
            // same rows.
            int iArt = 11;
            for (int i = 0; i < dtRechte.Rows.Count; i++)
            {
                if (bExact)
                {
                    if (Convert.ToInt32(dtRechte.Rows[i]["Art"].ToString()) == iArt)
                    {
                        if (Convert.ToInt32(dtRechte.Rows[i]["RechtAls"].ToString()) == sRechtAls)
                        {
                            sOwnRecht = dtRechte.Rows[i]["Recht"].ToString().Replace("?", "");
                            try
                            {
                                if ((sOwnRecht != null) && (sRecht != null) && (sOwnRecht == sRecht.Substring(0, sOwnRecht.Length)))
                                    bHatRecht = true;
                            }
                            catch (Exception ep)
                            {
                                // nix tun
                            }
                        }
                    }
                }
                else
                {
                    if (Convert.ToInt32(dtRechte.Rows[i]["Art"].ToString()) == iArt)
                    {
                        if (Convert.ToInt32(dtRechte.Rows[i]["RechtAls"].ToString()) <= sRechtAls)
                        {
                            sOwnRecht = dtRechte.Rows[i]["Recht"].ToString().Replace("?", "");
                            try
                            {
                                if ((sOwnRecht != null) && (sRecht != null) && (sOwnRecht == sRecht.Substring(0, sOwnRecht.Length)))
                                    bHatRecht = true;
                            }
                            catch (Exception ep)
                            {
                                // nix tun
                            }
                        }
                    }
                }
            }
            return bHatRecht;
        }

        /// <summary>
        /// Unlike the copies above, this delegates to hatRecht with Art 12 in ranked mode, so any
        /// change made to hatRecht applies here automatically.
        /// </summary>
        public bool hatRechtSchiriBeobachtung(string sRecht, int sRechtAls)
        {
            return hatRecht(12, sRecht, sRechtAls);
        }

        /// <summary>
        /// Same delegation to hatRecht with Art 12, passing the caller's bExact through.
        /// </summary>
        public bool hatRechtSchiriBeobachtung(string sRecht, int sRechtAls, bool bExact)
        {
            return hatRecht(12, sRecht, sRechtAls, bExact);
        }

        /// <summary>
        /// Returns the Recht text of the last row whose Art text equals sArt, not the first: each
        /// match overwrites the previous value, and the loop never stops early. Returns an empty
        /// string when no row matches or the table is empty.
        /// </summary>
        public string getErstesRecht(string sArt)
        {
            string sErstesRecht = "";

            for (int i = 0; i < dtRechte.Rows.Count; i++)
            {
                // Compares Art as text, not as a number, so "11" does not match a stored "011" or
                // " 11", unlike the Convert.ToInt32 comparison in the checks. A non-numeric Art
                // does not throw here.
                if (dtRechte.Rows[i]["Art"].ToString() == sArt){
                    // The raw text is returned with any '?' characters kept, unlike the prefix
                    // checks, which strip them before comparing.
                    sErstesRecht = dtRechte.Rows[i]["Recht"].ToString();
                }
            }

            return sErstesRecht;
        }

        public string getErstesRechtXMLVereine()
        {
            // Passes Art 11 as the string "11", the same category hatRechtXMLVerein checks
            // numerically. It therefore returns the Recht of the last Art 11 row, or an empty
            // string.
            return getErstesRecht("11");
        }

    }
}
