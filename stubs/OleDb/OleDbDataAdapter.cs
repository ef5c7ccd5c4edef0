// Stands in for System.Data.OleDb.OleDbDataAdapter and OleDbCommandBuilder. Fill and Update are
// DbDataAdapter's own (a closed connection is opened and closed again); the builder makes the
// insert, update and delete commands from the select command with "?" placeholders.
namespace System.Data.OleDb
{
    using System.Data.Common;

    public sealed class OleDbDataAdapter : DbDataAdapter
    {
        internal Action<RowUpdatingEventArgs> Updating;

        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
            : this(new OleDbCommand(selectCommandText, selectConnection))
        {
        }

        public OleDbDataAdapter(string selectCommandText, string selectConnectionString)
            : this(selectCommandText, new OleDbConnection(selectConnectionString))
        {
        }

        protected override void OnRowUpdating(RowUpdatingEventArgs value)
        {
            if (Updating != null) Updating(value);
        }
    }

    public sealed class OleDbCommandBuilder : DbCommandBuilder
    {
        public OleDbCommandBuilder(OleDbDataAdapter adapter)
        {
            QuotePrefix = "[";
            QuoteSuffix = "]";
            DataAdapter = adapter;
        }

        protected override void ApplyParameterInfo(DbParameter parameter, DataRow row, StatementType statementType, bool whereClause)
        {
        }

        protected override string GetParameterName(int parameterOrdinal)
        {
            return "p" + parameterOrdinal;
        }

        protected override string GetParameterName(string parameterName)
        {
            return "@" + parameterName;
        }

        protected override string GetParameterPlaceholder(int parameterOrdinal)
        {
            return "?";
        }

        protected override void SetRowUpdatingHandler(DbDataAdapter adapter)
        {
            // DbCommandBuilder calls this before it takes a new adapter and before it lets the old one go.
            OleDbDataAdapter oleDbAdapter = (OleDbDataAdapter)adapter;
            if (adapter == DataAdapter) oleDbAdapter.Updating -= RowUpdatingHandler;
            else oleDbAdapter.Updating += RowUpdatingHandler;
        }
    }
}
