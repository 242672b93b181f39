// Stands in for SQL Server, the LightSwitch intrinsic database: one in-memory database per
// connection string per process, with tables of rows (column name -> value, null for NULL),
// identity keys, a new rowversion on every insert and update, NOT NULL and foreign keys
// checked on each statement, and transactions that store all of their statements or none.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Threading;

namespace SqlServerStandIn
{
    public sealed class Database
    {
        static readonly Dictionary<string, Database> databases = new Dictionary<string, Database>();

        /// <summary>The database of this connection string, created empty from the SSDL on first use.</summary>
        public static Database Open(string connectionString, string ssdl)
        {
            lock (databases)
            {
                Database database;
                if (!databases.TryGetValue(connectionString, out database))
                    databases[connectionString] = database = new Database(DatabaseSchema.FromSsdl(ssdl));
                return database;
            }
        }

        /// <summary>The connection string called name in the application's configuration (App.config, Web.config).</summary>
        public static string GetConnectionString(string name)
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[name];
            if (settings == null)
                throw new InvalidOperationException("The configuration has no connection string named '" + name + "'.");
            return settings.ConnectionString;
        }

        internal readonly object Gate = new object();
        internal Dictionary<string, Dictionary<object, Dictionary<string, object>>> Rows;
        readonly Dictionary<string, int> identities = new Dictionary<string, int>();
        long rowVersion;

        Database(DatabaseSchema schema)
        {
            Schema = schema;
            Rows = schema.Tables.ToDictionary(t => t.Name, t => new Dictionary<object, Dictionary<string, object>>());
        }

        public DatabaseSchema Schema { get; private set; }

        /// <summary>SELECT * FROM table ORDER BY key: copies of the committed rows.</summary>
        public IList<IDictionary<string, object>> Select(string table)
        {
            Schema.GetTable(table);
            lock (Gate)
                return Rows[table].OrderBy(r => r.Key).Select(r => Copy(r.Value)).ToList();
        }

        /// <summary>Starts a transaction; other transactions and reads wait until it is committed or disposed.</summary>
        public Transaction BeginTransaction()
        {
            return new Transaction(this);
        }

        internal int NextIdentity(Table table)
        {
            lock (identities)
            {
                int last;
                identities.TryGetValue(table.Name, out last);
                return identities[table.Name] = last + 1;
            }
        }

        internal byte[] NextRowVersion()
        {
            byte[] bytes = BitConverter.GetBytes(Interlocked.Increment(ref rowVersion));
            if (BitConverter.IsLittleEndian)
                Array.Reverse(bytes);
            return bytes;
        }

