using System;
using System.Collections.Generic;
using System.Data.OleDb;

namespace GardeLio.VELTEVIK.Klassen
{
    /// <summary>
    /// Parameterliste für die Befehle von veltevikMDB (in der Reihenfolge, in der sie im SQL stehen)
    /// </summary>
    public class veltevikMDBParameter
    {
        List<OleDbParameter> myParameter = new List<OleDbParameter>();

        public veltevikMDBParameter(String sName, object oWert)
        {
            Add(sName, oWert);
        }

        public void Add(String sName, object oWert)
        {
            myParameter.Add(new OleDbParameter(sName, oWert ?? DBNull.Value));
        }

        public OleDbParameter[] getParameter()
        {
            return myParameter.ToArray();
        }
    }
}
