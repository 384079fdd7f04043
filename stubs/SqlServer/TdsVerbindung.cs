// Stand-in for SQL Server: one client connection in TDS 7.4 (pre-login without encryption, login,
// SQL batches, RPC with sp_executesql; other stored procedures complete without effect).
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace GardeLio.Stubs.SqlServer
{
    class TdsVerbindung
    {
        static readonly byte[] myCollation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };   // SQL_Latin1_General_CP1_CI_AS

        TcpClient myClient;
        NetworkStream myStream;
        string sDatenOrdner;
        Katalog myKatalog;
        byte bPaketNr;

        public TdsVerbindung(TcpClient client, string sOrdner)
        {
            myClient = client;
            myStream = client.GetStream();
            sDatenOrdner = sOrdner;
        }

        public void Bedienen()
        {
            try
            {
                byte bTyp;
                byte[] daten;
                while ((daten = LeseNachricht(out bTyp)) != null)
                {
                    MemoryStream ms = new MemoryStream();
                    BinaryWriter w = new BinaryWriter(ms, Encoding.Unicode);
                    if (bTyp == 0x12)
                    {
                        // VERSION, ENCRYPTION = nicht unterstützt, INSTOPT, MARS aus
                        w.Write(new byte[] { 0x00, 0, 21, 0, 6, 0x01, 0, 27, 0, 1, 0x02, 0, 28, 0, 1, 0x04, 0, 29, 0, 1, 0xFF,
                            11, 0, 0, 0, 0, 0, 0x02, 0x00, 0x00 });
                    }
                    else if (bTyp == 0x10)
                    {
                        Login(w, daten);
                    }
                    else if (bTyp == 0x01)
                    {
                        int iKopf = BitConverter.ToInt32(daten, 0);
                        Ausfuehren(w, Encoding.Unicode.GetString(daten, iKopf, daten.Length - iKopf), null, false);
                    }
                    else if (bTyp == 0x03)
                    {
                        Rpc(w, daten);
                    }
                    else if (bTyp == 0x06)
                    {
                        Done(w, 0xFD, 0x20, 0, 0);
                    }
                    else
                    {
                        Fehler(w, "Nicht unterstützte Anfrage vom Typ " + bTyp);
                        Done(w, 0xFD, 0x02, 0, 0);
                    }
                    w.Flush();
                    Sende(ms.ToArray());
                }
            }
            catch (IOException)
            {
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            finally
            {
                if (myKatalog != null)
                {
                    myKatalog.Schliessen();
                }
                myClient.Close();
            }
        }

        byte[] LeseNachricht(out byte bTyp)
        {
            MemoryStream ms = new MemoryStream();
            byte[] kopf = new byte[8];
            while (true)
            {
                bTyp = 0;
                if (!LeseGenau(kopf))
                {
                    return null;
                }
                bTyp = kopf[0];
                byte[] inhalt = new byte[((kopf[2] << 8) | kopf[3]) - 8];
                if (!LeseGenau(inhalt))
                {
                    return null;
                }
                ms.Write(inhalt, 0, inhalt.Length);
                if ((kopf[1] & 0x01) != 0)
                {
                    return ms.ToArray();
                }
            }
        }

        bool LeseGenau(byte[] puffer)
        {
            int iGelesen = 0;
            while (iGelesen < puffer.Length)
            {
                int n = myStream.Read(puffer, iGelesen, puffer.Length - iGelesen);
                if (n <= 0)
                {
                    return false;
                }
                iGelesen += n;
            }
            return true;
        }

        void Sende(byte[] daten)
        {
            int iPos = 0;
            do
            {
                // Replies always go out in packets of at most 4096 bytes, even though the login
                // reply confirms the packet size the client asked for.
                int n = Math.Min(4088, daten.Length - iPos);
                byte[] paket = new byte[n + 8];
                paket[0] = 0x04;
                paket[1] = (byte)(iPos + n >= daten.Length ? 0x01 : 0x00);
                paket[2] = (byte)((n + 8) >> 8);
                paket[3] = (byte)(n + 8);
                paket[5] = 0x34;
                paket[6] = ++bPaketNr;
                Buffer.BlockCopy(daten, iPos, paket, 8, n);
                myStream.Write(paket, 0, paket.Length);
                iPos += n;
            } while (iPos < daten.Length);
        }

        static int Wort(byte[] d, int i)
        {
            return d[i] | (d[i + 1] << 8);
        }

        void Login(BinaryWriter w, byte[] d)
        {
            int iPaketGroesse = BitConverter.ToInt32(d, 8);
            // Only the database name is read from the login; user name and password are not
            // checked, so any login succeeds as long as the catalog file opens.
            string sKatalog = Encoding.Unicode.GetString(d, Wort(d, 68), Wort(d, 70) * 2);
            try
            {
                myKatalog = new Katalog(sDatenOrdner, sKatalog);
            }
            catch (Exception ex)
            {
                Fehler(w, "Der Katalog " + sKatalog + " kann nicht geöffnet werden: " + ex.Message);
                Done(w, 0xFD, 0x02, 0, 0);
                return;
            }
            EnvChange(w, 1, sKatalog, "master");
            w.Write((byte)0xE3);
            w.Write((ushort)8);
            w.Write((byte)7);
            w.Write((byte)5);
            w.Write(myCollation);
            w.Write((byte)0);

            byte[] name = Encoding.Unicode.GetBytes("SQLite");
            w.Write((byte)0xAD);
            w.Write((ushort)(1 + 4 + 1 + name.Length + 4));
            w.Write((byte)1);
            w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            w.Write((byte)(name.Length / 2));
            w.Write(name);
            w.Write(new byte[] { 11, 0, 0, 0 });
            EnvChange(w, 4, iPaketGroesse.ToString(), "4096");
            Done(w, 0xFD, 0, 0, 0);
        }

        static void EnvChange(BinaryWriter w, byte bArt, string sNeu, string sAlt)
        {
            w.Write((byte)0xE3);
            w.Write((ushort)(3 + 2 * (sNeu.Length + sAlt.Length)));
            w.Write(bArt);
            BVarChar(w, sNeu);
            BVarChar(w, sAlt);
        }

        static void BVarChar(BinaryWriter w, string s)
        {
            w.Write((byte)s.Length);
            w.Write(Encoding.Unicode.GetBytes(s));
        }

        static void Done(BinaryWriter w, byte bToken, int iStatus, int iBefehl, long lAnzahl)
        {
            w.Write(bToken);
            w.Write((ushort)iStatus);
            w.Write((ushort)iBefehl);
            w.Write(lAnzahl);
        }

        static void Fehler(BinaryWriter w, string sMeldung)
        {
            byte[] text = Encoding.Unicode.GetBytes(sMeldung);
            byte[] server = Encoding.Unicode.GetBytes("SQLite");
            w.Write((byte)0xAA);
            w.Write((ushort)(4 + 1 + 1 + 2 + text.Length + 1 + server.Length + 1 + 4));
            // Every error carries the same fixed number, state and class, where SQL Server sends
            // the number of the specific error.
            w.Write(50000);
            w.Write((byte)1);
            w.Write((byte)16);
            w.Write((ushort)sMeldung.Length);
            w.Write(text);
            w.Write((byte)(server.Length / 2));
            w.Write(server);
            w.Write((byte)0);
            w.Write(1);
        }

        void Rpc(BinaryWriter w, byte[] d)
        {
            int i = BitConverter.ToInt32(d, 0);
            int iLaenge = Wort(d, i);
            i += 2;
            string sProzedur;
            if (iLaenge == 0xFFFF)
            {
                sProzedur = Wort(d, i) == 10 ? "sp_executesql" : "";
                i += 2;
            }
            else
            {
                sProzedur = Encoding.Unicode.GetString(d, i, iLaenge * 2);
                i += iLaenge * 2;
            }
            i += 2;
            List<KeyValuePair<string, object>> parameter = new List<KeyValuePair<string, object>>();
            while (i < d.Length && d[i] != 0x80 && d[i] != 0xFF)
            {
                int iName = d[i++];
                string sName = Encoding.Unicode.GetString(d, i, iName * 2);
                i += iName * 2 + 1;
                parameter.Add(new KeyValuePair<string, object>(sName, TdsWerte.Lese(d, ref i)));
            }
            if (sProzedur.ToLowerInvariant() == "sp_executesql" && parameter.Count > 0)
            {
                string sSql = parameter[0].Value.ToString();
                // The statement and its parameter declaration are dropped, so the declared types
                // are ignored and values are bound with the types they arrived in.
                parameter.RemoveRange(0, Math.Min(2, parameter.Count));
                if (!Ausfuehren(w, sSql, parameter, true))
                {
                    Done(w, 0xFE, 0x02, 0, 0);
                    return;
                }
            }
            // andere gespeicherte Prozeduren (z.B. usp_configure_maxReplSize) haben hier keine Wirkung
            w.Write((byte)0x79);
            w.Write(0);
            Done(w, 0xFE, 0, 0, 0);
        }

        bool Ausfuehren(BinaryWriter w, string sSql, List<KeyValuePair<string, object>> parameter, bool bInProzedur)
        {
            List<Ergebnis> ergebnisse;
            try
            {
                ergebnisse = myKatalog.Ausfuehren(sSql, parameter);
            }
            catch (SQLiteException ex)
            {
                // Only SQLite errors become error replies, with the last line of SQLite's message
                // rather than SQL Server's text; any other exception ends the connection in
                // Bedienen.
                string[] zeilen = ex.Message.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                Fehler(w, zeilen[zeilen.Length - 1]);
                if (!bInProzedur)
                {
                    Done(w, 0xFD, 0x02, 0, 0);
                }
                return false;
            }
            for (int i = 0; i < ergebnisse.Count; i++)
            {
                Ergebnis e = ergebnisse[i];
                if (e.Spalten != null)
                {
                    TdsWerte.SchreibeTabelle(w, e, myCollation);
                }
                bool bLetztes = i == ergebnisse.Count - 1 && !bInProzedur;
                Done(w, bInProzedur ? (byte)0xFF : (byte)0xFD, (bLetztes ? 0 : 0x01) | (e.iBefehl != 0 ? 0x10 : 0), e.iBefehl, e.iAnzahl);
            }
            if (ergebnisse.Count == 0 && !bInProzedur)
            {
                Done(w, 0xFD, 0, 0, 0);
            }
            return true;
        }
    }
}
