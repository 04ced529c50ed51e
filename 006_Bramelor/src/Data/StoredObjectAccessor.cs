/*
 * Acts as the generic base for per-type data accessors: subclasses supply the storage steps for
 * create, load, list, insert, update, delete and lock, and this class runs each step inside a
 * shared sequence. Each operation first raises the static BeforeCRUDOperation event, whose
 * handlers can cancel it. It then runs the subclass step and turns any failure into a
 * CRUDException through HandleException. The static Create and Load overloads build an accessor on
 * either a fresh DbManager or a parent's manager, and they register results in a DataContext so
 * repeated loads of one key yield the same instance. Stored procedure names are built from the
 * schema, PackageName, the action and the type name.
 */
using System;
using System.Collections.Generic;
using BLToolkit.Data;
using BLToolkit.DataAccess;
using BLToolkit.EditableObjects;
using BLToolkit.Mapping;
using BLToolkit.Common;

namespace Bramelor.Data
{
    public abstract class StoredObjectAccessor<TStoredObject, TStoredObjectAccessor> : DataAccessor<TStoredObject>, ICRUDProvider
        where TStoredObject : StoredObject
        where TStoredObjectAccessor : StoredObjectAccessor<TStoredObject, TStoredObjectAccessor>
    {
        #region Abstract methods and helpers

        /// <summary>
        /// Static fields in a generic class exist once per closed type, so each accessor subclass
        /// has its own package name and its own locking strategy.
        /// </summary>
        private static string _packageName;
        private static TransparentLockingStrategy _lockingStrategy = new OptimisticLockingStrategy();

        /// <summary>
        /// Returns the supplied manager unchanged, or a new one when it is null; callers that
        /// receive a new one dispose it themselves through using.
        /// </summary>
        internal static DbManager GetDbManager(DbManager manager)
        {
            return manager ?? new DbManager();
        }

        /// <summary>
        /// While LoadList runs, the type name is suppressed, so list procedures are named without a
        /// type suffix.
        /// </summary>
        protected virtual string GetTypeString(Type type)
        {
            if (LoadingList) return "";
            return type.Name;
        }

        /// <summary>
        /// Example: schema S, PackageName P, action Select and type Order give S.P.Select_Order.
        /// During LoadList the name is empty, the trailing underscore is removed and the result is
        /// S.P.Select.
        /// </summary>
        protected override string GetSpName(Type type, string actionName)
        {
            string name = GetTypeString(type);
            string packageName = string.Format("{0}.{1}.{2}_", StorageSettings.SchemaName, PackageName, actionName);
            if (string.IsNullOrEmpty(name)) return packageName.Remove(packageName.Length - 1);
            return packageName + name;
        }

        protected abstract List<TStoredObject> PerformLoadingList(Dictionary<string, object> parameters);
        protected abstract TStoredObject PerformCreating(Dictionary<string, object> addParams);
        /// <summary>
        /// PerformLoading must return null when nothing is found and must fill Version, because
        /// Load treats either gap as a failure.
        /// </summary>
        protected abstract TStoredObject PerformLoading(object[] Key, Dictionary<string, object> addParams);
        protected abstract void PerformInserting(TStoredObject obj, Dictionary<string, object> addParams);
        protected abstract void PerformUpdating(TStoredObject obj, Dictionary<string, object> addParams);
        protected abstract void PerformDeleting(TStoredObject obj, Dictionary<string, object> addParams);
        protected abstract IComparable PerformLocking(TStoredObject obj, Dictionary<string, object> addParams);

        #endregion

        #region Public Methods

        /// <summary>
        /// The flag is set before PerformLoadingList so that any procedure name built during the
        /// call drops the type suffix, and the finally block clears it even when loading throws.
        /// Each item is replaced by the object that context.HashListItem returns for it.
        /// </summary>
        public List<TStoredObject> LoadList(DataContext context, Dictionary<string, object> parameters)
        {
            LoadingList = true;
            try
            {
                List<TStoredObject> list = PerformLoadingList(parameters);

                for (int i = 0; i < list.Count; i++)
                {
                    list[i] = (TStoredObject)context.HashListItem(list[i], typeof(TStoredObject));
                }
                return list;
            }
            finally
            {
                LoadingList = false;
            }
        }        

        #endregion
        
        /// <summary>
        /// Before crud operation or crud operation command event
        /// </summary>
        public static event EventHandler<CRUDOperatoionEventArgs<TStoredObject>> BeforeCRUDOperation;

        /// <summary>
        /// Handlers receive this accessor as sender. The event is static, so subscribers see
        /// operations from every accessor of this closed type.
        /// </summary>
        protected internal void OnBeforeCRUDOperation(CRUDOperatoionEventArgs<TStoredObject> args)
        {
            if (BeforeCRUDOperation != null) BeforeCRUDOperation(this, args);
        }

        #region Object Creating

        public static TStoredObject Create(StoredObject parent)
        {
            return Create(parent, null);
        }

        /// <summary>
        /// Passing null to using disposes nothing, so a manager shared from the parent stays open.
        /// Passing owns as false keeps failures from cancelling edits. The result, which is null
        /// when a handler cancels, is passed to AttachObject.
        /// </summary>
        public static TStoredObject Create(StoredObject parent, Dictionary<string, object> addParams)
        {
            var accessor = (StoredObjectAccessor<TStoredObject, TStoredObjectAccessor>)CreateInstance<TStoredObjectAccessor>(GetDbManager(parent.DbManager));
            // A manager made here for a parent outside a transaction is closed after the call.
            TStoredObject returned;
            using (parent.DbManager == null ? accessor.DbManager : null)
                returned = Create(parent.Context, accessor, addParams, false);
            parent.AttachObject(returned);
            return returned;
        }

        public static TStoredObject Create(DataContext context, Dictionary<string, object> addParams)
        {
            var accessor = (StoredObjectAccessor<TStoredObject, TStoredObjectAccessor>)CreateInstance<TStoredObjectAccessor>(GetDbManager(null));
            using (accessor.DbManager)
                return Create(context, accessor, addParams, true);
        }

        public static TStoredObject Create(DataContext context)
        {
            var accessor = (StoredObjectAccessor<TStoredObject, TStoredObjectAccessor>)CreateInstance<TStoredObjectAccessor>(GetDbManager(null));
            using (accessor.DbManager)
                return Create(context, accessor, null, true);
        }

        /// <summary>
        /// Raises the event with a null object, and a cancel returns null. The new object is
        /// registered in the context. Any failure, including one from HashInstance, goes to
        /// HandleException, which always throws a CRUDException, so the final return is reached
        /// only after success.
        /// </summary>
        public static TStoredObject Create(DataContext context, StoredObjectAccessor<TStoredObject, TStoredObjectAccessor> accessor, Dictionary<string, object> addParams, bool owns)
        {
            var args = new CRUDOperatoionEventArgs<TStoredObject>(null, addParams, CRUDOperation.Create);
            accessor.OnBeforeCRUDOperation(args);
            if (args.Cancel) return null;
            TStoredObject returned = null;
            try
            {
                returned = accessor.PerformCreating(addParams);
                context.HashInstance(returned, typeof(TStoredObject));
            }
            catch (Exception ex)
            {
                HandleException(null, owns, CRUDOperation.Create, ex);
            }
            return returned;
        }

        #endregion

        #region Object loading

        /// <summary>
        /// These context overloads each open a new DbManager, dispose it afterwards and pass owns
        /// as true.
        /// </summary>
        public static TStoredObject Load(DataContext context, params object[] key)
        {
            var accessor = (StoredObjectAccessor<TStoredObject, TStoredObjectAccessor>)CreateInstance<TStoredObjectAccessor>(GetDbManager(null));
            using (accessor.DbManager)
                return Load(context, accessor, key, null, false, true);
        }

        public static TStoredObject Load(DataContext context, bool forceLoad, params object[] key)
        {
            var accessor = (StoredObjectAccessor<TStoredObject, TStoredObjectAccessor>)CreateInstance<TStoredObjectAccessor>(GetDbManager(null));
            using (accessor.DbManager)
                return Load(context, accessor, key, null, forceLoad, true);
        }

        public static TStoredObject Load(DataContext context, object[] key, Dictionary<string, object> addParams)
        {
            var accessor = (StoredObjectAccessor<TStoredObject, TStoredObjectAccessor>)CreateInstance<TStoredObjectAccessor>(GetDbManager(null));
            using (accessor.DbManager)
                return Load(context, accessor, key, addParams, false, true);
        }

        public static TStoredObject Load(DataContext context, object[] key, Dictionary<string, object> addParams, bool forceLoad)
        {
            var accessor = (StoredObjectAccessor<TStoredObject, TStoredObjectAccessor>)CreateInstance<TStoredObjectAccessor>(GetDbManager(null));
            using (accessor.DbManager)
                return Load(context, accessor, key, addParams, forceLoad, true);
        }

        public static TStoredObject Load(StoredObject parent, params object[] key)
        {
            return Load(parent, key, null, false);
        }

        /// <summary>
        /// Loads through the parent's manager when the parent has one, passes owns as false, and
        /// attaches the result to the parent.
        /// </summary>
        public static TStoredObject Load(StoredObject parent, object[] key, Dictionary<string, object> addParams, bool forceLoad)
        {
            var accessor = (StoredObjectAccessor<TStoredObject, TStoredObjectAccessor>)CreateInstance<TStoredObjectAccessor>(GetDbManager(parent.DbManager));
            // A manager made here for a parent outside a transaction is closed after the call.
            TStoredObject returned;
            using (parent.DbManager == null ? accessor.DbManager : null)
                returned = Load(parent.Context, accessor, key, addParams, forceLoad, false);
            parent.AttachObject(returned);
            return returned;
        }

        /// <summary>
        /// A null key becomes a one-element array holding null, and that array is the identity key.
        /// A cached object is returned without touching storage unless forceLoad is true and the
        /// object is not being edited. For example, forceLoad true with IsInEditing false reloads,
        /// while IsInEditing true returns the cached object even when forced.
        /// </summary>
        private static TStoredObject Load(DataContext context, StoredObjectAccessor<TStoredObject, TStoredObjectAccessor> accessor, object[] key, Dictionary<string, object> addParams, bool forceLoad, bool owns)
        {
            CompoundValue compKey = new CompoundValue(key ?? new object[1]);
            StoredObject firstLoaded;
            context.TryGetValue(typeof(TStoredObject), compKey, out firstLoaded);
            TStoredObject target = (TStoredObject)firstLoaded;
            if ((target != null) && !(!target.IsInEditing && forceLoad)) return target;

            // On a forced reload the event carries the cached object; on a first load it carries
            // null.
            var args = new CRUDOperatoionEventArgs<TStoredObject>(target, addParams, CRUDOperation.Load);
            accessor.OnBeforeCRUDOperation(args);
            if (args.Cancel) return null;
            TStoredObject returned = null;
            try
            {
                returned = accessor.PerformLoading(key, addParams);
                if (returned == null)
                {
                    // A missing row also removes the stale cached instance from the context before
                    // the load fails.
                    if (target != null)
                    {
                        context.UnHashInstance(target, typeof(TStoredObject));
                    }
                    throw new NoDataFoundException();
                }
                if (returned.Version == null) throw new Exception("Version has not been loaded for the object.");
                // The requested key goes through the same CheckKeyFieldsMutating call that Insert
                // and Update apply after their steps.
                returned.CheckKeyFieldsMutating(compKey);

                // If the context already holds an instance under the loaded object's key,
                // Map.ObjectToObject copies the new values onto it and that instance is returned,
                // so existing references see the reloaded data; otherwise the new object is
                // registered.
                if (context.TryGetValue(typeof (TStoredObject), returned.HashProvider, out firstLoaded))
                {
                    returned = (TStoredObject) Map.ObjectToObject(returned, firstLoaded);
                }
                else
                {
                    context.HashInstance(returned, typeof(TStoredObject));
                }
                return returned;
            }
            catch (Exception ex)
            {
                HandleException(target, owns, CRUDOperation.Load, ex);
            }
            return returned;
        }

        /// <summary>
        /// Lets callers holding only the interface load through this instance and its own manager.
        /// </summary>
        StoredObject ICRUDProvider.Load(DataContext context, object[] key, Dictionary<string, object> addParams, bool forceLoad, bool owns)
        {
            return Load(context, this, key, addParams, forceLoad, owns);
        }

        #endregion

        
        #region CRUD Operations

        /// <summary>
        /// Unlike the static methods, the interface operations run on this instance and its
        /// DbManager. A cancelled lock returns null; otherwise the comparable from PerformLocking
        /// is returned.
        /// </summary>
        IComparable ICRUDProvider.Lock(StoredObject obj, Dictionary<string, object> addParams)
        {
            var args = new CRUDOperatoionEventArgs<TStoredObject>((TStoredObject)obj, addParams, CRUDOperation.Lock);
            OnBeforeCRUDOperation(args);
            if (args.Cancel) return null;
            try
            {
                return PerformLocking((TStoredObject)obj, addParams);
            }
            catch (Exception ex)
            {
                HandleException(obj, CRUDOperation.Lock, ex);
                return null;
            }
        }

        /// <summary>
        /// The key is captured before inserting. After PerformInserting the Version must be
        /// non-null and must differ from its earlier value: 5 before and 5 after throws, while 5
        /// then 6 passes. Because HandleException always throws, the key check at the end runs only
        /// after a successful insert.
        /// </summary>
        void ICRUDProvider.Insert(StoredObject obj, Dictionary<string, object> addParams)
        {
            var args = new CRUDOperatoionEventArgs<TStoredObject>((TStoredObject)obj, addParams, CRUDOperation.Insert);
            OnBeforeCRUDOperation(args);
            if (args.Cancel) return;
            CompoundValue oldKey = obj.HashProvider;
            try
            {
                IComparable oldVer = obj.Version;
                PerformInserting((TStoredObject)obj, addParams);
                if ((obj.Version == null) || (obj.Version.CompareTo(oldVer) == 0))
                {
                    throw new Exception("Version has not been loaded or is null");
                }
            }
            catch (Exception ex)
            {
                HandleException(obj, CRUDOperation.Insert, ex);
            }

            obj.CheckKeyFieldsMutating(oldKey);
        }

        /// <summary>
        /// Follows the same rule as Insert: the update must leave a non-null Version that differs
        /// from the one read before it.
        /// </summary>
        void ICRUDProvider.Update(StoredObject obj, Dictionary<string, object> addParams)
        {
            var args = new CRUDOperatoionEventArgs<TStoredObject>((TStoredObject)obj, addParams, CRUDOperation.Update);
            OnBeforeCRUDOperation(args);
            if (args.Cancel) return;
            CompoundValue oldKey = obj.HashProvider;
            try
            {
                IComparable oldVer = obj.Version;
                PerformUpdating((TStoredObject)obj, addParams);
                if ((obj.Version == null) || (obj.Version.CompareTo(oldVer) == 0))
                {
                    throw new Exception("Version has not been loaded or is null");
                }
            }
            catch (Exception ex)
            {
                HandleException(obj, CRUDOperation.Update, ex);
            }

            obj.CheckKeyFieldsMutating(oldKey);
        }

        /// <summary>
        /// The object is removed from its context only after PerformDeleting succeeds, so a failed
        /// delete leaves it cached.
        /// </summary>
        void ICRUDProvider.Delete(StoredObject obj, Dictionary<string, object> addParams)
        {
            var args = new CRUDOperatoionEventArgs<TStoredObject>((TStoredObject)obj, addParams, CRUDOperation.Delete);
            OnBeforeCRUDOperation(args);
            if (args.Cancel) return;
            try
            {
                PerformDeleting((TStoredObject)obj, addParams);
                obj.Context.UnHashInstance(obj, typeof(TStoredObject));
            }
            catch (Exception ex)
            {
                HandleException(obj, CRUDOperation.Delete, ex);
            }
        }

        #endregion

        #region System Methods

        /// <summary>
        /// The flag is set on the first assignment and a second assignment throws, so each closed
        /// accessor type can replace its default OptimisticLockingStrategy at most once.
        /// </summary>
        private static bool _strategyChanged;
        public static TransparentLockingStrategy LockingStrategy
        {
            get { return _lockingStrategy; }
            set
            {
                if (_strategyChanged) throw new Exception("Locking strategy can be changed only ones");
                _strategyChanged = true;
                _lockingStrategy = value;
            }
        }

        /// <summary>
        /// Instance flag read by GetTypeString and true only while LoadList runs.
        /// </summary>
        bool LoadingList { get; set; }

        TransparentLockingStrategy ICRUDProvider.LockingStrategy
        {
            get { return _lockingStrategy; }
        }

        #endregion

        #region Exceptions Handling Methods

        /// <summary>
        /// Shared by every instance of the closed type and used as the middle part of each stored
        /// procedure name; only subclasses can set it.
        /// </summary>
        public static string PackageName
        {
            get { return _packageName; }
            protected set { _packageName = value; }
        }

        /// <summary>
        /// Cancels the object's pending edit only when the caller owns the manager and an object
        /// exists. It then always throws a CRUDException built from the object, the operation and
        /// the original exception.
        /// </summary>
        private static void HandleException(StoredObject obj, bool ownsManager, CRUDOperation CRUDOperation, Exception ex)
        {
            if (ownsManager && (obj != null))
            {
                obj.CancelEdit();
            }
            throw new CRUDException(obj, CRUDOperation, ex);
        }

        /// <summary>
        /// Ownership is inferred: an object whose SessionController has no RootObject counts as
        /// owning, so its edit is cancelled on failure.
        /// </summary>
        private static void HandleException(StoredObject obj, CRUDOperation CRUDOperation, Exception ex)
        {
            bool ownsManager = (obj != null) && (obj.SessionController.RootObject == null);
            HandleException(obj, ownsManager, CRUDOperation, ex);
        }

        protected StoredObjectAccessor()
        { }

        #endregion
    }
}