        internal static IDictionary<string, object> Copy(IDictionary<string, object> row)
        {
            return row.ToDictionary(c => c.Key, c => c.Value is byte[] ? ((byte[])c.Value).Clone() : c.Value);
        }
    }

    /// <summary>One transaction: its statements work on a copy of the tables, which Commit stores.</summary>
    public sealed class Transaction : IDisposable
    {
        readonly Database database;
        readonly Dictionary<string, Dictionary<object, Dictionary<string, object>>> rows;
        bool open;

        internal Transaction(Database database)
        {
            this.database = database;
            Monitor.Enter(database.Gate);
            open = true;
            rows = database.Rows.ToDictionary(t => t.Key,
                t => t.Value.ToDictionary(r => r.Key, r => new Dictionary<string, object>(r.Value)));
        }

        /// <summary>INSERT: the identity and rowversion columns are generated (values given for them are ignored). Returns the stored row.</summary>
        public IDictionary<string, object> Insert(string tableName, IDictionary<string, object> values)
        {
            Table table = Check(tableName, values);
            var row = new Dictionary<string, object>();
            foreach (Column column in table.Columns)
            {
                object value;
                values.TryGetValue(column.Name, out value);
                row[column.Name] = column.IsIdentity ? database.NextIdentity(table)
                    : column.IsRowVersion ? database.NextRowVersion()
                    : value is DBNull ? null : value;
            }
            CheckRow(table, row, "INSERT");
            if (rows[table.Name].ContainsKey(row[table.Key.Name]))
                throw new SqlException(2627, string.Format("Violation of PRIMARY KEY constraint 'PK_{0}'. Cannot insert duplicate key in object '{1}'. The duplicate key value is ({2}).",
                    table.Name, table, row[table.Key.Name]));
            rows[table.Name][row[table.Key.Name]] = row;
            return Database.Copy(row);
        }

        /// <summary>UPDATE … WHERE key = @key AND RowVersion = @rowVersion (when given): the stored row, or null when no row matched.
        /// Values for the key and the rowversion are ignored; the row gets a new rowversion.</summary>
        public IDictionary<string, object> Update(string tableName, object key, byte[] rowVersion, IDictionary<string, object> values)
        {
            Table table = Check(tableName, values);
            Dictionary<string, object> row = Find(table, key, rowVersion);
            if (row == null)
                return null;
            var updated = new Dictionary<string, object>(row);
            foreach (var value in values)
                if (!table.GetColumn(value.Key).IsGenerated && value.Key != table.Key.Name)
                    updated[value.Key] = value.Value is DBNull ? null : value.Value;
            CheckRow(table, updated, "UPDATE");
            if (table.RowVersion != null)
                updated[table.RowVersion.Name] = database.NextRowVersion();
            rows[table.Name][key] = updated;
            return Database.Copy(updated);
        }

        /// <summary>DELETE … WHERE key = @key AND RowVersion = @rowVersion (when given): false when no row matched.</summary>
        public bool Delete(string tableName, object key, byte[] rowVersion)
        {
            Table table = database.Schema.GetTable(tableName);
            Dictionary<string, object> row = Find(table, key, rowVersion);
            if (row == null)
                return false;
            foreach (ForeignKey fk in database.Schema.ForeignKeys.Where(k => k.Principal == table))
                if (rows[fk.Dependent.Name].Values.Any(r => r[fk.DependentColumn.Name] != null && r[fk.DependentColumn.Name].Equals(row[fk.PrincipalColumn.Name])))
                    throw new SqlException(547, string.Format("The DELETE statement conflicted with the REFERENCE constraint \"{0}\". The conflict occurred in table \"{1}\", column '{2}'.",
                        fk.Name, fk.Dependent, fk.DependentColumn.Name));
            rows[table.Name].Remove(key);
            return true;
        }

        /// <summary>Stores every statement of the transaction.</summary>
        public void Commit()
        {
            if (!open)
                throw new InvalidOperationException("This SqlTransaction has completed; it is no longer usable.");
            database.Rows = rows;
            Dispose();
        }

        /// <summary>Ends the transaction; without Commit, none of its statements are stored.</summary>
        public void Dispose()
        {
            if (open)
            {
                open = false;
                Monitor.Exit(database.Gate);
            }
        }

        Table Check(string tableName, IDictionary<string, object> values)
        {
            if (!open)
                throw new InvalidOperationException("This SqlTransaction has completed; it is no longer usable.");
            Table table = database.Schema.GetTable(tableName);
            foreach (string name in values.Keys)
                if (table.GetColumn(name) == null)
                    throw new SqlException(207, "Invalid column name '" + name + "'.");
            return table;
        }

        Dictionary<string, object> Find(Table table, object key, byte[] rowVersion)
        {
            if (!open)
                throw new InvalidOperationException("This SqlTransaction has completed; it is no longer usable.");
            Dictionary<string, object> row;
            if (key == null || !rows[table.Name].TryGetValue(key, out row))
                return null;
            if (rowVersion != null && table.RowVersion != null && !rowVersion.SequenceEqual((byte[])row[table.RowVersion.Name]))
                return null;
            return row;
        }

        void CheckRow(Table table, Dictionary<string, object> row, string statement)
        {
            foreach (Column column in table.Columns)
            {
                object value = row[column.Name];
                if (value == null && !column.Nullable && !column.IsGenerated)
                    throw new SqlException(515, string.Format("Cannot insert the value NULL into column '{0}', table '{1}'; column does not allow nulls. {2} fails.",
                        column.Name, table.Name, statement));
                int length = value is string ? ((string)value).Length : value is byte[] ? ((byte[])value).Length : 0;
                if (column.MaxLength != null && length > column.MaxLength)
                    throw new SqlException(8152, "String or binary data would be truncated.");
            }
            foreach (ForeignKey fk in database.Schema.ForeignKeys.Where(k => k.Dependent == table))
            {
                object value = row[fk.DependentColumn.Name];
                if (value != null && !rows[fk.Principal.Name].Values.Any(r => value.Equals(r[fk.PrincipalColumn.Name])))
                    throw new SqlException(547, string.Format("The {0} statement conflicted with the FOREIGN KEY constraint \"{1}\". The conflict occurred in table \"{2}\", column '{3}'.",
                        statement, fk.Name, fk.Principal, fk.PrincipalColumn.Name));
            }
        }
    }
}
