/*
 * Keeps one cached copy of a database table per DataTable type T, backed by a deflate-compressed
 * XML file under the roaming application data folder. GetHotInstance decides whether the cache is
 * current by comparing each row's key and Updated timestamp against the database, and reloads
 * everything when anything differs. A database load marks the cache for WriteToDisk, which
 * persists it for later sessions. All state is static, so each closed type T has its own table,
 * database manager and flag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using BLToolkit.Data;
using System.IO;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using ICSharpCode.SharpZipLib.Zip;
using System.Data.SqlClient;


namespace Bramelor.Interconnect
{
	/// <summary>
	/// метод синхронизации (выгрузка)
	/// метод получения клона
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public partial class TableSyncInfo<T> where T: DataTable
	{
		/// <summary>
		/// Used by every query for this T; SetDbManager replaces it for all later calls.
		/// </summary>
		static DbManager _dbManager = new DbManager();

		public static void SetDbManager(DbManager dbManager)
		{
			_dbManager = dbManager;
		}

		/// <summary>
		/// T needs a parameterless constructor; this instance also serves as the lock object.
		/// </summary>
		static T _instance = Activator.CreateInstance<T>();
		static string _tmpFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\BramelorTableCache\";
		static bool _writeToDiskFlag = false;

		public static IAsyncResult LoadTableAsync(T targetTable)
		{
			// Runs LoadTable on a thread-pool thread through the delegate's BeginInvoke; callers
			// can wait on the returned result.
			var action = new Action<T>(LoadTable);
			return action.BeginInvoke(targetTable, null, null);
		}

		public static void RefreshCache()
		{
			LoadTable(null);
		}

		static T GetHotInstance()
		{
			//это самый главный метод -  делает выбор метода актуализации таблицы - прямая  или обратная
			// если в локальной таблице есть ткие же ключи как в ВД, тогда обратная
			lock (_instance)
			{
				// true means the cache must be reloaded from the database.
				bool flag = false;
				if (_instance.Rows.Count > 0)
					flag = SyncInstance();
				else if (File.Exists(_tmpFolder + _instance.TableName + ".zxml"))//Таблица КЭШа пуста, значит первый раз в сессии
				{
					try
					{
						LoadFromDisk();
						flag = SyncInstance();
					}
					catch (Exception)
					{
						flag = true;
					}
				}
				else
					flag = true;
				if (flag) LoadFromDb();
			}
			return _instance;
		}

		private static void LoadFromDisk()
		{
			if (File.Exists(_tmpFolder + _instance.TableName + ".zxml"))
			{
				using (Stream s = new FileStream(_tmpFolder + _instance.TableName + ".zxml", FileMode.Open))
				using (Stream s1 = new InflaterInputStream(s))
				using (var strReader = new StreamReader(s1, Encoding.UTF8))
					_instance.ReadXml(strReader);
			}
		}

		private static void LoadFromDb()
		{
			// Rows are cleared before loading, and AcceptChanges leaves every loaded row
			// Unchanged.
			_instance.Rows.Clear();
			using(var reader  = GetTableDataReader())
				_instance.Load(reader);
			_instance.AcceptChanges();
			_writeToDiskFlag = true;
		}

		/// <summary>
		/// Обновление КЭШированных данных
		/// сравниваем по ключу строки и их состояния
		/// </summary>
		/// <returns>true, если есть отличия и данные нужно запросить из ВД, иначе false (используется КЭШ)</returns>
		private static bool SyncInstance()
		{
			if (_instance.Rows.Count == 0)
				return true;

			// Maps each database key to its Updated time; Add throws on a duplicate key, and
			// reader[0] must be a decimal.
			Dictionary<decimal, DateTime> rawCollection = new Dictionary<decimal, DateTime>();
			string command = "SELECT r.";
			string idColumnName = string.Empty;
			// The first Unique column is used as the key; for example, RateId on table Rates gives
			// SELECT r.RateId as ID, r.Updated FROM Rates r.
			for (int i = 0; i < _instance.Columns.Count; i++)
				if (_instance.Columns[i].Unique)
				{
					idColumnName = _instance.Columns[i].ColumnName;
					command += idColumnName + " as ID, ";
					break;
				}
			command += "r.Updated FROM " + _instance.TableName + " r";

			using (var reader = _dbManager.SetCommand(command).ExecuteReader())
				while (reader.Read())
				{
					rawCollection.Add(
					(decimal)reader[0], //KEY,
					(DateTime)reader[1] //VALUE
					);
				}
			
			//compare row´s count in tables
			if(_instance.Rows.Count!=rawCollection.Count)
				return true;


			// Counts matching keys; for example, 3 local and 3 database rows with one differing
			// key join to only 2, which forces a reload.
			var q1 = from r in _instance.AsEnumerable()
					 join d in rawCollection on r[idColumnName] equals d.Key
					select new { ID = d.Key, r1 = r.Field<DateTime>("Updated"), r2 =d.Value};

			if (q1.Count()!=rawCollection.Count )
				return true;

			var q2 = from r in _instance.AsEnumerable()
					 join d in rawCollection on r[idColumnName] equals d.Key
					select new { OBJECT = d.Key, EQ = r.Field<DateTime>("Updated") == d.Value };

			// When all keys match, any differing Updated value still forces a reload.
			if (!q2.All(o => o.EQ))
				return true;
			return false;
		}

		/// <summary>
		/// Write Cached Table down to disk
		/// </summary>
		private static void WriteToDisk()
		{
			if (!_writeToDiskFlag)
				return;
			lock (_instance)
			{
				if (!Directory.Exists(_tmpFolder))
					Directory.CreateDirectory(_tmpFolder );
				// Written without a schema, so the file holds only row data and the columns come
				// from T when it is read back.
				using (Stream s1 = File.Create(_tmpFolder + _instance.TableName + ".zxml"))
				using (Stream s = new DeflaterOutputStream(s1))
				using (var strWriter = new StreamWriter(s))
					_instance.WriteXml(strWriter,XmlWriteMode.IgnoreSchema);
			}
			_writeToDiskFlag = false;
		}

		private static IDataReader GetTableDataReader()
		{
			string command = string.Empty;
			var flag = true;
			for (int i = 0; i < _instance.Columns.Count; i++)
			{
				string columnName = _instance.Columns[i].ColumnName;
				// Columns named EX_ followed by at least one character are local-only and skipped.
				// For example, columns Id, Rate and EX_Note give SELECT r.Id, r.Rate, then FROM
				// schema.table r on a new line.
				if (columnName.Length > 3 && columnName.Substring(0, 3) == "EX_")
					continue;
				if(flag)
				{
					command += "SELECT r." + columnName;
					flag = false;
				}
				else
					command += ", r." + columnName;
			}
			command+= Environment.NewLine + "FROM " + RatesDataSet.shemaName + "." + _instance.TableName + " r ";
			return _dbManager.SetCommand(command).ExecuteReader();
		}
	}
}
