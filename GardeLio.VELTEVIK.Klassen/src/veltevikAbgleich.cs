/*
 * Keeps one user's session for exchanging penalty records between two SQL Server databases, plus a
 * shared waiting list of string ids that decides whose turn it is. Login checks the user and loads
 * their rights rows, and that loaded rights table then limits both the import query and which
 * records export may insert or update. Every database method first calls setConnection, so the
 * sport-type argument picks the pair of connection strings each time. Import is a two-step cursor:
 * loadImportDataTable fills dtAbgleich, then ImportStrafen hands out one row per call. Results and
 * errors go into the two status strings, which callers read through getStatus and getStatus2,
 * rather than being thrown.
 */
using System;
using System.Data;
using System.Collections;

namespace GardeLio.VELTEVIK.Klassen
{
	/// <summary>
	/// Summary description for veltevikAbgleich.
	/// </summary>
	public class veltevikAbgleich : MarshalByRefObject
	{
		/// <summary>
		/// Filled by loadImportDataTable; iCurrentRow is the index of the next row ImportStrafen
		/// returns and is reset to 0 on each load.
		/// </summary>
		private DataTable dtAbgleich = null;
		private int iCurrentRow = 0;

		private int iUserNr = 0;
		private string sUserName = "";
		private string sLangName = "";
		private string sPasswort = "";
		private string sImportUser = "";

		/// <summary>
		/// Rights rows of the logged-in user; login succeeds only when at least one row is found,
		/// so while bIsAngemeldet is true this table is non-null and non-empty.
		/// </summary>
		private DataTable dtRechte = null;
		private bool bIsAngemeldet = false;

		/// <summary>
		/// sStatus carries login and import messages, sStatus2 carries rights-check and write
		/// results; several methods overwrite or append to them as a side channel.
		/// </summary>
		private string sStatus = "";
		private string sStatus2 = "";

		/// <summary>
		/// server1 is used for the tStrafen table, server2 for the user and rights tables; both
		/// keep their previous values when setConnection gets an unknown sport type.
		/// </summary>
		private string server1 = "";
		private string server2 = "";

		/// <summary>
		/// The first entry is the id whose turn it is; the timestamp is the last time the first
		/// entry was confirmed or replaced.
		/// </summary>
		private ArrayList lWarteschlange = new ArrayList();
		private DateTime	dTWarteschlangenTimeout = DateTime.Now;

		
		/// <summary>
		/// Constructor.
		/// </summary>
		public veltevikAbgleich()
		{
		}

		public void RegisterWarteSchlange(string pId)
		{
			// Duplicates are allowed, and the id is appended at the end whether or not it is
			// already queued.
			lWarteschlange.Add(pId);
		}

		/// <summary>
		/// Returns true only when pId is first in the list; a call by any other id may evict a
		/// first entry whose timestamp is two or more minutes old.
		/// </summary>
		public bool AnDerReihe(string pId)
		{
			bool ret = false;

			if(lWarteschlange.Count == 0)
				return ret;

			// The result is fixed before any eviction, so the caller that triggers one still gets
			// false on this call and sees its turn only on a later call.
			if(lWarteschlange[0].ToString() == pId)
			{
				ret = true;
			}
				
			// Example: stamp 10:00, id A first, B calls at 10:02; A is removed, the stamp becomes
			// 10:02, and B returns false now and true next time if it is then first.
			if(dTWarteschlangenTimeout.AddMinutes(2) <= DateTime.Now && lWarteschlange[0].ToString() != pId)
			{
				dTWarteschlangenTimeout = DateTime.Now;
				lWarteschlange.RemoveAt(0);
			}			
			
			return ret;
		}

		public int getAnzahlWarteSchlange()
		{
			return lWarteschlange.Count;
		}


		public void UnRegisterWarteSchlange(string pId)
		{
			// Only the first entry can leave; a pId further back stays queued. The timestamp is
			// not reset here, so the next first entry keeps the current stamp.
			if(lWarteschlange.Count > 0 && lWarteschlange[0].ToString() == pId)
			{
				lWarteschlange.RemoveAt(0);
			}
		}

