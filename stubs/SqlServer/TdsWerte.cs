// Stand-in for SQL Server: reads the parameter values of an RPC request and writes result sets
// (column metadata and rows) in the TDS types the classes read.
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace GardeLio.Stubs.SqlServer
{
    static class TdsWerte
    {
        static readonly DateTime dBasis = new DateTime(1900, 1, 1);

        public static object Lese(byte[] d, ref int i)
        {
            byte bTyp = d[i++];
            int iLaenge;
            switch (bTyp)
            {
                case 0x26:  // INTN
                case 0x68:  // BITN
                case 0x6D:  // FLTN
                case 0x6E:  // MONEYN
                case 0x6F:  // DATETIMN
                case 0x24:  // GUID
                    i++;
                    iLaenge = d[i++];
                    i += iLaenge;
                    if (iLaenge == 0)
                    {
                        return DBNull.Value;
                    }
                    return Fest(bTyp, d, i - iLaenge, iLaenge);
                case 0x6A:  // DECIMALN
                case 0x6C:  // NUMERICN
                    int iScale = d[i + 2];
                    i += 3;
                    iLaenge = d[i++];
                    i += iLaenge;
                    if (iLaenge == 0)
                    {
                        return DBNull.Value;
                    }
                    int p = i - iLaenge;
                    int[] teile = new int[3];
                    for (int k = 0; k < 12 && k < iLaenge - 1; k++)
                    {
                        teile[k / 4] |= d[p + 1 + k] << (8 * (k % 4));
                    }
                    return new decimal(teile[0], teile[1], teile[2], d[p] == 0, (byte)iScale);
                case 0x28:  // DATE
                    iLaenge = d[i++];
                    i += iLaenge;
                    return iLaenge == 0 ? (object)DBNull.Value : new DateTime(1, 1, 1).AddDays(d[i - 3] | (d[i - 2] << 8) | (d[i - 1] << 16));
                case 0x2A:  // DATETIME2
                    int iStellen = d[i++];
                    iLaenge = d[i++];
                    i += iLaenge;
                    if (iLaenge == 0)
                    {
                        return DBNull.Value;
                    }
                    long lZeit = 0;
                    for (int k = iLaenge - 4; k >= 0; k--)
                    {
                        lZeit = (lZeit << 8) | d[i - iLaenge + k];
                    }
                    for (int k = iStellen; k < 7; k++)
                    {
                        lZeit *= 10;
                    }
                    return new DateTime(1, 1, 1).AddDays(d[i - 3] | (d[i - 2] << 8) | (d[i - 1] << 16)).AddTicks(lZeit);
                case 0xE7:  // NVARCHAR
                case 0xEF:  // NCHAR
                case 0xA7:  // VARCHAR
                case 0xAF:  // CHAR
                case 0xA5:  // VARBINARY
                case 0xAD:  // BINARY
                    int iMax = Wort(d, i);
                    i += 2;
                    if (bTyp != 0xA5 && bTyp != 0xAD)
                    {
                        i += 5;
                    }
                    byte[] daten;
                    if (iMax == 0xFFFF)
                    {
                        daten = LesePlp(d, ref i);
                    }
                    else
                    {
                        iLaenge = Wort(d, i);
                        i += 2;
                        if (iLaenge == 0xFFFF)
                        {
                            return DBNull.Value;
                        }
                        daten = new byte[iLaenge];
                        Buffer.BlockCopy(d, i, daten, 0, iLaenge);
                        i += iLaenge;
                    }
                    return Text(bTyp, daten);
                case 0x22:  // IMAGE
                case 0x23:  // TEXT
                case 0x63:  // NTEXT
                    i += bTyp == 0x22 ? 4 : 9;
                    iLaenge = BitConverter.ToInt32(d, i);
                    i += 4;
                    if (iLaenge < 0)
                    {
                        return DBNull.Value;
                    }
                    byte[] lang = new byte[iLaenge];
                    Buffer.BlockCopy(d, i, lang, 0, iLaenge);
                    i += iLaenge;
                    return Text(bTyp, lang);
            }
            // Any other type byte ends the read with this exception. That includes the
            // fixed-length types such as INT4, and TIME and DATETIMEOFFSET, all of which SQL
            // Server accepts as RPC parameter types.
            throw new NotSupportedException("Parametertyp " + bTyp + " wird nicht unterstützt");
        }

        static object Fest(byte bTyp, byte[] d, int p, int iLaenge)
        {
            switch (bTyp)
            {
                case 0x26:
                    return iLaenge == 1 ? d[p] : iLaenge == 2 ? BitConverter.ToInt16(d, p) : iLaenge == 4 ? BitConverter.ToInt32(d, p) : (object)BitConverter.ToInt64(d, p);
                case 0x68:
                    return d[p] != 0;
                case 0x6D:
                    return iLaenge == 4 ? BitConverter.ToSingle(d, p) : BitConverter.ToDouble(d, p);
                case 0x6E:
                    long lGeld = iLaenge == 4 ? BitConverter.ToInt32(d, p) : ((long)BitConverter.ToInt32(d, p) << 32) | BitConverter.ToUInt32(d, p + 4);
                    return lGeld / 10000m;
                case 0x6F:
                    if (iLaenge == 4)
                    {
                        return dBasis.AddDays(Wort(d, p)).AddMinutes(Wort(d, p + 2));
                    }
                    return dBasis.AddDays(BitConverter.ToInt32(d, p)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(d, p + 4) * 10 / 3.0));
                default:
                    byte[] guid = new byte[16];
                    Buffer.BlockCopy(d, p, guid, 0, 16);
                    return new Guid(guid).ToString();
            }
        }

        static object Text(byte bTyp, byte[] daten)
        {
            if (daten == null)
            {
                return DBNull.Value;
            }
            if (bTyp == 0xE7 || bTyp == 0xEF || bTyp == 0x63)
            {
                return Encoding.Unicode.GetString(daten);
            }
            if (bTyp == 0xA7 || bTyp == 0xAF || bTyp == 0x23)
            {
                // The five collation bytes were skipped unread, so VARCHAR, CHAR and TEXT values
                // are always decoded as code page 1252 here. SQL Server decodes them by the code
                // page of the collation sent with the value.
                return Encoding.GetEncoding(1252).GetString(daten);
            }
            return daten;
        }

        static byte[] LesePlp(byte[] d, ref int i)
        {
            ulong lGesamt = BitConverter.ToUInt64(d, i);
            i += 8;
            if (lGesamt == ulong.MaxValue)
            {
                return null;
            }
            MemoryStream ms = new MemoryStream();
            int iStueck;
            while ((iStueck = BitConverter.ToInt32(d, i)) != 0)
            {
                ms.Write(d, i + 4, iStueck);
                i += 4 + iStueck;
            }
            i += 4;
            return ms.ToArray();
        }

        static int Wort(byte[] d, int i)
        {
            return d[i] | (d[i + 1] << 8);
        }

        public static void SchreibeTabelle(BinaryWriter w, Ergebnis e, byte[] collation)
        {
            w.Write((byte)0x81);
            w.Write((ushort)e.Spalten.Count);
            foreach (Spalte s in e.Spalten)
            {
                w.Write(0);
                w.Write((ushort)0x0009);
                w.Write(s.bTyp);
                switch (s.bTyp)
                {
                    case 0x26:
                    case 0x68:
                    case 0x6D:
                    case 0x6F:
                        w.Write((byte)s.iLaenge);
                        break;
                    case 0x6A:
                        // Every DECIMALN column is announced with length 17 and every value is
                        // written with 16 data bytes, whatever its precision. SQL Server uses 5,
                        // 9, 13 or 17 bytes by precision.
                        w.Write((byte)17);
                        w.Write((byte)s.iPrecision);
                        w.Write((byte)s.iScale);
                        break;
                    case 0xE7:
                        w.Write((ushort)s.iLaenge);
                        w.Write(collation);
                        break;
                    default:
                        w.Write((ushort)0xFFFF);
                        break;
                }
                w.Write((byte)s.sName.Length);
                w.Write(Encoding.Unicode.GetBytes(s.sName));
            }
            foreach (object[] zeile in e.Zeilen)
            {
                w.Write((byte)0xD1);
                for (int i = 0; i < zeile.Length; i++)
                {
                    SchreibeWert(w, e.Spalten[i], zeile[i]);
                }
            }
        }

        static void SchreibeWert(BinaryWriter w, Spalte s, object o)
        {
            bool bNull = o == null || o is DBNull;
            switch (s.bTyp)
            {
                case 0x26:
                    w.Write((byte)(bNull ? 0 : s.iLaenge));
                    if (!bNull && s.iLaenge == 4)
                    {
                        w.Write((int)(long)o);
                    }
                    else if (!bNull)
                    {
                        w.Write((long)o);
                    }
                    break;
                case 0x68:
                    w.Write((byte)(bNull ? 0 : 1));
                    if (!bNull)
                    {
                        w.Write((byte)((long)o != 0 ? 1 : 0));
                    }
                    break;
                case 0x6D:
                    w.Write((byte)(bNull ? 0 : 8));
                    if (!bNull)
                    {
                        w.Write((double)o);
                    }
                    break;
                case 0x6A:
                    w.Write((byte)(bNull ? 0 : 17));
                    if (!bNull)
                    {
                        decimal dWert = Math.Round((decimal)o, s.iScale);
                        for (int k = 0; k < s.iScale; k++)
                        {
                            dWert *= 10;
                        }
                        int[] teile = decimal.GetBits(decimal.Truncate(dWert));
                        w.Write((byte)(dWert < 0 ? 0 : 1));
                        w.Write(teile[0]);
                        w.Write(teile[1]);
                        w.Write(teile[2]);
                        w.Write(0);
                    }
                    break;
                case 0x6F:
                    w.Write((byte)(bNull ? 0 : 8));
                    if (!bNull)
                    {
                        DateTime dWert = (DateTime)o;
                        w.Write((int)(dWert.Date - dBasis).TotalDays);
                        w.Write((uint)Math.Round(dWert.TimeOfDay.TotalMilliseconds * 3 / 10));
                    }
                    break;
                case 0xE7:
                    if (s.iLaenge == 0xFFFF)
                    {
                        SchreibePlp(w, bNull ? null : Encoding.Unicode.GetBytes((string)o));
                    }
                    else if (bNull)
                    {
                        w.Write((ushort)0xFFFF);
                    }
                    else
                    {
                        byte[] text = Encoding.Unicode.GetBytes((string)o);
                        w.Write((ushort)text.Length);
                        w.Write(text);
                    }
                    break;
                default:
                    SchreibePlp(w, bNull ? null : (byte[])o);
                    break;
            }
        }

        static void SchreibePlp(BinaryWriter w, byte[] daten)
        {
            if (daten == null)
            {
                w.Write(ulong.MaxValue);
                return;
            }
            w.Write((ulong)daten.Length);
            if (daten.Length > 0)
            {
                w.Write(daten.Length);
                w.Write(daten);
            }
            w.Write(0);
        }
    }
}
