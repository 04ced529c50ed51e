// Stand-in for the BLToolkit data-access library: DbManager, the one way the program reaches its
// database. It holds one connection, one command and at most one transaction, and runs the
// command through the registered data provider.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using BLToolkit.Data.DataProvider;
using BLToolkit.Mapping;

namespace BLToolkit.Data
{
	/// <summary>Where an accessor method's scalar result comes from.</summary>
	public enum ScalarSourceType
	{
		/// <summary>The first column of the first row.</summary>
		DataReader,
		/// <summary>The stored function's return value.</summary>
		ReturnValue
	}

	public class DbManager : IDisposable
	{
		private static readonly Dictionary<string, DataProviderBase> _providers = new Dictionary<string, DataProviderBase>();
		private static readonly Dictionary<string, string> _connectionStrings = new Dictionary<string, string>();
		private static string _defaultConfiguration;

		private readonly DataProviderBase _dataProvider;
		private readonly string _connectionString;
		private IDbConnection _connection;
		private IDbCommand _command;
		private IDbTransaction _transaction;

		public static void AddDataProvider(DataProviderBase dataProvider)
		{
			_providers[dataProvider.Name] = dataProvider;
		}

		/// <summary>
		/// The configuration names the data provider to use; the first configuration added is the
		/// one new DbManager() takes.
		/// </summary>
		public static void AddConnectionString(string configurationString, string connectionString)
		{
			_connectionStrings[configurationString] = connectionString;
			if (_defaultConfiguration == null)
				_defaultConfiguration = configurationString;
		}

		public DbManager()
		{
			if (_defaultConfiguration == null)
				throw new InvalidOperationException("No connection string has been added.");
			DataProviderBase provider;
			if (!_providers.TryGetValue(_defaultConfiguration, out provider))
				throw new InvalidOperationException(string.Format("Data provider '{0}' has not been added.", _defaultConfiguration));
			_dataProvider = provider;
			_connectionString = _connectionStrings[_defaultConfiguration];
		}

		public DataProviderBase DataProvider
		{
			get { return _dataProvider; }
		}

		/// <summary>
		/// Created on first use and handed out open: callers (the SQL editor) run commands on it
		/// straight away.
		/// </summary>
		public IDbConnection Connection
		{
			get
			{
				if (_connection == null)
				{
					_connection = _dataProvider.CreateConnectionObject();
					_connection.ConnectionString = _connectionString;
				}
				if (_connection.State != ConnectionState.Open)
					_connection.Open();
				return _connection;
			}
		}

		/// <summary>The one command every SetCommand and SetSpCommand fills again.</summary>
		public IDbCommand Command
		{
			get
			{
				if (_command == null)
				{
					_command = Connection.CreateCommand();
					if (_transaction != null)
						_command.Transaction = _transaction;
				}
				return _command;
			}
		}

		public IDbTransaction Transaction
		{
			get { return _transaction; }
		}

		public void BeginTransaction()
		{
			Open();
			_transaction = Connection.BeginTransaction();
			Command.Transaction = _transaction;
		}

		public void CommitTransaction()
		{
			_transaction.Commit();
			EndTransaction();
		}

		public void RollbackTransaction()
		{
			_transaction.Rollback();
			EndTransaction();
		}

		/// <summary>
		/// The command keeps the ended transaction until the next one begins: the program's command
		/// wrapper takes no transaction but its own (null included).
		/// </summary>
		private void EndTransaction()
		{
			_transaction.Dispose();
			_transaction = null;
		}

		private void Open()
		{
			if (Connection.State != ConnectionState.Open)
				Connection.Open();
		}

		public DbManager SetCommand(string commandText, params IDbDataParameter[] parameters)
		{
			return SetCommand(CommandType.Text, commandText, parameters);
		}

