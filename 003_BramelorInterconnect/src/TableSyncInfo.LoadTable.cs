using System.Data;

namespace Bramelor.Interconnect
{
	public partial class TableSyncInfo<T> where T : DataTable
	{
		/// <summary>
		/// Brings the cached table up to date (from disk or the database), saves it to disk when it
		/// was reloaded, and copies its rows into targetTable; a null target only refreshes the
		/// cache.
		/// </summary>
		public static void LoadTable(T targetTable)
		{
			T instance = GetHotInstance();
			WriteToDisk();
			if (targetTable == null)
				return;
			lock (instance)
			{
				targetTable.Clear();
				targetTable.Merge(instance);
				targetTable.AcceptChanges();
			}
		}
	}
}
