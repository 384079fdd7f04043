// Stand-in for the SOAP web services veltevikData and veltevikSpielbericht (namespace
// GardeLio.VELTEVIK.WebserviceClient), which can't be had. An HttpListener on 127.0.0.1 answers the
// operations the proxies of 004 (lanviVan.veltevikData) and 016 (rmSpielbericht.veltevikSpielbericht)
// call, SOAP 1.1 document/literal wrapped, each result a DataTable as schema plus diffgram:
//   getLiga(sLiga, sSportart)        -> Liga, Name of the key's children (the next level below the key)
//   getLigaByName(sName, sSportart)  -> Liga, Name of the leagues whose name holds sName (HANDBALL keys 001…,
//                                       HANDBALLAT keys 002…)
//   getPassATbyPassNrAT(sPassNrAT)   -> PassNrAT, NachName, VorName, TrikotNr, Geburtsdatum of that pass
// An unknown key or pass number gets an empty table, a malformed request a SOAP fault.
// Start: mono SoapServiceStandIn.exe <port> <data file>
// Data file (UTF-8, one entry a line, ';' between fields, '#' starts a comment):
//   Liga;<39-digit key, 13 groups of 3>;<name>
//   Pass;<pass number>;<last name>;<first name>;<shirt number>;<birth date dd.MM.yyyy>
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace GardeLio.Stubs
{
	public class SoapServiceStandIn
	{
		private const string sSoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
		private DataTable dtLiga = new DataTable("Liga");
		private DataTable dtPass = new DataTable("Pass");
		private HttpListener myListener = new HttpListener();

		public SoapServiceStandIn(string sDatei)
		{
			dtLiga.Columns.Add("Liga");
			dtLiga.Columns.Add("Name");
			dtPass.Columns.Add("PassNrAT");
			dtPass.Columns.Add("NachName");
			dtPass.Columns.Add("VorName");
			dtPass.Columns.Add("TrikotNr");
			dtPass.Columns.Add("Geburtsdatum", typeof(DateTime));
			foreach (string sZeile in File.ReadAllLines(sDatei, Encoding.UTF8))
			{
				if (sZeile.Trim() == "" || sZeile.TrimStart().StartsWith("#"))
					continue;
				string[] a = sZeile.Split(';');
				if (a[0].Trim() == "Liga")
					dtLiga.Rows.Add(a[1].Trim(), a[2].Trim());
				else if (a[0].Trim() == "Pass")
					dtPass.Rows.Add(a[1].Trim(), a[2].Trim(), a[3].Trim(), a[4].Trim(), DateTime.ParseExact(a[5].Trim(), "dd.MM.yyyy", CultureInfo.InvariantCulture));
			}
			dtLiga.AcceptChanges();
			dtPass.AcceptChanges();
		}

		public static void Main(string[] args)
		{
			SoapServiceStandIn myServer = new SoapServiceStandIn(args[1]);
			myServer.Start(Convert.ToInt32(args[0]));
			Console.WriteLine("SOAP-Stand-in: http://127.0.0.1:" + args[0] + "/veltevikData.asmx");
			Thread.Sleep(Timeout.Infinite);
		}

		public void Start(int iPort)
		{
			myListener.Prefixes.Add("http://127.0.0.1:" + iPort + "/");
			myListener.Start();
			Thread t = new Thread(Lauschen);
			t.IsBackground = true;
			t.Start();
		}

		public void Stop()
		{
			myListener.Close();
		}

		private void Lauschen()
		{
			while (myListener.IsListening)
			{
				HttpListenerContext ctx;
				try
				{
					ctx = myListener.GetContext();
				}
				catch (Exception)
				{
					return;
				}
				Beantworten(ctx);
			}
		}

		private void Beantworten(HttpListenerContext ctx)
		{
			MemoryStream ms = new MemoryStream();
			XmlWriterSettings xs = new XmlWriterSettings();
			xs.Encoding = new UTF8Encoding(false);
			XmlWriter w = XmlWriter.Create(ms, xs);
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(ctx.Request.InputStream);
				XmlNamespaceManager nsm = new XmlNamespaceManager(doc.NameTable);
				nsm.AddNamespace("soap", sSoapNs);
				XmlElement op = (XmlElement)doc.SelectSingleNode("/soap:Envelope/soap:Body/*", nsm);
				if (op == null)
					throw new Exception("Keine Operation im SOAP-Body");
				XmlNodeList aPar = op.SelectNodes("*");
				DataTable dt;
				if (op.LocalName == "getLiga" && aPar.Count == 2)
					dt = getLiga(aPar[0].InnerText);
				else if (op.LocalName == "getLigaByName" && aPar.Count >= 2)
					dt = getLigaByName(aPar[0].InnerText, aPar[1].InnerText);
				else if (op.LocalName == "getPassATbyPassNrAT" && aPar.Count == 1)
					dt = getPassATbyPassNrAT(aPar[0].InnerText);
				else
					throw new Exception("Unbekannte Operation oder falsche Parameter: " + op.LocalName);
				w.WriteStartElement("soap", "Envelope", sSoapNs);
				w.WriteStartElement("soap", "Body", sSoapNs);
				w.WriteStartElement(op.LocalName + "Response", op.NamespaceURI);
				w.WriteStartElement(op.LocalName + "Result", op.NamespaceURI);
				dt.WriteXmlSchema(w);
				dt.WriteXml(w, XmlWriteMode.DiffGram);
				ctx.Response.StatusCode = 200;
			}
			catch (Exception e)
			{
				w.WriteStartElement("soap", "Envelope", sSoapNs);
				w.WriteStartElement("soap", "Body", sSoapNs);
				w.WriteStartElement("soap", "Fault", sSoapNs);
				w.WriteElementString("faultcode", "soap:Client");
				w.WriteElementString("faultstring", e.Message);
				w.WriteElementString("detail", "");
				ctx.Response.StatusCode = 500;
			}
			w.WriteEndDocument();
			w.Flush();
			ctx.Response.ContentType = "text/xml; charset=utf-8";
			ctx.Response.ContentLength64 = ms.Length;
			ctx.Response.OutputStream.Write(ms.GetBuffer(), 0, (int)ms.Length);
			ctx.Response.Close();
		}

		// Ebene eines Schlüssels: Anzahl der Dreiergruppen bis zur letzten, die nicht 000 ist
		private static int Ebene(string sLiga)
		{
			int i = 13;
			while (i > 0 && sLiga.Substring((i - 1) * 3, 3) == "000")
				i--;
			return i;
		}

		private DataTable getLiga(string sLiga)
		{
			DataTable dt = dtLiga.Clone();
			if (sLiga.Length == 39)
			{
				int iEbene = Ebene(sLiga);
				foreach (DataRow r in dtLiga.Rows)
				{
					string s = r["Liga"].ToString();
					if (s.Length == 39 && Ebene(s) == iEbene + 1 && s.StartsWith(sLiga.Substring(0, iEbene * 3)))
						dt.ImportRow(r);
				}
			}
			return dt;
		}

		private DataTable getLigaByName(string sName, string sSportart)
		{
			DataTable dt = dtLiga.Clone();
			string sPraefix = sSportart.Trim().ToUpper() == "HANDBALL" ? "001" : sSportart.Trim().ToUpper() == "HANDBALLAT" ? "002" : "-";
			foreach (DataRow r in dtLiga.Rows)
			{
				if (r["Liga"].ToString().StartsWith(sPraefix) && r["Name"].ToString().IndexOf(sName, StringComparison.OrdinalIgnoreCase) >= 0)
					dt.ImportRow(r);
			}
			return dt;
		}

		private DataTable getPassATbyPassNrAT(string sPassNrAT)
		{
			DataTable dt = dtPass.Clone();
			foreach (DataRow r in dtPass.Rows)
			{
				if (r["PassNrAT"].ToString().TrimStart('0') == sPassNrAT.Trim().TrimStart('0'))
					dt.ImportRow(r);
			}
			return dt;
		}
	}
}
