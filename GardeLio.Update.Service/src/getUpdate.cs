/*
 * Downloads and installs program updates listed by the update service. getUpdate.init must run
 * first: it fetches the file list, takes FTP credentials and server data from two trailing rows,
 * and exposes the remaining file rows through DVinfo. Update then drops rows whose local file
 * already has the listed version and downloads each remaining archive over FTP. It extracts each
 * archive in place and removes the rows that installed cleanly. After each status change it raises
 * myDoRefresh, so a view bound to DVinfo can redraw. ErrMsg separately forwards an error report to
 * the same service.
 */
using System;
using System.IO;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using GardeLio.Tools.Ftp;
using System.Net;
using System.Runtime.CompilerServices;

using ICSharpCode.SharpZipLib.Zip;



namespace GardeLio.Update.Service
{
	public sealed class ErrMsg {
		public ErrMsg(){
		}

		/// <summary>
		/// Programm and Serial are appended to the subject with spaces: subject "Crash", program
		/// "App" and serial "42" give "Crash App 42". Returns the service's reply, or the exception
		/// text prefixed with FEHLER.
		/// </summary>
		public string sendMsg(string Subject, string Message, string Programm, string Serial, string Service, string Username, string Password) {
			string sError = "";
			try {
				UpdateService myService = new UpdateService(Service);
				myService.Credentials = new NetworkCredential(Username,Password);
				sError = myService.ErrMsg(Subject+" "+Programm+" "+Serial, Message);
				myService.Dispose();
			}
			catch(Exception e) {
				sError = "FEHLER: "+e.ToString();
			}
			return(sError);
		}

	}

	public delegate void doRefresh(object sender, EventArgs e);

	public sealed class getUpdate {
		private DataSet DSlist;
		/// <summary>
		/// DT is the first table of DSlist. Its column renamed ERFOLG first holds the expected
		/// version, then the per-file status text.
		/// </summary>
		private DataTable DT;
		public DataView DVinfo;
		/// <summary>
		/// FTP login and location, filled by init from the list's last two rows and used by Update.
		/// </summary>
		private string sUser="";
		private string sPass="";
		private string sServer="";
		private string sRemotePath="";
		private doRefresh _clientEvent;
		private EventArgs myEventArgs = new EventArgs();

		/// <summary>
		/// Add and remove lock the instance, so concurrent subscribers don't lose each other's
		/// handlers while the combined delegate is rebuilt.
		/// </summary>
		public event doRefresh myDoRefresh {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				this._clientEvent = (doRefresh) Delegate.Combine(this._clientEvent, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				this._clientEvent = (doRefresh) Delegate.Remove(this._clientEvent, value);
			}
		}

		public getUpdate(string Serial){
		}

		private void OnDoRefresh(EventArgs e)
		{
			if (null != _clientEvent)
				_clientEvent(this, e);
		}

		private void callmyDoRefresh()
		{
			OnDoRefresh(myEventArgs);
		}

		/// <summary>
		/// Returns an empty string on success or an error text. The fields are filled only when the
		/// first table is named FileList and has at least two rows.
		/// </summary>
		public string init(string Programm, string Service, string Username, string Password) {
			string sError = "";
			int iCount = 0;
			try {
				UpdateService myService = new UpdateService(Service);
				myService.Credentials = new NetworkCredential(Username,Password);
				DSlist = myService.getFileList(Programm);
				if (DSlist.Tables.Count > 0) {
					DT = DSlist.Tables[0];
					if (DT.TableName == "FileList") {
						iCount = DT.Rows.Count;
						// Example with 5 rows: index 4 holds the password (column 0) and user
						// (column 1), and index 3 holds the remote path (column 1) and server
						// (column 2). That leaves indexes 0 to 2 as files; with exactly 2 rows, no
						// files remain.
						if (iCount > 1) {
							iCount--;
							sUser = DT.Rows[iCount][1].ToString();
							sPass = DT.Rows[iCount][0].ToString();
							DT.Rows[iCount].Delete();
							iCount--;
							sServer = DT.Rows[iCount][2].ToString();
							sRemotePath = DT.Rows[iCount][1].ToString();
							DT.Rows[iCount].Delete();
							DT.Columns[2].ColumnName = "ERFOLG";
							// Commits the two deletions, so DVinfo shows only file rows.
							DT.AcceptChanges();
							DT.DefaultView.AllowNew = false;
							DVinfo = DT.DefaultView;

						}
						else {
							sError = "FEHLER: TODO zuwenig Zeilen";
						}
					}
					else
					{
						sError = "FEHLER:. "+DT.TableName;
					}
				}
				else {
					sError = "FEHLER: TODO keine Tabelle";
				}
			}
			catch(Exception e) {
				sError = "FEHLER:: "+e.ToString();
			}


			return(sError);
		}


