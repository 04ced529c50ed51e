// Stand-in for the Oracle client (Oracle.DataAccess.Client). The Oracle server can't be had here, so
// PostgreSQL stands in for it: each type hands its calls on to Npgsql, and a PostgreSQL error becomes
// the OracleException carrying the Oracle error number the code reacts to. The few Oracle forms of the
// given SQL that PostgreSQL lacks are rewritten in the command text (OracleCommand).
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Npgsql;

namespace Oracle.DataAccess.Client
{
    public class OracleConnection : DbConnection
    {
        internal readonly NpgsqlConnection Inner = new NpgsqlConnection();

        public OracleConnection()
        {
        }

        public OracleConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public override string ConnectionString
        {
            get { return Inner.ConnectionString; }
            set { Inner.ConnectionString = value; }
        }

        public override string Database { get { return Inner.Database; } }

        public override string DataSource { get { return Inner.DataSource; } }

        public override string ServerVersion { get { return Inner.ServerVersion; } }

        public override ConnectionState State { get { return Inner.State; } }

        public override void ChangeDatabase(string databaseName)
        {
            Inner.ChangeDatabase(databaseName);
        }

        public override void Open()
        {
            try
            {
                Inner.Open();
            }
            catch (NpgsqlException ex)
            {
                throw new OracleException(ex);
            }
        }

        public override void Close()
        {
            Inner.Close();
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new OracleTransaction(this, Inner.BeginTransaction(isolationLevel));
        }

