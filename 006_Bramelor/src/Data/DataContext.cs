/*
 * Keeps an identity map of StoredObject instances for each runtime type, keyed by each object's
 * HashProvider compound value, so one key resolves to one shared instance within a context.
 * HashInstance registers an object and binds it to this context. HashListItem either registers an
 * incoming object or merges it with the cached one and returns that. TryGetValue looks up by type
 * and key. Disposing drops the whole map, and Disposed reports that.
 */
using System;
using System.Collections.Generic;
using BLToolkit.Common;
using BLToolkit.Data;
using BLToolkit.DataAccess;
using BLToolkit.Reflection;
using BLToolkit.Mapping;

namespace Bramelor.Data
{
    public class DataContext : IDisposable
    {
       
        /// <summary>
        /// The outer map is keyed by type and the inner map by key, with room for 10 types up
        /// front; it is set to null on dispose, which is what Disposed checks.
        /// </summary>
        private Dictionary<Type, Dictionary<CompoundValue, StoredObject>> _cache = new Dictionary<Type, Dictionary<CompoundValue, StoredObject>>(10);

        protected internal DataContext()
        { }

        public static DataContext CreateInstance()
        {
            return new DataContext(); 
        }

        internal void HashInstance(StoredObject so, Type storedObjectType)
        {
            Dictionary<CompoundValue, StoredObject> dc;

            if (!_cache.TryGetValue(storedObjectType, out dc))
            {
                dc = new Dictionary<CompoundValue, StoredObject>();
                _cache.Add(storedObjectType, dc);
            }
                

            // Add throws ArgumentException on a duplicate key, so a key must be registered only
            // once; HashListItem checks for it first.
            dc.Add(so.HashProvider, so);
            so.Context = this;
        }

        internal void UnHashInstance(StoredObject so, Type storedObjectType)
        {
            // The indexer throws KeyNotFoundException if no object of this type was ever hashed.
            Dictionary<CompoundValue, StoredObject> dc = _cache[storedObjectType];
            dc.Remove(so.HashProvider);
        }

        internal StoredObject HashListItem(StoredObject so, Type storedObjectType)
        {
            Dictionary<CompoundValue, StoredObject> dc;
            if (!_cache.TryGetValue(storedObjectType, out dc) || !dc.ContainsKey(so.HashProvider))
            {
                this.HashInstance(so, storedObjectType);
                return so;
            }
            else
            {
                StoredObject cachedItem = dc[so.HashProvider];
                // An object being edited keeps its pending values and they are copied onto the
                // incoming one; otherwise the incoming values refresh the cached instance. Either
                // way the cached reference is returned.
                if (cachedItem.IsInEditing)
                    Map.ObjectToObject(cachedItem, so);
                else
                    Map.ObjectToObject(so, cachedItem);
                return cachedItem;
            }
        }

        internal bool TryGetValue(Type t, CompoundValue key, out StoredObject so)
        {
            so = null;
            Dictionary<CompoundValue, StoredObject> dc;
            if (!_cache.TryGetValue(t, out dc))
                return false;
            return dc.TryGetValue(key, out so);
        }

        #region IDisposable Members

        ~DataContext()
        {
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Dropping the cache is the only cleanup; the finalizer passes false and so skips
            // SuppressFinalize.
            _cache = null;
            if (disposing)
                GC.SuppressFinalize(this);
        }

        void IDisposable.Dispose()
        {
            this.Dispose(true);
        }

        #endregion

        public bool Disposed
        {
            get
            {
                return _cache == null;
            }
        }
    }
}
