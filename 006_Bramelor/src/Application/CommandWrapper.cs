/*
 * Wraps a provider command so that each execution is written to the "DataAccess" log. Before the
 * command runs, it is logged either as an exec call or as SQL text with the parameter values put
 * in. After it runs, the output and return parameters of a stored procedure are logged. All
 * IDbCommand members are implemented explicitly and forward to an inner command that the
 * constructor creates. Connection and Transaction keep the wrapper objects and pass their real
 * counterparts to the inner command. The type parameters tie the command to matching connection
 * and transaction wrappers, so the setters reject wrappers of any other kind.
 */
using System;
using System.Data;
using System.Linq;

namespace Bramelor.Application
{
    /// <summary>Обертка для подавления интерфейса IDbCommand и включения логгирования.</summary>
    public class CommandWrapper<TCommand, TConnection, TRealConnection, TTransaction, TRealTransaction> : IDbCommand
        where TCommand : class, IDbCommand, new()
        where TConnection : ConnectionWrapper<TRealConnection>
        where TRealConnection : class, IDbConnection, new()
        where TTransaction : TransactionWrapper<TRealTransaction, TConnection, TRealConnection>
        where TRealTransaction : class, IDbTransaction
    {
        #region Private Fields

        /// <summary>
        /// Inner provider command. It is owned by this wrapper and disposed with it; the connection
        /// and transaction wrappers are not.
        /// </summary>
        private TCommand _command;
        private TConnection _connection;
        /// <summary>
        /// Stays null until the Transaction setter is called.
        /// </summary>
        private TTransaction _transaction;

        #endregion

        #region Constructor

        /// <summary>
        /// Creates the inner command itself and binds it to the real connection, so the command is
        /// tied to a connection from the start. A null connection throws ArgumentNullException.
        /// </summary>
        public CommandWrapper(TConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException();
            }
            _connection = connection;
            _command = new TCommand();
            _command.Connection = connection.RealConnection;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gives provider code the concrete inner command, for example for parameter derivation in
        /// the data provider.
        /// </summary>
        internal TCommand RealCommand
        {
            get
            {
                return _command;
            }
        }

        #endregion

        #region Private Methods

        private void CommandResultToTrace()
        {
            // The members are implemented explicitly, so they are reached through the interface
            // view of this object.
            IDbCommand command = this;
            // Only stored procedures get a result line; text commands produce none here.
            if (command.CommandType != CommandType.StoredProcedure)
                return;

            var sb = string.Empty;

            foreach (IDataParameter parameter in command.Parameters)
            {
                // Only ReturnValue and Output parameters are logged; Input and InputOutput ones
                // appear in the call trace instead.
                if (parameter.Direction != ParameterDirection.ReturnValue && parameter.Direction != ParameterDirection.Output)
                    continue;

                if (sb != string.Empty)
                    sb += ", ";

                sb += parameter.ParameterName + " = ";

                if (parameter.Value == null || parameter.Value.Equals(DBNull.Value))
                    sb += "null";
                else
                    sb += string.Format("'{0}'", parameter.Value); 
            }

            // Example: outputs p_id = 42 and p_msg = DBNull give "< pkg.proc p_id = '42', p_msg =
            // null". Nothing is written when there are no such parameters.
            if (!string.IsNullOrEmpty(sb))
                Logger.Write(string.Format("< {0} {1}", command.CommandText, sb), new[] { "DataAccess" });
        }

        private void CommandToTrace()
        {
            IDbCommand command = this;

            // Only StoredProcedure and Text are rendered; any other command type runs without a
            // trace line.
            switch (command.CommandType)
            {
                case CommandType.StoredProcedure:
                    var sb = string.Empty;

                    // Создания аргументов.

                    foreach (IDataParameter parameter in command.Parameters)
                    {
                        // Skips the same ReturnValue and Output parameters that
                        // CommandResultToTrace logs, so InputOutput parameters are shown here as
                        // inputs.
                        if (parameter.Direction == ParameterDirection.ReturnValue || parameter.Direction == ParameterDirection.Output)
                            continue;

                        if (sb != string.Empty)
                            sb += ", ";

                        sb += parameter.ParameterName + " => ";

                        if (parameter.Value == null || parameter.Value.Equals(DBNull.Value))
                            sb += "null";
                        else
                        {
                            // DateTime values are printed as an Oracle to_date call with a
                            // matching day-first format. All other values are quoted using their
                            // default string form.
                            if (parameter.Value is DateTime)
                                sb += string.Format("to_date('{0}', 'dd.mm.yyyy HH24:MI:SS')", ((DateTime)parameter.Value).ToString("dd.MM.yyyy HH:mm:ss"));
                            else
                                sb += string.Format("'{0}'", parameter.Value);
                        }
                    }

                    // Produces, for example, "exec pkg.proc (p_id => '5', p_name => null)". With
                    // no input parameters the brackets are empty.
                    Logger.Write(string.Format("exec {0} ({1})", command.CommandText, sb), new[] { "DataAccess" });
                    break;

                case CommandType.Text:
                    sb = string.Empty;

                    // Подстановка аргументов.

                    sb = command.CommandText;

                    // Longer names are replaced first so that a short name that is a prefix of a
                    // longer one cannot damage it. With :id and :id2, replacing :id first would
                    // turn :id2 into '5'2.
                    foreach (IDataParameter parameter in command.Parameters.Cast<IDataParameter>().OrderByDescending(x => x.ParameterName.Length))
                    {
                        // Values are quoted using their default string form; unlike the
                        // stored-procedure branch, there is no to_date conversion.
                        var value = (parameter.Value == null || parameter.Value.Equals(DBNull.Value)) ? "null" : string.Format("'{0}'", parameter.Value);
                        sb = sb.Replace(parameter.ParameterName, value);
                    }

                    // The substituted text is only logged; the inner command still runs with its
                    // bound parameters.
                    Logger.Write(sb, new[] { "DataAccess" });
                    break;
            }
        }

        #endregion

        #region IDbCommand Members

        void IDbCommand.Cancel()
        {
            _command.Cancel();
        }

        string IDbCommand.CommandText
        {
            get
            {
                return _command.CommandText;
            }
            set
            {
                _command.CommandText = value;
            }
        }

        int IDbCommand.CommandTimeout
        {
            get
            {
                return _command.CommandTimeout;
            }
            set
            {
                _command.CommandTimeout = value;
            }
        }

        CommandType IDbCommand.CommandType
        {
            get
            {
                return _command.CommandType;
            }
            set
            {
                _command.CommandType = value;
            }
        }

        IDbConnection IDbCommand.Connection
        {
            get
            {
                // Returns the wrapper, not the real connection.
                return _connection;
            }
            set
            {
                // Only the matching connection wrapper is accepted; any other connection,
                // including null, throws ArgumentException. The inner command receives the real
                // connection before the wrapper is stored.
                TConnection connection = value as TConnection;
                if (connection == null)
                {
                    throw new ArgumentException();
                }
                _command.Connection = connection.RealConnection;
                _connection = connection;
            }
        }

        IDbDataParameter IDbCommand.CreateParameter()
        {
            return _command.CreateParameter();
        }

        /// <summary>
        /// The order is trace, execute, then trace the outputs; if execution throws, no result line
        /// is written. Both ExecuteReader overloads and ExecuteScalar follow the same order.
        /// </summary>
        int IDbCommand.ExecuteNonQuery()
        {
            // Логирование.

            CommandToTrace();

            int result = _command.ExecuteNonQuery();

            // Логирование результатов.

            CommandResultToTrace();

            return result;
        }

        IDataReader IDbCommand.ExecuteReader(CommandBehavior behavior)
        {
            // Логирование.

            CommandToTrace();

            var result = _command.ExecuteReader(behavior);

            // Логирование результатов.

            CommandResultToTrace();

            return result;
        }

        IDataReader IDbCommand.ExecuteReader()
        {
            // Логирование.

            CommandToTrace();

            var result = _command.ExecuteReader();

            // Логирование результатов.

            CommandResultToTrace();

            return result;
        }

        object IDbCommand.ExecuteScalar()
        {
            // Логирование.

            CommandToTrace();

            object result = _command.ExecuteScalar();

            // Логирование результатов.

            CommandResultToTrace();

            return result;
        }

        IDataParameterCollection IDbCommand.Parameters
        {
            get
            {
                // The inner collection is returned directly, so parameters that are added or
                // derived through the wrapper end up on the real command.
                return _command.Parameters;
            }
        }

        void IDbCommand.Prepare()
        {
            _command.Prepare();
        }

        IDbTransaction IDbCommand.Transaction
        {
            get
            {
                return _transaction;
            }
            set
            {
                // A null or foreign transaction throws InvalidCastException, so this setter cannot
                // clear a transaction once it is set.
                TTransaction transaction = value as TTransaction;
                if (transaction == null)
                {
                    throw new InvalidCastException();
                }
                _command.Transaction = transaction.RealTransaction;
                _transaction = transaction;
            }
        }

        UpdateRowSource IDbCommand.UpdatedRowSource
        {
            get
            {
                return _command.UpdatedRowSource;
            }
            set
            {
                _command.UpdatedRowSource = value;
            }
        }

        #endregion

        #region IDisposable Members

        void IDisposable.Dispose()
        {
            // Disposes only the inner command; a second call does nothing.
            if (_command != null)
            {
                _command.Dispose();
                _command = null;
            }
        }

        #endregion
    }
}
