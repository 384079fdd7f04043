// Stand-in for System.Data.OleDb.OleDbParameter (Jet OLE DB, not on Mono): only the members
// veltevikMDBParameter calls. OleDb parameters are positional; OleDbCommand binds them in order.
namespace System.Data.OleDb
{
    public class OleDbParameter
    {
        public string ParameterName;
        public object Value;

        public OleDbParameter(string sName, object oWert)
        {
            ParameterName = sName;
            Value = oWert;
        }
    }
}
