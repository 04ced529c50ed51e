/*
 * Plugs the Oracle wrappers into BLToolkit. The connections it creates are ODPConnectionWrapper
 * objects, and parameter derivation works on the Oracle command held inside an ODPCommandWrapper.
 * Convert maps between canonical parameter names, which are marked with ':', and provider names
 * that carry an optional prefix read from application settings. Data adapters are not supported.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Globalization;

using BLToolkit.Data.DataProvider;

using Oracle.DataAccess.Client;

namespace Bramelor.Application
{
    /// <summary>Провайдер для DDTek Oracle с поддержкой IDbCommand и IDbTransaction без интерфейсов.</summary>
    internal class ODPWrapperDataProvider : DataProviderBase
    {
        #region Private Fields

        /// <summary>
        /// Canonical parameter marker: ParameterPrefix conversion adds it and NameToParameter
        /// strips it.
        /// </summary>
        private const char _parameterSymbol = ':';

        private string _parameterPrefix;

        /// <summary>
        /// Set once the setting has been read, so a missing setting is cached as a null prefix
        /// rather than read again on every call.
        /// </summary>
        private bool _parameterPrefixLoaded;

        #endregion

        #region Private Properties

        public string ParameterPrefix
        {
            get
            {
                if (!_parameterPrefixLoaded)
                {
                    string parameterPrefix = ConfigurationManager.AppSettings.Get("DDTekParameterPrefix");
                    // A missing or empty setting means there is no prefix. Otherwise the value is
                    // trimmed and upper-cased so that NameToParameter can match it regardless of
                    // case.
                    _parameterPrefix = string.IsNullOrEmpty(parameterPrefix) ? null : parameterPrefix.Trim().ToUpperInvariant();
                    _parameterPrefixLoaded = true;
                }
                return _parameterPrefix;
            }
        }

        #endregion

        #region Overrides

        public override Type ConnectionType
        {
            get
            {
                return typeof(ODPConnectionWrapper);
            }
        }

        public override string Name
        {
            get
            {
                return "DDTek";
            }
        }

        public override IDbConnection CreateConnectionObject()
        {
            // Returns the wrapper instead of a raw OracleConnection, which matches ConnectionType.
            return new ODPConnectionWrapper();
        }

        public override DbDataAdapter CreateDataAdapterObject()
        {
            throw new NotSupportedException();
        }

        public override bool DeriveParameters(IDbCommand command)
        {
            // Only an ODPCommandWrapper is accepted; any other command throws
            // InvalidCastException. Parameters are derived on the real command, whose collection
            // the wrapper exposes directly.
            var oracleCommand = ((ODPCommandWrapper)command).RealCommand;
            try
            {
                OracleCommandBuilder.DeriveParameters(oracleCommand);
            }
            catch (Exception ex)
            {
                // Provider errors are rethrown as DataException with the command text added to the
                // message, and the original exception is kept as the inner exception.
                throw new DataException(
                    string.Format("{0}\nCommandText: {1}", ex.Message, oracleCommand.CommandText),
                    ex
                    );
            }
            return true;
        }

        public override object Convert(object value, ConvertType convertType)
        {
            switch (convertType)
            {
                // Canonical behavior is to use ':'-symbol in parameter names.
                case ConvertType.ParameterPrefix:
                    // Example: "id" becomes ":id".
                    return _parameterSymbol.ToString() + value;

                // Form parameter name according to provider-naming requirements.
                case ConvertType.ParameterToName:

                    // With no configured prefix the name comes back unchanged; with the prefix P_,
                    // the name id becomes P_id.
                    return (ParameterPrefix == null) ? value : ParameterPrefix + value;

                // Form canonical parameter name, form provider-specific parameter name.
                case ConvertType.NameToParameter:

                    string p1 = (string)value;

                    // Example: ":id" gives "id". With the prefix P_, "p_id" also gives "id",
                    // because the name is upper-cased before the comparison. Empty names, and
                    // names that match neither form, fall through to the base conversion.
                    if (p1.Length > 0)
                    {
                        if (p1[0] == _parameterSymbol)
                        {
                            return p1.Substring(1);
                        }
                        if (ParameterPrefix != null && p1.ToUpper(CultureInfo.InvariantCulture).StartsWith(ParameterPrefix))
                        {
                            return p1.Substring(ParameterPrefix.Length);
                        }
                    }
                    break;

                // Converts type on user errors.
                case ConvertType.ExceptionToErrorNumber:
                    // Only an OracleException yields its Number; other values fall through to the
                    // base conversion.
                    if (value is OracleException)
                    {
                        return ((OracleException)value).Number;
                    }
                    break;
            }

            return base.Convert(value, convertType);
        }

        #endregion
    }
}
