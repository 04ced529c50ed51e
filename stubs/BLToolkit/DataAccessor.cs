// Stand-in for the BLToolkit data-access library: data accessors and the attributes their
// abstract methods carry. CreateInstance builds the accessor's subclass (TypeFactory); each built
// method runs ExecuteMethod, which makes the command from the attributes and the arguments and
// lets the method's return type choose what to read.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using BLToolkit.Data;
using BLToolkit.Data.DataProvider;
using BLToolkit.Mapping;
using BLToolkit.Reflection;

namespace BLToolkit.DataAccess
{
	/// <summary>The stored procedure a method runs.</summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class SprocNameAttribute : Attribute
	{
		private readonly string _name;

		public SprocNameAttribute(string name)
		{
			_name = name;
		}

		public virtual string Name
		{
			get { return _name; }
		}
	}

	/// <summary>The SQL a method runs; its parameters bind to the method's arguments by name.</summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class SqlQueryAttribute : Attribute
	{
		public SqlQueryAttribute(string sqlText)
		{
			SqlText = sqlText;
		}

		public string SqlText { get; private set; }

		/// <summary>When false the text is asked for once per method and kept.</summary>
		public bool IsDynamic { get; set; }

		public virtual string GetSqlText(DataAccessor accessor, DbManager dbManager)
		{
			return SqlText;
		}
	}

	/// <summary>The database name of a method's parameter, where it differs from the C# name.</summary>
	[AttributeUsage(AttributeTargets.Parameter)]
	public class ParamNameAttribute : Attribute
	{
		public ParamNameAttribute(string name)
		{
			Name = name;
		}

		public string Name { get; private set; }
	}

	[AttributeUsage(AttributeTargets.Method)]
	public class ScalarSourceAttribute : Attribute
	{
		public ScalarSourceAttribute(ScalarSourceType scalarType)
		{
			ScalarType = scalarType;
		}

		public ScalarSourceType ScalarType { get; private set; }
	}

	/// <summary>A key member; Order ranks the members of a compound key.</summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public class PrimaryKeyAttribute : Attribute
	{
		public PrimaryKeyAttribute()
		{
		}

		public PrimaryKeyAttribute(int order)
		{
			Order = order;
		}

		public int Order { get; private set; }
	}

	public abstract class DataAccessor
	{
		private static readonly Dictionary<MethodInfo, string> _sqlTexts = new Dictionary<MethodInfo, string>();
		private DbManager _dbManager;

		public static T CreateInstance<T>() where T : DataAccessor
		{
			return CreateInstance<T>(null);
		}

		/// <summary>
		/// The accessor's methods run on dbManager; without one each call opens its own and closes it
		/// (a returned reader closes it when the reader is closed).
		/// </summary>
		public static T CreateInstance<T>(DbManager dbManager) where T : DataAccessor
		{
			var accessor = (T)TypeAccessor.CreateInstance(typeof(T));
			accessor._dbManager = dbManager;
			return accessor;
		}

		public DbManager DbManager
		{
			get { return _dbManager; }
		}

		/// <summary>The T of DataAccessor&lt;T&gt;.</summary>
		internal virtual Type ObjectType
		{
			get { return null; }
		}

		/// <summary>The procedure of a method without SprocName or SqlQuery.</summary>
		protected virtual string GetSpName(Type type, string actionName)
		{
			return type == null ? actionName : actionName + "_" + type.Name;
		}

