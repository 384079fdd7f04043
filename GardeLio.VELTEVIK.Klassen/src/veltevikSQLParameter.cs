/*
 * Collects SqlParameters in insertion order. A null value becomes DBNull.Value, because a
 * parameter whose Value is null is not sent at all and the command fails.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace GardeLio.VELTEVIK.Klassen
{
    /// <summary>
    /// Parameterliste für die Befehle von veltevikSQL
    /// </summary>
    public class veltevikSQLParameter
    {
        List<SqlParameter> myParameter = new List<SqlParameter>();

        public void Add(string sName, object oWert)
        {
            myParameter.Add(new SqlParameter(sName, oWert ?? DBNull.Value));
        }

        public SqlParameter[] getParameter()
        {
            return myParameter.ToArray();
        }
    }
}
