/*
 * Downloads files over FTP with FtpWebRequest. Each call builds a fresh binary, passive-mode
 * request from Server, RemotePath and the credential fields, so those fields must be set before
 * Login or Download.
 */
using System;
using System.IO;
using System.Net;

namespace GardeLio.Tools.Ftp
{
	/// <summary>
	/// FTP-Client über FtpWebRequest: anmelden, Dateien aus RemotePath laden, abmelden
	/// </summary>
	public class FtpClient
	{
		private int iThreadNr = 0;
		public bool VerboseDebugging = false;
		public string Server = "";
		public string RemotePath = "";
		public string Username = "";
		public string Password = "";

		public void setThreadNr(int nr)
		{
			iThreadNr = nr;
		}

		private FtpWebRequest getRequest(string sDatei, string sMethode)
		{
			string sPfad = RemotePath.Trim('/');
			string sUri = "ftp://" + Server + "/" + (sPfad == "" ? "" : sPfad + "/") + sDatei;
			FtpWebRequest req = (FtpWebRequest)WebRequest.Create(sUri);
			req.Method = sMethode;
			req.Credentials = new NetworkCredential(Username, Password);
			req.UseBinary = true;
			req.UsePassive = true;
			if (VerboseDebugging)
			{
				Console.WriteLine("FTP[" + iThreadNr + "] " + sMethode + " " + sUri);
			}
			return req;
		}

		/// <summary>
		/// prüft Anmeldung und RemotePath; wirft bei Fehler
		/// </summary>
		public void Login()
		{
			// With an empty file name the request lists RemotePath itself. The listing is
			// discarded; only whether GetResponse throws matters.
			FtpWebRequest req = getRequest("", WebRequestMethods.Ftp.ListDirectory);
			using (WebResponse res = req.GetResponse())
			{
			}
		}

		public void Download(string sRemoteDatei, string sLokaleDatei)
		{
			FtpWebRequest req = getRequest(sRemoteDatei, WebRequestMethods.Ftp.DownloadFile);
			using (WebResponse res = req.GetResponse())
			using (Stream s = res.GetResponseStream())
			using (FileStream fs = File.Create(sLokaleDatei))
			{
				s.CopyTo(fs);
			}
		}

		public void Close()
		{
		}
	}
}
