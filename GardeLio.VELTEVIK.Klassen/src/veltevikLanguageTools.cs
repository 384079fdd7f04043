/*
 * Keeps name/value language entries in a two-column DataTable, read from and written to UTF-8 text
 * files as name=value lines. Lookups, updates and deletes go through the DefaultView row filter,
 * which each method sets and then clears.
 */
using System;
using System.Text;
using System.Data;
using System.IO;
 

namespace GardeLio.VELTEVIK.Klassen {
    public class veltevikLanguageTools
{
	public string DateiName = "";
	public System.Data.DataTable dtSprachdaten = new System.Data.DataTable("Sprachdaten");
	
	public veltevikLanguageTools()
	{
		dtSprachdaten.Columns.Add("Name");
		dtSprachdaten.Columns.Add("Wert");
	}

	public void loadSprachdatei(string sPfad)
	{
		System.IO.StreamReader MyStream = new System.IO.StreamReader(sPfad, System.Text.Encoding.UTF8);
		dtSprachdaten.Clear();
		while(MyStream.Peek() != -1)
		{
			string Zeile = MyStream.ReadLine();
			// Lines without '=' or starting with it are skipped. Splitting into at most two parts
			// keeps any later '=' in the value, so "a=b=c" gives name "a" and value "b=c".
			if((Zeile.Length > 0) && (Zeile.IndexOf("=") > 0))
			{
				string Name = Zeile.Split(new char[] { '=' }, 2)[0];
				string Wert = Zeile.Split(new char[] { '=' }, 2)[1];
				addEintrag(Name, Wert);
			}
		}
		MyStream.Close();
	}

	public void saveSprachdatei(string sPfad)
	{
        System.IO.StreamWriter MyStream = new System.IO.StreamWriter(sPfad, false, System.Text.Encoding.UTF8);
		for(int i = 0; i < dtSprachdaten.Rows.Count; i++)
		{
			MyStream.WriteLine(dtSprachdaten.Rows[i][0].ToString() + "=" + dtSprachdaten.Rows[i][1].ToString());
		}
		MyStream.Close();
	}

	public void addEintrag(string sName, string sValue)
	{
		dtSprachdaten.Rows.Add(sName, sValue);
	}

	public string getEintrag(string sName)
	{
		string strValue = "";
		// Yields the first matching row's value, or "" when nothing matches; addEintrag allows
		// duplicate names.
		dtSprachdaten.DefaultView.RowFilter = "Name = '" + escapeFilterWert(sName) + "'";
		try
		{
			if(dtSprachdaten.DefaultView.Count > 0)
			{
				strValue = dtSprachdaten.DefaultView[0][1].ToString();
			}
		}
		catch
		{
		}
		dtSprachdaten.DefaultView.RowFilter = "";
		return strValue;
	}

	public void setEintrag(string sName, string sValue)
	{
		dtSprachdaten.DefaultView.RowFilter = "Name = '" + escapeFilterWert(sName) + "'";
		// The name must exist, or indexing the empty view throws.
		dtSprachdaten.DefaultView[0][1] = sValue;
		dtSprachdaten.DefaultView.RowFilter = "";
	}

	public void deleteEintrag(string sName)
	{
		dtSprachdaten.DefaultView.RowFilter = "Name = '" + escapeFilterWert(sName) + "'";
		dtSprachdaten.DefaultView[0].Delete();
		dtSprachdaten.DefaultView.RowFilter = "";
		// Removes the deleted row so saveSprachdatei never reads a row in Deleted state.
		dtSprachdaten.AcceptChanges();
	}

	private static string escapeFilterWert(string sWert)
	{
		if(sWert == null)
		{
			return "";
		}
		// Doubled quotes keep a name such as it's inside the filter's quoted literal.
		return sWert.Replace("'", "''");
	}
}
}