		/// <summary>The body of every built method; out and ref values come back in args.</summary>
		protected object ExecuteMethod(MethodInfo method, object[] args)
		{
			DbManager db = _dbManager ?? new DbManager();
			bool keepOpen = false;
			try
			{
				ParameterInfo[] parameters = method.GetParameters();
				var dbParameters = new IDbDataParameter[parameters.Length];
				var query = (SqlQueryAttribute)Attribute.GetCustomAttribute(method, typeof(SqlQueryAttribute));
				if (query != null)
				{
					for (int i = 0; i < parameters.Length; i++)
					{
						string name = (string)db.DataProvider.Convert(GetParamName(parameters[i]), ConvertType.ParameterPrefix);
						dbParameters[i] = db.Parameter(name, args[i]);
						SetDirection(dbParameters[i], parameters[i]);
					}
					db.SetCommand(GetSqlText(query, method, db), dbParameters);
				}
				else
				{
					var sproc = (SprocNameAttribute)Attribute.GetCustomAttribute(method, typeof(SprocNameAttribute));
					db.SetSpCommand(sproc != null ? sproc.Name : GetSpName(ObjectType, method.Name));
					for (int i = 0; i < parameters.Length; i++)
					{
						string name = GetParamName(parameters[i]);
						// Found among the procedure's own parameters, else added.
						dbParameters[i] = db.FindParameter(name);
						if (dbParameters[i] == null)
						{
							dbParameters[i] = db.Parameter((string)db.DataProvider.Convert(name, ConvertType.ParameterToName), null);
							SetDirection(dbParameters[i], parameters[i]);
							db.Command.Parameters.Add(dbParameters[i]);
						}
						dbParameters[i].Value = args[i] ?? DBNull.Value;
					}
				}
				keepOpen = _dbManager == null && typeof(IDataReader).IsAssignableFrom(method.ReturnType);
				object result = Execute(db, method, keepOpen);
				for (int i = 0; i < parameters.Length; i++)
					if (parameters[i].ParameterType.IsByRef)
						args[i] = Map.ConvertTo(dbParameters[i].Value, parameters[i].ParameterType.GetElementType());
				return result;
			}
			catch
			{
				keepOpen = false;
				throw;
			}
			finally
			{
				if (_dbManager == null && !keepOpen)
					db.Dispose();
			}
		}

		private static string GetParamName(ParameterInfo parameter)
		{
			var paramName = (ParamNameAttribute)Attribute.GetCustomAttribute(parameter, typeof(ParamNameAttribute));
			return paramName != null ? paramName.Name : parameter.Name;
		}

		private static void SetDirection(IDbDataParameter dbParameter, ParameterInfo parameter)
		{
			if (parameter.ParameterType.IsByRef)
				dbParameter.Direction = parameter.IsOut ? ParameterDirection.Output : ParameterDirection.InputOutput;
		}

		private string GetSqlText(SqlQueryAttribute query, MethodInfo method, DbManager db)
		{
			if (query.IsDynamic)
				return query.GetSqlText(this, db);
			lock (_sqlTexts)
			{
				string text;
				if (!_sqlTexts.TryGetValue(method, out text))
					_sqlTexts.Add(method, text = query.GetSqlText(this, db));
				return text;
			}
		}

		/// <summary>
		/// void runs the command; IDataReader returns the reader; List&lt;T&gt; reads every row as a
		/// T (or a column's values, for a scalar T); a scalar type takes the first column of the
		/// first row or, with ScalarSource(ReturnValue), the return value parameter; any other type is the
		/// first row as that type, or null.
		/// </summary>
		private static object Execute(DbManager db, MethodInfo method, bool closeConnection)
		{
			Type type = method.ReturnType;
			if (type == typeof(void))
			{
				db.ExecuteNonQuery();
				return null;
			}
			if (typeof(IDataReader).IsAssignableFrom(type))
				return db.ExecuteReader(closeConnection ? CommandBehavior.CloseConnection : CommandBehavior.Default);
			if (type.IsGenericType && (type.GetGenericTypeDefinition() == typeof(List<>) || type.GetGenericTypeDefinition() == typeof(IList<>)))
			{
				Type itemType = type.GetGenericArguments()[0];
				var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(itemType));
				if (IsScalar(itemType))
					db.ExecuteScalarList(itemType, list, null);
				else
					db.ExecuteList(itemType, list);
				return list;
			}
			if (!IsScalar(type))
				return db.ExecuteObject(type);
			var source = (ScalarSourceAttribute)Attribute.GetCustomAttribute(method, typeof(ScalarSourceAttribute));
			IDbDataParameter returnValue = db.Command.Parameters.Cast<IDbDataParameter>().FirstOrDefault(p => p.Direction == ParameterDirection.ReturnValue);
			// Where the provider gives the procedure no return value parameter, the function's
			// result comes as its one row.
			if (source == null || source.ScalarType == ScalarSourceType.DataReader || returnValue == null)
				return Map.ConvertTo(db.ExecuteScalar(), type);
			db.ExecuteNonQuery();
			return Map.ConvertTo(returnValue.Value, type);
		}

		private static bool IsScalar(Type type)
		{
			type = Nullable.GetUnderlyingType(type) ?? type;
			return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime)
				|| type == typeof(Guid) || type == typeof(TimeSpan) || type == typeof(byte[]);
		}
	}

	public abstract class DataAccessor<T> : DataAccessor
	{
		internal override Type ObjectType
		{
			get { return typeof(T); }
		}
	}
}
