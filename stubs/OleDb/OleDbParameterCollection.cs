// Stand-in for the Jet OLE DB provider (Mono has no working System.Data.OleDb): the command's
// parameter list, handed on to SQLite in order.
using System.Collections;

namespace System.Data.OleDb
{
    /// <summary>
    /// Takes any IDataParameter (the caller's OleDbParameter may be another assembly's copy of this type).
    /// </summary>
    internal class OleDbParameterCollection : ArrayList, IDataParameterCollection
    {
        public object this[string parameterName]
        {
            get { return this[IndexOf(parameterName)]; }
            set { this[IndexOf(parameterName)] = value; }
        }

        public bool Contains(string parameterName)
        {
            return IndexOf(parameterName) >= 0;
        }

        public int IndexOf(string parameterName)
        {
            for (int i = 0; i < Count; i++)
            {
                if (string.Equals(((IDataParameter)this[i]).ParameterName, parameterName, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }

        public void RemoveAt(string parameterName)
        {
            RemoveAt(IndexOf(parameterName));
        }
    }
}
