/*
 * Defines the abstract base for persisted, editable objects whose identity comes from primary-key
 * members and whose newness comes from a single version member. Both kinds of member are found by
 * reflection on the runtime type's base type. Edits are grouped through a per-object
 * SessionController: BeginEdit opens it, EndEdit saves through it and CancelEdit rolls it back.
 * Child objects can join a parent's session, and deletion marks an object empty and saves that
 * state through the same edit cycle.
 */
namespace Bramelor.Data
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;
	using System.Reflection;
	using BLToolkit.Common;
	using BLToolkit.DataAccess;
	using BLToolkit.Mapping;

	using BLToolkit.EditableObjects;
	using BLToolkit.Reflection;
		
	public abstract class StoredObject : EditableObject
    {
		private const int _listPropertiesPresumableAmount = 8;
		private const int _innerObjectPropertiesPresumableAmount = 8;

        private MemberAccessor[] _keyFields;
        private MemberAccessor _versionField;
        private SessionController _sessionController;
        private DataContext _context;
        private bool _isEmpty;
        private bool _readOnly;
        private bool _needSave;
        private CompoundValue _hashProvider;

        /// <summary>
        /// Each object holds its own IsEmptyChanged handlers here; Empty replaces the list after
        /// the event fires, so handlers are dropped once the object is deleted.
        /// </summary>
        private List<EventHandler<IsEmptyChangedEventArgs>> _afterIsEmptySubscribers = new List<EventHandler<IsEmptyChangedEventArgs>>();
		private readonly Dictionary<string, ComplexProperty> _complexProperties = new Dictionary<string, ComplexProperty>(_innerObjectPropertiesPresumableAmount);
		private readonly Dictionary<string, ListProperty> _listProperties = new Dictionary<string, ListProperty>(_listPropertiesPresumableAmount);
        
        protected StoredObject() 
        {
            _sessionController = new SessionController(this);
        }

        /// <summary>
        /// Raises BeforeDelete first, and a handler setting Cancel aborts with an exception.
        /// Otherwise it marks the object empty inside an edit, and EndEdit saves through the
        /// session controller.
        /// </summary>
        public void Delete(Dictionary<string, object> crudParams)
        {
            var e = new DeleteEventArgs(crudParams);
            OnBeforeDelete(e);
            if (e.Cancel)
            {
                throw new DeleteIsCanceledException(this);
            }
            // A new edit is opened unless one is already open with pending changes; BeginEdit
            // throws here for read-only or already deleted objects.
            if (!IsInEditing || !NeedSave)
            {
                BeginEdit();
            }
            Empty(crudParams);
            EndEdit();
        }

        public void Delete()
        {
            Delete(null);
        }

        /// <summary>
        /// DeleteParams is assigned before IsEmpty so that IsEmptyChanged handlers, which run
        /// inside the IsEmpty setter, can already read it.
        /// </summary>
        internal protected void Empty(Dictionary<string, object> crudParams)
        {
            DeleteParams = crudParams;
            IsEmpty = true;
            _afterIsEmptySubscribers = new List<EventHandler<IsEmptyChangedEventArgs>>();
        }

        internal SessionController SessionController
        {
            get { return _sessionController; }
            set { _sessionController = value; }
        }

        public BLToolkit.Data.DbManager DbManager
        {
            get { return SessionController.DbManager; }
        }

        internal void CheckKeyFieldsMutating(CompoundValue oldCv)
        {
            // An old value whose hash code is 0 skips the check; any other old value must equal
            // the recomputed key value, or the key counts as mutated.
            if (!oldCv.GetHashCode().Equals(0) && !oldCv.Equals(HashProvider))
                throw new KeyFieldsMutatingExcption(this);
        }

        protected internal object[] Key
        {
            get
            {
                // Values come back in KeyFields order, which follows PrimaryKeyAttribute.Order;
                // the getter always returns an array, never null.
                var result = new object[KeyFields.Length];
                for (int i = 0; i < KeyFields.Length; i++)
                {
                    result[i] = KeyFields[i].GetValue(this);
                }
                return result;
            }
            set
            {
                LockNotifyChanges();
                // Dirtiness is sampled before the key is written, so a clean object can be
                // validated and accepted again afterwards and stays clean.
                var noChanges = !IsDirty;
                var oldCv = HashProvider;
                // Because Key is never null, a null array or one with only null items throws; for
                // example {null, null} is rejected, while {5, null} is accepted.
                if (Key != null && (value == null || value.All(x => x == null)))
                {
                    throw new PrimaryKeyIsNullException(this);
                }
                for (int i = 0; i < KeyFields.Length; i++)
                {
                    // The incoming array needs at least as many items as there are key fields.
                    KeyFields[i].SetValue(this, value[i]);
                }
                // The cached key value is cleared so HashProvider is rebuilt from the new key and
                // compared with the old one.
                _hashProvider = null;
                CheckKeyFieldsMutating(oldCv);
                if (noChanges)
                {
                    Validate();
                    AcceptChanges();
                }
                UnlockNotifyChanges();
            }
        }

        internal MemberAccessor[] KeyFields
        {
            get
            {
                if (_keyFields == null)
                    _keyFields = InitKeyFields(this);
                return _keyFields;
            }
        }

        /// <summary>
        /// Key members are the base type's members marked with PrimaryKeyAttribute, ordered by that
        /// attribute's Order.
        /// </summary>
        private static MemberAccessor[] InitKeyFields(StoredObject so)
        {
            return TypeAccessor.GetAccessor(so.GetType().BaseType)
                               .Cast<MemberAccessor>()
                               .Where(item => item.IsDefined<PrimaryKeyAttribute>())
                               .OrderBy(item => item.GetAttribute<PrimaryKeyAttribute>().Order)
                               .ToArray();
        }

        [MapIgnore]
        public bool IsNew 
        { 
            // An object counts as new until its version member holds a value.
            get { return Version == null;}
		}

        protected internal IComparable Version
        {
            get { return (IComparable)VersionField.PropertyDescriptor.GetValue(this); }
            set
            {
                LockNotifyChanges();
                VersionField.SetValue(this, value);
                UnlockNotifyChanges();
            }
        }

        internal MemberAccessor VersionField
        {
            get
            {
                if (_versionField == null)
                    _versionField = InitVersionField(this);
                return _versionField;
            }
        }

        /// <summary>
        /// Requires exactly one member marked with VersionFieldAttribute. Its type must implement
        /// IComparable or be a nullable of such a type; for example int? passes through its generic
        /// argument int.
        /// </summary>
        private static MemberAccessor InitVersionField(StoredObject so)
        {
            var versionFields = TypeAccessor.GetAccessor(so.GetType().BaseType)
                            .Cast<MemberAccessor>().Where(item => item.IsDefined<VersionFieldAttribute>())
                            .ToArray();
            if (versionFields.Length > 1) throw new VersionFieldException(so.GetType().BaseType.Name, "There can be only one VersionField");
            if (versionFields.Length == 0) throw new VersionFieldException(so.GetType().BaseType.Name, "There should be at least one VersionField");
            var versionType = versionFields[0].PropertyDescriptor.PropertyType;
            if (versionType.GetInterface("IComparable") == null && (!TypeHelper.IsNullable(versionType) || versionType.GetGenericArguments()[0].GetInterface("IComparable") == null))
            {
                throw new VersionFieldException(so.GetType().BaseType.Name, "Version must impliment IComparable");
            }
            return versionFields[0];
        }

        protected override void OnPropertyChanged(string propertyName)
        {
            // An empty name signals a reset, raised by CancelEdit, and only drops the cached key
            // value.
            if (propertyName == "")
            {
                _hashProvider = null;
            }
            else
            {
                // Changes are ignored while notifications are off or mapping runs. A deleted
                // object rejects any change, and writing a key member directly throws.
                if (!NotifyChanges || IsInMapping) return;
                if (IsNullOrEmpty(this)) throw new InvalidOperationException("Changing properties of deleted object!");
                var dirtyKeyFields = KeyFields.Where(item => (item.Name) == propertyName).ToArray();
                if (dirtyKeyFields != null && dirtyKeyFields.Length > 0)
                {
                    throw new KeyFieldsMutatingExcption(this);
                }
                // Any accepted change opens an edit before the base class records it.
                BeginEdit();
                base.OnPropertyChanged(propertyName);
            }
        }

        /// <summary>
        /// Joins the parent's session before starting this object's own edit.
        /// </summary>
        public virtual void BeginEdit(StoredObject parent)
        {
            parent.AttachObject(this);
            BeginEdit();
        }

        /// <summary>
        /// The child takes this object's root, or this object itself when it has none, and shares
        /// its DataContext. Later changes on the child pull this object into editing, and the child
        /// is queued in this session's finalization queue.
        /// </summary>
        internal void AttachObject(StoredObject storedObject)
        {
            if (storedObject.Equals(this)) throw new StoredObjectOperationException(this, "Object can not be added to self transaction!");
            storedObject.SessionController.RootObject = SessionController.RootObject ?? this;
            storedObject.Context = Context;
            storedObject.PropertyChanged += AttachedStoredObject_PropertyChanged;
            SessionController.FinalizationQueue.Add(storedObject);
        }

        void AttachedStoredObject_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Reset notifications with an empty name do not count as edits.
            if (!string.IsNullOrEmpty(e.PropertyName))
            {
                BeginEdit();
            }
        }

        /// <summary>
        /// Read-only and deleted objects cannot be edited; NeedSave is raised and the session
        /// begins before the base edit.
        /// </summary>
        public override void BeginEdit()
        {
            if (ReadOnly) throw new InvalidOperationException("Trying to edit readonly object!");
            if (IsEmpty) throw new InvalidOperationException("Trying to edit deleted object!");
            NeedSave = true;
            _sessionController.BeginEdit();
            base.BeginEdit();
        }

        /// <summary>
        /// Editing is detected by the session's DbManager being present. After values and session
        /// changes are rolled back, the empty-name notification clears the cached key value.
        /// </summary>
        public override void CancelEdit()
        {
            if (!IsInEditing) throw new InvalidOperationException("CancelEdit called without calling BeginEdit");
            base.CancelEdit();
            _sessionController.RejectChanges();
             OnPropertyChanged("");
        }

        /// <summary>
        /// Changes are saved through the session before the base class ends the edit.
        /// </summary>
        public override void EndEdit()
        {
            if (!IsInEditing) throw new InvalidOperationException("EndEdit called without calling BeginEdit");
            _sessionController.SaveChanges();
            base.EndEdit();
        }

        public override bool Equals(object obj)
        {
            // Types are compared by simple name only, then the two key values are compared.
            if (obj == null) return false;
            if (obj.GetType().Name != GetType().Name) return false;
            return HashProvider.Equals(((StoredObject) obj).HashProvider);
        }

        public static bool operator ==(StoredObject left, StoredObject right)
        {
            // Two null references are equal; a null and a non-null reference are not.
            if (ReferenceEquals(left, null))
            {
                return ReferenceEquals(right, null);
            }
            return left.Equals(right);
        }

        public static bool operator !=(StoredObject left, StoredObject right)
        {
            return !(left == right);
        }

        public override int GetHashCode()
        {
            return HashProvider.GetHashCode();
        }

        /// <summary>
        /// The key value is computed on first use and cached until the key changes or an edit is
        /// cancelled.
        /// </summary>
        internal protected CompoundValue HashProvider
        {
            get { return _hashProvider ?? (_hashProvider = new CompoundValue(Key)); }
        }

        internal Dictionary<string, ComplexProperty> ComplexProperties
        {
            get { return _complexProperties; }
        }

        internal Dictionary<string, ListProperty> ListProperties
        {
            get { return _listProperties; }
        }

        public static bool IsNullOrEmpty(StoredObject obj)
        {
            // The static object.Equals call is true only for a null reference here, because the
            // override returns false for null.
            return Equals(obj, null) || obj.IsEmpty;
        }

        /// <summary>
        /// The base implementation always throws, so a derived type has to override it to supply a
        /// provider.
        /// </summary>
        internal virtual ICRUDProvider GetProvider(BLToolkit.Data.DbManager manager)
        {
            throw new InvalidOperationException(string.Format("Are using StoredObject as a base class for type {0}. You should use StoredObject<TStoredObject,A> instead.", GetType().BaseType));
        }

        public event EventHandler<DeleteEventArgs> BeforeDelete;

        public event EventHandler<IsEmptyChangedEventArgs> IsEmptyChanged
        {
            // Adding the same handler twice has no effect.
            add
            {
                if (_afterIsEmptySubscribers.Contains(value)) return;
                _afterIsEmptySubscribers.Add(value);
            }
            remove
            {
                _afterIsEmptySubscribers.Remove(value);
            }
        }

        /// <summary>
        /// Вызывается перед тем как удалить объект. Можно аннулировать
        /// процесс удаления если установить в аргументе Cancel == true.
        /// </summary>
        protected virtual void OnBeforeDelete(DeleteEventArgs e)
        {
            if (BeforeDelete != null)
            {
                BeforeDelete(this, e);
            }
        }

        protected virtual void OnIsEmptyChanged(IsEmptyChangedEventArgs e)
        {
            // A copy is iterated, so handlers may unsubscribe while the event runs.
            foreach (var subscriber in _afterIsEmptySubscribers.ToArray())
            {
                subscriber(this, e);
            }
        }


        [MapIgnore]
        public bool IsInEditing
        {
            get { return DbManager != null; }
        }

        [MapIgnore]
        public bool ReadOnly
        {
            get { return _readOnly; }
            internal set { _readOnly = value; }
        }

        [MapIgnore]
        internal bool NeedSave
        {
            get { return _needSave; }
            set { _needSave = value; }
        }

        [MapIgnore]
        public bool IsEmpty
        {
            get { return _isEmpty; }
            // The event fires on every assignment, even when the value does not change.
            internal set
            {
                _isEmpty = value;
                OnIsEmptyChanged(new IsEmptyChangedEventArgs(this));
            }
        }

        [MapIgnore]
        public DataContext Context
        {
            get { return _context; }
            internal set
            {
                // A context can be set once; assigning the same one again is allowed, but any
                // other value, null included, throws.
                if (_context != null && _context != value) throw new InvalidOperationException("Cannot change DataContext");
                _context = value;
            }
        }

        /// <summary>
        /// Filled by Empty with the parameters passed to Delete, or null for the parameterless
        /// Delete.
        /// </summary>
        public Dictionary<string, object> DeleteParams { get; private set; }

    }
} 