		/// <summary>
		/// Without parameters the procedure's own parameters are asked from the data provider.
		/// </summary>
		public DbManager SetSpCommand(string spName, params IDbDataParameter[] parameters)
		{
			SetCommand(CommandType.StoredProcedure, spName, parameters);
			if (parameters.Length == 0)
			{
				Open();
				_dataProvider.DeriveParameters(Command);
			}
			return this;
		}

		private DbManager SetCommand(CommandType commandType, string commandText, IDbDataParameter[] parameters)
		{
			Command.CommandType = commandType;
			Command.CommandText = commandText;
			Command.Parameters.Clear();
			foreach (IDbDataParameter parameter in parameters)
				Command.Parameters.Add(parameter);
			return this;
		}

		public IDbDataParameter Parameter(string parameterName, object value)
		{
			IDbDataParameter parameter = Command.CreateParameter();
			parameter.ParameterName = parameterName;
			parameter.Value = value ?? DBNull.Value;
			return parameter;
		}

		public IDbDataParameter Parameter(string parameterName, DbType dbType)
		{
			IDbDataParameter parameter = Command.CreateParameter();
			parameter.ParameterName = parameterName;
			parameter.DbType = dbType;
			return parameter;
		}

		/// <summary>A parameter of the current command.</summary>
		public IDbDataParameter Parameter(string parameterName)
		{
			return (IDbDataParameter)Command.Parameters[parameterName];
		}

		/// <summary>
		/// The current command's parameter whose plain name (the provider's NameToParameter) equals
		/// name, ignoring case; null when there is none.
		/// </summary>
		internal IDbDataParameter FindParameter(string name)
		{
			foreach (IDbDataParameter parameter in Command.Parameters)
			{
				string plain = (string)_dataProvider.Convert(parameter.ParameterName, ConvertType.NameToParameter);
				if (string.Equals(plain, name, StringComparison.OrdinalIgnoreCase))
					return parameter;
			}
			return null;
		}

		public int ExecuteNonQuery()
		{
			Open();
			return Command.ExecuteNonQuery();
		}

		public object ExecuteScalar()
		{
			Open();
			return Command.ExecuteScalar();
		}

		public IDataReader ExecuteReader()
		{
			return ExecuteReader(CommandBehavior.Default);
		}

		internal IDataReader ExecuteReader(CommandBehavior behavior)
		{
			Open();
			return Command.ExecuteReader(behavior);
		}

		/// <summary>Every row made into a T, columns matched to members by their mapped names.</summary>
		public List<T> ExecuteList<T>()
		{
			var list = new List<T>();
			ExecuteList(typeof(T), list);
			return list;
		}

		internal void ExecuteList(Type type, IList list)
		{
			using (IDataReader reader = ExecuteReader())
				while (reader.Read())
					list.Add(Map.RecordToObject(reader, type));
		}

		/// <summary>The first row as a type, or null when there are no rows.</summary>
		internal object ExecuteObject(Type type)
		{
			using (IDataReader reader = ExecuteReader())
				return reader.Read() ? Map.RecordToObject(reader, type) : null;
		}

		/// <summary>One column of every row, converted to T.</summary>
		public List<T> ExecuteScalarList<T>(string columnName)
		{
			var list = new List<T>();
			ExecuteScalarList(typeof(T), list, columnName);
			return list;
		}

		/// <summary>A null column name takes the first column.</summary>
		internal void ExecuteScalarList(Type type, IList list, string columnName)
		{
			using (IDataReader reader = ExecuteReader())
			{
				int column = columnName == null ? 0 : reader.GetOrdinal(columnName);
				while (reader.Read())
					list.Add(Map.ConvertTo(reader.GetValue(column), type));
			}
		}

		/// <summary>A transaction still open is rolled back as the connection closes.</summary>
		public void Dispose()
		{
			if (_transaction != null)
			{
				_transaction.Dispose();
				_transaction = null;
			}
			if (_command != null)
			{
				_command.Dispose();
				_command = null;
			}
			if (_connection != null)
			{
				_connection.Dispose();
				_connection = null;
			}
		}
	}
}