		public void setKeepAlive(string pId)
		{
			// Calls from ids that are not first are ignored, so only the current holder can extend
			// its two-minute window.
			if(lWarteschlange.Count > 0 && lWarteschlange[0].ToString() == pId)
			{
				dTWarteschlangenTimeout = DateTime.Now;
			}
		}
		
		/// <summary>
		/// Anmelden
		/// </summary>
		/// <param name="pUserName">user name</param>
		/// <param name="pPasswort">pass word</param>
		/// <returns>bool</returns>
		public bool Login(string pUserName, string pPasswort)
		{
			// Overloads without a sport type default to "handball".
			return Login(pUserName, pPasswort, "handball");
		}

		/// <summary>
		/// Anmelden
		/// </summary>
		/// <param name="pUserName">user name</param>
		/// <param name="pPasswort">pass word</param>
		/// <returns>bool</returns>
		public bool Login(string pUserName, string pPasswort, string sSportArt)
		{
			// Logging out first means any failed attempt below leaves the session logged out, with
			// no rights table.
			Logout();

			sUserName = pUserName;
			sPasswort = pPasswort;
 
			// A null name or password is not caught here; it goes on to Authenticate, which sends
			// an empty string instead.
			if(sUserName == "" || sPasswort == "")
			{
				sStatus = "Sie müssen einen Benutzernamen und ein Passwort eingeben!";
				return false;
			}

			return Authenticate(sSportArt);
		}

		/// <summary>
		/// Abmelden
		/// </summary>
		public void Logout()
		{
			sUserName = "";
			sPasswort = "";
			sImportUser = "";
			bIsAngemeldet = false;
			dtRechte = null;
			
			sStatus = "Benutzer abgemeldet!";
		}

		private void setConnection(string sSportArt)
		{
			if(sSportArt.ToLower() == "handball")
			{
				server1 = veltevikSQLServer.Verbindung("Data Source=sqlserver-a.example\\SQLINST;user id=WEB;password=<PASSWORD>;initial catalog=Bescheidwesen");
				server2 = veltevikSQLServer.Verbindung("Data Source=sqlserver.example\\SQLINST;user id=WEB;password=<PASSWORD>;initial catalog=Handball");
			}
			else if(sSportArt.ToLower() == "handballat")
			{
				server1 = veltevikSQLServer.Verbindung("Data Source=sqlserver-a.example\\SQLINST;user id=WEB;password=<PASSWORD>;initial catalog=BescheidwesenAT");
				server2 = veltevikSQLServer.Verbindung("Data Source=sqlserver.example\\SQLINST;user id=WEB;password=<PASSWORD>;initial catalog=HandballAT");				
			}
		}
		
		private bool Authenticate()
		{
			return Authenticate("handball");
		}

		/// <summary>
		/// Looks up the name and password in server2; only the first matching row is used, because
		/// every branch inside the loop returns.
		/// </summary>
		private bool Authenticate(string sSportArt)
		{
			setConnection(sSportArt);

			System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(server2);
			System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("SELECT * FROM Servernutzer WHERE Name = @Name AND Passwort = @Passwort", conn);
			cmd.Parameters.AddWithValue("@Name", sUserName == null ? "" : sUserName);
			cmd.Parameters.AddWithValue("@Passwort", sPasswort == null ? "" : sPasswort);

			conn.Open();
			System.Data.SqlClient.SqlDataReader dataReader = cmd.ExecuteReader();
			while(dataReader.Read()) 
			{
				// A "gesperrt" value of -1 rejects the login before any rights are loaded.
				if(dataReader["gesperrt"].ToString() == "-1")
				{
					conn.Close();
					sStatus = "Dieser Benutzer ist gesperrt!";
					return false;
				}
				
				// The first column becomes the user number, which getRechte filters on and the
				// insert and update write as creator or updater.
				iUserNr = Convert.ToInt32( dataReader[0]);
				sLangName = dataReader["LangName"].ToString();

				// Opens a second connection while this reader is still open; it fills dtRechte and
				// overwrites sStatus, which the branches below then set again.
				getRechte(sSportArt);

				if(dtRechte.Rows.Count>0)
				{
					bIsAngemeldet = true;
					// Semicolon-separated list of extra user numbers whose records the import may
					// also return; see getSqlImportUser.
					sImportUser = dataReader["BwAbgleichNutzer"].ToString();
					sStatus = "Anmeldung war erfolgreich";
					conn.Close();
					return true;
				}

				conn.Close();
				sStatus = "Kein Recht vorhanden!";
				return false;
			}
			conn.Close();
			sStatus = "Benutzername oder Passwort falsch!";
			return false;	
		}
		
		
		
