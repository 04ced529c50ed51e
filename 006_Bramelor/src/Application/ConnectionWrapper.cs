using System;
using System.Data;

namespace Bramelor.Application
{
    /// <summary>Обертка для подавления интерфейса IDbConnection: команды и транзакции создаются обертками с логгированием.</summary>
    public abstract class ConnectionWrapper<TRealConnection> : IDbConnection
        where TRealConnection : class, IDbConnection, new()
    {
        #region Private Fields

        private TRealConnection _connection = new TRealConnection();

        #endregion

        #region Properties

        internal TRealConnection RealConnection
        {
            get
            {
                return _connection;
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// The wrapper of a command bound to this connection.
        /// </summary>
        protected abstract IDbCommand CreateCommand();

        /// <summary>
        /// The wrapper of a transaction started on the real connection.
        /// </summary>
        protected abstract IDbTransaction BeginTransaction(IsolationLevel il);

        #endregion

        #region IDbConnection Members

        IDbTransaction IDbConnection.BeginTransaction()
        {
            return BeginTransaction(IsolationLevel.Unspecified);
        }

        IDbTransaction IDbConnection.BeginTransaction(IsolationLevel il)
        {
            return BeginTransaction(il);
        }

        void IDbConnection.ChangeDatabase(string databaseName)
        {
            _connection.ChangeDatabase(databaseName);
        }

        void IDbConnection.Close()
        {
            _connection.Close();
        }

        string IDbConnection.ConnectionString
        {
            get
            {
                return _connection.ConnectionString;
            }
            set
            {
                _connection.ConnectionString = value;
            }
        }

        int IDbConnection.ConnectionTimeout
        {
            get
            {
                return _connection.ConnectionTimeout;
            }
        }

        IDbCommand IDbConnection.CreateCommand()
        {
            return CreateCommand();
        }

        string IDbConnection.Database
        {
            get
            {
                return _connection.Database;
            }
        }

        void IDbConnection.Open()
        {
            _connection.Open();
        }

        ConnectionState IDbConnection.State
        {
            get
            {
                return _connection.State;
            }
        }

        #endregion

        #region IDisposable Members

        void IDisposable.Dispose()
        {
            _connection.Dispose();
        }

        #endregion
    }
}
