using System;
using System.Collections.Generic;
using System.Linq;
using BLToolkit.Common;
using BLToolkit.Data;
using BLToolkit.EditableObjects;
using BLToolkit.Mapping;
using System.ComponentModel;
using BLToolkit.DataAccess;

namespace Bramelor.Data
{
	public class IsEmptyChangedEventArgs : EventArgs
	{
		private readonly StoredObject _so;

		public IsEmptyChangedEventArgs(StoredObject so)
		{
			_so = so;
		}

		public StoredObject Object
		{
			get { return _so; }
		}
	}

	public partial class StoredList<TStoredObject, TStoredObjectAccessor> : EditableList<TStoredObject>, IStoredInnerList
		where TStoredObject : StoredObject<TStoredObject, TStoredObjectAccessor>
		where TStoredObjectAccessor : StoredObjectAccessor<TStoredObject, TStoredObjectAccessor>
	{
		private Dictionary<string, object> _loadParams;
		private readonly Dictionary<CompoundValue, TStoredObject> _items;
		private readonly Session _session = new Session();
		private DataContext _context;
		private bool _readOnly;
		private bool _loading;

		/// <summary>
		/// constructor
		/// </summary>
		public StoredList()
		{
			_loadParams = new Dictionary<string, object>();
			_items = new Dictionary<CompoundValue, TStoredObject>();
		}
		
		/// <summary>
		/// Load data into current object
		/// </summary>
		public void Load()
		{
			this.Load(this.Context, this._session.RootObject, this._loadParams);
		}

		public void Load(Dictionary<string, object> loadParams)
		{
			this.Load(this.Context, this._session.RootObject, loadParams);
		}

		public void Load(DataContext context)
		{
		    this.Load(context, null, null);
		}

        public void Load(DataContext context, Dictionary<string, object> loadParams)
        {
            this.Load(context, null, loadParams);
        }

		protected override void OnAdd(object value)
		{
			// Adds made while loading bypass the read-only check, so a read-only list can still be
			// filled from the database; the duplicate check below still applies.
			if (!this.Loading && this.ReadOnly)
				throw new InvalidOperationException("Element cannot be added into a readonly stored list");
			TStoredObject obj = (TStoredObject) value;
			// The key check must come before indexing, because Dictionary.Add would otherwise
			// throw its own exception for a repeated HashProvider instead of
			// ListAlreadyContainsItemException.
			this.AssertItemCanBeAdded(obj);
			this.IndexItem(obj);
			this.AddItemToTransaction(obj);
			base.OnAdd(obj);
		}

		protected override void OnRemove(object value)
		{
			// Removals during a load are ignored entirely: the item stays indexed and keeps its
			// session root, and the base list is not notified.
			if (this.Loading)
				return;
			if (this.ReadOnly)
				throw new InvalidOperationException("Element cannot be removed from a readonly stored list");
			TStoredObject obj = (TStoredObject) value;
			this.UnIndexItem(obj);
			RemoveItemFromTransaction(obj);
			base.OnRemove(value);
		}

		/// <summary>
		/// Specifies the context in which this object is created.
		/// </summary>
		public DataContext Context
		{
			get { return _context; }
			private set
			{
				// The context can be set once; assigning the same instance again is allowed, and
				// any other value after the first throws.
				if (_context != null && !ReferenceEquals(_context, value))
					throw new InvalidOperationException("Cannot change DataContext");

				_context = value;
			}
		}

		/// <summary>
		/// Flag indicating whether an object is read only or not.
		/// </summary>
		public bool ReadOnly
		{
			get { return _readOnly; }
			private set { _readOnly = value; }
		}

		/// <summary>
		/// load parameters of the stored list
		/// </summary>
		public Dictionary<string, object> LoadParameters
		{
			get { return _loadParams; }
		}


		internal Session Session
		{
			get { return _session; }
		}

		internal bool Loading
		{
			get { return _loading; }
			private set { _loading = value; }
		}

		/// <summary>
		/// Gets a <see cref="DbManager">DbManager</see> associated with this object.
		/// </summary>
		/// <value>The <b>DbManager</b> associated with this object.</value>
		/// <remarks>
		/// To create an instance of the <b>DbManager</b>, use
		/// the <see cref="M:BLToolkit.Data.DbManager.Create">Create</see> static method.
		/// The reason for this is that <b>DbManager</b> is a provider-dependent class
		/// and could be one of several classes such as <b>SqlServerManager</b>, <b>OleDbManager</b>, etc.
		/// </remarks>
		public DbManager DbManager
		{
			get { return this.Session.DbManager; }
		}

		TStoredObjectAccessor GetAccessor()
		{
			// Falls back to a new DbManager when the session has none yet, so an accessor can be
			// built before a session connection exists.
			return DataAccessor.CreateInstance<TStoredObjectAccessor>(
				StoredObjectAccessor<TStoredObject, TStoredObjectAccessor>.GetDbManager(this._session.DbManager ?? new DbManager())
				);
		}

		/// <summary>
		/// Checks if an object with the same Id is already in the current list
		/// </summary>
		/// <param name="newObj"></param>
		private void AssertItemCanBeAdded(TStoredObject newObj)
		{
			if (_items.ContainsKey(newObj.HashProvider))
				throw new ListAlreadyContainsItemException(newObj, this);
		}

		private void IndexItem(TStoredObject newObj)
		{
			_items.Add(newObj.HashProvider, newObj);
		}

		private void UnIndexItem(TStoredObject remObj)
		{
			// Removing an item that was never indexed is a no-op rather than an error.
			if (_items.ContainsKey(remObj.HashProvider))
				_items.Remove(remObj.HashProvider);
		}

		private void AddItemToTransaction(TStoredObject newObj)
		{
			// Attaches the item to this list's session root so it takes part in the same editing
			// session; removal clears it back to null.
			newObj.SessionController.RootObject = this.Session.RootObject;
		}

		private static void RemoveItemFromTransaction(TStoredObject remObj)
		{
			remObj.SessionController.RootObject = null;
		}

        void IStoredInnerList.Load(StoredObject parentObject, Dictionary<string, object> loadParams)
        {
            this.Load(parentObject.Context, parentObject, loadParams);
        }

		bool IStoredInnerList.Loading
		{
			get { return Loading; }
		}

		bool IStoredInnerList.ReadOnly
		{
			get { return ReadOnly; }
			set { ReadOnly = value; }
		}

		IStoredInnerList IStoredInnerList.GetReadOnlyClone()
		{
			// The clone shares the same load-parameter dictionary instance, so later changes to
			// either list's parameters show in both.
			var clone = new StoredList<TStoredObject, TStoredObjectAccessor> { _loadParams = _loadParams };
			// ReadOnly is set after copying, because the adds made by the copy run outside a load
			// and would otherwise fail the read-only check in OnAdd.
			Map.ListToList(this, clone, typeof (TStoredObject));
			clone.ReadOnly = true;
			// Each copied record is also marked read-only, not just the list.
			clone.ForEach(x => x.ReadOnly = true);
			return clone;
		}

		private static TStoredObject CreateReadOnlyCopy(TStoredObject item)
		{
			TStoredObject copy = Map.ObjectToObject<TStoredObject>(item);
			copy.ReadOnly = true;
			return copy;
		}
	}
}