		private void getRechte(string sSportArt)
		{	
			setConnection(sSportArt);

			System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(server2);
			dtRechte = new DataTable("Rechte");

			// Loads rights rows for the current user number with Art 0 or 9; getSqlImportRechte
			// turns Art 0 into a Liga filter and all other values into a VereinsNummer filter.
			System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter("SELECT * FROM ServerNutzerRechte WHERE Nr = " + iUserNr.ToString() + " AND (Art=0 OR Art=9)", conn);
			sStatus = da.SelectCommand.CommandText;
			da.Fill(dtRechte);			
		}


		/// <param name="row">Object[] die zu exportierende Strafe</param>
		public void ExportStrafen(object[] row)
		{
			ExportStrafen("handball", row);
		}

		/// <summary>
		/// An empty column 20 means a new record to insert; otherwise column 0 is a stored number
		/// and the stored row is updated. Nothing happens when the rights check fails or the stored
		/// row is missing.
		/// </summary>
		public void ExportStrafen(string sSportArt, object[] row)
		{	
			string pruefFeld = "";

			if(bIsAngemeldet)
			{
				// The value checked against the rights is column 2 if it is exactly 39 characters
				// long, otherwise column 7. Column 0 must convert to an int.
				if(row[2].ToString().Length == 39)
					pruefFeld = row[2].ToString();
				else
					pruefFeld = row[7].ToString();
								
				if(row[20].ToString().Trim() == "")
				{
					if(hatRechtAuf(pruefFeld, Convert.ToInt32(row[0])))				
					{						
						sStatus2 += "pruef";
						doInsert(sSportArt, row);
					}
				}
				else
				{
					// The update is allowed by the rights on the stored row, not on the incoming
					// one, so changed fields in the row cannot change the check.
					object[] gespeichert = ladeStrafe(sSportArt, row[0]);
					if(gespeichert != null)
					{
						string gespeichertPruefFeld;
						if(gespeichert[2].ToString().Length == 39)
							gespeichertPruefFeld = gespeichert[2].ToString();
						else
							gespeichertPruefFeld = gespeichert[7].ToString();

						if(hatRechtAuf(gespeichertPruefFeld, Convert.ToInt32(gespeichert[0])))
							doUpdate(sSportArt, row);
					}
				}
			}
			else
			{
				sStatus = "Sie können nichts Exportieren wenn Sie nicht angemeldet sind";
			}
		}

		/// <summary>
		/// Returns the column values of the tStrafen row whose Nr matches, or null if there is
		/// none; the number is trimmed before it is bound.
		/// </summary>
		private object[] ladeStrafe(string sSportArt, object nr)
		{
			setConnection(sSportArt);

			System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(server1);
			DataTable dtStrafe = new DataTable("Strafe");

			System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter("SELECT * FROM tStrafen WHERE Nr = @StrafenNr", conn);
			da.SelectCommand.Parameters.AddWithValue("@StrafenNr", nr == null ? "" : nr.ToString().Trim());
			da.Fill(dtStrafe);

			if(dtStrafe.Rows.Count == 0)
				return null;

			return dtStrafe.Rows[0].ItemArray;
		}
		public bool loadImportDataTable(string pDatum)
		{        
			return loadImportDataTable(pDatum, "handball");
		}

