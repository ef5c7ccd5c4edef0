// Stands in for System.Data.OleDb.OleDbCommand, OleDbParameter and OleDbParameterCollection. The command's Jet
// SQL is translated (JetSql) and run by SQLite on the connection; "?" parameters are bound by position,
// whatever name they were given. Results read as Jet gives them: integers as Int32, dates as DateTime.
namespace System.Data.OleDb
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Data.Common;
    using Mono.Data.Sqlite;

    public sealed class OleDbCommand : DbCommand
    {
        private OleDbConnection connection;
        private readonly OleDbParameterCollection parameters = new OleDbParameterCollection();
        private string commandText = "";
        private int commandTimeout = 30;
        private CommandType commandType = CommandType.Text;

        public OleDbCommand()
        {
        }

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            CommandText = cmdText;
            this.connection = connection;
        }

        public override string CommandText
        {
            get { return commandText; }
            set { commandText = value ?? ""; }
        }

        public override int CommandTimeout
        {
            get { return commandTimeout; }
            set { commandTimeout = value; }
        }

        public override CommandType CommandType
        {
            get { return commandType; }
            set { commandType = value; }
        }

        public new OleDbConnection Connection
        {
            get { return connection; }
            set { connection = value; }
        }

        public new OleDbParameterCollection Parameters
        {
            get { return parameters; }
        }

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource { get; set; }

        protected override DbConnection DbConnection
        {
            get { return connection; }
            set { connection = (OleDbConnection)value; }
        }

        protected override DbParameterCollection DbParameterCollection
        {
            get { return parameters; }
        }

        protected override DbTransaction DbTransaction { get; set; }

        public override void Cancel()
        {
        }

        public override void Prepare()
        {
        }

        protected override DbParameter CreateDbParameter()
        {
            return new OleDbParameter();
        }

        public override int ExecuteNonQuery()
        {
            using (SqliteCommand command = Build())
            {
                int count = command.ExecuteNonQuery();
                string verb = commandText.TrimStart().Split(' ', '\t', '\r', '\n')[0].ToLowerInvariant();
                if (verb == "create" || verb == "alter" || verb == "drop") connection.ForgetSchema();
                return count;
            }
        }

        /// <summary>
        /// The first column of the first row; null when there is no row.
        /// </summary>
        public override object ExecuteScalar()
        {
            using (DbDataReader reader = ExecuteDbDataReader(CommandBehavior.Default))
                return reader.Read() ? reader.GetValue(0) : null;
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            SqliteCommand command = Build();
            try
            {
                SqliteDataReader reader = command.ExecuteReader(behavior & ~CommandBehavior.CloseConnection);
                return new JetDataReader(command, reader, (behavior & CommandBehavior.CloseConnection) != 0 ? connection : null);
            }
            catch
            {
                command.Dispose();
                throw;
            }
        }

        private SqliteCommand Build()
        {
            if (connection == null || connection.State != ConnectionState.Open)
                throw new InvalidOperationException("The command needs an open connection; the connection's current state is closed.");
            int count;
            List<int> dateParams;
            string sql = JetSql.Translate(commandText, connection, out count, out dateParams);
            SqliteCommand command = new SqliteCommand(sql, connection.Inner);
            command.CommandTimeout = commandTimeout;
            for (int i = 0; i < count; i++)
            {
                if (i >= parameters.Count)
                {
                    command.Dispose();
                    throw new InvalidOperationException("No value given for one or more required parameters.");
                }
                object value = parameters[i].Value ?? DBNull.Value;
                if (value is string && dateParams.Contains(i)) value = JetSql.ToDate((string)value);
                command.Parameters.Add(new SqliteParameter("@p" + i, value));
            }
            return command;
        }
    }

    public sealed class OleDbParameter : DbParameter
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

        public override DbType DbType { get; set; }
        public override ParameterDirection Direction { get; set; }
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; }
        public override object Value { get; set; }

        public override void ResetDbType()
        {
        }
    }

    public sealed class OleDbParameterCollection : DbParameterCollection
    {
        private readonly List<OleDbParameter> items = new List<OleDbParameter>();

        public OleDbParameter AddWithValue(string parameterName, object value)
        {
            OleDbParameter parameter = new OleDbParameter(parameterName, value);
            items.Add(parameter);
            return parameter;
        }

        public new OleDbParameter this[int index]
        {
            get { return items[index]; }
        }

        public override int Count { get { return items.Count; } }
        public override object SyncRoot { get { return items; } }
        public override bool IsFixedSize { get { return false; } }
        public override bool IsReadOnly { get { return false; } }
        public override bool IsSynchronized { get { return false; } }

        public override int Add(object value)
        {
            items.Add((OleDbParameter)value);
            return items.Count - 1;
        }

        public override void AddRange(Array values)
        {
            foreach (object value in values) Add(value);
        }

        public override void Clear()
        {
            items.Clear();
        }

        public override bool Contains(object value)
        {
            return IndexOf(value) >= 0;
        }

        public override bool Contains(string value)
        {
            return IndexOf(value) >= 0;
        }

        public override void CopyTo(Array array, int index)
        {
            ((ICollection)items).CopyTo(array, index);
        }

        public override IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }

        public override int IndexOf(object value)
        {
            return items.IndexOf(value as OleDbParameter);
        }

        public override int IndexOf(string parameterName)
        {
            return items.FindIndex(p => p.ParameterName == parameterName);
        }

        public override void Insert(int index, object value)
        {
            items.Insert(index, (OleDbParameter)value);
        }

        public override void Remove(object value)
        {
            items.Remove((OleDbParameter)value);
        }

        public override void RemoveAt(int index)
        {
            items.RemoveAt(index);
        }

        public override void RemoveAt(string parameterName)
        {
            items.RemoveAt(IndexOf(parameterName));
        }

        protected override DbParameter GetParameter(int index)
        {
            return items[index];
        }

        protected override DbParameter GetParameter(string parameterName)
        {
            return items[IndexOf(parameterName)];
        }

        protected override void SetParameter(int index, DbParameter value)
        {
            items[index] = (OleDbParameter)value;
        }

        protected override void SetParameter(string parameterName, DbParameter value)
        {
            items[IndexOf(parameterName)] = (OleDbParameter)value;
        }
    }

    // Reads SQLite's rows the way Jet gives them: Int64 as Int32 (Jet has no 64-bit integers), and a date
    // column's text that SQLite's reader can't parse through DateTime.TryParse (no date: NULL). Closing it
    // ends the SQLite command, and the connection too when the command was run with CloseConnection.
    internal sealed class JetDataReader : DbDataReader
    {
        private readonly SqliteCommand command;
        private readonly SqliteDataReader reader;
        private readonly OleDbConnection owner;

        public JetDataReader(SqliteCommand command, SqliteDataReader reader, OleDbConnection owner)
        {
            this.command = command;
            this.reader = reader;
            this.owner = owner;
        }

        public override object GetValue(int ordinal)
        {
            object value;
            try
            {
                value = reader.GetValue(ordinal);
            }
            catch (FormatException)
            {
                DateTime date;
                return DateTime.TryParse(reader.GetString(ordinal), out date) ? (object)date : DBNull.Value;
            }
            return value is long ? (object)Convert.ToInt32(value) : value;
        }

        public override Type GetFieldType(int ordinal)
        {
            Type type = reader.GetFieldType(ordinal);
            return type == typeof(long) ? typeof(int) : type;
        }

        public override int GetValues(object[] values)
        {
            int count = Math.Min(values.Length, reader.FieldCount);
            for (int i = 0; i < count; i++) values[i] = GetValue(i);
            return count;
        }

        public override void Close()
        {
            reader.Close();
            command.Dispose();
            if (owner != null) owner.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
        }

        public override object this[int ordinal] { get { return GetValue(ordinal); } }
        public override object this[string name] { get { return GetValue(reader.GetOrdinal(name)); } }
        public override int Depth { get { return reader.Depth; } }
        public override int FieldCount { get { return reader.FieldCount; } }
        public override bool HasRows { get { return reader.HasRows; } }
        public override bool IsClosed { get { return reader.IsClosed; } }
        public override int RecordsAffected { get { return reader.RecordsAffected; } }
        public override bool Read() { return reader.Read(); }
        public override bool NextResult() { return reader.NextResult(); }
        public override DataTable GetSchemaTable() { return reader.GetSchemaTable(); }
        public override string GetName(int ordinal) { return reader.GetName(ordinal); }
        public override int GetOrdinal(string name) { return reader.GetOrdinal(name); }
        public override string GetDataTypeName(int ordinal) { return reader.GetDataTypeName(ordinal); }
        public override bool IsDBNull(int ordinal) { return reader.IsDBNull(ordinal); }
        public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }
        public override bool GetBoolean(int ordinal) { return Convert.ToBoolean(GetValue(ordinal)); }
        public override byte GetByte(int ordinal) { return Convert.ToByte(GetValue(ordinal)); }
        public override char GetChar(int ordinal) { return Convert.ToChar(GetValue(ordinal)); }
        public override DateTime GetDateTime(int ordinal) { return Convert.ToDateTime(GetValue(ordinal)); }
        public override decimal GetDecimal(int ordinal) { return Convert.ToDecimal(GetValue(ordinal)); }
        public override double GetDouble(int ordinal) { return Convert.ToDouble(GetValue(ordinal)); }
        public override float GetFloat(int ordinal) { return Convert.ToSingle(GetValue(ordinal)); }
        public override Guid GetGuid(int ordinal) { return reader.GetGuid(ordinal); }
        public override short GetInt16(int ordinal) { return Convert.ToInt16(GetValue(ordinal)); }
        public override int GetInt32(int ordinal) { return Convert.ToInt32(GetValue(ordinal)); }
        public override long GetInt64(int ordinal) { return Convert.ToInt64(GetValue(ordinal)); }
        public override string GetString(int ordinal) { return Convert.ToString(GetValue(ordinal)); }

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            return reader.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
        }

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            return reader.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);
        }
    }
}