		/// <summary>
		/// Without a successful init, DSlist is null, and the outer catch reports this in a message
		/// box. myPath is joined to file names by plain concatenation, so it needs a trailing
		/// separator. Returns an empty string when some files stay uninstalled without an
		/// exception.
		/// </summary>
		public string Update(string myPath){

			FileVersionInfo MYFileVersionInfo;

			string sError = "";
			string sFile = "";
			
			int iRows=0;
			int iRowsRound=0;

			try {
				if (DSlist.Tables.Count > 0) {
					if (DT.TableName == "FileList") {
						string [] aFiles = Directory.GetFiles(myPath, @"*.upd");
						foreach (string MyName in aFiles) {
							try{
								File.Delete(MyName);
							}
							catch {
							}
						}
						iRows = DT.Rows.Count;
						if (iRows > 0) {
							while(iRows > 0) {
								string sVersion = "";

								iRows--;
								sFile = myPath + DT.Rows[iRows]["FileName"].ToString();
								if (File.Exists(sFile)) {
									MYFileVersionInfo = FileVersionInfo.GetVersionInfo(sFile);
									try {
										sVersion = MYFileVersionInfo.FileVersion.ToString();
									}
									catch {
										sVersion = "";
									}
									// A matching version means the file is current and its row is
									// dropped; otherwise the column is cleared for status text. A
									// file without version info compares as an empty string.
									if (sVersion == DT.Rows[iRows]["ERFOLG"].ToString() ) {
										DT.Rows[iRows].Delete();
									}
									else {
										DT.Rows[iRows]["ERFOLG"] = "";
									}
								}
								else {
									DT.Rows[iRows]["ERFOLG"] = "";
								}
							}
							DT.AcceptChanges();
						}
						callmyDoRefresh();


						iRowsRound = DT.Rows.Count;
						if (iRowsRound > 0) {
							iRows = 0;
							FtpClient myFTP = new FtpClient();
							try {
								myFTP.setThreadNr(0);
								myFTP.VerboseDebugging = false;
								myFTP.Server = sServer;
								myFTP.RemotePath =sRemotePath;
								myFTP.Username = sUser;
								myFTP.Password = sPass;
								// Login status is shown on the first row until that row's own
								// download status overwrites it.
								DT.Rows[iRows]["ERFOLG"] = "FTP login ... ";
								callmyDoRefresh();
								myFTP.Login();
								while(iRows < iRowsRound) {
									DT.Rows[iRows]["ERFOLG"] = "lade ...";
									callmyDoRefresh();

									// The ID column, not FileName, names the archive both on the
									// server and locally.
									sFile = DT.Rows[iRows]["ID"].ToString();
									try {
										// IDs that resolve outside myPath, such as ones with ..
										// segments, become a row error and the loop moves on.
										if (!isInsideFolder(myPath, myPath + sFile))
											throw new IOException("ungültiger Dateiname: " + sFile);
										myFTP.Download(sFile, myPath + sFile);
										DT.Rows[iRows]["ERFOLG"] = "geladen";
										callmyDoRefresh();
										// Only an archive that extracted with no skipped entry or
										// error is marked installed and deleted; otherwise the row
										// keeps geladen and the archive stays.
										if (unZip(myPath +sFile) == "") {
											DT.Rows[iRows]["ERFOLG"] = "installiert";
											try {
												File.Delete(myPath+sFile);
											}
											catch{
											}
										}
									}
									catch(Exception e) {
										DT.Rows[iRows]["ERFOLG"] = "FEHLER: "+e.ToString();
									}
									callmyDoRefresh();
									iRows++;

								}
								// Steps back to the last row, so the logout message can appear
								// there and the row's previous status can be restored afterwards.
								iRows--;
								try {
									sFile = DT.Rows[iRows]["ERFOLG"].ToString();
									DT.Rows[iRows]["ERFOLG"] = "FTP logout ... ";
									callmyDoRefresh();
									myFTP.Close();
									DT.Rows[iRows]["ERFOLG"] = sFile;
									callmyDoRefresh();
								}
								catch(Exception e) {
									sError = "FEHLER: "+e.ToString();
								}
							}
							catch(Exception e) {
								sError = "FEHLER: "+e.ToString();
							}
							// Failed rows stay in DVinfo; success is reported only when every row
							// installed.
							iRows = DT.Rows.Count;
							if (iRows > 0) {
								while(iRows > 0) {
									iRows--;
									if (DT.Rows[iRows]["ERFOLG"].ToString() == "installiert") {
										DT.Rows[iRows].Delete();
									}
								}
							}
							DT.AcceptChanges();
							iRows = DT.Rows.Count;
							if (iRows == 0) {
								sError = "das Update war erfolgreich.";
							}
						}
						else {
							sError = "kein Update notwendig.";
						}
					}
					else {
						sError = "FEHLER: "+DT.TableName;
					}
				}
				else {
					sError = "FEHLER: TODO keine Tabelle";
				}
			}
			catch(Exception e){
				sError = "FEHLER: "+e.ToString();
				MessageBox.Show("7. "+ sError);
			}
			return(sError);
		}


