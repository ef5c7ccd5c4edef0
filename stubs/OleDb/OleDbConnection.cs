// Stands in for System.Data.OleDb.OleDbConnection and OleDbSchemaGuid (Mono's throw NotImplementedException).
// A Jet/ACE connection string's Data Source names an SQLite file, opened through Mono.Data.Sqlite; with
// "Extended Properties=Excel ..." the workbook is read through ExcelDataReader into an in-memory SQLite
// database, one table per sheet named "Sheet1$", the first row giving the column names (changes made
// there are not written back to the workbook). Other providers (MSDAORA for Oracle) are not available.
namespace System.Data.OleDb
{
    using System.Collections.Generic;
    using System.Data.Common;
    using System.IO;
    using ExcelDataReader;
    using Mono.Data.Sqlite;

    public sealed class OleDbConnection : DbConnection
    {
        private string connectionString = "";
        private string dataSource = "";
        private SqliteConnection inner;
        private Dictionary<string, List<string[]>> tables;

        static OleDbConnection()
        {
            SqliteFunction.RegisterFunction(typeof(JetDatePart));
        }

        public OleDbConnection()
        {
        }

        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public override string ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value ?? ""; }
        }

        public override string Database { get { return ""; } }

        public override string DataSource { get { return dataSource; } }

        public override string ServerVersion { get { return inner == null ? "" : inner.ServerVersion; } }

        public override ConnectionState State
        {
            get { return inner == null ? ConnectionState.Closed : ConnectionState.Open; }
        }

        internal SqliteConnection Inner { get { return inner; } }

        public override void Open()
        {
            if (inner != null)
                throw new InvalidOperationException("The connection was not closed. The connection's current state is open.");
            DbConnectionStringBuilder settings = new DbConnectionStringBuilder();
            settings.ConnectionString = connectionString;
            string provider = Setting(settings, "provider");
            dataSource = Setting(settings, "data source");
            if (provider.IndexOf("Jet.OLEDB", StringComparison.OrdinalIgnoreCase) < 0
                && provider.IndexOf("ACE.OLEDB", StringComparison.OrdinalIgnoreCase) < 0)
                throw new InvalidOperationException("The '" + provider + "' provider is not available here.");

            // The native SQLite library doesn't see MONO_IOMAP: a drive letter stays a folder, as Mono keeps it.
            string path = dataSource;
            if (Path.DirectorySeparatorChar == '/')
                path = path.Replace('\\', '/');
            if (!File.Exists(path))
                throw new FileNotFoundException("Could not find file '" + dataSource + "'.", dataSource);

            bool excel = Setting(settings, "extended properties").IndexOf("Excel", StringComparison.OrdinalIgnoreCase) >= 0;
            SqliteConnectionStringBuilder sqlite = new SqliteConnectionStringBuilder();
            sqlite.DataSource = excel ? ":memory:" : path;
            SqliteConnection connection = new SqliteConnection(sqlite.ToString());
            connection.Open();
            try
            {
                if (excel) LoadWorkbook(connection, path);
            }
            catch
            {
                connection.Dispose();
                throw;
            }
            inner = connection;
        }

        public override void Close()
        {
            if (inner != null) inner.Dispose();
            inner = null;
            tables = null;
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException();
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            throw new NotSupportedException();
        }

        protected override DbCommand CreateDbCommand()
        {
            return new OleDbCommand("", this);
        }

        /// <summary>
        /// OleDbSchemaGuid.Columns: one row per column of every table, with TABLE_NAME and COLUMN_NAME.
        /// </summary>
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            if (schema != OleDbSchemaGuid.Columns) throw new NotSupportedException();
            if (inner == null) throw new InvalidOperationException("The connection is closed.");
            DataTable result = new DataTable("Columns");
            result.Columns.Add("TABLE_NAME", typeof(string));
            result.Columns.Add("COLUMN_NAME", typeof(string));
            Columns("");
            foreach (string table in new List<string>(tables.Keys))
                foreach (string[] column in Columns(table))
                    result.Rows.Add(table, column[0]);
            return result;
        }

        /// <summary>
        /// The columns (name, declared type) of a table of the open database, or null when there is no such table.
        /// </summary>
        internal List<string[]> Columns(string table)
        {
            if (tables == null)
            {
                tables = new Dictionary<string, List<string[]>>(StringComparer.OrdinalIgnoreCase);
                using (SqliteCommand command = new SqliteCommand("select name from sqlite_master where type in ('table','view') and name not like 'sqlite%'", inner))
                using (SqliteDataReader reader = command.ExecuteReader())
                    while (reader.Read()) tables[reader.GetString(0)] = null;
            }
            List<string[]> columns;
            if (!tables.TryGetValue(table, out columns)) return null;
            if (columns == null)
            {
                columns = new List<string[]>();
                using (SqliteCommand command = new SqliteCommand("pragma table_info(\"" + table.Replace("\"", "\"\"") + "\")", inner))
                using (SqliteDataReader reader = command.ExecuteReader())
                    while (reader.Read()) columns.Add(new string[] { reader["name"].ToString(), reader["type"].ToString() });
                tables[table] = columns;
            }
            return columns;
        }

        internal void ForgetSchema()
        {
            tables = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }

        private static string Setting(DbConnectionStringBuilder settings, string key)
        {
            object value;
            return settings.TryGetValue(key, out value) ? Convert.ToString(value).Trim() : "";
        }

        // Each sheet becomes table "<sheet>$"; a column holding only numbers, dates or booleans keeps that type
        // (as Jet guesses it), any other column is text. Empty rows are left out.
        private static void LoadWorkbook(SqliteConnection connection, string path)
        {
            using (FileStream stream = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
            using (SqliteTransaction transaction = connection.BeginTransaction())
            {
                do
                {
                    List<object[]> rows = new List<object[]>();
                    int width = 0;
                    while (reader.Read())
                    {
                        object[] row = new object[reader.FieldCount];
                        bool empty = true;
                        for (int i = 0; i < row.Length; i++)
                        {
                            row[i] = reader.GetValue(i);
                            if (row[i] != null && row[i].ToString() != "") empty = false;
                        }
                        if (empty) continue;
                        rows.Add(row);
                        width = Math.Max(width, row.Length);
                    }
                    string table = "\"" + (reader.Name + "$").Replace("\"", "\"\"") + "\"";
                    string[] types = new string[width];
                    List<string> names = new List<string>();
                    List<string> marks = new List<string>();
                    for (int c = 0; c < width; c++)
                    {
                        object head = rows.Count > 0 && c < rows[0].Length ? rows[0][c] : null;
                        string name = head == null || head.ToString().Trim() == "" ? "F" + (c + 1) : head.ToString().Trim();
                        names.Add("\"" + name.Replace("\"", "\"\"") + "\" " + (types[c] = SheetType(rows, c)));
                        marks.Add("@c" + c);
                    }
                    if (width == 0) names.Add("F1 text");
                    using (SqliteCommand create = new SqliteCommand("create table " + table + " (" + string.Join(", ", names.ToArray()) + ")", connection))
                        create.ExecuteNonQuery();
                    for (int r = 1; r < rows.Count; r++)
                    {
                        using (SqliteCommand insert = new SqliteCommand("insert into " + table + " values (" + string.Join(", ", marks.ToArray()) + ")", connection))
                        {
                            for (int c = 0; c < width; c++)
                            {
                                object value = c < rows[r].Length ? rows[r][c] : null;
                                if (value != null && types[c] == "text") value = value.ToString();
                                insert.Parameters.Add(new SqliteParameter("@c" + c, value ?? DBNull.Value));
                            }
                            insert.ExecuteNonQuery();
                        }
                    }
                }
                while (reader.NextResult());
                transaction.Commit();
            }
        }

        private static string SheetType(List<object[]> rows, int column)
        {
            Type type = null;
            for (int r = 1; r < rows.Count; r++)
            {
                object value = column < rows[r].Length ? rows[r][column] : null;
                if (value == null) continue;
                if (type != null && type != value.GetType()) return "text";
                type = value.GetType();
            }
            if (type == typeof(double) || type == typeof(int)) return "double";
            if (type == typeof(DateTime)) return "datetime";
            if (type == typeof(bool)) return "bit";
            return "text";
        }
    }

    public sealed class OleDbSchemaGuid
    {
        public static readonly Guid Columns = new Guid("c8b52214-5cf3-11ce-ade5-00aa0044773d");
    }
}
