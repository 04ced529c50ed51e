/*
 * Stores the schema name and registers a data provider and connection string with DbManager. The
 * two attributes below read SchemaName whenever their SQL text or procedure name is requested, so
 * Initialize must have run first.
 */
using System;
using BLToolkit.DataAccess;
using BLToolkit.Data;
using BLToolkit.Data.DataProvider;
using Bramelor.Application;

namespace Bramelor.Data
{
  public static class StorageSettings
  {
    internal const bool ForceReloading = false;
    private static string _schemaName;

    public static string SchemaName
    {
        get { return _schemaName; }
    }
  
    public static void Initialize(string connectionString, string schemaName)
    {
      // The schema name is stored before the connection string is checked, so it stays set even
      // when the check throws.
      _schemaName = schemaName;

      if (string.IsNullOrEmpty(connectionString))
      {
        throw new InvalidConnectionException(connectionString);
      }

      DbManager.AddDataProvider(new ODPWrapperDataProvider());
      DbManager.AddConnectionString("DDTek", connectionString);
    }
}

  public class SqlQueryExtensionAttribute : SqlQueryAttribute
  {
      /// <summary>
      /// The token {schema} in the query text is replaced
      /// with the current schema name.
      /// </summary>
      string _schema ="{schema}";

      public SqlQueryExtensionAttribute(string sqlText)
          : base(sqlText)
      {
          // IsDynamic is set so the text comes from the GetSqlText override below.
          IsDynamic = true;
      }

      public override string GetSqlText(DataAccessor accessor, DbManager dbManager)
      {
          // Example: "select * from {schema}.T" with schema "S" gives "select * from S.T"; with a
          // null schema, string.Replace removes the token.
          return base.GetSqlText(accessor, dbManager).Replace(_schema, StorageSettings.SchemaName);
      }
  }

  public class SprocNameExtensionAttribute : SprocNameAttribute
  {
      public SprocNameExtensionAttribute(string name)
          : base(name)
      {
      }

      public override string Name
      {
          get
          {
              // Example: schema "S" and name "P" give "S.P"; a null schema gives ".P".
              return string.Format("{0}.{1}", StorageSettings.SchemaName, base.Name);
          }
      }
  }
}
