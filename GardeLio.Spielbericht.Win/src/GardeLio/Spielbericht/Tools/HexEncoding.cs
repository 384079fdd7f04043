using System;
using System.Text;

namespace GardeLio.Spielbericht.Tools
{
    /// <summary>
    /// Wandelt die Unterschriften (Bilddaten) für die .sim-Datei in Hex-Text und zurück.
    /// </summary>
    public class HexEncoding
    {
        /// <summary>
        /// Zwei Hex-Ziffern je Byte; null gibt "".
        /// </summary>
        public static string ToString(byte[] bytes)
        {
            if (bytes == null)
            {
                return "";
            }
            StringBuilder sb = new StringBuilder(bytes.Length * 2);
            for (int i = 0; i < bytes.Length; i++)
            {
                sb.Append(bytes[i].ToString("X2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Liest je zwei Hex-Ziffern als ein Byte. Zeichen, die keine Hex-Ziffern sind, werden
        /// übersprungen und in discarded gezählt; eine übrige einzelne Ziffer ebenso.
        /// </summary>
        public static byte[] GetBytes(string hexString, out int discarded)
        {
            discarded = 0;
            StringBuilder sHex = new StringBuilder(hexString.Length);
            for (int i = 0; i < hexString.Length; i++)
            {
                if (Uri.IsHexDigit(hexString[i]))
                {
                    sHex.Append(hexString[i]);
                }
                else
                {
                    discarded++;
                }
            }
            if (sHex.Length % 2 != 0)
            {
                discarded++;
                sHex.Length = sHex.Length - 1;
            }
            byte[] bytes = new byte[sHex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(sHex.ToString(i * 2, 2), 16);
            }
            return bytes;
        }
    }
}