		public bool loadImportDataTable(string pDatum, string sSportArt)
		{        
			
			// The table and cursor are reset even if the user is not logged in, so earlier import
			// rows are dropped either way.
			dtAbgleich = new DataTable("ImportStrafen");
			iCurrentRow = 0;
			if(bIsAngemeldet)
			{
				sStatus = "";

				setConnection(sSportArt);

				System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(server1);								

				// Keeps rows changed after pDatum, created by this user or one of the import
				// users, and matching at least one right; the newest come first.
				System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter("SELECT * FROM tStrafen WHERE Aktualisierungsdatum > @Datum" 
					+ " AND (Erstelltvon = " + iUserNr.ToString() + getSqlImportUser() + ") AND (" + getSqlImportRechte() 
					+ ") ORDER BY Aktualisierungsdatum DESC", conn);
				da.SelectCommand.Parameters.AddWithValue("@Datum", pDatum == null ? "" : pDatum);

				
				sStatus = da.SelectCommand.CommandText;
				
				// A failed fill still returns true; the empty table and sStatus, which holds the
				// command text and error, show the failure.
				try
				{
					da.Fill(dtAbgleich);								
				}
				catch(Exception ex)
				{
					sStatus = da.SelectCommand.CommandText + ex.Message + "\n\n" + ex.Source;
				}
				
				
				
				return true;
			}
			else
			{
				sStatus = "nicht angemeldet!";
				return false;
			}		
		}

		/// <summary>
		/// Läd die Rechte des Users
		/// </summary>
		private string getSqlImportRechte()
		{
			string sRechte = "";
			
			// Example: rows (Art 0, Recht "A?") and (Art 9, Recht "B") give "Liga Like 'A%' OR
			// (VereinsNummer Like 'B%' AND (Liga = '' OR Liga IS NULL))". "?" is removed and
			// single quotes are doubled.
			for(int i = 0; i < dtRechte.Rows.Count; i++)
			{
				if(i > 0)
					sRechte += " OR ";

				if(dtRechte.Rows[i]["Art"].ToString() == "0")
				{
					sRechte += "Liga Like '" + dtRechte.Rows[i]["Recht"].ToString().Replace("?", "").Replace("'", "''") + "%'";
				}
				else
				{
					sRechte += "(VereinsNummer Like '" + dtRechte.Rows[i]["Recht"].ToString().Replace("?", "").Replace("'", "''") + "%' AND (Liga = '' OR Liga IS NULL))";
				}
			}
			
			return sRechte;
		}

		/// <summary>
		/// Läd die zusätzlichen Import-Benutzer des Users
		/// </summary>
		private string getSqlImportUser()
		{
			string sUser = "";
			int iImportUser = 0;

			// Example: "12; x;5" gives " OR Erstelltvon = 12 OR Erstelltvon = 5"; blank and
			// non-numeric parts are skipped, and an empty list gives "".
			string[] sUsers = sImportUser.Split(';');

			for(int i = 0;i < sUsers.Length;i++)
			{
				if(sUsers[i].ToString().Trim() != "" && int.TryParse(sUsers[i].Trim(), out iImportUser))
					sUser += " OR Erstelltvon = " + iImportUser.ToString();
			}
			
			return sUser;
		}

		/// <summary>
		/// Cursor over dtAbgleich: each call returns the next row and moves on, and returns null
		/// once all rows are read. loadImportDataTable must run first, since dtAbgleich starts
		/// null.
		/// </summary>
		public object[] ImportStrafen()
		{
			if(iCurrentRow<dtAbgleich.Rows.Count)
			{
				object[] row = dtAbgleich.Rows[iCurrentRow].ItemArray;
				iCurrentRow++;

				return row;
			}
			else
				return null;
		}
		
		public int getRowsCount()
		{
			return dtAbgleich.Rows.Count;
		}

		public int getCurrentRow()
		{
			return iCurrentRow;
		}

