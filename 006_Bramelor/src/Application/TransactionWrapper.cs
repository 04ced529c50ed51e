/*
 * Wraps a provider transaction so that commit and rollback are written to the "DataAccess" log
 * before being passed on. The constructor itself begins the transaction on the real connection of
 * the connection wrapper. RealTransaction lets the command wrapper attach the inner transaction to
 * its inner command, while Connection reports the wrapper rather than the real connection.
 */
using System;
using System.Data;

namespace Bramelor.Application
{
    /// <summary>Обертка для подавления интерфейса IDbTransaction и включения логгирования.</summary>
    public class TransactionWrapper<TTransaction, TConnection, TRealConnection> : IDbTransaction
        where TTransaction : class, IDbTransaction
        where TConnection : ConnectionWrapper<TRealConnection>
        where TRealConnection : class, IDbConnection, new()
    {
        #region Private Fields

        private TTransaction _transaction;
        private TConnection _connection;

        #endregion

        #region Constructor

        public TransactionWrapper(TConnection connection, IsolationLevel il)
        {
            if (connection == null) throw new ArgumentNullException();
            _connection = connection;
            // The transaction begun on the real connection must be of type TTransaction; otherwise
            // InvalidCastException is thrown.
            _transaction = connection.RealConnection.BeginTransaction(il) as TTransaction;
            if (_transaction == null) throw new InvalidCastException();
        }

        #endregion

        #region Properties

        internal TTransaction RealTransaction
        {
            get
            {
                return _transaction;
            }
        }

        #endregion

        #region IDbTransaction Members

        void IDbTransaction.Commit()
        {
            // The log line is written before the call, so it appears even if the commit fails;
            // Rollback uses the same order.
            Logger.Write("COMMIT TRANSACTION", new[] { "DataAccess" });
            _transaction.Commit();
        }

        IDbConnection IDbTransaction.Connection
        {
            get
            {
                return _connection;
            }
        }

        IsolationLevel IDbTransaction.IsolationLevel
        {
            get
            {
                return _transaction.IsolationLevel;
            }
        }

        void IDbTransaction.Rollback()
        {
            Logger.Write("ROLLBACK TRANSACTION", new[] { "DataAccess" });
            _transaction.Rollback();
        }

        #endregion

        #region IDisposable Members

        void IDisposable.Dispose()
        {
            // Disposes only the inner transaction and does nothing on repeated calls; the
            // connection wrapper is not disposed.
            if (_transaction != null)
            {
                _transaction.Dispose();
                _transaction = null;
            }
        }

        #endregion
    }
}
