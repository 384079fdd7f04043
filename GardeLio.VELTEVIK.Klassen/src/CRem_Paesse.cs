/*
 * Reads and writes pass records in a SQL Server database chosen per sport by getConnection, whose
 * catalog name is "Paesse_" plus sSportArt. Each public method opens its own SqlConnection and
 * picks its table through getTabellenName, getTabellenNameHistory or getTabellenNameBackup, which
 * branch on the leading digits of the Vereinsnr for "handball" and otherwise use tPaesse,
 * tPaesse_history and tPaesse_backup. Searches merge the results of several tables into one
 * DataTable with kombiniereDT, then keep a row only when veltevikRechte accepts its Vereinsnr or
 * the Verband from getFreigabeVerband. Updates that change Nr or Vereinsnr write a history row
 * through addHistory before the update, then rename entries through updateHistory. Most failures
 * are caught and handed back as a message string or a table name, and the shared sStatus field
 * keeps only the latest value written by getFreigabeVerband or addHistory.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;

using System.Drawing;
using System.Drawing.Imaging;

namespace GardeLio.VELTEVIK.Klassen
{
	// 21.05.2012 Auslagerung 
	/// <summary>
	/// Summary description for CRem_Paesse.
	/// </summary>
	public class CRem_Paesse:MarshalByRefObject  
	{
		/// <summary>
		/// Shared, per-instance status text. getFreigabeVerband overwrites it with the Verband plus
		/// the pass id on every call, and addHistory overwrites it with an exception message when
		/// its insert fails. Nothing resets it, so it holds only the most recent of these writes,
		/// whichever method made it.
		/// </summary>
		public string	sStatus				= "";	

		/// <summary>
		/// Holds no per-instance setup; every method builds its own connection and commands from
		/// the sSportArt argument.
		/// </summary>
		public CRem_Paesse()
		{
		}

		#region neue PassFunktionen

		/// <summary>
		/// Convenience overload that forwards with pMitBild set to false, so the returned table
		/// never contains the Bild column.
		/// </summary>
		public DataTable getPaesse(string pUserNummer, string pSuchSpalte1, string pSuchBegriff1, string pSuchSpalte2, string pSuchBegriff2, string sSportArt)
		{
			return getPaesse(pUserNummer, pSuchSpalte1, pSuchBegriff1, pSuchSpalte2, pSuchBegriff2, false, sSportArt);
		}

		/// <summary>
		/// Column search over the pass tables. Both column names go through maskiereSpalte and both
		/// terms through maskiereSql before being concatenated into LIKE or equality conditions.
		/// The filtered rows come back in a table named "Pässe". If anything throws, the partly
		/// built (usually empty) result is returned with the exception message as its TableName, so
		/// callers tell success from failure by that name.
		/// </summary>
		public DataTable getPaesse(string pUserNummer, string pSuchSpalte1, string pSuchBegriff1, string pSuchSpalte2, string pSuchBegriff2, bool pMitBild, string sSportArt)
		{
			DataTable dtRueckgabe	= new DataTable("Rueckgabe");			
			try
			{
				string		UserNummer			= pUserNummer;
				// maskiereSpalte wraps the column in brackets and doubles any closing bracket,
				// e.g. "NachName" becomes "[NachName]" and "a]b" becomes "[a]]b]".
				string		SuchSpalte1			= maskiereSpalte(pSuchSpalte1);
				// maskiereSql doubles single quotes so the term stays inside the quoted literal,
				// e.g. "O'Brien" becomes "O''Brien"; a null term stays null.
				string		SuchBegriff1		= maskiereSql(pSuchBegriff1);
				string		SuchSpalte2			= maskiereSpalte(pSuchSpalte2);
				string		SuchBegriff2		= maskiereSql(pSuchBegriff2);
				string		SQL					= "";	
				DataTable	dtPaesse			= new DataTable("Pässe");	
				DataTable	dtPaesseAddierendeT	= new DataTable("ZuAddendeEintraege");	
				DataTable	dtRechte			= new DataTable("Rechte");	
				CRem_Rechte	ClsRechte			= new CRem_Rechte();
				string		sConnection			= getConnection(sSportArt);
				veltevikSQL		clsSQL				= new veltevikSQL(sConnection);				
				
				// The rights table for UserNummer is loaded before any query and wrapped in
				// veltevikRechte, which the filter loop at the end consults once or twice per row.
				dtRechte							= ClsRechte.getRechte(UserNummer, sSportArt);
				veltevikRechte	ClsRechte2				= new veltevikRechte(dtRechte);

				// ToLower makes the match case-insensitive, but only the exact word "handball"
				// takes the four-table branch; every other value, including "HandballAT", queries
				// tPaesse.
				if(sSportArt.ToLower() == "handball")
				{
					#region Abfrage für Handball
					string	WhereTeile			= "";
					// The second condition is added only when the raw column name is not empty and
					// the escaped term has characters. A null term makes Length throw, which ends
					// in the catch block and returns the message as TableName.
					if(pSuchSpalte2 != "" && SuchBegriff2.Length > 0)
					{
						// LIKE with percent signs on both sides matches any value that contains
						// the term anywhere, e.g. "eie" matches "Meier".
						WhereTeile				= " AND " + SuchSpalte2 + " LIKE '%" + SuchBegriff2 + "%'";
					}
						
					// The same WhereTeile is appended to all four handball tables, so every one of
					// them must have both search columns; a missing column in any table throws and
					// the whole search returns an error table.
					SQL							= 
						"SELECT * FROM paesse_dhb WHERE " 
						+ SuchSpalte1 + " LIKE '%" + SuchBegriff1 + "%'"
						+ WhereTeile;
					// The first result fixes the schema of the merged table: Clone copies only
					// columns, and kombiniereDT then copies the rows in.
					dtPaesseAddierendeT			= clsSQL.getAsDataTable(SQL);
					// Clone gives an empty table with the same columns, so the later tables' rows
					// are appended by position and must have the same column order as paesse_dhb.
					dtPaesse					= dtPaesseAddierendeT.Clone();
					dtPaesse					= kombiniereDT(dtPaesse, dtPaesseAddierendeT);
					// Clearing is possible because kombiniereDT copied the values through
					// ItemArray; the merged rows do not depend on this table.
					dtPaesseAddierendeT.Clear();
				
					SQL							= 
						"SELECT * FROM paesse_hhv_neu WHERE " 
						+ SuchSpalte1 + " LIKE '%" + SuchBegriff1 + "%'"
						+ WhereTeile;
					dtPaesseAddierendeT			= clsSQL.getAsDataTable(SQL);
					// Rows from paesse_hhv_neu are appended after the paesse_dhb rows; no
					// de-duplication is done, so a pass present in two tables appears twice.
					dtPaesse					= kombiniereDT(dtPaesse, dtPaesseAddierendeT);
					dtPaesseAddierendeT.Clear();			

					SQL							= 
						"SELECT * FROM paesse_pfhv_neu WHERE " 
						+ SuchSpalte1 + " LIKE '%" + SuchBegriff1 + "%'"
						+ WhereTeile;
					dtPaesseAddierendeT			= clsSQL.getAsDataTable(SQL);
					dtPaesse					= kombiniereDT(dtPaesse, dtPaesseAddierendeT);
					dtPaesseAddierendeT.Clear();			

					SQL							= 
						"SELECT * FROM paesse_default WHERE " 
						+ SuchSpalte1 + " LIKE '%" + SuchBegriff1 + "%'"
						+ WhereTeile;
					// paesse_default is merged last, so in the combined table its rows follow
					// those of the three other tables.
					dtPaesseAddierendeT			= clsSQL.getAsDataTable(SQL);
					dtPaesse					= kombiniereDT(dtPaesse, dtPaesseAddierendeT);
					dtPaesseAddierendeT.Clear();			
					#endregion
				}
				else
				{
					// Outside handball there is a single table, so no merge across tables is
					// needed, but the same Clone and kombiniereDT steps are kept.
					string	WhereTeile			= "";
					if(pSuchSpalte2 != "" && SuchBegriff2.Length > 0)
					{
						// For PassNrAT the second condition is an exact match, so "12" finds only
						// pass number 12 and not 112 or 123.
						if(pSuchSpalte2 == "PassNrAT")
						{
							WhereTeile			= " AND " + SuchSpalte2 + " = '" + SuchBegriff2 + "'";										
						}
						else
						{
							WhereTeile			= " AND " + SuchSpalte2 + " LIKE '%" + SuchBegriff2 + "%'";					
						}
					}

					// When the first column is PassNrAT the query uses equality and leaves out
					// WhereTeile and the ORDER BY, so any second criterion is not applied in this
					// case.
					if(pSuchSpalte1 == "PassNrAT")
					{
						SQL							= "SELECT * FROM tPaesse WHERE " + SuchSpalte1 + " = '" + SuchBegriff1 + "'";																
					}
					else
					{
						// Any other first column gives a substring search, combined with the
						// optional second condition and sorted by NachName on the server.
						SQL						= 
							"SELECT * FROM tPaesse WHERE " 
							+ SuchSpalte1 + " LIKE '%" + SuchBegriff1 + "%'"
							+ WhereTeile
							+ " ORDER BY NachName";
					}
					dtPaesseAddierendeT			= clsSQL.getAsDataTable(SQL);
					dtPaesse					= dtPaesseAddierendeT.Clone();
					dtPaesse					= kombiniereDT(dtPaesse, dtPaesseAddierendeT);
					dtPaesseAddierendeT.Clear();				
				};

				// Removing Bild throws when the table has no such column; that exception is caught
				// below and turned into the error TableName.
				if(pMitBild == false)
				{
					dtPaesse.Columns.Remove("Bild");
				}					

				// The result gets the schema after the optional Bild removal, so the copied
				// ItemArrays fit it column by column.
				dtRueckgabe						= dtPaesse.Clone();
				for(int i=0; i<dtPaesse.Rows.Count; i++)
				{
					// A row is kept when hatRechtPassbearbeitungVerein accepts its Vereinsnr or
					// the Verband returned by getFreigabeVerband for its ID. Because of the
					// short-circuit, getFreigabeVerband only runs when the first check fails, and
					// for "HANDBALLAT" it then runs one query per such row.
					if (ClsRechte2.hatRechtPassbearbeitungVerein(dtPaesse.Rows[i]["Vereinsnr"].ToString(), 2, false) || ClsRechte2.hatRechtPassbearbeitungVerein(getFreigabeVerband(dtPaesse.Rows[i]["ID"].ToString(), sSportArt), 2, false))
					{
						// ItemArray copies the values, so the returned table does not share rows
						// with dtPaesse.
						dtRueckgabe.Rows.Add(dtPaesse.Rows[i].ItemArray);
					}

				}
			}
			catch(Exception Ex)
			{
				// The exception message replaces the table name; the rows kept up to the failure
				// are still returned.
				dtRueckgabe.TableName					= Ex.Message;
				return dtRueckgabe;
			};
			dtRueckgabe.TableName							= "Pässe";
			// Setting DefaultView.Sort orders only the default view by Vereinsnr; the Rows
			// collection keeps its merge order.
			dtRueckgabe.DefaultView.Sort					= "Vereinsnr";
			return dtRueckgabe;
		}
		#region Funktionen
		/// <summary>
		/// Looks up the Verband for a pass id in tPaesseFreigabe, which setPassWechsel fills. Only
		/// when sSportArt equals "HANDBALLAT" (ignoring case) is the table read. Otherwise, or when
		/// no row exists, the result is "999". Every call also overwrites sStatus with the result
		/// followed by the id, e.g. "999" and id "42" give "99942".
		/// </summary>
		public string getFreigabeVerband(string id, string sSportArt)
		{
            string sFreigabeVerband = "999";
			if(sSportArt.ToUpper() == "HANDBALLAT")
			{
				string		sConnectionNeu						= getConnection(sSportArt);
				veltevikSQL		clsSQLNeu							= new veltevikSQL(sConnectionNeu);				
				// Abfrage auf Wechsel:
				DataTable	dtPassWechsel						= clsSQLNeu.getAsDataTable("SELECT * FROM tPaesseFreigabe WHERE PassID = '" + maskiereSql(id) + "'");
				// Only the first returned row is used if several exist for the same PassID.
				if (dtPassWechsel.Rows.Count > 0) 
				{
					// Keeps the first seven characters of Verband; a value shorter than seven
					// characters makes Substring throw, and that exception reaches the calling
					// getPaesse, whose catch turns it into the error table name.
					sFreigabeVerband = dtPassWechsel.Rows[0]["Verband"].ToString().Substring(0,7);
				}
			}
			sStatus = sFreigabeVerband + id;
			return sFreigabeVerband;
		}
		#endregion
		
		/// <summary>
		/// Overload for a caller-built clause that forwards with pMitBild false, so the Bild column
		/// is removed.
		/// </summary>
		public DataTable getPaesse(string sql, string sSportArt, string sUserNummer)
		{
			return getPaesse(sql, false, sSportArt, sUserNummer);
		}
		
		/// <summary>
		/// Runs "SELECT * FROM &lt;table&gt; " followed by the caller's text, so sql must be empty
		/// or start with a clause such as WHERE or ORDER BY that fits every table queried. The
		/// rights lookup runs before the try block, so a failure there throws to the caller. On
		/// success the table keeps the name "Rueckgabe" and gets no DefaultView sort. On failure
		/// its TableName is the message.
		/// </summary>
		public DataTable getPaesse(string sql, bool pMitBild, string sSportArt, string sUserNummer)
		{
			DataTable dtPaesse = new DataTable("Pässe");
			DataTable dtPaesseAddierendeT = new DataTable("ZuAddendeEintraege");
			DataTable dtRechte = new DataTable("Rechte");
			DataTable dtRueckgabe = new DataTable("Rueckgabe");
			CRem_Rechte ClsRechte = new CRem_Rechte();
			string sConnection = getConnection(sSportArt);
			veltevikSQL clsSQL = new veltevikSQL(sConnection);
			dtRechte = ClsRechte.getRechte(sUserNummer, sSportArt);
			veltevikRechte clsRechte2 = new veltevikRechte(dtRechte);
			
			#region Versuch
			try
			{
				if(sSportArt.ToLower() == "handball")
				{
					// Same four-table merge as the search overload; the schema of paesse_dhb
					// decides the columns of the combined table.
					dtPaesseAddierendeT = clsSQL.getAsDataTable("SELECT * FROM paesse_dhb " + sql);
					dtPaesse = dtPaesseAddierendeT.Clone();
					dtPaesse = kombiniereDT(dtPaesse, dtPaesseAddierendeT);
					dtPaesseAddierendeT.Clear();
				
					dtPaesseAddierendeT = clsSQL.getAsDataTable("SELECT * FROM paesse_hhv_neu " + sql);
					dtPaesse = kombiniereDT(dtPaesse, dtPaesseAddierendeT);
					dtPaesseAddierendeT.Clear();			

					dtPaesseAddierendeT = clsSQL.getAsDataTable("SELECT * FROM paesse_pfhv_neu " + sql);
					dtPaesse = kombiniereDT(dtPaesse, dtPaesseAddierendeT);
					dtPaesseAddierendeT.Clear();			

					// Reassigning sql here has no effect on the earlier three queries, which
					// already used the caller's clause.
					sql = "SELECT * FROM paesse_default " + sql;
					dtPaesseAddierendeT = clsSQL.getAsDataTable(sql);
					dtPaesse = kombiniereDT(dtPaesse, dtPaesseAddierendeT);
					dtPaesseAddierendeT.Clear();			
				}
				else
				{					
					// The non-handball path prefixes the caller's clause with the single tPaesse
					// table.
					sql = "SELECT * FROM tPaesse " + sql;
					dtPaesseAddierendeT = clsSQL.getAsDataTable(sql);
					dtPaesse = dtPaesseAddierendeT.Clone();
					dtPaesse = kombiniereDT(dtPaesse, dtPaesseAddierendeT);
					dtPaesseAddierendeT.Clear();				
				};						

				// Without a Bild column this Remove throws, which the catch below reports through
				// the TableName.
				if(pMitBild == false)
				{
					dtPaesse.Columns.Remove("Bild");
				}					

				dtRueckgabe				= dtPaesse.Clone();

				for(int i=0; i<dtPaesse.Rows.Count; i++)
				{
					// Same per-row filter as the search overload: the Vereinsnr is checked first,
					// and the Verband lookup from getFreigabeVerband runs only when that check
					// fails.
					if (clsRechte2.hatRechtPassbearbeitungVerein(dtPaesse.Rows[i]["Vereinsnr"].ToString(), 2, false) || clsRechte2.hatRechtPassbearbeitungVerein(getFreigabeVerband(dtPaesse.Rows[i]["ID"].ToString(), sSportArt), 2, false))
					{
						dtRueckgabe.Rows.Add(dtPaesse.Rows[i].ItemArray);
					}
				}
			}			
			catch(Exception Ex)
			{
				dtRueckgabe.TableName					= Ex.Message;
			};
			#endregion
			
			return dtRueckgabe;
		}
		/// <summary>
		/// Gives the pass with the given ID the next PassNrAT: the current maximum in tPaesse plus
		/// one, returned as a string. The query always reads tPaesse in the database of sSportArt,
		/// whatever table getTabellenName would pick. Example: a maximum of 57 yields 58.
		/// </summary>
		public string setPassnummerAT(string id, string sSportArt)
		{
			// Connection aufbauen:
			string				sConnection				= getConnection(sSportArt);
			SqlConnection		clsSQLConnection		= new SqlConnection(sConnection);
			SqlCommand			clsSQLCommand			= new SqlCommand("SELECT MAX(PassNrAT) FROM tPaesse", clsSQLConnection);
			
			clsSQLConnection.Open();
			int i = 0;
			try
			{
				// When no row has a PassNrAT, ExecuteScalar returns DBNull, whose ToString is
				// empty, so Convert.ToInt32 throws and the catch starts numbering at 1.
				i = Convert.ToInt32(clsSQLCommand.ExecuteScalar().ToString()) + 1;
			}
			catch
			{
				i = 1;
			}

			// i is an int, so concatenating it gives a plain number in the SQL text; only the ID
			// is passed as a parameter.
			clsSQLCommand.CommandText			= "UPDATE tPaesse SET PassNrAT = " + i.ToString() + " WHERE ID = @ID";
			setzeParameter(clsSQLCommand, "@ID", id);
			clsSQLCommand.ExecuteNonQuery();

			clsSQLConnection.Close();
			// The returned number is the one just written; a failing UPDATE throws and returns
			// nothing.
			return i.ToString();
		}
		/// <summary>
		/// Sets the PassGedruckt flag of one row in the table chosen from VereinsNr. Printing
		/// stores "-1" in PassGedruckt, and outside "HANDBALL" also "0" in Duplikat. Resetting
		/// stores "0" in PassGedruckt and leaves Duplikat untouched.
		/// </summary>
		public void setPassGedruckt(string id, string VereinsNr, bool gedruckt, string sSportArt)
		{
			string				sConnection				= getConnection(sSportArt);
			string				TN						= getTabellenName(VereinsNr, sSportArt);
			SqlConnection		clsSQLConnection		= new SqlConnection(sConnection);
			SqlCommand			clsSQLCommand			= new SqlCommand("", clsSQLConnection);
			clsSQLConnection.Open();
			string gedr = "0";
			string dupl = "-1";
			if(gedruckt == true)
			{
				gedr = "-1";
				dupl = "0";
			}
			// Duplikat is only written when a non-handball pass is marked as printed; handball
			// tables and the reset case touch PassGedruckt alone.
			if(sSportArt.ToUpper() == "HANDBALL"|| gedruckt == false)
			{
				clsSQLCommand.CommandText			= "UPDATE " + TN + " SET PassGedruckt = " + gedr + " WHERE ID = @ID";
			}
			else
			{
				clsSQLCommand.CommandText			= "UPDATE " + TN + " SET PassGedruckt = " + gedr + ", Duplikat = " + dupl + " WHERE ID = @ID";
			}
			setzeParameter(clsSQLCommand, "@ID", id);

			clsSQLCommand.ExecuteNonQuery();

			clsSQLConnection.Close();
		}
		/// <summary>
		/// Replaces the tPaesseFreigabe entry of a pass. The delete runs first, so after success
		/// exactly one row with this PassID and the given Verband exists, which getFreigabeVerband
		/// then reads. The int id is concatenated into both statements and only the Verband is a
		/// parameter.
		/// </summary>
		public void setPassWechsel(int id, string sVerband, string sSportArt)
		{
			string				sConnection				= getConnection(sSportArt);
			SqlConnection		clsSQLConnection		= new SqlConnection(sConnection);
			SqlCommand			clsSQLCommand			= new SqlCommand("", clsSQLConnection);
			
			clsSQLConnection.Open();
			clsSQLCommand.CommandText			= "Delete FROM tPaesseFreigabe WHERE PassID = " + id;
			clsSQLCommand.ExecuteNonQuery();
			clsSQLCommand.CommandText			= "INSERT INTO tPaesseFreigabe (PassID, Verband) VALUES (" + id + ", @Verband)";
			setzeParameter(clsSQLCommand, "@Verband", sVerband);
			clsSQLCommand.ExecuteNonQuery();
			clsSQLConnection.Close();
		}
		/// <summary>
		/// Builds the connection string whose initial catalog is "Paesse_" followed by sSportArt,
		/// so each sport value maps to its own database, and hands it to
		/// veltevikSQLServer.Verbindung, whose return value is what every method here connects
		/// with.
		/// </summary>
		private string getConnection(string sSportArt)
		{
			string			sConnection				= "";

			sConnection		= veltevikSQLServer.Verbindung("Data Source=sqlserver.example\\MSROBOTS;user id=sa;password=<password>;initial catalog=Paesse_" + sSportArt);
			return sConnection;
		}
		/// <summary>
		/// Returns the rows of one pass by Vereinsnr and Nr from the table getTabellenName chooses;
		/// no match gives an empty table. SqlDataAdapter.Fill opens and closes the connection
		/// itself when it is closed.
		/// </summary>
		public DataTable getPass(string VereinsNr, int Nr, string sSportArt)
		{
			string			TN							= "";
			DataTable		dtPass						= new DataTable("Pass");
			TN											= getTabellenName(VereinsNr, sSportArt);

			string			sConnection					= getConnection(sSportArt);

			SqlConnection	_clsSQLConnection			= new SqlConnection(sConnection);
			SqlDataAdapter	clsSQLDataAdapter			= new SqlDataAdapter("SELECT * FROM " + TN + " WHERE Vereinsnr=@Vereinsnr AND Nr=" + Nr.ToString(), _clsSQLConnection);
			setzeParameter(clsSQLDataAdapter.SelectCommand, "@Vereinsnr", VereinsNr);
			clsSQLDataAdapter.Fill(dtPass);

			return dtPass;
		}

		/// <summary>
		/// Finds the lowest Nr not yet used for a Vereinsnr by walking the existing numbers in
		/// ascending order and stopping at the first gap. Example: 1, 2, 4 give 3; 1, 2, 3 give 4;
		/// a first number of 2 gives 1. With no rows the result is 1.
		/// </summary>
		public int getLaufendeNr(string VereinsNr, string sSportArt)
		{
			string				TN						= "";
			int					nr						= -1;
			TN											= getTabellenName(VereinsNr, sSportArt);
				
			string				sConnection				= getConnection(sSportArt);
			// Connection aufbauen:
			SqlConnection		clsSQLConnection			= new SqlConnection(sConnection);
			// The ascending ORDER BY is required: the gap search compares each Nr with a running
			// counter and would stop at the wrong place on unsorted input.
			SqlCommand			clsSQLCommand				= new SqlCommand("SELECT Nr FROM " + TN + " WHERE Vereinsnr = @Vereinsnr ORDER BY Nr ASC", clsSQLConnection);
			setzeParameter(clsSQLCommand, "@Vereinsnr", VereinsNr);
			SqlDataReader		clsSQLDataReader;
			clsSQLConnection.Open();

			try
			{
				clsSQLDataReader						= clsSQLCommand.ExecuteReader();
				// count is the number expected next; after each matching Nr it moves up by one and
				// nr is set to it, so a full sequence ends with nr equal to the highest Nr plus
				// one.
				int count = 1;
				while (clsSQLDataReader.Read())
				{
					// A duplicate also ends the walk: for 1, 1, 2 the second 1 differs from the
					// expected 2, so nr becomes 2 even though 2 exists. A null Nr turns into an
					// empty string, Convert.ToInt32 throws, and the empty catch keeps the nr
					// reached so far.
					if(Convert.ToInt32(clsSQLDataReader["Nr"].ToString()) != count)
					{
						nr								= count;
						break;
					}
					count++;
					nr									= count;
				}
			}
			catch
			{}
			// nr is still -1 only if no row was read before the loop ended or an error occurred;
			// in both cases numbering starts at 1.
			if(nr == -1)
			{
				nr								= 1;
			};
			clsSQLConnection.Close();


			return nr;
		}
		/// <summary>
		/// Deletes one pass row, identified by Vereinsnr and Nr, after copying its identity into
		/// the history table through addHistory. VertragAb, ID, Vereinsnr, Nr, Vereinsname, VorName
		/// and NachName of the row go into that history entry. The return value is always an empty
		/// string; database errors throw.
		/// </summary>
		public string loeschePass(string VereinsNr, int Nr, bool bhistory, string sSportArt)
		{
			string				TN						= "";
			string				sReturn					= "";

			string				sConnection				= getConnection(sSportArt);

			SqlConnection		clsSQLConnection		= new SqlConnection(sConnection);
			SqlCommand			clsSQLCommand			= new SqlCommand("", clsSQLConnection);
			SqlCommand			clsSQLCommand2			= new SqlCommand("", clsSQLConnection);
			TN											= getTabellenName(VereinsNr, sSportArt);		

			string				sSelect					= "DELETE FROM " + TN + " WHERE Vereinsnr = @Vereinsnr AND Nr = " + Nr;
			string				sHistory				= "SELECT * FROM " + TN + " WHERE Vereinsnr = @Vereinsnr AND Nr = " + Nr;

			string				sVereinsNr				= ""; 
			string				sNr						= ""; 
			byte[]				sBild					= null;
			int					iPassID					= -1;
			string				sName					= ""; 
			string				sVorName				= ""; 
			string				sVereinsName			= ""; 
			string				sErstelltAm				= ""; 
			string				sAktualisiertAm			= ""; 
			string				sGeburtsdatum			= ""; 
			string				sStrasse				= ""; 
			string				sPlz					= ""; 
			string				sOrt					= ""; 
			string				sNation					= ""; 
			string				sGeschlecht				= ""; 
			string				sVertragAb				= ""; 
			string				sVertragBis				= ""; 
			string				sUntereMannschaften		= ""; 
			string				sJugendSpielrechtAb		= ""; 
			string				sJugendSpielrechtBis	= ""; 
			string				sZweitspielrechtBis		= ""; 
			string				sZweitspielrechtBei		= ""; 
			string				sGesperrt				= ""; 
			string				sNotiz					= ""; 
			string				sErstelltVonNr			= ""; 
			string				sErstelltVonName		= ""; 
			string				sAktualisiertVonNr		= ""; 
			string				sAktualisiertVonName	= "";

			// The single @Vereinsnr parameter serves both the history SELECT and the later DELETE,
			// because both run on the same command object.
			setzeParameter(clsSQLCommand, "@Vereinsnr", VereinsNr);
			clsSQLConnection.Open();
			clsSQLCommand.CommandText					= sHistory;
			SqlDataReader clsSQLDataReader				= clsSQLCommand.ExecuteReader();
			// Only the first matching row is read; if none exists, no history is written and the
			// DELETE below removes nothing.
			if(clsSQLDataReader.Read())
			{
				sVereinsNr								= clsSQLDataReader["Vereinsnr"].ToString().Trim();
				sNr										= clsSQLDataReader["Nr"].ToString();				
				try
				{
					// A DBNull Bild cannot be cast to byte[]; the empty catch leaves sBild as
					// null.
					sBild								= (byte[]) (clsSQLDataReader["Bild"]);
				}
				catch
				{ }
				// ID must be numeric here; a non-numeric value throws, and the DELETE below is
				// then not reached.
				iPassID									= Convert.ToInt32(clsSQLDataReader["ID"].ToString()); 
				sName									= clsSQLDataReader["NachName"].ToString().Trim(); 
				sVorName								= clsSQLDataReader["VorName"].ToString().Trim(); 
				sVereinsName							= clsSQLDataReader["Vereinsname"].ToString().Trim(); 
				sErstelltAm								= clsSQLDataReader["ErstelltAm"].ToString().Trim(); 
				sAktualisiertAm							= clsSQLDataReader["AktualisiertAm"].ToString().Trim(); 
				sGeburtsdatum							= clsSQLDataReader["Geburtsdatum"].ToString().Trim(); 
				sStrasse								= clsSQLDataReader["Strasse"].ToString().Trim(); 
				sPlz									= clsSQLDataReader["Plz"].ToString().Trim(); 
				sOrt									= clsSQLDataReader["Ort"].ToString().Trim(); 
				sNation									= clsSQLDataReader["Nation"].ToString().Trim(); 
				sGeschlecht								= clsSQLDataReader["Geschlecht"].ToString().Trim(); 
				sVertragAb								= clsSQLDataReader["VertragAb"].ToString().Trim(); 
				sVertragBis								= clsSQLDataReader["VertragBis"].ToString().Trim(); 
				sUntereMannschaften						= clsSQLDataReader["UntereMannschaftenAb"].ToString().Trim(); 
				sJugendSpielrechtAb 					= clsSQLDataReader["JugendSpielrechtAb"].ToString().Trim(); 
				sJugendSpielrechtBis					= clsSQLDataReader["JugendSpielrechtBis"].ToString().Trim(); 
				sZweitspielrechtBis						= clsSQLDataReader["ZweitspielrechtBis"].ToString().Trim(); 
				sZweitspielrechtBei						= clsSQLDataReader["ZweitspielrechtBei"].ToString().Trim(); 
				sGesperrt								= clsSQLDataReader["Gesperrt"].ToString().Trim(); 
				sNotiz									= clsSQLDataReader["Notiz"].ToString().Trim(); 
				sErstelltVonNr							= clsSQLDataReader["ErstelltVonNr"].ToString().Trim(); 
				sErstelltVonName						= clsSQLDataReader["ErstelltVonName"].ToString().Trim(); 
				sAktualisiertVonNr						= clsSQLDataReader["AktualisiertVonNr"].ToString().Trim(); 
				sAktualisiertVonName					= clsSQLDataReader["AktualisiertVonName"].ToString().Trim(); 

				// addHistory opens its own connection, so it can write while this reader is still
				// open on clsSQLConnection.
				addHistory(sVertragAb, iPassID, sVereinsNr, sNr, sVereinsName, sVorName, sName, sSportArt);  
			}
			// The reader must be closed before ExecuteNonQuery: a SqlConnection cannot run another
			// command while a DataReader is open on it, unless MARS is enabled.
			clsSQLDataReader.Close();

			// The DELETE reuses the same WHERE as the SELECT, so it removes the row just copied to
			// history, plus any other row with the same Vereinsnr and Nr.
			clsSQLCommand.CommandText					= sSelect;
			clsSQLCommand.ExecuteNonQuery();
			
			clsSQLConnection.Close();
			return sReturn;
		}

		/// <summary>
		/// Inserts a new pass row into the table chosen from VereinsNr. Most values go in as
		/// parameters; Nr, ErstelltAm and the current time are concatenated. The insert runs after
		/// the stored procedure usp_configure_maxReplSize on the same connection, and the new ID is
		/// then read back. Returns an empty string on success, or "message;table;sport" on failure.
		/// </summary>
		public string speicherPass(string VereinsNr, int Nr, byte[] image, string ErstelltAm, string NachName, string VorName, string Strasse, string Plz, string Ort, string VSNR, string Nation, string Land, string Geschlecht, string Geburtsdatum, string VertragAb, string VertragBis, string UntereMannschaftenAb, string JugendSpielrechtAb, string JugendSpielrechtBis, string ZweitSpielrechtBis, string ZweitspielrechtBei, string ZweitspielrechtBeiNr, string DoppelSpielrechtAb, string DoppelspielrechtBei, string DoppelspielrechtBeiNr, string Gesperrt, string Wechselsperre, string Duplikat, string HOE, string Notiz, string ErstelltVonNr, string ErstelltVonName, string AktualisiertVonNr, string AktualisiertVonName, string VereinsName, string TrikotNr, string IntPassNr, string Saison, string Titel, string EhemaligenName, string SpGemeinschaft, string SpGemeinschaftNr, string sSportArt)
		{
			string				sReturn				= "";
			string				sErstellt			= "null";
			// An empty ErstelltAm is stored as SQL null; otherwise the text is parsed and
			// formatted back in the current culture and inserted as a quoted literal. An
			// unparsable date throws here, before the try block, so the caller gets the exception.
			if(ErstelltAm != "")
			{
				sErstellt							= "'" + Convert.ToDateTime(ErstelltAm) + "'";
			}
			// AktualisiertAm is the local time formatted by the current culture, inserted as a
			// quoted literal that the server must be able to parse.
			string				MyTime				= DateTime.Now.ToString();
			byte[]				_image				= null;
			string				_NachName			= NachName;
			string				_VorName			= VorName;
			string				_Strasse			= Strasse;
			string				_Plz				= Plz;
			string				_Ort				= Ort;
			string				_VSNR				= VSNR;
			string				_Nation				= Nation;
			string				_Geschlecht			= Geschlecht;
			string				_Geburtsdatum		= Geburtsdatum;
			string				_VertragAb			= VertragAb;
			string				_VertragBis			= VertragBis;
			string				_UntereMannschaftenAb= UntereMannschaftenAb;
			string				_JugendSpielrechtAb	= JugendSpielrechtAb;
			string				_JugendSpielrechtBis= JugendSpielrechtBis;
			string				_ZweitspielrechtBis	= ZweitSpielrechtBis;
			string				_ZweitspielrechtBei	= ZweitspielrechtBei;
			string				_ZweitspielrechtBeiNr= ZweitspielrechtBeiNr;
			string				_DoppelspielrechtAb	= DoppelSpielrechtAb;
			string				_DoppelspielrechtBei= DoppelspielrechtBei;
			string				_DoppelspielrechtBeiNr= DoppelspielrechtBeiNr;
			string				_Gesperrt			= Gesperrt;
			string				_HOE				= HOE;
			string				_Notiz				= Notiz;
			string				_ErstelltVonNr		= ErstelltVonNr ; 
			string				_ErstelltVonName	= ErstelltVonName ; 
			string				_AktualisiertVonNr	= AktualisiertVonNr ; 
			string				_AktualisiertVonName= AktualisiertVonName; 					

			string				TN					= "";	
			
			string				sConnection			= getConnection(sSportArt);

			// Connection aufbauen:
			SqlConnection		clsSQLConnection	= new SqlConnection(sConnection);
			SqlCommand			clsSQLCommand		= null;


			TN										= getTabellenName(VereinsNr, sSportArt);		
			// Two nearly identical statements exist because Bild is listed only when an image is
			// given; without one, the column is left out and keeps its database default.
			if(image != null)
			{	
				clsSQLCommand						= new SqlCommand(
					"INSERT INTO " + TN + " (Vereinsnr, Nr, Bild, ErstelltAm, AktualisiertAm, NachName, VorName, Strasse, Plz, Ort, VSNR, Nation, Land, Geschlecht, Geburtsdatum, VertragAb, VertragBis, UntereMannschaftenAb, JugendSpielrechtAb, JugendSpielrechtBis, ZweitspielrechtBis, ZweitspielrechtBei, ZweitspielrechtBeiNr, DoppelspielrechtAb, DoppelspielrechtBei, DoppelspielrechtBeiNr, Gesperrt, Wechselsperre, Duplikat, HOE, Notiz, ErstelltVonNr, ErstelltVonName, AktualisiertVonNr, AktualisiertVonName, Vereinsname, TrikotNr, IntPassNr, Saison, Titel, EhemaligenName, SpGemeinschaft, SpGemeinschaftNr) VALUES (@Vereinsnr," + Nr +
					",@picture," + sErstellt +
					",'" + MyTime +					
					"', @NachName, @VorName, @Strasse, @Plz, @Ort, @VSNR, @Nation, @Land, @Geschlecht, @Geburtsdatum, @VertragAb, @VertragBis, @UntereMannschaftenAb, @JugendSpielrechtAb, @JugendSpielrechtBis, @ZweitspielrechtBis" +
					", @ZweitspielrechtBei, @ZweitspielrechtBeiNr, @DoppelspielrechtAb, @DoppelspielrechtBei, @DoppelspielrechtBeiNr, @Gesperrt, @Wechselsperre, @Duplikat, @HOE, @Notiz" +
					", @ErstelltVonNr, @ErstelltVonName, @AktualisiertVonNr, @AktualisiertVonName, @Vereinsname, @TrikotNr, @IntPassNr, @Saison, @Titel, @EhemaligenName, @SpGemeinschaft, @SpGemeinschaftNr)", clsSQLConnection);
				// The picture is passed with an explicit SqlDbType.Image type instead of through
				// setzeParameter, where the type would be inferred from the byte array.
				SqlParameter param					= new SqlParameter("@picture", SqlDbType.Image);
				param.Value							= image;
				clsSQLCommand.Parameters.Add(param);
			}
			else
			{
				clsSQLCommand						= new SqlCommand(
					"INSERT INTO " + TN + " (Vereinsnr, Nr, ErstelltAm, AktualisiertAm, NachName, VorName, Strasse, Plz, Ort, VSNR, Nation, Land, Geschlecht, Geburtsdatum, VertragAb, VertragBis, UntereMannschaftenAb, JugendSpielrechtAb, JugendSpielrechtBis, ZweitspielrechtBis, ZweitspielrechtBei, ZweitspielrechtBeiNr, DoppelspielrechtAb, DoppelspielrechtBei, DoppelspielrechtBeiNr, Gesperrt, Wechselsperre, Duplikat, HOE, Notiz, ErstelltVonNr, ErstelltVonName, AktualisiertVonNr, AktualisiertVonName, Vereinsname, TrikotNr, IntPassNr, Saison, Titel, EhemaligenName, SpGemeinschaft, SpGemeinschaftNr) VALUES (@Vereinsnr," + Nr +
					"," + sErstellt +
					",'" + MyTime +					
					"', @NachName, @VorName, @Strasse, @Plz, @Ort, @VSNR, @Nation, @Land, @Geschlecht, @Geburtsdatum, @VertragAb, @VertragBis, @UntereMannschaftenAb, @JugendSpielrechtAb, @JugendSpielrechtBis, @ZweitspielrechtBis" +
					", @ZweitspielrechtBei, @ZweitspielrechtBeiNr, @DoppelspielrechtAb, @DoppelspielrechtBei, @DoppelspielrechtBeiNr, @Gesperrt, @Wechselsperre, @Duplikat, @HOE, @Notiz" +
					", @ErstelltVonNr, @ErstelltVonName, @AktualisiertVonNr, @AktualisiertVonName, @Vereinsname, @TrikotNr, @IntPassNr, @Saison, @Titel, @EhemaligenName, @SpGemeinschaft, @SpGemeinschaftNr)", clsSQLConnection);
			}
			// These two parameters are added directly rather than through setzeParameter, so a
			// null value here is not replaced by an empty string.
			clsSQLCommand.Parameters.Add("@ZweitspielrechtBei", _ZweitspielrechtBei);
			clsSQLCommand.Parameters.Add("@DoppelspielrechtBei", _DoppelspielrechtBei);
			setzeParameter(clsSQLCommand, "@Vereinsnr", VereinsNr);
			setzeParameter(clsSQLCommand, "@NachName", _NachName);
			setzeParameter(clsSQLCommand, "@VorName", _VorName);
			setzeParameter(clsSQLCommand, "@Strasse", _Strasse);
			setzeParameter(clsSQLCommand, "@Plz", _Plz);
			setzeParameter(clsSQLCommand, "@Ort", _Ort);
			setzeParameter(clsSQLCommand, "@VSNR", _VSNR);
			setzeParameter(clsSQLCommand, "@Nation", _Nation);
			setzeParameter(clsSQLCommand, "@Land", Land);
			setzeParameter(clsSQLCommand, "@Geschlecht", _Geschlecht);
			setzeParameter(clsSQLCommand, "@Geburtsdatum", _Geburtsdatum);
			setzeParameter(clsSQLCommand, "@VertragAb", _VertragAb);
			setzeParameter(clsSQLCommand, "@VertragBis", _VertragBis);
			setzeParameter(clsSQLCommand, "@UntereMannschaftenAb", _UntereMannschaftenAb);
			setzeParameter(clsSQLCommand, "@JugendSpielrechtAb", _JugendSpielrechtAb);
			setzeParameter(clsSQLCommand, "@JugendSpielrechtBis", _JugendSpielrechtBis);
			setzeParameter(clsSQLCommand, "@ZweitspielrechtBis", _ZweitspielrechtBis);
			setzeParameter(clsSQLCommand, "@ZweitspielrechtBeiNr", _ZweitspielrechtBeiNr);
			setzeParameter(clsSQLCommand, "@DoppelspielrechtAb", _DoppelspielrechtAb);
			setzeParameter(clsSQLCommand, "@DoppelspielrechtBeiNr", _DoppelspielrechtBeiNr);
			setzeParameter(clsSQLCommand, "@Gesperrt", _Gesperrt);
			setzeParameter(clsSQLCommand, "@Wechselsperre", Wechselsperre);
			setzeParameter(clsSQLCommand, "@Duplikat", Duplikat);
			setzeParameter(clsSQLCommand, "@HOE", _HOE);
			setzeParameter(clsSQLCommand, "@Notiz", _Notiz);
			setzeParameter(clsSQLCommand, "@ErstelltVonNr", _ErstelltVonNr);
			setzeParameter(clsSQLCommand, "@ErstelltVonName", _ErstelltVonName);
			setzeParameter(clsSQLCommand, "@AktualisiertVonNr", _AktualisiertVonNr);
			setzeParameter(clsSQLCommand, "@AktualisiertVonName", _AktualisiertVonName);
			setzeParameter(clsSQLCommand, "@Vereinsname", VereinsName);
			setzeParameter(clsSQLCommand, "@TrikotNr", TrikotNr);
			setzeParameter(clsSQLCommand, "@IntPassNr", IntPassNr);
			setzeParameter(clsSQLCommand, "@Saison", Saison);
			setzeParameter(clsSQLCommand, "@Titel", Titel);
			setzeParameter(clsSQLCommand, "@EhemaligenName", EhemaligenName);
			setzeParameter(clsSQLCommand, "@SpGemeinschaft", SpGemeinschaft);
			setzeParameter(clsSQLCommand, "@SpGemeinschaftNr", SpGemeinschaftNr);

			// The stored procedure runs first on the same open connection; if it throws, the
			// INSERT is not executed and the message is returned.
			SqlCommand			clsSQLMax			= new SqlCommand("usp_configure_maxReplSize", clsSQLConnection);
			clsSQLMax.CommandType					= CommandType.StoredProcedure;
 
			try
			{						
				clsSQLConnection.Open();
				clsSQLMax.ExecuteNonQuery();
				// After the INSERT the connection is closed and reopened for the ID lookup, which
				// reuses this command and its bound @Vereinsnr.
				clsSQLCommand.ExecuteNonQuery();
				clsSQLConnection.Close();

				// The lookup matches on Vereinsnr and Nr, so it finds the row just inserted as
				// long as that pair is unique in the table; ExecuteScalar returns the first ID if
				// not.
				clsSQLCommand.CommandText			= "SELECT ID FROM " + TN + " WHERE Vereinsnr=@Vereinsnr AND Nr=" + Nr;
				clsSQLConnection.Open();
				int			iPassID					= Convert.ToInt32(clsSQLCommand.ExecuteScalar().ToString());
				clsSQLConnection.Close();
			}
			catch(Exception ex)
			{
				// Example of the error text: a failure in the handball table paesse_hhv_neu gives
				// "<message>;paesse_hhv_neu;handball".
				sReturn								= ex.Message.ToString() + ";" + TN + ";" + sSportArt;
			}
			return sReturn;
		}
		/// <summary>
		/// Shorter variant of speicherPass without VSNR, Land, Wechselsperre, Duplikat, HOE,
		/// IntPassNr, Saison, Titel, EhemaligenName and the SpGemeinschaft columns; otherwise it
		/// follows the same steps and returns an empty string on success.
		/// </summary>
		public string speicherPass(string VereinsNr, int Nr, byte[] image, string ErstelltAm, string NachName, string VorName, string Strasse, string Plz, string Ort, string Nation, string Geschlecht, string Geburtsdatum, string VertragAb, string VertragBis, string UntereMannschaftenAb, string JugendSpielrechtAb, string JugendSpielrechtBis, string ZweitSpielrechtBis, string ZweitspielrechtBei, string ZweitspielrechtBeiNr, string DoppelSpielrechtAb, string DoppelspielrechtBei, string DoppelspielrechtBeiNr, string Gesperrt, string Notiz, string ErstelltVonNr, string ErstelltVonName, string AktualisiertVonNr, string AktualisiertVonName, string VereinsName, string TrikotNr, string sSportArt)
		{
			string				sReturn				= "";
			string				sErstellt			= "null";
			if(ErstelltAm != "")
			{
				// Same date handling as the full overload: empty gives null, anything else is
				// parsed outside the try block and can throw to the caller.
				sErstellt							= "'" + Convert.ToDateTime(ErstelltAm) + "'";
			}
			string				MyTime				= DateTime.Now.ToString();
			byte[]				_image				= null;
			string				_NachName			= NachName;
			string				_VorName			= VorName;
			string				_Strasse			= Strasse;
			string				_Plz				= Plz;
			string				_Ort				= Ort;
			string				_Nation				= Nation;
			string				_Geschlecht			= Geschlecht;
			string				_Geburtsdatum		= Geburtsdatum;
			string				_VertragAb			= VertragAb;
			string				_VertragBis			= VertragBis;
			string				_UntereMannschaftenAb= UntereMannschaftenAb;
			string				_JugendSpielrechtAb	= JugendSpielrechtAb;
			string				_JugendSpielrechtBis= JugendSpielrechtBis;
			string				_ZweitspielrechtBis	= ZweitSpielrechtBis;
			string				_ZweitspielrechtBei	= ZweitspielrechtBei;
			string				_ZweitspielrechtBeiNr= ZweitspielrechtBeiNr;
			string				_DoppelspielrechtAb	= DoppelSpielrechtAb;
			string				_DoppelspielrechtBei= DoppelspielrechtBei;
			string				_DoppelspielrechtBeiNr= DoppelspielrechtBeiNr;
			string				_Gesperrt			= Gesperrt;
			string				_Notiz				= Notiz;
			string				_ErstelltVonNr		= ErstelltVonNr ; 
			string				_ErstelltVonName	= ErstelltVonName ; 
			string				_AktualisiertVonNr	= AktualisiertVonNr ; 
			string				_AktualisiertVonName= AktualisiertVonName; 


			string				TN					= "";	
			
			string				sConnection			= getConnection(sSportArt);
			// Connection aufbauen:
			SqlConnection		clsSQLConnection	= new SqlConnection(sConnection);
			SqlCommand			clsSQLCommand		= null;

			TN										= getTabellenName(VereinsNr, sSportArt);		
			// Bild is listed in the column list only when image is not null.
			if(image != null)
			{	
				clsSQLCommand						= new SqlCommand(
					"INSERT INTO " + TN + " (Vereinsnr, Nr, Bild, ErstelltAm, AktualisiertAm, NachName, VorName, Strasse, Plz, Ort, Nation, Geschlecht, Geburtsdatum, VertragAb, VertragBis, UntereMannschaftenAb, JugendSpielrechtAb, JugendSpielrechtBis, ZweitspielrechtBis, ZweitspielrechtBei, ZweitspielrechtBeiNr, DoppelspielrechtAb, DoppelspielrechtBei, DoppelspielrechtBeiNr, Gesperrt, Notiz, ErstelltVonNr, ErstelltVonName, AktualisiertVonNr, AktualisiertVonName, Vereinsname, TrikotNr) VALUES (@Vereinsnr," + Nr +
					",@picture," + sErstellt +
					",'" + MyTime +					
					"', @NachName, @VorName, @Strasse, @Plz, @Ort, @Nation, @Geschlecht, @Geburtsdatum, @VertragAb, @VertragBis, @UntereMannschaftenAb, @JugendSpielrechtAb, @JugendSpielrechtBis, @ZweitspielrechtBis" +
					", @ZweitspielrechtBei, @ZweitspielrechtBeiNr, @DoppelspielrechtAb, @DoppelspielrechtBei, @DoppelspielrechtBeiNr, @Gesperrt, @Notiz" +
					", @ErstelltVonNr, @ErstelltVonName, @AktualisiertVonNr, @AktualisiertVonName, @Vereinsname, @TrikotNr)", clsSQLConnection);
				SqlParameter param					= new SqlParameter("@picture", SqlDbType.Image);
				param.Value							= image;
				clsSQLCommand.Parameters.Add(param);
			}
			else
			{
				clsSQLCommand						= new SqlCommand(
					"INSERT INTO " + TN + " (Vereinsnr, Nr, ErstelltAm, AktualisiertAm, NachName, VorName, Strasse, Plz, Ort, Nation, Geschlecht, Geburtsdatum, VertragAb, VertragBis, UntereMannschaftenAb, JugendSpielrechtAb, JugendSpielrechtBis, ZweitspielrechtBis, ZweitspielrechtBei, ZweitspielrechtBeiNr, DoppelspielrechtAb, DoppelspielrechtBei, DoppelspielrechtBeiNr, Gesperrt, Notiz, ErstelltVonNr, ErstelltVonName, AktualisiertVonNr, AktualisiertVonName, Vereinsname, TrikotNr) VALUES (@Vereinsnr," + Nr +
					"," + sErstellt +
					",'" + MyTime +					
					"', @NachName, @VorName, @Strasse, @Plz, @Ort, @Nation, @Geschlecht, @Geburtsdatum, @VertragAb, @VertragBis, @UntereMannschaftenAb, @JugendSpielrechtAb, @JugendSpielrechtBis, @ZweitspielrechtBis" +
					", @ZweitspielrechtBei, @ZweitspielrechtBeiNr, @DoppelspielrechtAb, @DoppelspielrechtBei, @DoppelspielrechtBeiNr, @Gesperrt, @Notiz" +
					", @ErstelltVonNr, @ErstelltVonName, @AktualisiertVonNr, @AktualisiertVonName, @Vereinsname, @TrikotNr)", clsSQLConnection);
			}
			clsSQLCommand.Parameters.Add("@ZweitspielrechtBei", _ZweitspielrechtBei);
			clsSQLCommand.Parameters.Add("@DoppelspielrechtBei", _DoppelspielrechtBei);
			setzeParameter(clsSQLCommand, "@Vereinsnr", VereinsNr);
			setzeParameter(clsSQLCommand, "@NachName", _NachName);
			setzeParameter(clsSQLCommand, "@VorName", _VorName);
			setzeParameter(clsSQLCommand, "@Strasse", _Strasse);
			setzeParameter(clsSQLCommand, "@Plz", _Plz);
			setzeParameter(clsSQLCommand, "@Ort", _Ort);
			setzeParameter(clsSQLCommand, "@Nation", _Nation);
			setzeParameter(clsSQLCommand, "@Geschlecht", _Geschlecht);
			setzeParameter(clsSQLCommand, "@Geburtsdatum", _Geburtsdatum);
			setzeParameter(clsSQLCommand, "@VertragAb", _VertragAb);
			setzeParameter(clsSQLCommand, "@VertragBis", _VertragBis);
			setzeParameter(clsSQLCommand, "@UntereMannschaftenAb", _UntereMannschaftenAb);
			setzeParameter(clsSQLCommand, "@JugendSpielrechtAb", _JugendSpielrechtAb);
			setzeParameter(clsSQLCommand, "@JugendSpielrechtBis", _JugendSpielrechtBis);
			setzeParameter(clsSQLCommand, "@ZweitspielrechtBis", _ZweitspielrechtBis);
			setzeParameter(clsSQLCommand, "@ZweitspielrechtBeiNr", _ZweitspielrechtBeiNr);
			setzeParameter(clsSQLCommand, "@DoppelspielrechtAb", _DoppelspielrechtAb);
			setzeParameter(clsSQLCommand, "@DoppelspielrechtBeiNr", _DoppelspielrechtBeiNr);
			setzeParameter(clsSQLCommand, "@Gesperrt", _Gesperrt);
			setzeParameter(clsSQLCommand, "@Notiz", _Notiz);
			setzeParameter(clsSQLCommand, "@ErstelltVonNr", _ErstelltVonNr);
			setzeParameter(clsSQLCommand, "@ErstelltVonName", _ErstelltVonName);
			setzeParameter(clsSQLCommand, "@AktualisiertVonNr", _AktualisiertVonNr);
			setzeParameter(clsSQLCommand, "@AktualisiertVonName", _AktualisiertVonName);
			setzeParameter(clsSQLCommand, "@Vereinsname", VereinsName);
			setzeParameter(clsSQLCommand, "@TrikotNr", TrikotNr);


			// As in the full overload, usp_configure_maxReplSize runs on the same connection just
			// before the INSERT.
			SqlCommand			clsSQLMax			= new SqlCommand("usp_configure_maxReplSize", clsSQLConnection);
			clsSQLMax.CommandType					= CommandType.StoredProcedure;
 
			
			try
			{						
				clsSQLConnection.Open();
				clsSQLMax.ExecuteNonQuery();
				clsSQLCommand.ExecuteNonQuery();
				clsSQLConnection.Close();

				clsSQLCommand.CommandText			= "SELECT ID FROM " + TN + " WHERE Vereinsnr=@Vereinsnr AND Nr=" + Nr;
				clsSQLConnection.Open();
				int			iPassID					= Convert.ToInt32(clsSQLCommand.ExecuteScalar().ToString());
				clsSQLConnection.Close();
			}
			catch(Exception ex)
			{
				// On failure the message, table name and sport are followed by an INSERT text with
				// the values written in, so the attempted data can be read in the returned string.
				// The text always uses the column list without Bild, and the two Bei values appear
				// only as their parameter names.
				sReturn								= ex.Message.ToString() + ";" + TN + ";" + sSportArt + ";INSERT INTO " + TN + " (Vereinsnr, Nr, ErstelltAm, AktualisiertAm, NachName, VorName, Strasse, Plz, Ort, Nation, Geschlecht, Geburtsdatum, VertragAb, VertragBis, UntereMannschaftenAb, JugendSpielrechtAb, JugendSpielrechtBis, ZweitspielrechtBis, ZweitspielrechtBei, ZweitspielrechtBeiNr, DoppelspielrechtAb, DoppelspielrechtBei, DoppelspielrechtBeiNr, Gesperrt, Notiz, ErstelltVonNr, ErstelltVonName, AktualisiertVonNr, AktualisiertVonName, Vereinsname, TrikotNr) VALUES ('" + VereinsNr +
					"'," + Nr +
					"," + sErstellt +
					",'" + MyTime +					
					"','" + _NachName +
					"','" + _VorName +
					"', '" + _Strasse +
					"', '" + _Plz +
					"', '" + _Ort +
					"', '" + _Nation +
					"', '" + _Geschlecht +
					"', '" + _Geburtsdatum +
					"', '" + _VertragAb +
					"', '" + _VertragBis +
					"', '" + _UntereMannschaftenAb +
					"', '" + _JugendSpielrechtAb +
					"', '" + _JugendSpielrechtBis +
					"', '" + _ZweitspielrechtBis +
					"', @ZweitspielrechtBei, '" + _ZweitspielrechtBeiNr +
					"', '" + _DoppelspielrechtAb +
					"', @DoppelspielrechtBei, '" + _DoppelspielrechtBeiNr +
					"', '" + _Gesperrt +
					"', '" + _Notiz +
					"', '" + _ErstelltVonNr + 
					"', '" + _ErstelltVonName + 
					"', '" + _AktualisiertVonNr + 
					"', '" + _AktualisiertVonName + 
					"', '" + VereinsName + 
					"', '" + TrikotNr + 
					"')";
			}
			return sReturn;
		}

		/// <summary>
		/// Rewrites every column of one pass row, identified by pID, in the table chosen from the
		/// new VereinsNr. When Nr or Vereinsnr differ from pNr and pAlteVereinsNr, the old state
		/// goes to history first and VertragAb is replaced by the current time. After the UPDATE,
		/// updateHistory copies the names into the history rows. Returns an empty string or the
		/// exception message.
		/// </summary>
		public string updatePass(string pID, string VereinsNr, int Nr, byte[] image, string ErstelltAm, string NachName, string VorName, string Strasse, string Plz, string Ort, string VSNR, string Nation, string Land, string Geschlecht, string Geburtsdatum, string VertragAb, string VertragBis, string UntereMannschaftenAb, string JugendSpielrechtAb, string JugendSpielrechtBis, string ZweitSpielrechtBis, string ZweitspielrechtBei, string ZweitspielrechtBeiNr, string DoppelSpielrechtAb, string DoppelspielrechtBei, string DoppelspielrechtBeiNr, string Gesperrt, string Wechselsperre, string Duplikat, string HOE, string Notiz, string ErstelltVonNr, string ErstelltVonName, string AktualisiertVonNr, string AktualisiertVonName, string VereinsName, string TrikotNr, string IntPassNr, string Saison, string Titel, string EhemaligenName, string SpGemeinschaft, string SpGemeinschaftNr, int pNr, string pAlteVereinsNr, string pAlterVerein, string sSportArt)
		{
			string				sReturn				= "";
			try
			{
			
				// pID must parse as an int; otherwise Convert throws and the catch returns the
				// message without touching the database.
				int					_pID			= Convert.ToInt32(pID);
				string				_TN				= "";
				_TN											= getTabellenName(VereinsNr, sSportArt);		

				string				sErstellt		= "null";
				if(ErstelltAm != "")
				{
					sErstellt							= "'" + Convert.ToDateTime(ErstelltAm) + "'";
				}
				string				MyTime			= DateTime.Now.ToString();
				string				_pAlterVerein	= pAlterVerein;
				string				_pNr			= pNr.ToString();
				string				_pAlteVereinsNr	= pAlteVereinsNr;
				byte[]				_image			= null;				
				string				_NachName		= NachName;
				string				_VorName		= VorName;
				string				_Strasse		= Strasse;
				string				_Plz			= Plz;
				string				_Ort			= Ort;
				string				_VSNR			= VSNR;
				string				_Nation			= Nation;
				string				_Geschlecht		= Geschlecht;
				string				_Geburtsdatum	= Geburtsdatum;
				string				_VertragAb		= VertragAb;
				string				_VertragBis		= VertragBis;
				string				_UntereMannschaften= UntereMannschaftenAb;
				string				_JugendSpielrechtAb= JugendSpielrechtAb;
				string				_JugendSpielrechtBis= JugendSpielrechtBis;
				string				_ZweitspielrechtBis= ZweitSpielrechtBis;
				string				_ZweitspielrechtBei= ZweitspielrechtBei;
				string				_ZweitspielrechtBeiNr= ZweitspielrechtBeiNr;
				string				_DoppelspielrechtAb= DoppelSpielrechtAb;
				string				_DoppelspielrechtBei= DoppelspielrechtBei;
				string				_DoppelspielrechtBeiNr= DoppelspielrechtBeiNr;
				string				_Gesperrt		= Gesperrt;
				string				_HOE			= HOE;
				string				_Notiz			= Notiz;
				string				_ErstelltVonNr	= ErstelltVonNr ; 
				string				_ErstelltVonName= ErstelltVonName ; 
				string				_AktualisiertVonNr= AktualisiertVonNr ; 
				string				_AktualisiertVonName= AktualisiertVonName ; 										

				
				string				sConnection		= getConnection(sSportArt);
				// Connection aufbauen:
				SqlConnection		clsSQLConnection= new SqlConnection(sConnection);
				SqlCommand			clsSQLCommand	= null;

				clsSQLConnection.Open();

				// The change test compares strings: Nr and pNr as decimal text, and the Vereinsnr
				// values exactly, so a trailing blank in one of them counts as a change.
				if((_pNr != Nr.ToString()) || (_pAlteVereinsNr != VereinsNr))
				{
					// The old VertragAb is read before the UPDATE overwrites it, because it
					// becomes the VonDatum of the history entry.
					clsSQLCommand					= new SqlCommand("SELECT VertragAb FROM " + _TN + " WHERE [ID]=" + _pID, clsSQLConnection);
					string sAlterVertragAb			= "";
					try
					{
						// If the row is missing, ExecuteScalar returns null, ToString throws, and
						// the empty catch keeps an empty string, which addHistory stores as
						// DBNull.
						sAlterVertragAb				= clsSQLCommand.ExecuteScalar().ToString();
					}
					catch
					{ }

					// History is written under the old Vereinsnr, Nr and Vereinsname, with the new
					// first and last name.
					addHistory(sAlterVertragAb, _pID, _pAlteVereinsNr, _pNr, _pAlterVerein, _VorName, _NachName, sSportArt);
					// After a change of Nr or Vereinsnr the new VertragAb is the current time,
					// ignoring the value the caller passed.
					_VertragAb						= System.DateTime.Now.ToString();
				};

				if(image != null)
				{	
					clsSQLCommand					= new SqlCommand("UPDATE " + _TN +
						" SET Vereinsnr=@Vereinsnr, Nr=" + Nr +
						@", Bild=@picture"  + 
						@", ErstelltAm=" + sErstellt + 
						@", AktualisiertAm='" + MyTime + 
						"', NachName=@NachName, VorName=@VorName, Strasse=@Strasse, Plz=@Plz, Ort=@Ort, VSNR=@VSNR, Nation=@Nation, Land=@Land, Geschlecht=@Geschlecht, Geburtsdatum=@Geburtsdatum" +
						", VertragAb=@VertragAb, VertragBis=@VertragBis, UntereMannschaftenAb=@UntereMannschaftenAb, JugendSpielrechtAb=@JugendSpielrechtAb, JugendSpielrechtBis=@JugendSpielrechtBis, ZweitspielrechtBis=@ZweitspielrechtBis" +
						", ZweitspielrechtBei=@ZweitspielrechtBei, ZweitspielrechtBeiNr=@ZweitspielrechtBeiNr, DoppelspielrechtAb=@DoppelspielrechtAb, DoppelspielrechtBei=@DoppelspielrechtBei, DoppelspielrechtBeiNr=@DoppelspielrechtBeiNr" +
						", Gesperrt=@Gesperrt, Wechselsperre=@Wechselsperre, Duplikat=@Duplikat, HOE=@HOE, Notiz=@Notiz, ErstelltVonNr=@ErstelltVonNr, ErstelltVonName=@ErstelltVonName, AktualisiertVonNr=@AktualisiertVonNr, AktualisiertVonName=@AktualisiertVonName" +
						", Vereinsname=@Vereinsname, TrikotNr=@TrikotNr, IntPassNr=@IntPassNr, Saison=@Saison, Titel=@Titel, EhemaligenName=@EhemaligenName, SpGemeinschaft=@SpGemeinschaft, SpGemeinschaftNr=@SpGemeinschaftNr" +
						" WHERE ID=" + _pID, clsSQLConnection);
					SqlParameter param				= new SqlParameter("@picture", SqlDbType.Image);
					param.Value						= image;
					clsSQLCommand.Parameters.Add(param);
				}
				else
				{
					// Without an image Bild is set to null, so callers must pass the existing
					// picture again to keep it.
					clsSQLCommand					= new SqlCommand("UPDATE " + _TN +
						" SET Vereinsnr=@Vereinsnr, Nr=" + Nr +
						@", Bild=null"  + 
						@", ErstelltAm=" + sErstellt + 
						@", AktualisiertAm='" + MyTime + 
						"', NachName=@NachName, VorName=@VorName, Strasse=@Strasse, Plz=@Plz, Ort=@Ort, VSNR=@VSNR, Nation=@Nation, Land=@Land, Geschlecht=@Geschlecht, Geburtsdatum=@Geburtsdatum" +
						", VertragAb=@VertragAb, VertragBis=@VertragBis, UntereMannschaftenAb=@UntereMannschaftenAb, JugendSpielrechtAb=@JugendSpielrechtAb, JugendSpielrechtBis=@JugendSpielrechtBis, ZweitspielrechtBis=@ZweitspielrechtBis" +
						", ZweitspielrechtBei=@ZweitspielrechtBei, ZweitspielrechtBeiNr=@ZweitspielrechtBeiNr, DoppelspielrechtAb=@DoppelspielrechtAb, DoppelspielrechtBei=@DoppelspielrechtBei, DoppelspielrechtBeiNr=@DoppelspielrechtBeiNr" +
						", Gesperrt=@Gesperrt, Wechselsperre=@Wechselsperre, Duplikat=@Duplikat, HOE=@HOE, Notiz=@Notiz, ErstelltVonNr=@ErstelltVonNr, ErstelltVonName=@ErstelltVonName, AktualisiertVonNr=@AktualisiertVonNr, AktualisiertVonName=@AktualisiertVonName" +
						", Vereinsname=@Vereinsname, TrikotNr=@TrikotNr, IntPassNr=@IntPassNr, Saison=@Saison, Titel=@Titel, EhemaligenName=@EhemaligenName, SpGemeinschaft=@SpGemeinschaft, SpGemeinschaftNr=@SpGemeinschaftNr" +
						" WHERE ID=" + _pID, clsSQLConnection);
				}
				clsSQLCommand.Parameters.Add("@ZweitspielrechtBei", _ZweitspielrechtBei);
				clsSQLCommand.Parameters.Add("@DoppelspielrechtBei", _DoppelspielrechtBei);
				setzeParameter(clsSQLCommand, "@Vereinsnr", VereinsNr);
				setzeParameter(clsSQLCommand, "@NachName", _NachName);
				setzeParameter(clsSQLCommand, "@VorName", _VorName);
				setzeParameter(clsSQLCommand, "@Strasse", _Strasse);
				setzeParameter(clsSQLCommand, "@Plz", _Plz);
				setzeParameter(clsSQLCommand, "@Ort", _Ort);
				setzeParameter(clsSQLCommand, "@VSNR", _VSNR);
				setzeParameter(clsSQLCommand, "@Nation", _Nation);
				setzeParameter(clsSQLCommand, "@Land", Land);
				setzeParameter(clsSQLCommand, "@Geschlecht", _Geschlecht);
				setzeParameter(clsSQLCommand, "@Geburtsdatum", _Geburtsdatum);
				setzeParameter(clsSQLCommand, "@VertragAb", _VertragAb);
				setzeParameter(clsSQLCommand, "@VertragBis", _VertragBis);
				setzeParameter(clsSQLCommand, "@UntereMannschaftenAb", _UntereMannschaften);
				setzeParameter(clsSQLCommand, "@JugendSpielrechtAb", _JugendSpielrechtAb);
				setzeParameter(clsSQLCommand, "@JugendSpielrechtBis", _JugendSpielrechtBis);
				setzeParameter(clsSQLCommand, "@ZweitspielrechtBis", _ZweitspielrechtBis);
				setzeParameter(clsSQLCommand, "@ZweitspielrechtBeiNr", _ZweitspielrechtBeiNr);
				setzeParameter(clsSQLCommand, "@DoppelspielrechtAb", _DoppelspielrechtAb);
				setzeParameter(clsSQLCommand, "@DoppelspielrechtBeiNr", _DoppelspielrechtBeiNr);
				setzeParameter(clsSQLCommand, "@Gesperrt", _Gesperrt);
				setzeParameter(clsSQLCommand, "@Wechselsperre", Wechselsperre);
				setzeParameter(clsSQLCommand, "@Duplikat", Duplikat);
				setzeParameter(clsSQLCommand, "@HOE", _HOE);
				setzeParameter(clsSQLCommand, "@Notiz", _Notiz);
				setzeParameter(clsSQLCommand, "@ErstelltVonNr", _ErstelltVonNr);
				setzeParameter(clsSQLCommand, "@ErstelltVonName", _ErstelltVonName);
				setzeParameter(clsSQLCommand, "@AktualisiertVonNr", _AktualisiertVonNr);
				setzeParameter(clsSQLCommand, "@AktualisiertVonName", _AktualisiertVonName);
				setzeParameter(clsSQLCommand, "@Vereinsname", VereinsName.Trim());
				setzeParameter(clsSQLCommand, "@TrikotNr", TrikotNr);
				setzeParameter(clsSQLCommand, "@IntPassNr", IntPassNr);
				setzeParameter(clsSQLCommand, "@Saison", Saison);
				setzeParameter(clsSQLCommand, "@Titel", Titel);
				setzeParameter(clsSQLCommand, "@EhemaligenName", EhemaligenName);
				setzeParameter(clsSQLCommand, "@SpGemeinschaft", SpGemeinschaft);
				setzeParameter(clsSQLCommand, "@SpGemeinschaftNr", SpGemeinschaftNr);

				// The connection was opened before the history check; this only reopens it if it
				// is not open at this point.
				if(clsSQLConnection.State != System.Data.ConnectionState.Open)
				{
					clsSQLConnection.Open();
				}
				clsSQLCommand.ExecuteNonQuery();			
				// updateHistory runs after the UPDATE and uses the history table of the new
				// VereinsNr; if it throws, the pass row is already updated but the method still
				// returns the error message.
				updateHistory(_pID.ToString(), _VorName, _NachName, VereinsNr, sSportArt);

				clsSQLConnection.Close();
			}
			catch(Exception ex)
			{
				sReturn								= ex.Message.ToString();
			}
			return sReturn;
		}
		/// <summary>
		/// Shorter variant of updatePass for the reduced column set; unlike the full overload, it
		/// keeps the caller's VertragAb even when Nr or Vereinsnr change.
		/// </summary>
		public string updatePass(string pID, string VereinsNr, int Nr, byte[] image, string ErstelltAm, string NachName, string VorName, string Strasse, string Plz, string Ort, string Nation, string Geschlecht, string Geburtsdatum, string VertragAb, string VertragBis, string UntereMannschaftenAb, string JugendSpielrechtAb, string JugendSpielrechtBis, string ZweitSpielrechtBis, string ZweitspielrechtBei, string ZweitspielrechtBeiNr, string DoppelSpielrechtAb, string DoppelspielrechtBei, string DoppelspielrechtBeiNr, string Gesperrt, string Notiz, string ErstelltVonNr, string ErstelltVonName, string AktualisiertVonNr, string AktualisiertVonName, string VereinsName, string TrikotNr, int pNr, string pAlteVereinsNr, string pAlterVerein, string sSportArt)
		{
			string				sReturn				= "";
			try
			{
			
				int					_pID			= Convert.ToInt32(pID);
				string				_TN				= "";
				_TN											= getTabellenName(VereinsNr, sSportArt);		

				string				sErstellt		= "null";
				if(ErstelltAm != "")
				{
					sErstellt							= "'" + Convert.ToDateTime(ErstelltAm) + "'";
				}
				string				MyTime			= DateTime.Now.ToString();
				string				_pAlterVerein	= pAlterVerein;
				string				_pNr			= pNr.ToString();
				string				_pAlteVereinsNr	= pAlteVereinsNr;
				byte[]				_image			= null;				
				string				_NachName		= NachName;
				string				_VorName		= VorName;
				string				_Strasse		= Strasse;
				string				_Plz			= Plz;
				string				_Ort			= Ort;
				string				_Nation			= Nation;
				string				_Geschlecht		= Geschlecht;
				string				_Geburtsdatum	= Geburtsdatum;
				string				_VertragAb		= VertragAb;
				string				_VertragBis		= VertragBis;
				string				_UntereMannschaften= UntereMannschaftenAb;
				string				_JugendSpielrechtAb= JugendSpielrechtAb;
				string				_JugendSpielrechtBis= JugendSpielrechtBis;
				string				_ZweitspielrechtBis= ZweitSpielrechtBis;
				string				_ZweitspielrechtBei= ZweitspielrechtBei;
				string				_ZweitspielrechtBeiNr= ZweitspielrechtBeiNr;
				string				_DoppelspielrechtAb= DoppelSpielrechtAb;
				string				_DoppelspielrechtBei= DoppelspielrechtBei;
				string				_DoppelspielrechtBeiNr= DoppelspielrechtBeiNr;
				string				_Gesperrt		= Gesperrt;
				string				_Notiz			= Notiz;
				string				_ErstelltVonNr	= ErstelltVonNr ; 
				string				_ErstelltVonName= ErstelltVonName ; 
				string				_AktualisiertVonNr= AktualisiertVonNr ; 
				string				_AktualisiertVonName= AktualisiertVonName ; 										

				
				string				sConnection		= getConnection(sSportArt);
				
				// Connection aufbauen:
				SqlConnection		clsSQLConnection= new SqlConnection(sConnection);
				SqlCommand			clsSQLCommand	= null;

				clsSQLConnection.Open();

				if((_pNr != Nr.ToString()) || (_pAlteVereinsNr != VereinsNr))
				{
					// The old VertragAb is read before the UPDATE so addHistory can record it as
					// the start date of the old assignment.
					clsSQLCommand					= new SqlCommand("SELECT VertragAb FROM " + _TN + " WHERE [ID]=" + _pID, clsSQLConnection);
					string sAlterVertragAb			= "";
					try
					{
						sAlterVertragAb				= clsSQLCommand.ExecuteScalar().ToString();
					}
					catch
					{ }

					// Unlike the full overload, VertragAb is not reset to the current time here.
					addHistory(sAlterVertragAb, _pID, _pAlteVereinsNr, _pNr, _pAlterVerein, _VorName, _NachName, sSportArt);
				};

				if(image != null)
				{	
					clsSQLCommand					= new SqlCommand("UPDATE " + _TN +
						" SET Vereinsnr=@Vereinsnr, Nr=" + Nr +
						@", Bild=@picture"  + 
						@", ErstelltAm=" + sErstellt + 
						@", AktualisiertAm='" + MyTime + 
						"', NachName=@NachName, VorName=@VorName, Strasse=@Strasse, Plz=@Plz, Ort=@Ort, Nation=@Nation, Geschlecht=@Geschlecht, Geburtsdatum=@Geburtsdatum" +
						", VertragAb=@VertragAb, VertragBis=@VertragBis, UntereMannschaftenAb=@UntereMannschaftenAb, JugendSpielrechtAb=@JugendSpielrechtAb, JugendSpielrechtBis=@JugendSpielrechtBis, ZweitspielrechtBis=@ZweitspielrechtBis" +
						", ZweitspielrechtBei=@ZweitspielrechtBei, ZweitspielrechtBeiNr=@ZweitspielrechtBeiNr, DoppelspielrechtAb=@DoppelspielrechtAb, DoppelspielrechtBei=@DoppelspielrechtBei, DoppelspielrechtBeiNr=@DoppelspielrechtBeiNr" +
						", Gesperrt=@Gesperrt, Notiz=@Notiz, ErstelltVonNr=@ErstelltVonNr, ErstelltVonName=@ErstelltVonName, AktualisiertVonNr=@AktualisiertVonNr, AktualisiertVonName=@AktualisiertVonName" +
						", Vereinsname=@Vereinsname, TrikotNr=@TrikotNr" +
						" WHERE ID=" + _pID, clsSQLConnection);
					SqlParameter param				= new SqlParameter("@picture", SqlDbType.Image);
					param.Value						= image;
					clsSQLCommand.Parameters.Add(param);
				}
				else
				{
					// As in the full overload, a null image clears Bild.
					clsSQLCommand					= new SqlCommand("UPDATE " + _TN +
						" SET Vereinsnr=@Vereinsnr, Nr=" + Nr +
						@", Bild=null"  + 
						@", ErstelltAm=" + sErstellt + 
						@", AktualisiertAm='" + MyTime + 
						"', NachName=@NachName, VorName=@VorName, Strasse=@Strasse, Plz=@Plz, Ort=@Ort, Nation=@Nation, Geschlecht=@Geschlecht, Geburtsdatum=@Geburtsdatum" +
						", VertragAb=@VertragAb, VertragBis=@VertragBis, UntereMannschaftenAb=@UntereMannschaftenAb, JugendSpielrechtAb=@JugendSpielrechtAb, JugendSpielrechtBis=@JugendSpielrechtBis, ZweitspielrechtBis=@ZweitspielrechtBis" +
						", ZweitspielrechtBei=@ZweitspielrechtBei, ZweitspielrechtBeiNr=@ZweitspielrechtBeiNr, DoppelspielrechtAb=@DoppelspielrechtAb, DoppelspielrechtBei=@DoppelspielrechtBei, DoppelspielrechtBeiNr=@DoppelspielrechtBeiNr" +
						", Gesperrt=@Gesperrt, Notiz=@Notiz, ErstelltVonNr=@ErstelltVonNr, ErstelltVonName=@ErstelltVonName, AktualisiertVonNr=@AktualisiertVonNr, AktualisiertVonName=@AktualisiertVonName" +
						", Vereinsname=@Vereinsname, TrikotNr=@TrikotNr" +
						" WHERE ID=" + _pID, clsSQLConnection);
				}
				clsSQLCommand.Parameters.Add("@ZweitspielrechtBei", _ZweitspielrechtBei);
				clsSQLCommand.Parameters.Add("@DoppelspielrechtBei", _DoppelspielrechtBei);
				setzeParameter(clsSQLCommand, "@Vereinsnr", VereinsNr);
				setzeParameter(clsSQLCommand, "@NachName", _NachName);
				setzeParameter(clsSQLCommand, "@VorName", _VorName);
				setzeParameter(clsSQLCommand, "@Strasse", _Strasse);
				setzeParameter(clsSQLCommand, "@Plz", _Plz);
				setzeParameter(clsSQLCommand, "@Ort", _Ort);
				setzeParameter(clsSQLCommand, "@Nation", _Nation);
				setzeParameter(clsSQLCommand, "@Geschlecht", _Geschlecht);
				setzeParameter(clsSQLCommand, "@Geburtsdatum", _Geburtsdatum);
				setzeParameter(clsSQLCommand, "@VertragAb", _VertragAb);
				setzeParameter(clsSQLCommand, "@VertragBis", _VertragBis);
				setzeParameter(clsSQLCommand, "@UntereMannschaftenAb", _UntereMannschaften);
				setzeParameter(clsSQLCommand, "@JugendSpielrechtAb", _JugendSpielrechtAb);
				setzeParameter(clsSQLCommand, "@JugendSpielrechtBis", _JugendSpielrechtBis);
				setzeParameter(clsSQLCommand, "@ZweitspielrechtBis", _ZweitspielrechtBis);
				setzeParameter(clsSQLCommand, "@ZweitspielrechtBeiNr", _ZweitspielrechtBeiNr);
				setzeParameter(clsSQLCommand, "@DoppelspielrechtAb", _DoppelspielrechtAb);
				setzeParameter(clsSQLCommand, "@DoppelspielrechtBeiNr", _DoppelspielrechtBeiNr);
				setzeParameter(clsSQLCommand, "@Gesperrt", _Gesperrt);
				setzeParameter(clsSQLCommand, "@Notiz", _Notiz);
				setzeParameter(clsSQLCommand, "@ErstelltVonNr", _ErstelltVonNr);
				setzeParameter(clsSQLCommand, "@ErstelltVonName", _ErstelltVonName);
				setzeParameter(clsSQLCommand, "@AktualisiertVonNr", _AktualisiertVonNr);
				setzeParameter(clsSQLCommand, "@AktualisiertVonName", _AktualisiertVonName);
				setzeParameter(clsSQLCommand, "@Vereinsname", VereinsName.Trim());
				setzeParameter(clsSQLCommand, "@TrikotNr", TrikotNr);

				if(clsSQLConnection.State != System.Data.ConnectionState.Open)
				{
					clsSQLConnection.Open();
				}
				clsSQLCommand.ExecuteNonQuery();			
				// The history names are synced only after the UPDATE succeeded; an exception from
				// updateHistory is returned as the result message.
				updateHistory(_pID.ToString(), _VorName, _NachName, VereinsNr, sSportArt);

				clsSQLConnection.Close();
			}
			catch(Exception ex)
			{
				sReturn								= ex.Message.ToString();
			}
			return sReturn;
		}

		/// <summary>
		/// Converts a Bitmap to bytes by saving it to a fixed file path, reading exactly
		/// FileInfo.Length bytes back, and deleting the file.
		/// </summary>
		private byte[] getPictureAsByte(System.Drawing.Bitmap image)
		{
			string						_fileName	= @"c:\tmp.jpg";
			image.Save(_fileName);
			System.IO.FileStream		_fstream	= new System.IO.FileStream(_fileName, System.IO.FileMode.Open);			
			System.IO.FileInfo			_fi		= new System.IO.FileInfo(_fileName);
			long						_length	= _fi.Length;
			int							_length2= Convert.ToInt32(_length);
			byte[]						_buffer	= new byte[_length2];
			// The buffer is sized from the file length, converted to int, so the whole saved file
			// is read into one array in a single Read call.
			_fstream.Read(_buffer, 0, _length2);
			_fstream.Close();
			System.IO.File.Delete(_fileName);
			return						_buffer;
		}
		/// <summary>
		/// Returns all history rows whose Pass_ID equals pId from the history table chosen by
		/// pVereinsNr; the int id is concatenated into the query.
		/// </summary>
		public DataTable getHistory(int pId, string pVereinsNr, string sSportArt)
		{
			string				Tablename				= "";
			string				_pVereinsNr				= pVereinsNr;
			DataTable			dt						= new DataTable("History");
			int					_pId					= pId;

			Tablename									= getTabellenNameHistory(_pVereinsNr, sSportArt);

			string				sConnection				= getConnection(sSportArt);

			// Connection aufbauen:
			SqlConnection		clsSQLConnection		= new SqlConnection(sConnection);
			clsSQLConnection.Open();
			SqlDataAdapter		clsSQLDataAdapter		= new SqlDataAdapter("SELECT * FROM " + Tablename + " WHERE [Pass_ID]=" + _pId, clsSQLConnection);
			clsSQLDataAdapter.Fill(dt);
			clsSQLConnection.Close();
			
			return dt;
		}
		/// <summary>
		/// Returning null from InitializeLifetimeService gives this remoted object an unlimited
		/// lease in .NET Remoting, so it is not released when a lease time runs out.
		/// </summary>
		public override object InitializeLifetimeService()
		{
			return null;
		}
		/// <summary>
		/// Inserts one history row into the history table of the old Vereinsnr: Pass_ID, old
		/// VereinsNr, Nr and Vereinsname, the names, VonDatum from pVertragAb and BisDatum as the
		/// current time. Failures do not throw: the message goes into sStatus and the connection is
		/// closed in finally, so callers such as loeschePass continue.
		/// </summary>
		private void addHistory(string pVertragAb, int pID, string pAlteVereinsNr, string pAlteNr, string pAlterVerein, string pVorName, string pNachName, string sSportArt)
		{
			string				sConnection				= getConnection(sSportArt);
			// Connection aufbauen:
			SqlConnection		clsSQLConnection		= new SqlConnection(sConnection);
			SqlCommand			clsSQLCommand			= null;
			string				tabellenname			= "";
			string				_VertragAb				= pVertragAb;
			string				_pAlteVereinsNr			= pAlteVereinsNr;
			string				_pAlteNr				= pAlteNr;
			string				_pAlterVerein			= pAlterVerein;
			string				_pVorName				= pVorName;
			string				_pNachName				= pNachName;
			int					_pID					= pID;
			object				oVonDatum				= null;

			// A blank or whitespace-only VertragAb becomes DBNull instead of an empty string,
			// which setzeParameter passes through as a SQL null.
			if(_VertragAb.Trim() == "")
			{
				oVonDatum					= DBNull.Value;
			}
			else
			{
				oVonDatum					= _VertragAb;
			};

			tabellenname								= getTabellenNameHistory(_pAlteVereinsNr, sSportArt);
			
			try
			{
				if(clsSQLConnection.State != System.Data.ConnectionState.Open)
				{
					clsSQLConnection.Open();
				}
				// pID is an int and is concatenated directly; BisDatum is the current local time
				// in the culture's format as a quoted literal.
				clsSQLCommand							= new SqlCommand("INSERT INTO " + tabellenname + " (Pass_ID, VereinsNr, Nr, Vereinsname, Vorname, Name, VonDatum, BisDatum ) VALUES (" + _pID + ", @VereinsNr, @Nr, @Vereinsname, @Vorname, @Name, @VonDatum, '" + System.DateTime.Now + "')",clsSQLConnection);
				setzeParameter(clsSQLCommand, "@VereinsNr", _pAlteVereinsNr);
				setzeParameter(clsSQLCommand, "@Nr", _pAlteNr);
				// The Vereinsname is trimmed before storing; loeschePass already passes trimmed
				// values, while updatePass passes pAlterVerein as given.
				setzeParameter(clsSQLCommand, "@Vereinsname", _pAlterVerein.Trim());
				setzeParameter(clsSQLCommand, "@Vorname", _pVorName);
				setzeParameter(clsSQLCommand, "@Name", _pNachName);
				setzeParameter(clsSQLCommand, "@VonDatum", oVonDatum);
				clsSQLCommand.ExecuteNonQuery();
				clsSQLCommand.CommandText				= "";
			}
			catch(Exception ex)
			{
				sStatus									= ex.Message;
			}
			finally
			{
				clsSQLConnection.Close();
			}
		}
		/// <summary>
		/// Looks up a pass by VorName, NachName and Geburtsdatum in the table chosen by pVereinsNr
		/// and returns the ID of the first match, or -1. All three values are passed as parameters,
		/// so Geburtsdatum is compared as a string parameter against the column.
		/// </summary>
		public int checkPass(string pVorname, string pNachname, string pGeburtsdatum, string pVereinsNr, string sSportArt)
		{
			string				_pVorname				= pVorname;
			string				_pNachname				= pNachname;
			string				_pGeburtsdatum			= pGeburtsdatum;
			string				_pVereinsNr				= pVereinsNr;
			string				_Tablename				= "";
			string				_Tablename2				= "";
			int					iresult					= 0;
			int					checkResult				= -1;
			
			_Tablename									= getTabellenName(_pVereinsNr, sSportArt);
			
			string				sConnection				= getConnection(sSportArt);
			// Connection aufbauen:
			SqlConnection		clsSQLConnection		= new SqlConnection(sConnection);
			SqlCommand			clsSQLCommand			= new SqlCommand("", clsSQLConnection);	

			clsSQLCommand.CommandText					= "SELECT ID FROM " + _Tablename + " WHERE Vorname=@Vorname AND Nachname=@Nachname AND Geburtsdatum=@Geburtsdatum";
			setzeParameter(clsSQLCommand, "@Vorname", _pVorname);
			setzeParameter(clsSQLCommand, "@Nachname", _pNachname);
			setzeParameter(clsSQLCommand, "@Geburtsdatum", _pGeburtsdatum);
			try
			{
				if(clsSQLConnection.State != System.Data.ConnectionState.Open)
				{
					clsSQLConnection.Open();
				}	
				// With no match ExecuteScalar returns null, ToString throws and the catch sets -1;
				// a non-numeric ID also ends in -1.
				iresult									= Convert.ToInt32(clsSQLCommand.ExecuteScalar().ToString());
				clsSQLConnection.Close();
				checkResult								= iresult;
			}
			catch
			{
				checkResult								= -1;
			}
			finally
			{
				clsSQLConnection.Close();
			};
			if(checkResult == -1)
			{
				clsSQLCommand.CommandText				= "SELECT ID FROM " + _Tablename2 + " WHERE Vorname=@Vorname AND Nachname=@Nachname AND Geburtsdatum=@Geburtsdatum";
				{
					try
					{
						if(clsSQLConnection.State != System.Data.ConnectionState.Open)
						{
							clsSQLConnection.Open();
						}
						iresult							= Convert.ToInt32(clsSQLCommand.ExecuteScalar().ToString());
						clsSQLConnection.Close();
						checkResult						= iresult;
					}
					catch
					{
						checkResult						= -1;
					}
					finally
					{
						clsSQLConnection.Close();
					}
				}
			};
			return checkResult;
		}

		/// <summary>
		/// Inserts a copy of a pass into the backup table of VereinsNr, storing pID as Pass_ID so
		/// the copy can be tied to its source row. It uses the same column set and date handling as
		/// the full speicherPass, runs usp_configure_maxReplSize first, and returns an empty string
		/// or the exception message.
		/// </summary>
		public string addBackupNeu(int pID, string VereinsNr, int Nr, byte[] image, string ErstelltAm, string NachName, string VorName, string Strasse, string Plz, string Ort, string VSNR, string Nation, string Land, string Geschlecht, string Geburtsdatum, string VertragAb, string VertragBis, string UntereMannschaftenAb, string JugendSpielrechtAb, string JugendSpielrechtBis, string ZweitSpielrechtBis, string ZweitspielrechtBei, string ZweitspielrechtBeiNr, string DoppelSpielrechtAb, string DoppelspielrechtBei, string DoppelspielrechtBeiNr, string Gesperrt, string Wechselsperre, string Duplikat, string HOE, string Notiz, string ErstelltVonNr, string ErstelltVonName, string AktualisiertVonNr, string AktualisiertVonName, string  VereinsName, string TrikotNr, string IntPassNr, string Saison, string Titel, string EhemaligenName, string SpGemeinschaft, string SpGemeinschaftNr, string sSportArt)
		{
			int					_pID				= pID;
			string				sReturn				= "";
			string				sErstellt			= "null";
			if(ErstelltAm != "")
			{
				// An unparsable ErstelltAm throws here, outside the try block, so the caller
				// receives the exception instead of a message string.
				sErstellt							= "'" + Convert.ToDateTime(ErstelltAm) + "'";
			}
			string				MyTime				= DateTime.Now.ToString();
			byte[]				_image				= null;				
			string				_NachName			= NachName;
			string				_VorName			= VorName;
			string				_Strasse			= Strasse;
			string				_Plz				= Plz;
			string				_Ort				= Ort;
			string				_VSNR				= VSNR;
			string				_Nation				= Nation;
			string				_Geschlecht			= Geschlecht;
			string				_Geburtsdatum		= Geburtsdatum;
			string				_VertragAb			= VertragAb;
			string				_VertragBis			= VertragBis;
			string				_UntereMannschaften	= UntereMannschaftenAb;
			string				_JugendSpielrechtAb	= JugendSpielrechtAb;
			string				_JugendSpielrechtBis= JugendSpielrechtBis;
			string				_ZweitspielrechtBis	= ZweitSpielrechtBis;
			string				_ZweitspielrechtBei	= ZweitspielrechtBei;
			string				_ZweitspielrechtBeiNr= ZweitspielrechtBeiNr;
			string				_DoppelspielrechtAb	= DoppelSpielrechtAb;
			string				_DoppelspielrechtBei= DoppelspielrechtBei;
			string				_DoppelspielrechtBeiNr= DoppelspielrechtBeiNr;
			string				_Gesperrt			= Gesperrt;
			string				_HOE				= HOE;
			string				_Notiz				= Notiz;
			string				_ErstelltVonNr		= ErstelltVonNr ; 
			string				_ErstelltVonName	= ErstelltVonName ; 
			string				_AktualisiertVonNr	= AktualisiertVonNr ; 
			string				_AktualisiertVonName= AktualisiertVonName ; 										
			string				_TN					= "";	

			// The backup table comes from getTabellenNameBackup, whose handball prefixes differ
			// from getTabellenName, so the backup can land in a differently named family than the
			// main row.
			_TN											= getTabellenNameBackup(VereinsNr, sSportArt);
			
			string				sConnection			= getConnection(sSportArt);
			// Connection aufbauen:
			SqlConnection		clsSQLConnection	= new SqlConnection(sConnection);
			SqlCommand			clsSQLCommand		= null;
	

			if(image != null)
			{	
				clsSQLCommand						= new SqlCommand(
					"INSERT INTO " + _TN + " (Pass_ID, Vereinsnr, Nr, Bild, ErstelltAm, AktualisiertAm, NachName, VorName, Strasse, Plz, Ort, VSNR, Nation, Land, Geschlecht, Geburtsdatum, VertragAb, VertragBis, UntereMannschaftenAb, JugendSpielrechtAb, JugendSpielrechtBis, ZweitspielrechtBis, ZweitspielrechtBei, ZweitspielrechtBeiNr, DoppelspielrechtAb, DoppelspielrechtBei, DoppelspielrechtBeiNr, Gesperrt, Wechselsperre, Duplikat, HOE, Notiz, ErstelltVonNr, ErstelltVonName, AktualisiertVonNr, AktualisiertVonName, Vereinsname, TrikotNr, IntPassNr, Saison, Titel, EhemaligenName, SpGemeinschaft, SpGemeinschaftNr) VALUES (" + _pID + ", @Vereinsnr," + Nr +
					",@picture," + sErstellt +
					",'" + MyTime +					
					"', @NachName, @VorName, @Strasse, @Plz, @Ort, @VSNR, @Nation, @Land, @Geschlecht, @Geburtsdatum, @VertragAb, @VertragBis, @UntereMannschaftenAb, @JugendSpielrechtAb, @JugendSpielrechtBis, @ZweitspielrechtBis" +
					", @ZweitspielrechtBei, @ZweitspielrechtBeiNr, @DoppelspielrechtAb, @DoppelspielrechtBei, @DoppelspielrechtBeiNr, @Gesperrt, @Wechselsperre, @Duplikat, @HOE, @Notiz" +
					", @ErstelltVonNr, @ErstelltVonName, @AktualisiertVonNr, @AktualisiertVonName, @Vereinsname, @TrikotNr, @IntPassNr, @Saison, @Titel, @EhemaligenName, @SpGemeinschaft, @SpGemeinschaftNr)", clsSQLConnection);
				SqlParameter param					= new SqlParameter("@picture", SqlDbType.Image);
				param.Value							= image;
				clsSQLCommand.Parameters.Add(param);
			}
			else
			{
				clsSQLCommand						= new SqlCommand(
					"INSERT INTO " + _TN + " (Pass_ID, Vereinsnr, Nr, ErstelltAm, AktualisiertAm, NachName, VorName, Strasse, Plz, Ort, VSNR, Nation, Land, Geschlecht, Geburtsdatum, VertragAb, VertragBis, UntereMannschaftenAb, JugendSpielrechtAb, JugendSpielrechtBis, ZweitspielrechtBis, ZweitspielrechtBei, ZweitspielrechtBeiNr, DoppelspielrechtAb, DoppelspielrechtBei, DoppelspielrechtBeiNr, Gesperrt, Wechselsperre, Duplikat, HOE, Notiz, ErstelltVonNr, ErstelltVonName, AktualisiertVonNr, AktualisiertVonName, Vereinsname, TrikotNr, IntPassNr, Saison, Titel, EhemaligenName, SpGemeinschaft, SpGemeinschaftNr) VALUES (" + _pID + ", @Vereinsnr," + Nr +
					"," + sErstellt +
					",'" + MyTime +					
					"', @NachName, @VorName, @Strasse, @Plz, @Ort, @VSNR, @Nation, @Land, @Geschlecht, @Geburtsdatum, @VertragAb, @VertragBis, @UntereMannschaftenAb, @JugendSpielrechtAb, @JugendSpielrechtBis, @ZweitspielrechtBis" +
					", @ZweitspielrechtBei, @ZweitspielrechtBeiNr, @DoppelspielrechtAb, @DoppelspielrechtBei, @DoppelspielrechtBeiNr, @Gesperrt, @Wechselsperre, @Duplikat, @HOE, @Notiz" +
					", @ErstelltVonNr, @ErstelltVonName, @AktualisiertVonNr, @AktualisiertVonName, @Vereinsname, @TrikotNr, @IntPassNr, @Saison, @Titel, @EhemaligenName, @SpGemeinschaft, @SpGemeinschaftNr)", clsSQLConnection);
			}
			clsSQLCommand.Parameters.Add("@ZweitspielrechtBei", _ZweitspielrechtBei);
			clsSQLCommand.Parameters.Add("@DoppelspielrechtBei", _DoppelspielrechtBei);
			setzeParameter(clsSQLCommand, "@Vereinsnr", VereinsNr);
			setzeParameter(clsSQLCommand, "@NachName", _NachName);
			setzeParameter(clsSQLCommand, "@VorName", _VorName);
			setzeParameter(clsSQLCommand, "@Strasse", _Strasse);
			setzeParameter(clsSQLCommand, "@Plz", _Plz);
			setzeParameter(clsSQLCommand, "@Ort", _Ort);
			setzeParameter(clsSQLCommand, "@VSNR", _VSNR);
			setzeParameter(clsSQLCommand, "@Nation", _Nation);
			setzeParameter(clsSQLCommand, "@Land", Land);
			setzeParameter(clsSQLCommand, "@Geschlecht", _Geschlecht);
			setzeParameter(clsSQLCommand, "@Geburtsdatum", _Geburtsdatum);
			setzeParameter(clsSQLCommand, "@VertragAb", _VertragAb);
			setzeParameter(clsSQLCommand, "@VertragBis", _VertragBis);
			setzeParameter(clsSQLCommand, "@UntereMannschaftenAb", _UntereMannschaften);
			setzeParameter(clsSQLCommand, "@JugendSpielrechtAb", _JugendSpielrechtAb);
			setzeParameter(clsSQLCommand, "@JugendSpielrechtBis", _JugendSpielrechtBis);
			setzeParameter(clsSQLCommand, "@ZweitspielrechtBis", _ZweitspielrechtBis);
			setzeParameter(clsSQLCommand, "@ZweitspielrechtBeiNr", _ZweitspielrechtBeiNr);
			setzeParameter(clsSQLCommand, "@DoppelspielrechtAb", _DoppelspielrechtAb);
			setzeParameter(clsSQLCommand, "@DoppelspielrechtBeiNr", _DoppelspielrechtBeiNr);
			setzeParameter(clsSQLCommand, "@Gesperrt", _Gesperrt);
			setzeParameter(clsSQLCommand, "@Wechselsperre", Wechselsperre);
			setzeParameter(clsSQLCommand, "@Duplikat", Duplikat);
			setzeParameter(clsSQLCommand, "@HOE", _HOE);
			setzeParameter(clsSQLCommand, "@Notiz", _Notiz);
			setzeParameter(clsSQLCommand, "@ErstelltVonNr", _ErstelltVonNr);
			setzeParameter(clsSQLCommand, "@ErstelltVonName", _ErstelltVonName);
			setzeParameter(clsSQLCommand, "@AktualisiertVonNr", _AktualisiertVonNr);
			setzeParameter(clsSQLCommand, "@AktualisiertVonName", _AktualisiertVonName);
			setzeParameter(clsSQLCommand, "@Vereinsname", VereinsName);
			setzeParameter(clsSQLCommand, "@TrikotNr", TrikotNr);
			setzeParameter(clsSQLCommand, "@IntPassNr", IntPassNr);
			setzeParameter(clsSQLCommand, "@Saison", Saison);
			setzeParameter(clsSQLCommand, "@Titel", Titel);
			setzeParameter(clsSQLCommand, "@EhemaligenName", EhemaligenName);
			setzeParameter(clsSQLCommand, "@SpGemeinschaft", SpGemeinschaft);
			setzeParameter(clsSQLCommand, "@SpGemeinschaftNr", SpGemeinschaftNr);

			SqlCommand			clsSQLMax			= new SqlCommand("usp_configure_maxReplSize", clsSQLConnection);
			clsSQLMax.CommandType					= CommandType.StoredProcedure;
 
			try
			{						
				if(clsSQLConnection.State != System.Data.ConnectionState.Open)
				{
					clsSQLConnection.Open();
				}	
				// The stored procedure and the INSERT share the open connection; a failure in the
				// first skips the second.
				clsSQLMax.ExecuteNonQuery();
				clsSQLCommand.ExecuteNonQuery();	

				clsSQLConnection.Close();
			}
			catch(Exception ex)
			{
				sReturn								= ex.Message;
			}

			return sReturn;
		}
		/// <summary>
		/// Shorter variant of addBackupNeu for the reduced column set without VSNR, Land,
		/// Wechselsperre, Duplikat, HOE and the later columns.
		/// </summary>
		public string addBackupNeu(int pID, string VereinsNr, int Nr, byte[] image, string ErstelltAm, string NachName, string VorName, string Strasse, string Plz, string Ort, string Nation, string Geschlecht, string Geburtsdatum, string VertragAb, string VertragBis, string UntereMannschaftenAb, string JugendSpielrechtAb, string JugendSpielrechtBis, string ZweitSpielrechtBis, string ZweitspielrechtBei, string ZweitspielrechtBeiNr, string DoppelSpielrechtAb, string DoppelspielrechtBei, string DoppelspielrechtBeiNr, string Gesperrt, string Notiz, string ErstelltVonNr, string ErstelltVonName, string AktualisiertVonNr, string AktualisiertVonName, string VereinsName, string TrikotNr, string sSportArt)
		{
			int					_pID				= pID;
			string				sReturn				= "";
			string				sErstellt			= "null";
			if(ErstelltAm != "")
			{
				sErstellt							= "'" + Convert.ToDateTime(ErstelltAm) + "'";
			}
			string				MyTime				= DateTime.Now.ToString();
			byte[]				_image				= null;				
			string				_NachName			= NachName;
			string				_VorName			= VorName;
			string				_Strasse			= Strasse;
			string				_Plz				= Plz;
			string				_Ort				= Ort;
			string				_Nation				= Nation;
			string				_Geschlecht			= Geschlecht;
			string				_Geburtsdatum		= Geburtsdatum;
			string				_VertragAb			= VertragAb;
			string				_VertragBis			= VertragBis;
			string				_UntereMannschaften	= UntereMannschaftenAb;
			string				_JugendSpielrechtAb	= JugendSpielrechtAb;
			string				_JugendSpielrechtBis= JugendSpielrechtBis;
			string				_ZweitspielrechtBis	= ZweitSpielrechtBis;
			string				_ZweitspielrechtBei	= ZweitspielrechtBei;
			string				_ZweitspielrechtBeiNr= ZweitspielrechtBeiNr;
			string				_DoppelspielrechtAb	= DoppelSpielrechtAb;
			string				_DoppelspielrechtBei= DoppelspielrechtBei;
			string				_DoppelspielrechtBeiNr= DoppelspielrechtBeiNr;
			string				_Gesperrt			= Gesperrt;
			string				_Notiz				= Notiz;
			string				_ErstelltVonNr		= ErstelltVonNr ; 
			string				_ErstelltVonName	= ErstelltVonName ; 
			string				_AktualisiertVonNr	= AktualisiertVonNr ; 
			string				_AktualisiertVonName= AktualisiertVonName ; 										
			string				_TN					= "";	

			_TN											= getTabellenNameBackup(VereinsNr, sSportArt);
			
			string				sConnection			= getConnection(sSportArt);
			// Connection aufbauen:
			SqlConnection		clsSQLConnection	= new SqlConnection(sConnection);
			SqlCommand			clsSQLCommand		= null;
			

			if(image != null)
			{	
				clsSQLCommand						= new SqlCommand(
					"INSERT INTO " + _TN + " (Pass_ID, Vereinsnr, Nr, Bild, ErstelltAm, AktualisiertAm, NachName, VorName, Strasse, Plz, Ort, Nation, Geschlecht, Geburtsdatum, VertragAb, VertragBis, UntereMannschaftenAb, JugendSpielrechtAb, JugendSpielrechtBis, ZweitspielrechtBis, ZweitspielrechtBei, ZweitspielrechtBeiNr, DoppelspielrechtAb, DoppelspielrechtBei, DoppelspielrechtBeiNr, Gesperrt, Notiz, ErstelltVonNr, ErstelltVonName, AktualisiertVonNr, AktualisiertVonName, Vereinsname, TrikotNr) VALUES (" + _pID + ", @Vereinsnr," + Nr +
					",@picture," + sErstellt +
					",'" + MyTime +					
					"', @NachName, @VorName, @Strasse, @Plz, @Ort, @Nation, @Geschlecht, @Geburtsdatum, @VertragAb, @VertragBis, @UntereMannschaftenAb, @JugendSpielrechtAb, @JugendSpielrechtBis, @ZweitspielrechtBis" +
					", @ZweitspielrechtBei, @ZweitspielrechtBeiNr, @DoppelspielrechtAb, @DoppelspielrechtBei, @DoppelspielrechtBeiNr, @Gesperrt, @Notiz" +
					", @ErstelltVonNr, @ErstelltVonName, @AktualisiertVonNr, @AktualisiertVonName, @Vereinsname, @TrikotNr)", clsSQLConnection);
				SqlParameter param					= new SqlParameter("@picture", SqlDbType.Image);
				param.Value							= image;
				clsSQLCommand.Parameters.Add(param);
			}
			else
			{
				clsSQLCommand						= new SqlCommand(
					"INSERT INTO " + _TN + " (Pass_ID, Vereinsnr, Nr, ErstelltAm, AktualisiertAm, NachName, VorName, Strasse, Plz, Ort, Nation, Geschlecht, Geburtsdatum, VertragAb, VertragBis, UntereMannschaftenAb, JugendSpielrechtAb, JugendSpielrechtBis, ZweitspielrechtBis, ZweitspielrechtBei, ZweitspielrechtBeiNr, DoppelspielrechtAb, DoppelspielrechtBei, DoppelspielrechtBeiNr, Gesperrt, Notiz, ErstelltVonNr, ErstelltVonName, AktualisiertVonNr, AktualisiertVonName, Vereinsname, TrikotNr) VALUES (" + _pID + ", @Vereinsnr," + Nr +
					"," + sErstellt +
					",'" + MyTime +					
					"', @NachName, @VorName, @Strasse, @Plz, @Ort, @Nation, @Geschlecht, @Geburtsdatum, @VertragAb, @VertragBis, @UntereMannschaftenAb, @JugendSpielrechtAb, @JugendSpielrechtBis, @ZweitspielrechtBis" +
					", @ZweitspielrechtBei, @ZweitspielrechtBeiNr, @DoppelspielrechtAb, @DoppelspielrechtBei, @DoppelspielrechtBeiNr, @Gesperrt, @Notiz" +
					", @ErstelltVonNr, @ErstelltVonName, @AktualisiertVonNr, @AktualisiertVonName, @Vereinsname, @TrikotNr)", clsSQLConnection);
			}
			clsSQLCommand.Parameters.Add("@ZweitspielrechtBei", _ZweitspielrechtBei);
			clsSQLCommand.Parameters.Add("@DoppelspielrechtBei", _DoppelspielrechtBei);
			setzeParameter(clsSQLCommand, "@Vereinsnr", VereinsNr);
			setzeParameter(clsSQLCommand, "@NachName", _NachName);
			setzeParameter(clsSQLCommand, "@VorName", _VorName);
			setzeParameter(clsSQLCommand, "@Strasse", _Strasse);
			setzeParameter(clsSQLCommand, "@Plz", _Plz);
			setzeParameter(clsSQLCommand, "@Ort", _Ort);
			setzeParameter(clsSQLCommand, "@Nation", _Nation);
			setzeParameter(clsSQLCommand, "@Geschlecht", _Geschlecht);
			setzeParameter(clsSQLCommand, "@Geburtsdatum", _Geburtsdatum);
			setzeParameter(clsSQLCommand, "@VertragAb", _VertragAb);
			setzeParameter(clsSQLCommand, "@VertragBis", _VertragBis);
			setzeParameter(clsSQLCommand, "@UntereMannschaftenAb", _UntereMannschaften);
			setzeParameter(clsSQLCommand, "@JugendSpielrechtAb", _JugendSpielrechtAb);
			setzeParameter(clsSQLCommand, "@JugendSpielrechtBis", _JugendSpielrechtBis);
			setzeParameter(clsSQLCommand, "@ZweitspielrechtBis", _ZweitspielrechtBis);
			setzeParameter(clsSQLCommand, "@ZweitspielrechtBeiNr", _ZweitspielrechtBeiNr);
			setzeParameter(clsSQLCommand, "@DoppelspielrechtAb", _DoppelspielrechtAb);
			setzeParameter(clsSQLCommand, "@DoppelspielrechtBeiNr", _DoppelspielrechtBeiNr);
			setzeParameter(clsSQLCommand, "@Gesperrt", _Gesperrt);
			setzeParameter(clsSQLCommand, "@Notiz", _Notiz);
			setzeParameter(clsSQLCommand, "@ErstelltVonNr", _ErstelltVonNr);
			setzeParameter(clsSQLCommand, "@ErstelltVonName", _ErstelltVonName);
			setzeParameter(clsSQLCommand, "@AktualisiertVonNr", _AktualisiertVonNr);
			setzeParameter(clsSQLCommand, "@AktualisiertVonName", _AktualisiertVonName);
			setzeParameter(clsSQLCommand, "@Vereinsname", VereinsName);
			setzeParameter(clsSQLCommand, "@TrikotNr", TrikotNr);

			SqlCommand			clsSQLMax			= new SqlCommand("usp_configure_maxReplSize", clsSQLConnection);
			clsSQLMax.CommandType					= CommandType.StoredProcedure;
 
			try
			{						
				if(clsSQLConnection.State != System.Data.ConnectionState.Open)
				{
					clsSQLConnection.Open();
				}	
				// Same order as the full overload: usp_configure_maxReplSize, then the INSERT,
				// both on one open connection.
				clsSQLMax.ExecuteNonQuery();
				clsSQLCommand.ExecuteNonQuery();
				clsSQLConnection.Close();
			}
			catch(Exception ex)
			{
				sReturn								= ex.Message;
			}

			return sReturn;
		}

		/// <summary>
		/// Returns the highest ID for a Vereinsnr and Nr as a decimal string. With no match MAX
		/// gives DBNull, its empty ToString makes Convert throw, and the exception message is
		/// returned instead, so callers must check whether the result is numeric.
		/// </summary>
		public string getId(string pVereinsNr, string pNr, string sSportArt)
		{
			string				_pVereinsNr			= pVereinsNr;
			string				_pNr				= pNr;
			string				_Tablename			= "";
			int					iresult				= 0;

			string				sReturn				= "";

			try
			{
				_Tablename							= getTabellenName(_pVereinsNr, sSportArt);

				string				sConnection		= getConnection(sSportArt);
				SqlConnection		clsSQLConnection= new SqlConnection(sConnection);
				SqlCommand			clsSQLCommand	= new SqlCommand("", clsSQLConnection);											
				clsSQLCommand.CommandText			= "SELECT MAX(ID) FROM " + _Tablename + " WHERE Vereinsnr=@Vereinsnr AND Nr=@Nr";
				setzeParameter(clsSQLCommand, "@Vereinsnr", _pVereinsNr);
				setzeParameter(clsSQLCommand, "@Nr", _pNr);
				if(clsSQLConnection.State != System.Data.ConnectionState.Open)
				{
					clsSQLConnection.Open();
				}	
				// MAX returns one value even if several rows share the pair, so the most recent ID
				// is chosen, e.g. IDs 40 and 55 give "55".
				iresult								= Convert.ToInt32(clsSQLCommand.ExecuteScalar().ToString());
				clsSQLConnection.Close();
				sReturn								= iresult.ToString();
			}
			catch(Exception ex)
			{
				sReturn								= ex.Message;
			};
			return sReturn.ToString();
		}
		/// <summary>
		/// Updates, rather than inserts, the backup row whose Pass_ID equals pID with the given
		/// values; if no such row exists the UPDATE changes nothing and the result is still an
		/// empty string. This overload includes VSNR, HOE, IntPassNr and Saison but not Land,
		/// Wechselsperre or Duplikat.
		/// </summary>
		public string addBackup(int pID, string VereinsNr, int Nr, byte[] image, string ErstelltAm, string NachName, string VorName, string Strasse, string Plz, string Ort, string VSNR, string Nation, string Geschlecht, string Geburtsdatum, string VertragAb, string VertragBis, string UntereMannschaftenAb, string JugendSpielrechtAb, string JugendSpielrechtBis, string ZweitSpielrechtBis, string ZweitspielrechtBei, string ZweitspielrechtBeiNr, string DoppelSpielrechtAb, string DoppelspielrechtBei, string DoppelspielrechtBeiNr, string Gesperrt, string HOE, string Notiz, string ErstelltVonNr, string ErstelltVonName, string AktualisiertVonNr, string AktualisiertVonName, string VereinsName, string TrikotNr, string IntPassNr, string Saison, string sSportArt)
		{								  
			int					_pID				= pID;			
			string				_TN					= "";
			string				sErstellt			= "null";
			if(ErstelltAm != "")
			{
				sErstellt							= "'" + Convert.ToDateTime(ErstelltAm) + "'";
			}
			string				MyTime				= DateTime.Now.ToString();
			byte[]				_image				= null;
			string				_NachName			= NachName;
			string				_VorName			= VorName;
			string				_Strasse			= Strasse;
			string				_Plz				= Plz;
			string				_Ort				= Ort;
			string				_VSNR				= VSNR;
			string				_Nation				= Nation;
			string				_Geschlecht			= Geschlecht;
			string				_Geburtsdatum		= Geburtsdatum;
			string				_VertragAb			= VertragAb;
			string				_VertragBis			= VertragBis;
			string				_UntereMannschaften	= UntereMannschaftenAb;
			string				_JugendSpielrechtAb	= JugendSpielrechtAb;
			string				_JugendSpielrechtBis= JugendSpielrechtBis;
			string				_ZweitspielrechtBis	= ZweitSpielrechtBis;
			string				_ZweitspielrechtBei	= ZweitspielrechtBei;
			string				_ZweitspielrechtBeiNr= ZweitspielrechtBeiNr;
			string				_DoppelspielrechtAb	= DoppelSpielrechtAb;
			string				_DoppelspielrechtBei= DoppelspielrechtBei;
			string				_DoppelspielrechtBeiNr= DoppelspielrechtBeiNr;
			string				_Gesperrt			= Gesperrt;
			string				_HOE				= HOE;
			string				_Notiz				= Notiz;
			string				_ErstelltVonNr		= ErstelltVonNr ; 
			string				_ErstelltVonName	= ErstelltVonName ; 
			string				_AktualisiertVonNr	= AktualisiertVonNr ; 
			string				_AktualisiertVonName= AktualisiertVonName ; 										
			
			_TN											= getTabellenNameBackup(VereinsNr, sSportArt);

			string				sConnection			= getConnection(sSportArt);
			// Connection aufbauen:
			SqlConnection		clsSQLConnection		= new SqlConnection(sConnection);
			SqlCommand			clsSQLCommand			= null;




			if(image != null)
			{	
				clsSQLCommand						= new SqlCommand("UPDATE " + _TN +
					" SET Vereinsnr=@Vereinsnr, Nr=" + Nr +
					@", Bild=@picture"  + 
					@", ErstelltAm=" + sErstellt + 
					@", AktualisiertAm='" + MyTime + 
					"', NachName=@NachName, VorName=@VorName, Strasse=@Strasse, Plz=@Plz, Ort=@Ort, VSNR=@VSNR, Nation=@Nation, Geschlecht=@Geschlecht, Geburtsdatum=@Geburtsdatum" +
					", VertragAb=@VertragAb, VertragBis=@VertragBis, UntereMannschaftenAb=@UntereMannschaftenAb, JugendSpielrechtAb=@JugendSpielrechtAb, JugendSpielrechtBis=@JugendSpielrechtBis, ZweitspielrechtBis=@ZweitspielrechtBis" +
					", ZweitspielrechtBei=@ZweitspielrechtBei, ZweitspielrechtBeiNr=@ZweitspielrechtBeiNr, DoppelspielrechtAb=@DoppelspielrechtAb, DoppelspielrechtBei=@DoppelspielrechtBei, DoppelspielrechtBeiNr=@DoppelspielrechtBeiNr" +
					", Gesperrt=@Gesperrt, HOE=@HOE, Notiz=@Notiz, ErstelltVonNr=@ErstelltVonNr, ErstelltVonName=@ErstelltVonName, AktualisiertVonNr=@AktualisiertVonNr, AktualisiertVonName=@AktualisiertVonName" +
					", Vereinsname=@Vereinsname, TrikotNr=@TrikotNr, IntPassNr=@IntPassNr, Saison=@Saison" +
					" WHERE Pass_ID=" + _pID, clsSQLConnection);
				SqlParameter param					= new SqlParameter("@picture", SqlDbType.Image);
				param.Value							= image;
				clsSQLCommand.Parameters.Add(param);
			}
			else
			{
				// A null image clears Bild in the backup row, matching what updatePass does to the
				// main row.
				clsSQLCommand						= new SqlCommand("UPDATE " + _TN +
					" SET Vereinsnr=@Vereinsnr, Nr=" + Nr +
					@", Bild=null"  + 
					@", ErstelltAm=" + sErstellt + 
					@", AktualisiertAm='" + MyTime + 
					"', NachName=@NachName, VorName=@VorName, Strasse=@Strasse, Plz=@Plz, Ort=@Ort, VSNR=@VSNR, Nation=@Nation, Geschlecht=@Geschlecht, Geburtsdatum=@Geburtsdatum" +
					", VertragAb=@VertragAb, VertragBis=@VertragBis, UntereMannschaftenAb=@UntereMannschaftenAb, JugendSpielrechtAb=@JugendSpielrechtAb, JugendSpielrechtBis=@JugendSpielrechtBis, ZweitspielrechtBis=@ZweitspielrechtBis" +
					", ZweitspielrechtBei=@ZweitspielrechtBei, ZweitspielrechtBeiNr=@ZweitspielrechtBeiNr, DoppelspielrechtAb=@DoppelspielrechtAb, DoppelspielrechtBei=@DoppelspielrechtBei, DoppelspielrechtBeiNr=@DoppelspielrechtBeiNr" +
					", Gesperrt=@Gesperrt, HOE=@HOE, Notiz=@Notiz, ErstelltVonNr=@ErstelltVonNr, ErstelltVonName=@ErstelltVonName, AktualisiertVonNr=@AktualisiertVonNr, AktualisiertVonName=@AktualisiertVonName" +
					", Vereinsname=@Vereinsname, TrikotNr=@TrikotNr, IntPassNr=@IntPassNr, Saison=@Saison" +
					" WHERE Pass_ID=" + _pID, clsSQLConnection);
			}
			clsSQLCommand.Parameters.Add("@ZweitspielrechtBei", _ZweitspielrechtBei);
			clsSQLCommand.Parameters.Add("@DoppelspielrechtBei", _DoppelspielrechtBei);
			setzeParameter(clsSQLCommand, "@Vereinsnr", VereinsNr);
			setzeParameter(clsSQLCommand, "@NachName", _NachName);
			setzeParameter(clsSQLCommand, "@VorName", _VorName);
			setzeParameter(clsSQLCommand, "@Strasse", _Strasse);
			setzeParameter(clsSQLCommand, "@Plz", _Plz);
			setzeParameter(clsSQLCommand, "@Ort", _Ort);
			setzeParameter(clsSQLCommand, "@VSNR", _VSNR);
			setzeParameter(clsSQLCommand, "@Nation", _Nation);
			setzeParameter(clsSQLCommand, "@Geschlecht", _Geschlecht);
			setzeParameter(clsSQLCommand, "@Geburtsdatum", _Geburtsdatum);
			setzeParameter(clsSQLCommand, "@VertragAb", _VertragAb);
			setzeParameter(clsSQLCommand, "@VertragBis", _VertragBis);
			setzeParameter(clsSQLCommand, "@UntereMannschaftenAb", _UntereMannschaften);
			setzeParameter(clsSQLCommand, "@JugendSpielrechtAb", _JugendSpielrechtAb);
			setzeParameter(clsSQLCommand, "@JugendSpielrechtBis", _JugendSpielrechtBis);
			setzeParameter(clsSQLCommand, "@ZweitspielrechtBis", _ZweitspielrechtBis);
			setzeParameter(clsSQLCommand, "@ZweitspielrechtBeiNr", _ZweitspielrechtBeiNr);
			setzeParameter(clsSQLCommand, "@DoppelspielrechtAb", _DoppelspielrechtAb);
			setzeParameter(clsSQLCommand, "@DoppelspielrechtBeiNr", _DoppelspielrechtBeiNr);
			setzeParameter(clsSQLCommand, "@Gesperrt", _Gesperrt);
			setzeParameter(clsSQLCommand, "@HOE", _HOE);
			setzeParameter(clsSQLCommand, "@Notiz", _Notiz);
			setzeParameter(clsSQLCommand, "@ErstelltVonNr", _ErstelltVonNr);
			setzeParameter(clsSQLCommand, "@ErstelltVonName", _ErstelltVonName);
			setzeParameter(clsSQLCommand, "@AktualisiertVonNr", _AktualisiertVonNr);
			setzeParameter(clsSQLCommand, "@AktualisiertVonName", _AktualisiertVonName);
			// Vereinsname is trimmed before storing, as in updatePass.
			setzeParameter(clsSQLCommand, "@Vereinsname", VereinsName.Trim());
			setzeParameter(clsSQLCommand, "@TrikotNr", TrikotNr);
			setzeParameter(clsSQLCommand, "@IntPassNr", IntPassNr);
			setzeParameter(clsSQLCommand, "@Saison", Saison);

			string				sReturn				= "";
			try
			{
				if(clsSQLConnection.State != System.Data.ConnectionState.Open)
				{
					clsSQLConnection.Open();
				}	
				clsSQLCommand.ExecuteNonQuery();
				clsSQLConnection.Close();
				sReturn								= "";
			}
			catch(Exception ex)
			{
				sReturn								= ex.Message;
			}
			return sReturn;
		}
		/// <summary>
		/// Shorter variant of addBackup that updates the backup row by Pass_ID for the reduced
		/// column set; it also returns an empty string when no row matches.
		/// </summary>
		public string addBackup(int pID, string VereinsNr, int Nr, byte[] image, string ErstelltAm, string NachName, string VorName, string Strasse, string Plz, string Ort, string Nation, string Geschlecht, string Geburtsdatum, string VertragAb, string VertragBis, string UntereMannschaftenAb, string JugendSpielrechtAb, string JugendSpielrechtBis, string ZweitSpielrechtBis, string ZweitspielrechtBei, string ZweitspielrechtBeiNr, string DoppelSpielrechtAb, string DoppelspielrechtBei, string DoppelspielrechtBeiNr, string Gesperrt, string Notiz, string ErstelltVonNr, string ErstelltVonName, string AktualisiertVonNr, string AktualisiertVonName, string VereinsName, string TrikotNr, string sSportArt)
		{		
  
			int					_pID				= pID;			
			string				_TN					= "";
			string				sErstellt			= "null";
			if(ErstelltAm != "")
			{
				sErstellt							= "'" + Convert.ToDateTime(ErstelltAm) + "'";
			}
			string				MyTime				= DateTime.Now.ToString();
			byte[]				_image				= null;				
			string				_NachName			= NachName;
			string				_VorName			= VorName;
			string				_Strasse			= Strasse;
			string				_Plz				= Plz;
			string				_Ort				= Ort;
			string				_Nation				= Nation;
			string				_Geschlecht			= Geschlecht;
			string				_Geburtsdatum		= Geburtsdatum;
			string				_VertragAb			= VertragAb;
			string				_VertragBis			= VertragBis;
			string				_UntereMannschaften	= UntereMannschaftenAb;
			string				_JugendSpielrechtAb	= JugendSpielrechtAb;
			string				_JugendSpielrechtBis= JugendSpielrechtBis;
			string				_ZweitspielrechtBis	= ZweitSpielrechtBis;
			string				_ZweitspielrechtBei	= ZweitspielrechtBei;
			string				_ZweitspielrechtBeiNr= ZweitspielrechtBeiNr;
			string				_DoppelspielrechtAb	= DoppelSpielrechtAb;
			string				_DoppelspielrechtBei= DoppelspielrechtBei;
			string				_DoppelspielrechtBeiNr= DoppelspielrechtBeiNr;
			string				_Gesperrt			= Gesperrt;
			string				_Notiz				= Notiz;
			string				_ErstelltVonNr		= ErstelltVonNr ; 
			string				_ErstelltVonName	= ErstelltVonName ; 
			string				_AktualisiertVonNr	= AktualisiertVonNr ; 
			string				_AktualisiertVonName= AktualisiertVonName ; 										
			
			_TN											= getTabellenNameBackup(VereinsNr, sSportArt);			

			string				sConnection			= getConnection(sSportArt);
			// Connection aufbauen:
			SqlConnection		clsSQLConnection		= new SqlConnection(sConnection);
			SqlCommand			clsSQLCommand			= null;




			if(image != null)
			{	
				clsSQLCommand						= new SqlCommand("UPDATE " + _TN +
					" SET Vereinsnr=@Vereinsnr, Nr=" + Nr +
					@", Bild=@picture"  + 
					@", ErstelltAm=" + sErstellt + 
					@", AktualisiertAm='" + MyTime + 
					"', NachName=@NachName, VorName=@VorName, Strasse=@Strasse, Plz=@Plz, Ort=@Ort, Nation=@Nation, Geschlecht=@Geschlecht, Geburtsdatum=@Geburtsdatum" +
					", VertragAb=@VertragAb, VertragBis=@VertragBis, UntereMannschaftenAb=@UntereMannschaftenAb, JugendSpielrechtAb=@JugendSpielrechtAb, JugendSpielrechtBis=@JugendSpielrechtBis, ZweitspielrechtBis=@ZweitspielrechtBis" +
					", ZweitspielrechtBei=@ZweitspielrechtBei, ZweitspielrechtBeiNr=@ZweitspielrechtBeiNr, DoppelspielrechtAb=@DoppelspielrechtAb, DoppelspielrechtBei=@DoppelspielrechtBei, DoppelspielrechtBeiNr=@DoppelspielrechtBeiNr" +
					", Gesperrt=@Gesperrt, Notiz=@Notiz, ErstelltVonNr=@ErstelltVonNr, ErstelltVonName=@ErstelltVonName, AktualisiertVonNr=@AktualisiertVonNr, AktualisiertVonName=@AktualisiertVonName" +
					", Vereinsname=@Vereinsname, TrikotNr=@TrikotNr" +
					" WHERE Pass_ID=" + _pID, clsSQLConnection);
				SqlParameter param					= new SqlParameter("@picture", SqlDbType.Image);
				param.Value							= image;
				clsSQLCommand.Parameters.Add(param);
			}
			else
			{
				clsSQLCommand						= new SqlCommand("UPDATE " + _TN +
					" SET Vereinsnr=@Vereinsnr, Nr=" + Nr +
					@", Bild=null"  + 
					@", ErstelltAm=" + sErstellt + 
					@", AktualisiertAm='" + MyTime + 
					"', NachName=@NachName, VorName=@VorName, Strasse=@Strasse, Plz=@Plz, Ort=@Ort, Nation=@Nation, Geschlecht=@Geschlecht, Geburtsdatum=@Geburtsdatum" +
					", VertragAb=@VertragAb, VertragBis=@VertragBis, UntereMannschaftenAb=@UntereMannschaftenAb, JugendSpielrechtAb=@JugendSpielrechtAb, JugendSpielrechtBis=@JugendSpielrechtBis, ZweitspielrechtBis=@ZweitspielrechtBis" +
					", ZweitspielrechtBei=@ZweitspielrechtBei, ZweitspielrechtBeiNr=@ZweitspielrechtBeiNr, DoppelspielrechtAb=@DoppelspielrechtAb, DoppelspielrechtBei=@DoppelspielrechtBei, DoppelspielrechtBeiNr=@DoppelspielrechtBeiNr" +
					", Gesperrt=@Gesperrt, Notiz=@Notiz, ErstelltVonNr=@ErstelltVonNr, ErstelltVonName=@ErstelltVonName, AktualisiertVonNr=@AktualisiertVonNr, AktualisiertVonName=@AktualisiertVonName" +
					", Vereinsname=@Vereinsname, TrikotNr=@TrikotNr" +
					" WHERE Pass_ID=" + _pID, clsSQLConnection);
			}
			clsSQLCommand.Parameters.Add("@ZweitspielrechtBei", _ZweitspielrechtBei);
			clsSQLCommand.Parameters.Add("@DoppelspielrechtBei", _DoppelspielrechtBei);
			setzeParameter(clsSQLCommand, "@Vereinsnr", VereinsNr);
			setzeParameter(clsSQLCommand, "@NachName", _NachName);
			setzeParameter(clsSQLCommand, "@VorName", _VorName);
			setzeParameter(clsSQLCommand, "@Strasse", _Strasse);
			setzeParameter(clsSQLCommand, "@Plz", _Plz);
			setzeParameter(clsSQLCommand, "@Ort", _Ort);
			setzeParameter(clsSQLCommand, "@Nation", _Nation);
			setzeParameter(clsSQLCommand, "@Geschlecht", _Geschlecht);
			setzeParameter(clsSQLCommand, "@Geburtsdatum", _Geburtsdatum);
			setzeParameter(clsSQLCommand, "@VertragAb", _VertragAb);
			setzeParameter(clsSQLCommand, "@VertragBis", _VertragBis);
			setzeParameter(clsSQLCommand, "@UntereMannschaftenAb", _UntereMannschaften);
			setzeParameter(clsSQLCommand, "@JugendSpielrechtAb", _JugendSpielrechtAb);
			setzeParameter(clsSQLCommand, "@JugendSpielrechtBis", _JugendSpielrechtBis);
			setzeParameter(clsSQLCommand, "@ZweitspielrechtBis", _ZweitspielrechtBis);
			setzeParameter(clsSQLCommand, "@ZweitspielrechtBeiNr", _ZweitspielrechtBeiNr);
			setzeParameter(clsSQLCommand, "@DoppelspielrechtAb", _DoppelspielrechtAb);
			setzeParameter(clsSQLCommand, "@DoppelspielrechtBeiNr", _DoppelspielrechtBeiNr);
			setzeParameter(clsSQLCommand, "@Gesperrt", _Gesperrt);
			setzeParameter(clsSQLCommand, "@Notiz", _Notiz);
			setzeParameter(clsSQLCommand, "@ErstelltVonNr", _ErstelltVonNr);
			setzeParameter(clsSQLCommand, "@ErstelltVonName", _ErstelltVonName);
			setzeParameter(clsSQLCommand, "@AktualisiertVonNr", _AktualisiertVonNr);
			setzeParameter(clsSQLCommand, "@AktualisiertVonName", _AktualisiertVonName);
			setzeParameter(clsSQLCommand, "@Vereinsname", VereinsName.Trim());
			setzeParameter(clsSQLCommand, "@TrikotNr", TrikotNr);

			string				sReturn				= "";
			try
			{
				if(clsSQLConnection.State != System.Data.ConnectionState.Open)
				{
					clsSQLConnection.Open();
				}	
				clsSQLCommand.ExecuteNonQuery();
				clsSQLConnection.Close();
				sReturn								= "";
			}
			catch(Exception ex)
			{
				sReturn								= ex.Message;
			}
			return sReturn;
		}

		/// <summary>
		/// Moves history and backup rows from one Pass_ID to another: every row with Pass_ID equal
		/// to pNeueId gets pID. Example: pID "10" and pNeueId "25" turn Pass_ID 25 into 10 in both
		/// tables. Both statements use the tables of the same pVereinsNr and share the two
		/// parameters. Returns an empty string or the exception message.
		/// </summary>
		public string uebernehmeIDs(string pID, string pNeueId, string pVereinsNr, string sSportArt)
		{
			string				_TN					= "";
			string				_TNH				= "";
			string				sReturn				= "";
			string				_pVereinsNr			= pVereinsNr;

			_TN											= getTabellenNameBackup(_pVereinsNr, sSportArt);
			_TNH										= getTabellenNameHistory(_pVereinsNr, sSportArt);

			try
			{
				string				_pID					= pID;

				string				sConnection				= getConnection(sSportArt);
				// Connection aufbauen:
				SqlConnection		clsSQLConnection		= new SqlConnection(sConnection);
				SqlCommand			clsSQLCommand			= new SqlCommand("", clsSQLConnection);	
				setzeParameter(clsSQLCommand, "@PassID", _pID);
				setzeParameter(clsSQLCommand, "@NeueID", pNeueId);

				if(clsSQLConnection.State != System.Data.ConnectionState.Open)
				{
					clsSQLConnection.Open();
				}	
				// The backup table is updated first; if the history UPDATE then fails, the backup
				// change stays, and the message is returned.
				clsSQLCommand.CommandText					= "UPDATE " + _TN + " SET Pass_ID=@PassID WHERE Pass_ID=@NeueID"; 		
				clsSQLCommand.ExecuteNonQuery();

				clsSQLCommand.CommandText					= "UPDATE " + _TNH + " SET Pass_ID=@PassID WHERE Pass_ID=@NeueID"; 		
				clsSQLCommand.ExecuteNonQuery();

				clsSQLConnection.Close();
			}
			catch(Exception ex)
			{
				sReturn								= ex.Message;
			};
			return sReturn;
		}
		/// <summary>
		/// Sets Vorname and Name on every history row of a Pass_ID in the history table of the
		/// given Vereinsnr. It has no try block, so errors propagate to the calling updatePass,
		/// whose catch returns the message.
		/// </summary>
		private void updateHistory(string pID, string pVorName, string pNachName, string pVereinsNr, string sSportArt)
		{
			string				_pVereinsNr			= pVereinsNr;	
			string				Tablename			= "";
			Tablename									= getTabellenNameHistory(_pVereinsNr, sSportArt);

			string				sConnection			= getConnection(sSportArt);
			// Connection aufbauen:
			SqlConnection		clsSQLConnection		= new SqlConnection(sConnection);
			SqlCommand			clsSQLCommand			= new SqlCommand("", clsSQLConnection);	

			if(clsSQLConnection.State != System.Data.ConnectionState.Open)
			{
				clsSQLConnection.Open();
			}
			clsSQLCommand.CommandText					= "UPDATE " + Tablename + " SET Vorname=@Vorname, Name=@Name WHERE Pass_ID=@PassID";
			setzeParameter(clsSQLCommand, "@Vorname", pVorName);
			setzeParameter(clsSQLCommand, "@Name", pNachName);
			setzeParameter(clsSQLCommand, "@PassID", pID);
			clsSQLCommand.ExecuteNonQuery();
			clsSQLConnection.Close();
		}
		/// <summary>
		/// Appends every row of dt2 to dt1 by copying ItemArray values in column order, and returns
		/// dt1 itself, not a new table. dt2 is left unchanged. A source row with more values than
		/// dt1 has columns makes Rows.Add throw, which the callers' catch blocks report.
		/// </summary>
		private DataTable kombiniereDT(DataTable dt1, DataTable dt2)
		{
			//Hier die neuen Paesse in eine Tabelle zusammenfuehren:
			for(int i=0; i<dt2.Rows.Count; i++)
			{
				dt1.Rows.Add(dt2.Rows[i].ItemArray);
			}	
			return dt1;
		}
		/// <summary>
		/// Adds a parameter whose type AddWithValue infers from the value. A null value becomes an
		/// empty string, so the parameter always has a value; DBNull.Value is passed through
		/// unchanged and stored as SQL null.
		/// </summary>
		private static void setzeParameter(SqlCommand clsSQLCommand, string sName, object oWert)
		{
			clsSQLCommand.Parameters.AddWithValue(sName, oWert == null ? (object)"" : oWert);
		}
		/// <summary>
		/// Doubles single quotes for values placed inside a quoted SQL literal, e.g. "it's" becomes
		/// "it''s"; null is returned as null.
		/// </summary>
		private static string maskiereSql(string sWert)
		{
			return sWert == null ? null : sWert.Replace("'", "''");
		}
		/// <summary>
		/// Turns a column name into a bracketed identifier and doubles closing brackets, e.g. "Ort"
		/// gives "[Ort]" and "x]y" gives "[x]]y]"; null stays null.
		/// </summary>
		private static string maskiereSpalte(string sWert)
		{
			return sWert == null ? null : "[" + sWert.Replace("]", "]]") + "]";
		}
		/// <summary>
		/// Picks the main pass table. Outside "handball" it is always tPaesse. For handball,
		/// two-digit prefixes "17" or "16" give paesse_dhb, "115" gives paesse_hhv_neu, "144" gives
		/// paesse_pfhv_neu, and any other prefix paesse_default. Example: "1712" gives paesse_dhb,
		/// "12000" gives paesse_default.
		/// </summary>
		private string getTabellenName(string pVereinsNr, string sSportArt)
		{
			string				_pVereinsNr			= pVereinsNr;	
			string				Tablename			= "paesse_default";
			if(sSportArt.ToLower() == "handball")
			{
				// Substring throws for a Vereinsnr shorter than two characters, and for one
				// shorter than three that does not start with "17" or "16", e.g. "12".
				if(_pVereinsNr.Substring(0, 2) == "17" || (_pVereinsNr.Substring(0, 2) == "16"))
				{
					Tablename						= "paesse_dhb";
				}
				else if(_pVereinsNr.Substring(0, 3) == "115")
				{
					Tablename						= "paesse_hhv_neu";
				}
				else if(_pVereinsNr.Substring(0, 3) == "144")
				{
					Tablename						= "paesse_pfhv_neu";
				}
			}
			else
			{
				Tablename							= "tPaesse";
			}
			return Tablename;
		}
		#region Funktion
		/// <summary>
		/// Returns the tPaesseFunktionen rows of one pass; ID is an int and is concatenated into
		/// the query.
		/// </summary>
		public DataTable getFunktionen(int ID, string sSportArt)
		{
			DataTable			dtFunktionen		= new DataTable("Funktionen");

			string				sConnection			= getConnection(sSportArt);
			// Connection aufbauen:
			SqlConnection		clsSQLConnection	= new SqlConnection(sConnection);
			// Fill opens and closes the connection on its own, so no explicit Open or Close is
			// needed here.
			SqlDataAdapter		clsSQLDataAdapter	= new SqlDataAdapter("SELECT * FROM tPaesseFunktionen WHERE PassID=" + ID, clsSQLConnection);
			clsSQLDataAdapter.Fill(dtFunktionen);

			return dtFunktionen;
		}
		/// <summary>
		/// Returns every row of tFunktionen with no filter.
		/// </summary>
		public DataTable getFunktionsliste(string sSportArt)
		{
			DataTable			dtFunktionsListe	= new DataTable("Funktionsliste");

			string				sConnection			= getConnection(sSportArt);
			// Connection aufbauen:
			SqlConnection		clsSQLConnection	= new SqlConnection(sConnection);
			SqlDataAdapter		clsSQLDataAdapter	= new SqlDataAdapter("SELECT * FROM tFunktionen", clsSQLConnection);
			clsSQLDataAdapter.Fill(dtFunktionsListe);

			return dtFunktionsListe;
		}
		/// <summary>
		/// Writes the rows of dtFunktionen for one pass. A row with ID "-1" is inserted as new with
		/// PassID, Name and UserNr. A row with an ID and empty Aktualisierungsdatum and
		/// Aktualisiertvon has its Name updated. Any other row is left alone. The table must have
		/// the ID, Name, Aktualisierungsdatum and Aktualisiertvon columns. Rows written before an
		/// error stay written.
		/// </summary>
		public string speicherFunktionen(DataTable dtFunktionen, string UserNr, string PassID, string sSportArt)
		{
			string				sReturn				= "";
			string				_UserNr				= UserNr;
			string				_PassID				= PassID;

			string				sConnection			= getConnection(sSportArt);
			// Connection aufbauen:
			SqlConnection		clsSQLConnection	= new SqlConnection(sConnection);
			SqlCommand			clsSQLCommand		= new SqlCommand("", clsSQLConnection);	
			// The connection is opened outside the try block, so a failure to open throws to the
			// caller instead of becoming the returned message.
			clsSQLConnection.Open();

			try
			{
				// The return value is a trace: the row count, then each row's ID and Name joined
				// by ";", with an UPDATE text appended for rows that are written. Example: a count
				// of 2 followed by "-1;Trainer" and the UPDATE text for the inserted row. On an
				// exception the whole text is replaced by the message.
				sReturn							= dtFunktionen.Rows.Count.ToString();
				for(int i=0; i<dtFunktionen.Rows.Count; i++ )
				{
					sReturn						= sReturn + dtFunktionen.Rows[i]["ID"].ToString() + ";" +dtFunktionen.Rows[i]["Name"].ToString();
					if(dtFunktionen.Rows[i]["ID"].ToString() == "-1")
					{
						sReturn					= sReturn + "UPDATE tPaesseFunktionen SET Name = '" + dtFunktionen.Rows[i]["Name"].ToString().Trim() + "', Aktualisierungsdatum = GETDATE(), Aktualisiertvon = " + _UserNr + " WHERE ID = " + dtFunktionen.Rows[i]["ID"];
						// The command is reused for every row, so the parameters of the previous
						// row must be cleared; otherwise AddWithValue would add a second @Name and
						// the next statement would fail.
						clsSQLCommand.Parameters.Clear();
						clsSQLCommand.CommandText	= "INSERT INTO tPaesseFunktionen (PassID, Name, Aktualisierungsdatum, Aktualisiertvon) VALUES (@PassID, @Name, GETDATE(), @UserNr)";
						setzeParameter(clsSQLCommand, "@PassID", _PassID);
						setzeParameter(clsSQLCommand, "@Name", dtFunktionen.Rows[i]["Name"].ToString().Trim());
						setzeParameter(clsSQLCommand, "@UserNr", _UserNr);
						clsSQLCommand.ExecuteNonQuery();
					}
					else if(dtFunktionen.Rows[i]["Aktualisierungsdatum"].ToString() == "" && dtFunktionen.Rows[i]["Aktualisiertvon"].ToString() == "" && dtFunktionen.Rows[i]["ID"].ToString() != "")
					{
						sReturn						= sReturn + "UPDATE tPaesseFunktionen SET Name = '" + dtFunktionen.Rows[i]["Name"].ToString().Trim() + "', Aktualisierungsdatum = GETDATE(), Aktualisiertvon = " + _UserNr + " WHERE ID = " + dtFunktionen.Rows[i]["ID"];
						clsSQLCommand.Parameters.Clear();
						// The ID is passed as the original row value, so its type comes from the
						// DataTable column and not from a string.
						clsSQLCommand.CommandText	= "UPDATE tPaesseFunktionen SET Name = @Name, Aktualisierungsdatum = GETDATE(), Aktualisiertvon = @UserNr WHERE ID = @ID";
						setzeParameter(clsSQLCommand, "@Name", dtFunktionen.Rows[i]["Name"].ToString().Trim());
						setzeParameter(clsSQLCommand, "@UserNr", _UserNr);
						setzeParameter(clsSQLCommand, "@ID", dtFunktionen.Rows[i]["ID"]);
						clsSQLCommand.ExecuteNonQuery();
					}
				}
			}
			catch(Exception ex)
			{
				sReturn							= ex.Message;
			};
			clsSQLConnection.Close();
			return sReturn;
		}
		#endregion

		/// <summary>
		/// Picks the history table. Outside "handball" it is tPaesse_history. For handball the
		/// prefixes are three digits, "171" or "161" for paesse_dhb_history, while getTabellenName
		/// uses "17" and "16". Example: "1750" maps to paesse_dhb there but to
		/// paesse_default_history here. A Vereinsnr shorter than three characters makes Substring
		/// throw.
		/// </summary>
		private string getTabellenNameHistory(string pVereinsNr, string sSportArt)
		{
			string				_pVereinsNr			= pVereinsNr;	
			string				Tablename			= "paesse_default_history";
			if(sSportArt.ToLower() == "handball")
			{
				if(_pVereinsNr.Substring(0, 3) == "171" || (_pVereinsNr.Substring(0, 3) == "161"))
				{
					Tablename						= "paesse_dhb_history";
				}
				else if(_pVereinsNr.Substring(0, 3) == "115")
				{
					Tablename						= "paesse_hhv_neu_history";
				}
				else if(_pVereinsNr.Substring(0, 3) == "144")
				{
					Tablename						= "paesse_pfhv_neu_history";
				}
			}
			else
			{
				Tablename							= "tPaesse_history";
			}
			return Tablename;
		}
		/// <summary>
		/// Picks the backup table with the same three-digit handball prefixes as the history table;
		/// outside "handball" it is tPaesse_backup. As with history, "1750" leads to
		/// paesse_default_backup, while its main row is in paesse_dhb, and a Vereinsnr shorter than
		/// three characters throws.
		/// </summary>
		private string getTabellenNameBackup(string pVereinsNr, string sSportArt)
		{
			string				_pVereinsNr			= pVereinsNr;	
			string				Tablename			= "paesse_default_backup";
			if(sSportArt.ToLower() == "handball")
			{
				if(_pVereinsNr.Substring(0, 3) == "171" || (_pVereinsNr.Substring(0, 3) == "161"))
				{
					Tablename						= "paesse_dhb_backup";
				}
				else if(_pVereinsNr.Substring(0, 3) == "115")
				{
					Tablename						= "paesse_hhv_neu_backup";
				}
				else if(_pVereinsNr.Substring(0, 3) == "144")
				{
					Tablename						= "paesse_pfhv_neu_backup";
				}
			}
			else
			{
				Tablename							= "tPaesse_backup";
			}
			return Tablename;
		}
		#endregion
	}
}