		/// <summary>
		/// Maps "" to a database NULL; any other string is bound as it is.
		/// </summary>
		private static object nullWennLeer(string pWert)
		{
			if(pWert == "")
				return DBNull.Value;

			return pWert;
		}

		/// <summary>
		/// Inserts the row with a new number and the current user as creator and updater; columns
		/// 20 and 25 and above are not read. A failed insert puts the command text into sStatus2
		/// instead of throwing.
		/// </summary>
		private void doInsert(string sSportArt, object[] row)
		{
			setConnection(sSportArt);

			sStatus2 = "";
			System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(server1);																	
			conn.Open();

				string sNr = row[2].ToString();				
				string sSpielNr = row[3].ToString();				
				string sRestSpielZeit = row[4].ToString().Trim();			
				string sHeimMa = row[5].ToString();
				
				
				string sGastMa = row[6].ToString();
				string sSpielerKuerzel = row[7].ToString();
				string sSpielerNachname = row[8].ToString();
				string sSpielerVorname = row[9].ToString();
				string sSpielerNr = row[10].ToString();
				string sVereinsKuerzel = row[11].ToString();
				string sUeberprueft = row[12].ToString();
				string sGemeldetVon = row[13].ToString();
				string sGemeldetAm = row[14].ToString();
				string sGrund = row[15].ToString();
				string sStoerung = row[16].ToString();
				// Commas become dots, for example "12,5" becomes "12.5".
				string sSpielzeitsekundenjetzt = row[17].ToString().Replace(",",".");	
				string sSpielzeitsekundenalt = row[18].ToString().Replace(",",".");			
				string sBemerkung = row[19].ToString();						

				string sBenachrichtigt = row[21].ToString().Trim();			
				string sBerechnet = row[22].ToString().Trim();			
				string sErledigt = row[23].ToString().Trim();			
				string sArchiv = row[24].ToString().Trim();			

				string sErstelltvon = iUserNr.ToString();
				string sErstelltvonname = sLangName;

				string sAktualisiertvon = iUserNr.ToString();
				string sAktualisiertvonname = sLangName;					

				// The VALUES list is positional, so its order must match the column order of
				// tStrafen; the number, the creator ids and the closing 0 are written straight
				// into the text.
				System.Data.SqlClient.SqlCommand cmd = 
					new System.Data.SqlClient.SqlCommand("INSERT INTO tStrafen VALUES (" +
					getNextStrafenNr(ref conn).ToString() + ", " + "{fn NOW()}, " +

					"@Nr, " + 
					"@SpielNr, " +
					"@RestSpielZeit, " +
					"@HeimMa, " +
					"@GastMa, " +
					"@SpielerKuerzel, " +
					"@SpielerNachname, " +
					"@SpielerVorname, " +
					"@SpielerNr, " +
					"@VereinsKuerzel, " +
					"@Ueberprueft, " +
					"@GemeldetVon, " +
					"@GemeldetAm, " +
					"@Grund, " +
					"@Stoerung, " +
					"@Spielzeitsekundenjetzt, " +
					"@Spielzeitsekundenalt, " +
					"@Bemerkung, " +
					"{fn NOW()}, " +
					"@Benachrichtigt, " +
					"@Berechnet, " +
					"@Erledigt, " +
					"@Archiv, " +
					sErstelltvon + ", " +
					"@Erstelltvonname, " +

					"{fn NOW()}, " +
					sAktualisiertvon + ", " +
					"@Aktualisiertvonname, 0)"
					, conn);
				cmd.Parameters.AddWithValue("@Nr", sNr);
				cmd.Parameters.AddWithValue("@SpielNr", sSpielNr);
				cmd.Parameters.AddWithValue("@RestSpielZeit", nullWennLeer(sRestSpielZeit));
				cmd.Parameters.AddWithValue("@HeimMa", sHeimMa);
				cmd.Parameters.AddWithValue("@GastMa", sGastMa);
				cmd.Parameters.AddWithValue("@SpielerKuerzel", sSpielerKuerzel);
				cmd.Parameters.AddWithValue("@SpielerNachname", sSpielerNachname);
				cmd.Parameters.AddWithValue("@SpielerVorname", sSpielerVorname);
				cmd.Parameters.AddWithValue("@SpielerNr", sSpielerNr);
				cmd.Parameters.AddWithValue("@VereinsKuerzel", sVereinsKuerzel);
				cmd.Parameters.AddWithValue("@Ueberprueft", sUeberprueft);
				cmd.Parameters.AddWithValue("@GemeldetVon", sGemeldetVon);
				cmd.Parameters.AddWithValue("@GemeldetAm", sGemeldetAm);
				cmd.Parameters.AddWithValue("@Grund", sGrund);
				cmd.Parameters.AddWithValue("@Stoerung", sStoerung);
				cmd.Parameters.AddWithValue("@Spielzeitsekundenjetzt", sSpielzeitsekundenjetzt);
				cmd.Parameters.AddWithValue("@Spielzeitsekundenalt", sSpielzeitsekundenalt);
				cmd.Parameters.AddWithValue("@Bemerkung", sBemerkung);
				cmd.Parameters.AddWithValue("@Benachrichtigt", nullWennLeer(sBenachrichtigt));
				cmd.Parameters.AddWithValue("@Berechnet", nullWennLeer(sBerechnet));
				cmd.Parameters.AddWithValue("@Erledigt", nullWennLeer(sErledigt));
				cmd.Parameters.AddWithValue("@Archiv", nullWennLeer(sArchiv));
				cmd.Parameters.AddWithValue("@Erstelltvonname", sErstelltvonname);
				cmd.Parameters.AddWithValue("@Aktualisiertvonname", sAktualisiertvonname);
				try
				{
					cmd.ExecuteNonQuery();
				}
				catch
				{
					sStatus2 = cmd.CommandText;
				}

			conn.Close();			
		}

