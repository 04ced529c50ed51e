using System.Collections.Generic;

namespace Bramelor.Data
{
	public partial class StoredList<TStoredObject, TStoredObjectAccessor>
	{
		/// <summary>
		/// Fills the list anew with the objects the accessor's list procedure gives for loadParams,
		/// as the context holds them. parent (null for a list of its own) is the root whose
		/// transaction the items join; a read-only list gets read-only copies.
		/// </summary>
		public void Load(DataContext context, StoredObject parent, Dictionary<string, object> loadParams)
		{
			this.Context = context;
			this._session.RootObject = parent;
			this._loadParams = loadParams ?? new Dictionary<string, object>();
			// Without a transaction to join, the load has a manager of its own and closes it.
			bool ownsManager = this._session.DbManager == null;
			TStoredObjectAccessor accessor = this.GetAccessor();
			this.Loading = true;
			try
			{
				this.Clear();
				this._items.Clear();
				foreach (TStoredObject item in accessor.LoadList(context, this._loadParams))
					this.Add(this.ReadOnly ? CreateReadOnlyCopy(item) : item);
			}
			finally
			{
				this.Loading = false;
				if (ownsManager)
					accessor.DbManager.Dispose();
			}
		}
	}
}
