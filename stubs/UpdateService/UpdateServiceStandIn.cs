// Stand-in for the UpdateService SOAP web service (namespace http://www.updateserver.example/InHouse/UpdateService)
// that 014's UpdateService proxy calls; the real service can't be had. An HttpListener on 127.0.0.1 answers
// the two operations the proxy sends (SOAP 1.1, document/literal wrapped):
//   getFileList(Name)         -> DataSet with table FileList (ID = zip on the FTP server, FileName, Version),
//                                from the list file read at start, then the two rows that announce the FTP
//                                server (""/remote path/server and password/user/"")
//   ErrMsg(sSubject, sMessage) -> keeps the report as a text file in the report folder, answers "" (no error)
// Anything else gets a SOAP fault.
// Start: mono UpdateServiceStandIn.exe <port> <list file> <report folder>
// List file (UTF-8, one entry a line, ';' between fields, '#' starts a comment):
//   ftp;<server[:port]>;<remote path>;<user>;<password>
//   <program>;<zip name on the FTP server>;<local file name>;<expected file version>
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace GardeLio.Stubs
{
	public class UpdateServiceStandIn
	{
		private const string sNs = "http://www.updateserver.example/InHouse/UpdateService";
		private const string sSoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
		private string sBerichtOrdner;
		private string[] aFtp = new string[] { "", "", "", "" };
		private DataTable dtDateien = new DataTable();
		private HttpListener myListener = new HttpListener();

		public UpdateServiceStandIn(string sListe, string sOrdner)
		{
			sBerichtOrdner = sOrdner;
			Directory.CreateDirectory(sBerichtOrdner);
			dtDateien.Columns.Add("Programm");
			dtDateien.Columns.Add("ID");
			dtDateien.Columns.Add("FileName");
			dtDateien.Columns.Add("Version");
			foreach (string sZeile in File.ReadAllLines(sListe, Encoding.UTF8))
			{
				if (sZeile.Trim() == "" || sZeile.TrimStart().StartsWith("#"))
					continue;
				string[] a = sZeile.Split(';');
				if (a[0].Trim().ToLower() == "ftp")
					aFtp = new string[] { a[1].Trim(), a[2].Trim(), a[3].Trim(), a[4].Trim() };
				else
					dtDateien.Rows.Add(a[0].Trim(), a[1].Trim(), a[2].Trim(), a[3].Trim());
			}
		}

		public static void Main(string[] args)
		{
			UpdateServiceStandIn myServer = new UpdateServiceStandIn(args[1], args[2]);
			myServer.Start(Convert.ToInt32(args[0]));
			Console.WriteLine("UpdateService-Stand-in: http://127.0.0.1:" + args[0] + "/UpdateService.asmx");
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
			w.WriteStartElement("soap", "Envelope", sSoapNs);
			w.WriteStartElement("soap", "Body", sSoapNs);
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(ctx.Request.InputStream);
				XmlNamespaceManager nsm = new XmlNamespaceManager(doc.NameTable);
				nsm.AddNamespace("soap", sSoapNs);
				nsm.AddNamespace("u", sNs);
				XmlElement op = (XmlElement)doc.SelectSingleNode("/soap:Envelope/soap:Body/u:*", nsm);
				if (op == null)
					throw new Exception("Keine Operation im SOAP-Body");
				if (op.LocalName == "getFileList")
				{
					DataSet ds = getFileList(Parameter(op, "Name", nsm));
					w.WriteStartElement("getFileListResponse", sNs);
					w.WriteStartElement("getFileListResult", sNs);
					ds.WriteXmlSchema(w);
					ds.WriteXml(w, XmlWriteMode.DiffGram);
				}
				else if (op.LocalName == "ErrMsg")
				{
					string sAntwort = ErrMsg(Parameter(op, "sSubject", nsm), Parameter(op, "sMessage", nsm));
					w.WriteStartElement("ErrMsgResponse", sNs);
					w.WriteElementString("ErrMsgResult", sNs, sAntwort);
				}
				else
				{
					throw new Exception("Unbekannte Operation " + op.LocalName);
				}
				ctx.Response.StatusCode = 200;
			}
			catch (Exception e)
			{
				w.Flush();
				ms.SetLength(0);
				w = XmlWriter.Create(ms, xs);
				w.WriteStartElement("soap", "Envelope", sSoapNs);
				w.WriteStartElement("soap", "Body", sSoapNs);
				w.WriteStartElement("soap", "Fault", sSoapNs);
				w.WriteElementString("faultcode", "soap:Client");
				w.WriteElementString("faultstring", e.Message);
				ctx.Response.StatusCode = 500;
			}
			w.WriteEndDocument();
			w.Flush();
			ctx.Response.ContentType = "text/xml; charset=utf-8";
			ctx.Response.ContentLength64 = ms.Length;
			ctx.Response.OutputStream.Write(ms.GetBuffer(), 0, (int)ms.Length);
			ctx.Response.Close();
		}

		private static string Parameter(XmlElement op, string sName, XmlNamespaceManager nsm)
		{
			XmlNode n = op.SelectSingleNode("u:" + sName, nsm);
			if (n == null)
				throw new Exception("Parameter " + sName + " fehlt");
			return n.InnerText;
		}

		private DataSet getFileList(string sProgramm)
		{
			DataSet ds = new DataSet();
			DataTable dt = ds.Tables.Add("FileList");
			dt.Columns.Add("ID");
			dt.Columns.Add("FileName");
			dt.Columns.Add("Version");
			foreach (DataRow r in dtDateien.Rows)
			{
				if (string.Equals(r["Programm"].ToString(), sProgramm, StringComparison.OrdinalIgnoreCase))
					dt.Rows.Add(r["ID"], r["FileName"], r["Version"]);
			}
			dt.Rows.Add("", aFtp[1], aFtp[0]);
			dt.Rows.Add(aFtp[3], aFtp[2], "");
			dt.AcceptChanges();
			return ds;
		}

		private string ErrMsg(string sSubject, string sMessage)
		{
			string sDatei = Path.Combine(sBerichtOrdner, DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + "-" + Guid.NewGuid().ToString("N").Substring(0, 6) + ".txt");
			File.WriteAllText(sDatei, sSubject + "\r\n\r\n" + sMessage);
			return "";
		}
	}
}