		/// <summary>
		/// Gives the highest stored Nr plus one, for example 41 gives 42. An empty table gives
		/// NULL, the conversion fails, and the catch returns 1. The connection is opened only if it
		/// is closed.
		/// </summary>
		private int getNextStrafenNr(ref System.Data.SqlClient.SqlConnection con)
		{
			int ret = 1;

			if(con.State != ConnectionState.Open)
				con.Open();
			
			System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("SELECT MAX(Nr) FROM tStrafen", con);
				
			try
			{
				ret = Convert.ToInt32(cmd.ExecuteScalar()) + 1;
					
			}
			catch
			{
				ret = 1;
			}

			return ret;
		}

		/// <summary>
		/// Changes only notes, validity, the four status columns and the updater fields of the row
		/// whose Nr is column 0 trimmed; the validity value comes from column 30.
		/// </summary>
		private void doUpdate(string sSportArt, object[] row)
		{
			setConnection(sSportArt);

			sStatus2 = "";
			System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(server1);
				
			conn.Open();

			string sBemerkung = row[19].ToString();				
			string sUngueltig = row[30].ToString();			

			string sBenachrichtigt = row[21].ToString().Trim();			
			string sBerechnet = row[22].ToString().Trim();			
			string sErledigt = row[23].ToString().Trim();			
			string sArchiv = row[24].ToString().Trim();			

			string sAktualisiertvon = iUserNr.ToString();
			string sAktualisiertvonname = sLangName;

			System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("UPDATE tStrafen SET " +
				"Bemerkung = @Bemerkung, " +
				"Ungueltig = @Ungueltig, " +
				"Benachrichtigt = @Benachrichtigt, " +
				"Berechnet = @Berechnet, " +
				"Erledigt = @Erledigt, " +
				"Archiv = @Archiv, " +
				"Aktualisiertvon = " + sAktualisiertvon + ", " +
				"Aktualisiertvonname = @Aktualisiertvonname, " +
				"Aktualisierungsdatum = {fn NOW()} WHERE Nr = @StrafenNr"
				, conn);
			cmd.Parameters.AddWithValue("@Bemerkung", sBemerkung);
			cmd.Parameters.AddWithValue("@Ungueltig", sUngueltig);
			cmd.Parameters.AddWithValue("@Benachrichtigt", nullWennLeer(sBenachrichtigt));
			cmd.Parameters.AddWithValue("@Berechnet", nullWennLeer(sBerechnet));
			cmd.Parameters.AddWithValue("@Erledigt", nullWennLeer(sErledigt));
			cmd.Parameters.AddWithValue("@Archiv", nullWennLeer(sArchiv));
			cmd.Parameters.AddWithValue("@Aktualisiertvonname", sAktualisiertvonname);
			cmd.Parameters.AddWithValue("@StrafenNr", row[0].ToString().Trim());
			try
			{
				cmd.ExecuteNonQuery();
			}
			catch
			{
				sStatus2 = cmd.CommandText;
			}
			conn.Close();
		}

