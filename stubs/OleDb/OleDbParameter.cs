// Stand-in for the Jet OLE DB provider (Mono has no working System.Data.OleDb): a plain
// name/value parameter that the SQLite hand-on binds by position.
namespace System.Data.OleDb
{
    /// <summary>
    /// Jet 参数: bound in order to the ? markers; the name is not used.
    /// </summary>
    internal class OleDbParameter : IDataParameter
    {
        public OleDbParameter()
        {
            Direction = ParameterDirection.Input;
            SourceVersion = DataRowVersion.Current;
        }

        public OleDbParameter(string name, object value) : this()
        {
            ParameterName = name;
            Value = value;
        }

        public DbType DbType { get; set; }
        public ParameterDirection Direction { get; set; }
        public bool IsNullable { get { return true; } }
        public string ParameterName { get; set; }
        public string SourceColumn { get; set; }
        public DataRowVersion SourceVersion { get; set; }
        public object Value { get; set; }
    }
}
