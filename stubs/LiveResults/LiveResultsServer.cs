// Stand-in for the live-results server (simpad.aspx, simeintragen.aspx) that Spiel.sendCmd posts
// to: an HttpListener on 127.0.0.1. Each post carries KEY and one field (SIM, NME, ERG, HTM, Htm,
// HEIM, GAST, STATUS or VELTEVIK); the value is kept as <folder>/<KEY>/<field>.txt and the answer
// starts with "VELTEVIK-Status:". A post without KEY or field is answered with "Fehler".
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;

namespace LiveResults
{
    public class LiveResultsServer
    {
        private HttpListener myListener = new HttpListener();
        private string sOrdner;

        public LiveResultsServer(int iPort, string sOrdner)
        {
            this.sOrdner = sOrdner;
            myListener.Prefixes.Add("http://127.0.0.1:" + iPort + "/");
        }

        public void Start()
        {
            myListener.Start();
            myListener.BeginGetContext(Empfange, null);
        }

        public void Stop()
        {
            myListener.Close();
        }

        private void Empfange(IAsyncResult ar)
        {
            HttpListenerContext ctx;
            try
            {
                ctx = myListener.EndGetContext(ar);
                myListener.BeginGetContext(Empfange, null);
            }
            catch (Exception)
            {
                return;
            }
            string sAntwort;
            try
            {
                sAntwort = Verarbeite(ctx.Request);
            }
            catch (Exception ex)
            {
                sAntwort = "VELTEVIK-Status: Fehler " + ex.Message;
            }
            Console.WriteLine(ctx.Request.Url.AbsolutePath + " -> " + sAntwort);
            byte[] b = Encoding.UTF8.GetBytes("<html><body>" + WebUtility.HtmlEncode(sAntwort) + "</body></html>");
            ctx.Response.ContentType = "text/html; charset=utf-8";
            ctx.Response.OutputStream.Write(b, 0, b.Length);
            ctx.Response.Close();
        }

        private string Verarbeite(HttpListenerRequest req)
        {
            string sSeite = Path.GetFileName(req.Url.AbsolutePath).ToLower();
            if (req.HttpMethod != "POST" || (sSeite != "simpad.aspx" && sSeite != "simeintragen.aspx"))
                return "VELTEVIK-Status: Fehler unbekannte Anfrage " + req.HttpMethod + " " + sSeite;
            string sBody;
            using (StreamReader sr = new StreamReader(req.InputStream, Encoding.UTF8))
                sBody = sr.ReadToEnd();
            // Formularfelder (application/x-www-form-urlencoded, UTF-8); System.Web bleibt draußen,
            // weil es unter Mono die Konfiguration des ganzen Prozesses umstellt.
            NameValueCollection felder = new NameValueCollection();
            foreach (string sPaar in sBody.Split('&'))
            {
                int i = sPaar.IndexOf('=');
                if (i > 0)
                    felder.Add(Uri.UnescapeDataString(sPaar.Substring(0, i).Replace('+', ' ')), Uri.UnescapeDataString(sPaar.Substring(i + 1).Replace('+', ' ')));
            }
            string sKey = felder["KEY"];
            if (sKey == null || sKey.Trim() == "")
                return "VELTEVIK-Status: Fehler KEY fehlt";
            string sFeld = null;
            foreach (string s in felder.AllKeys)
            {
                if (s != null && s != "KEY")
                    sFeld = s;
            }
            if (sFeld == null)
                return "VELTEVIK-Status: Fehler kein Feld zu " + sKey;
            if (sSeite == "simeintragen.aspx" && sFeld != "VELTEVIK")
                return "VELTEVIK-Status: Fehler simeintragen.aspx erwartet VELTEVIK";
            foreach (char c in Path.GetInvalidFileNameChars())
                sKey = sKey.Replace(c, '_');
            string sPfad = Path.Combine(sOrdner, sKey);
            Directory.CreateDirectory(sPfad);
            File.WriteAllText(Path.Combine(sPfad, sFeld + ".txt"), felder[sFeld], new UTF8Encoding(false));
            return "VELTEVIK-Status: " + sFeld + " gespeichert (" + felder[sFeld].Length + " Zeichen)";
        }
    }
}