		/// <summary>
		/// Grants access when a right with RechtAls "0" or "2", after removing "?" and trimming, is
		/// a prefix of sPruefWert. Example: "AB?" becomes "AB", which matches "ABC123".
		/// </summary>
		private bool hatRechtAuf(string sPruefWert, int Nr)
		{			
			sStatus2 = "";
			for(int i = 0; i < dtRechte.Rows.Count; i++)
			{			
				if(dtRechte.Rows[i]["RechtAls"].ToString() == "0" || dtRechte.Rows[i]["RechtAls"].ToString() == "2")
				{
					string Recht = "";
					
					try
					{
						Recht = dtRechte.Rows[i]["Recht"].ToString().Replace("?","").Trim();
					}
					catch(Exception ex)
					{
						sStatus2 = ex.Message;
					}

					// A right longer than the value makes Substring throw, and that right is
					// skipped. A right that is empty after trimming matches any value.
					try
					{
						if(Recht == sPruefWert.Substring(0,Recht.Length))									
						{
							sStatus2 += "passt";
							return true;
						}
					}
					catch
					{
					}
				}
			}

			// Reached only if no right matched; the message ends with the checked value.
			sStatus2 = "Sie haben kein Recht die Strafe (" + Nr.ToString() + ") abzugleichen!" + sPruefWert;
			return false;
		}	

		public string getStatus()
		{
			return sStatus;
		}

		public string getStatus2()
		{
			return sStatus2;
		}	
		
		public string getUserNr(string pUserName, string pPasswort)
		{        
			return getUserNr(pUserName, pPasswort, "handball");
		}

		/// <summary>
		/// Gives the first column of the first matching user as a string, or "0" when there is no
		/// match or the user is blocked; session state other than the connection strings is
		/// unchanged.
		/// </summary>
		public string getUserNr(string pUserName, string pPasswort, string sSportArt)
		{        
			setConnection(sSportArt);
			
			System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(server2);
			System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("SELECT * FROM Servernutzer WHERE Name = @Name AND Passwort = @Passwort", conn);
			cmd.Parameters.AddWithValue("@Name", pUserName == null ? "" : pUserName);
			cmd.Parameters.AddWithValue("@Passwort", pPasswort == null ? "" : pPasswort);

			string ret = "0";

			conn.Open();
			System.Data.SqlClient.SqlDataReader dataReader = cmd.ExecuteReader();
			if(dataReader.Read()) 
			{
				if(dataReader["gesperrt"].ToString() == "-1")
					ret = "0";
				else
					ret = dataReader[0].ToString();
			}
			dataReader.Close();
			conn.Close();

			return ret;
		}

		public string getUserNr()
		{
			return iUserNr.ToString();
		}
        
        public void setStatus2(string pValue)
		{
			sStatus2 = pValue;
		}	

		public string test(string ausgabe)
		{
			return ausgabe;
		}
		
		/// <summary>
		/// A null lease means the remoting runtime never ends this object's lifetime, so the
		/// session and the waiting list stay alive for as long as the host process runs.
		/// </summary>
		public override object InitializeLifetimeService() {
			return null;
		}
		
	}
}
