/*
 * Provides the generic stored-object base, whose only member hands out a CRUD provider by creating
 * an accessor of the object's accessor type through the DataAccessor factory.
 */
using BLToolkit.Common;
using BLToolkit.Data;
using BLToolkit.DataAccess;
using BLToolkit.EditableObjects;
using BLToolkit.Mapping;
using BLToolkit.Reflection;

namespace Bramelor.Data
{
	/// <summary>
	/// StoredObject base class
	/// </summary>
	/// <typeparam name="TStoredObject"></typeparam>
	/// <typeparam name="TStoredObjectAccessor">StoredObject accessor type</typeparam>
	public abstract class StoredObject<TStoredObject, TStoredObjectAccessor> : StoredObject
		where TStoredObject : StoredObject<TStoredObject, TStoredObjectAccessor>
		where TStoredObjectAccessor : StoredObjectAccessor<TStoredObject, TStoredObjectAccessor>
	{
		internal override ICRUDProvider GetProvider(DbManager manager)
		{
			// The manager is first passed through the accessor's static GetDbManager, and the
			// accessor is built on whatever that returns, which need not be the argument.
			manager = StoredObjectAccessor<TStoredObject, TStoredObjectAccessor>.GetDbManager(manager);
			return DataAccessor.CreateInstance<TStoredObjectAccessor>(manager);
		}
	}
}
