// Stand-in for SQL Server, which can't be had here: a DbConnection that hands LINQ to SQL's
// commands on to SQLite through Mono.Data.Sqlite.
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace Stubs
{
    public class SqlServer : DbConnection
    {
        private SqliteConnection connection;

        public SqlServer(string connectionString)
        {
            connection = new SqliteConnection(connectionString);
        }

        public override string ConnectionString { get => connection.ConnectionString; set => connection.ConnectionString = value; }
        public override string Database => connection.Database;
        public override string DataSource => connection.DataSource;
        public override string ServerVersion => connection.ServerVersion;
        public override ConnectionState State => connection.State;
        public override void ChangeDatabase(string databaseName) => connection.ChangeDatabase(databaseName);
        public override void Open() => connection.Open();
        public override void Close() => connection.Close();
        protected override DbCommand CreateDbCommand() => new Command { command = connection.CreateCommand(), Connection = this };
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => new Transaction { transaction = connection.BeginTransaction(isolationLevel), connection = this };

        private class Transaction : DbTransaction
        {
            public SqliteTransaction transaction;
            public DbConnection connection;
            protected override DbConnection DbConnection => connection;
            public override IsolationLevel IsolationLevel => transaction.IsolationLevel;
            public override void Commit() => transaction.Commit();
            public override void Rollback() => transaction.Rollback();
        }

        private class Command : DbCommand
        {
            public SqliteCommand command;
            /// <summary>
            /// Unlike SQL Server, this stub rewrites the SCOPE_IDENTITY query from LINQ to SQL into
            /// last_insert_rowid for SQLite, so inserts still get their generated ids.
            /// </summary>
            public override string CommandText { get => command.CommandText; set => command.CommandText = value.Replace("SELECT CONVERT(Int,SCOPE_IDENTITY()) AS [value]", ";SELECT last_insert_rowid()"); }
            /// <summary>
            /// Stored but never passed to SQLite, unlike SqlCommand, which enforces its timeout.
            /// </summary>
            public override int CommandTimeout { get; set; }
            public override CommandType CommandType { get; set; }
            public override bool DesignTimeVisible { get; set; }
            public override UpdateRowSource UpdatedRowSource { get; set; }
            protected override DbConnection DbConnection { get; set; }
            protected override DbTransaction DbTransaction { get; set; }
            protected override DbParameterCollection DbParameterCollection => command.Parameters;
            public override void Cancel() => command.Cancel();
            /// <summary>
            /// Empty here, unlike SqlCommand, which prepares the statement on the server.
            /// </summary>
            public override void Prepare() { }
            protected override DbParameter CreateDbParameter() => command.CreateParameter();
            protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => command.ExecuteReader(behavior);
            public override int ExecuteNonQuery() => command.ExecuteNonQuery();
            public override object ExecuteScalar() => command.ExecuteScalar();
        }
    }
}
