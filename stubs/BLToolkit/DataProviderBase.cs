// Stand-in for the BLToolkit data-access library: the data provider base that 006's
// ODPWrapperDataProvider overrides. DbManager asks it for connections, stored procedure
// parameters and parameter names.
using System;
using System.Data;
using System.Data.Common;

namespace BLToolkit.Data.DataProvider
{
	/// <summary>What DataProviderBase.Convert is asked to do with a value.</summary>
	public enum ConvertType
	{
		/// <summary>A parameter name as written in SQL text, e.g. "id" to ":id".</summary>
		ParameterPrefix,
		/// <summary>A plain name to the name of a stored procedure parameter.</summary>
		ParameterToName,
		/// <summary>A provider's parameter name back to the plain name, e.g. ":id" to "id".</summary>
		NameToParameter,
		/// <summary>An exception to the server's error number.</summary>
		ExceptionToErrorNumber
	}

	public abstract class DataProviderBase
	{
		public abstract Type ConnectionType { get; }

		/// <summary>The name DbManager.AddConnectionString refers to.</summary>
		public abstract string Name { get; }

		public abstract IDbConnection CreateConnectionObject();

		public abstract DbDataAdapter CreateDataAdapterObject();

		/// <summary>
		/// Fills the command's parameters from the stored procedure it names; false when the
		/// provider cannot, and the caller then adds the parameters itself.
		/// </summary>
		public virtual bool DeriveParameters(IDbCommand command)
		{
			return false;
		}

		/// <summary>Names and values are used as they are unless a provider says otherwise.</summary>
		public virtual object Convert(object value, ConvertType convertType)
		{
			return value;
		}
	}
}