		/// <summary>
		/// Extracts into the archive's own directory. Returns an empty string on success, otherwise
		/// newline-separated names of skipped entries and exception texts. Each file entry is
		/// copied in 2048-byte chunks until Read returns 0.
		/// </summary>
		private string unZip(string zipFileName) {
			string aRetCode="";
			string sPath = "";
			string aDirName = "";

			string aFileName = "";
			string aFilePath = "";

			int size = 0;
			byte[] data = new byte[2048];

			try {
				sPath = Path.GetDirectoryName(zipFileName);
				aFileName = Path.GetFileName(zipFileName);
				ZipInputStream s = new ZipInputStream(File.OpenRead(zipFileName));

				try {
					ZipEntry theEntry;
					while ((theEntry = s.GetNextEntry()) != null) {
						aDirName = Path.GetDirectoryName(theEntry.Name);
						aFileName = Path.GetFileName(theEntry.Name);
						// Entries that would land outside the archive's folder are skipped and
						// reported, which also makes the caller treat the archive as not
						// installed.
						if (!isInsideFolder(sPath, sPath + "/" + aDirName + "/")) {
							aRetCode += "\r\n" + theEntry.Name;
							continue;
						}
						if (aDirName != ""){
							Directory.CreateDirectory(sPath+"/"+aDirName);
						}
						if (aFileName != "") {
							if (aDirName != "")
								aFileName = "/" + aFileName;
							aFilePath = sPath + "/" + aDirName + aFileName;
							if (!isInsideFolder(sPath, aFilePath)) {
								aRetCode += "\r\n" + theEntry.Name;
								continue;
							}
							FileStream streamWriter = File.Create(aFilePath);

							size = 2048;
							try{
								while (true) {
									size = s.Read(data, 0, data.Length);
									if (size > 0) {
										streamWriter.Write(data, 0, size);
									} else {
										break;
									}
								}
							}
							catch(Exception e){
								aRetCode += "\r\n" +e.ToString();
							}
							finally{
								streamWriter.Close();
							}
						}
					}
				}
				catch(Exception e){
					aRetCode += "\r\n" +e.ToString();
				}
				finally{
					s.Close();
				}
			}
			catch(Exception e){
				aRetCode += "\r\n" +e.ToString();
			}
			return(aRetCode);
		}

		/// <summary>
		/// Both paths are normalised with GetFullPath, and the base is forced to end in a
		/// separator, so C:\app2 does not match base C:\app. The comparison ignores case.
		/// </summary>
		private static bool isInsideFolder(string sBase, string sTarget) {
			string sFullBase = Path.GetFullPath(sBase + "/");
			if (!sFullBase.EndsWith(Path.DirectorySeparatorChar+""))
				sFullBase += Path.DirectorySeparatorChar;
			string sFullTarget = Path.GetFullPath(sTarget);
			return sFullTarget.StartsWith(sFullBase, StringComparison.OrdinalIgnoreCase);
		}
	}
}
