/*
 * Storage operations for StoredObject: load by key in a DataContext, lock, insert, update and
 * delete. Each takes a dictionary of extra parameters, and the provider also exposes its locking
 * strategy.
 */
using System.Collections.Generic;

namespace Bramelor.Data
{
    /// <summary>
    /// Камнем преткновения является ничтожность сигнатур CRUD методов.
    /// </summary>
    public interface ICRUDProvider
    {
        StoredObject Load(DataContext context, object[] key, Dictionary<string, object> addParams, bool forceLoad, bool owns);

        System.IComparable Lock(StoredObject obj, Dictionary<string, object> addParams);

        void Insert(StoredObject obj, Dictionary<string, object> addParams);

        void Update(StoredObject obj, Dictionary<string, object> addParams);

        void Delete(StoredObject obj, Dictionary<string, object> addParams);

        TransparentLockingStrategy LockingStrategy { get; }
    }
}