        protected override DbCommand CreateDbCommand()
        {
            OracleCommand command = new OracleCommand();
            command.Connection = this;
            return command;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class OracleTransaction : DbTransaction
    {
        private readonly OracleConnection _connection;
        internal readonly NpgsqlTransaction Inner;

        internal OracleTransaction(OracleConnection connection, NpgsqlTransaction inner)
        {
            _connection = connection;
            Inner = inner;
        }

        protected override DbConnection DbConnection { get { return _connection; } }

        public override IsolationLevel IsolationLevel { get { return Inner.IsolationLevel; } }

        public override void Commit()
        {
            Inner.Commit();
        }

        public override void Rollback()
        {
            Inner.Rollback();
        }
    }

    public sealed class OracleCommand : DbCommand
    {
        internal readonly NpgsqlCommand Inner = new NpgsqlCommand();
        private OracleConnection _connection;
        private OracleTransaction _transaction;
        private string _commandText;

        // Three Oracle forms PostgreSQL lacks are rewritten as the text is set: a closing
        // "where rownum <= n" becomes "limit n", a subquery in FROM without a name gets one, and
        // "table(cast(f(...) as collection_type))" becomes the set-returning function "f(...)".
        private static readonly Regex RowNum = new Regex(@"\bwhere\s+rownum\s*<=\s*([:\w]+)\s*$", RegexOptions.IgnoreCase);
        private static readonly Regex TableCast = new Regex(@"\btable\s*\(\s*cast\s*\(", RegexOptions.IgnoreCase);
        private static readonly Regex CastType = new Regex(@"\s+as\s+[\w.{}]+\s*$", RegexOptions.IgnoreCase);
        private static readonly Regex FromSubquery = new Regex(@"\bfrom\s*\(", RegexOptions.IgnoreCase);
        private static readonly Regex NoName = new Regex(@"^\s*($|\)|(where|limit|order|group|having|union|intersect|except|join|inner|left|right|full|cross|on)\b)", RegexOptions.IgnoreCase);

        private static string ToPostgres(string text)
        {
            if (text == null)
                return null;
            text = RowNum.Replace(text, "limit $1");
            for (Match m = TableCast.Match(text); m.Success; m = TableCast.Match(text))
            {
                int depth = 1, i = m.Index + m.Length;
                for (; i < text.Length && depth > 0; i++)
                    depth += text[i] == '(' ? 1 : text[i] == ')' ? -1 : 0;
                int end = text.IndexOf(')', i);
                if (depth > 0 || end < 0)
                    break;
                string cast = text.Substring(m.Index + m.Length, i - 1 - m.Index - m.Length);
                text = text.Substring(0, m.Index) + CastType.Replace(cast, string.Empty) + text.Substring(end + 1);
            }
            for (Match m = FromSubquery.Match(text); m.Success; m = FromSubquery.Match(text, m.Index + m.Length))
            {
                int depth = 1, i = m.Index + m.Length;
                for (; i < text.Length && depth > 0; i++)
                    depth += text[i] == '(' ? 1 : text[i] == ')' ? -1 : 0;
                if (depth == 0 && NoName.IsMatch(text.Substring(i)))
                    text = text.Insert(i, " q");
            }
            return text;
        }

        public override string CommandText
        {
            get { return _commandText; }
            set { Inner.CommandText = ToPostgres(_commandText = value); }
        }

        public override int CommandTimeout
        {
            get { return Inner.CommandTimeout; }
            set { Inner.CommandTimeout = value; }
        }

        public override CommandType CommandType
        {
            get { return Inner.CommandType; }
            set { Inner.CommandType = value; }
        }

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource
        {
            get { return Inner.UpdatedRowSource; }
            set { Inner.UpdatedRowSource = value; }
        }

        protected override DbConnection DbConnection
        {
            get { return _connection; }
            set
            {
                _connection = (OracleConnection)value;
                Inner.Connection = _connection == null ? null : _connection.Inner;
            }
        }

        protected override DbTransaction DbTransaction
        {
            get { return _transaction; }
            set
            {
                _transaction = (OracleTransaction)value;
                Inner.Transaction = _transaction == null ? null : _transaction.Inner;
            }
        }

        protected override DbParameterCollection DbParameterCollection { get { return Inner.Parameters; } }

        public override void Cancel()
        {
            Inner.Cancel();
        }

        public override void Prepare()
        {
            Inner.Prepare();
        }

        protected override DbParameter CreateDbParameter()
        {
            return Inner.CreateParameter();
        }

        public override int ExecuteNonQuery()
        {
            return Execute(Inner.ExecuteNonQuery);
        }

        public override object ExecuteScalar()
        {
            return Execute(Inner.ExecuteScalar);
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return Execute(() => Inner.ExecuteReader(behavior));
        }

        // Oracle undoes a failed statement alone and its transaction goes on; PostgreSQL aborts the
        // whole transaction. Inside a transaction each statement therefore runs after a savepoint,
        // rolled back to when it fails. It is not released: that would release the savepoints the
        // code sets after it too.
        private T Execute<T>(System.Func<T> execute)
        {
            NpgsqlTransaction transaction = _transaction == null ? null : _transaction.Inner;
            if (transaction != null)
                transaction.Save("oracle_statement");
            try
            {
                return execute();
            }
            catch (PostgresException ex)
            {
                if (transaction != null)
                    transaction.Rollback("oracle_statement");
                throw new OracleException(ex);
            }
        }
    }

    public static class OracleCommandBuilder
    {
        /// <summary>Fills the command's parameters from the stored procedure's declaration.</summary>
        public static void DeriveParameters(OracleCommand command)
        {
            try
            {
                NpgsqlCommandBuilder.DeriveParameters(command.Inner);
            }
            catch (PostgresException ex)
            {
                throw new OracleException(ex);
            }
        }
    }

    public sealed class OracleException : DbException
    {
        // PostgreSQL error codes and the Oracle error numbers that mean the same.
        private static readonly Dictionary<string, int> Numbers = new Dictionary<string, int>
        {
            { "23505", 1 },    // unique constraint violated
            { "55P03", 54 },   // resource busy and acquire with NOWAIT specified
            { "42P01", 942 },  // table or view does not exist
        };

        private readonly int _number;

        internal OracleException(NpgsqlException inner) : base(inner.Message, inner)
        {
            PostgresException postgres = inner as PostgresException;
            if (postgres != null)
                Numbers.TryGetValue(postgres.SqlState, out _number);
        }

        public int Number { get { return _number; } }
    }
}

namespace DDTek.Oracle
{
    /// <summary>The same connection under the other Oracle driver's name.</summary>
    public class OracleConnection : global::Oracle.DataAccess.Client.OracleConnection
    {
    }
}
