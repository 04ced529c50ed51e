/*
 * A BLToolkit extension processor that runs before a generated method and points the DbManager at
 * the stored procedure mapped for the current data provider.
 */
using System;
using BLToolkit.Reflection;
using BLToolkit.Mapping;
using BLToolkit.DataAccess;
using BLToolkit.Common;
using BLToolkit.Data;

namespace Bramelor.Data
{
    /// <summary>
    /// Позволяет использовать аттрибут [SprocName], для методов наследуемых
    /// от ExecuteReaderBase(этот аттрибут работает и так для DataAccessor).
    /// </summary>
    public class SprocNameExtension : IExtensionProcessor
    {
        private string _sprocName;

        public SprocNameExtension(string sprocName)
        {
            _sprocName = sprocName;
        }

        public void OnBeforeHandler(object hostClass, Attribute attribute, Member member, IInterceptor chain, ref object[] parameters)
        {
            // The host must be a DbManager; otherwise the cast throws InvalidCastException.
            DbManager db = (DbManager)hostClass;
            // Maps the configured procedure name through the default mapping schema for this
            // provider. A null result means there is no mapping, and the method throws
            // TypeMapException.
            string name = MappingSchema.Default.GetSqlProviderName(db.DataProvider.Name, _sprocName);
            if (name == null)
                throw new TypeMapException("Stored procedure '{0}' not found.".Args(_sprocName));

            db.SetSpCommand(name);
        }

        public void OnAfterHandler(object hostClass, Attribute attribute, Member member, object returnValue, ref object[] parameters)
        {
        }
    }
}
