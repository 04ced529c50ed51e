/*
 * Keeps a property that holds a child StoredObject in step with foreign-key values on both sides:
 * the owner's key columns (OwnerProperties) and, optionally, the child's columns that point back
 * at the owner (ChildProperties). PerformSet lets a subclass map a newly assigned child and moves
 * the IsEmptyChanged subscription from the old child to the new one. It then copies keys in both
 * directions, stores the child and calls BeginEdit. PerformGet loads the child through its
 * provider when the held one is missing, empty or keyed differently, and reloads read-only
 * children whose version changed. InGetter and InSetter are set at the start of those calls and
 * cleared at their end.
 */
using System;
using System.Linq;
using System.Reflection;

namespace Bramelor.Data
{
    internal abstract class ComplexProperty
    {
        private readonly StoredObject _owner;

        internal PropertyInfo Property { get; set; }

        /// <summary>
        /// Owner properties that hold the child's key, indexed in step with the child's Key array.
        /// </summary>
        internal PropertyInfo[] OwnerProperties { get; set; }
        /// <summary>
        /// Child properties that hold the owner's key, indexed in step with the owner's Key; when
        /// null, key copying to the child and the integrity check are both skipped.
        /// </summary>
        internal PropertyInfo[] ChildProperties { get; set; }

        internal bool InGetter { get; private set; }

        internal bool InSetter { get; private set; }

        internal InnerObjectInterceptor Getter { get; set; }
        internal InnerObjectInterceptor Setter { get; set; }

        internal SaveBehavior SaveBehavior { get; private set; }

        protected StoredObject Owner
        {
            get { return _owner; }
        }

        protected ComplexProperty(PropertyInfo property, PropertyInfo[] ownerProperties, StoredObject owner, SaveBehavior saveBehavior, PropertyInfo[] childProperties)
        {
            Property = property;
            OwnerProperties = ownerProperties;
            _owner = owner;
            SaveBehavior = saveBehavior;
            ChildProperties = childProperties;
        }

        internal void PerformSet(StoredObject newValue)
        {
            InSetter = true;

            var oldInnerObject = Property.GetValue(Owner, null) as StoredObject;
            // Reference comparison, so assigning the instance already held changes nothing.
            if (newValue != oldInnerObject)
            {
                // The subclass may return a different instance; the subscription and key copies
                // below use that result.
                newValue = MapInnerObject(newValue, oldInnerObject);

                if (!StoredObject.IsNullOrEmpty(oldInnerObject))
                {
                    oldInnerObject.IsEmptyChanged -= ChildKeyChanged;
                }

                if (newValue != null)
                {
                    newValue.IsEmptyChanged += ChildKeyChanged;
                }

                // A null child clears every owner key column to null.
                MapInnerKeyToParentProperties(newValue);
                MapParentKeyToChildProperties(newValue);

                Property.SetValue(Owner, newValue, null);
                Owner.BeginEdit();

            }

            InSetter = false;
        }

        internal StoredObject PerformGet()
        {
            InGetter = true;

            var key = GetOwnerKey();

            var currentInnerObject = (StoredObject)Property.GetValue(Owner, null);
            // With no current child, a new instance of the property type's base type is created
            // only to obtain the provider.
            var innerObject = currentInnerObject ?? (StoredObject)BLToolkit.Reflection.TypeAccessor.CreateInstance(Property.PropertyType.BaseType);
            var provider = innerObject.GetProvider(Owner.DbManager);

            // Example: the owner's key columns hold {5} but the held child's Key is {3}, so the
            // child for {5} is loaded.
            if (StoredObject.IsNullOrEmpty(currentInnerObject) || !currentInnerObject.Key.SequenceEqual(key))
            {
                var loadedInnerObject = PerformLoading(key, provider);

                CheckIntegrity(loadedInnerObject);
                // Read-only owners get a read-only copy instead of the subclass mapping.
                currentInnerObject = Owner.ReadOnly
                    ? MapAsReadonlyObject(loadedInnerObject, currentInnerObject)
                    : MapInnerObject(loadedInnerObject, currentInnerObject);

                SilentPropertySet(currentInnerObject);
            }
            else if (currentInnerObject.ReadOnly)
            {

                //Check if inner readonly object has changed.
                var loadedInnerObject = provider.Load(currentInnerObject.Context, key, null, false,false);

                // Any version difference means the stored row changed, so the held copy is
                // replaced.
                if (currentInnerObject.Version.CompareTo(loadedInnerObject.Version) != 0)
                {
                    currentInnerObject = MapAsReadonlyObject(loadedInnerObject, currentInnerObject);
                    SilentPropertySet(currentInnerObject);
                }
            }

            InGetter = false;

            return currentInnerObject;
        }

        private void SilentPropertySet(StoredObject innerObject)
        {
            // Notifications are locked around the set so that lazy loading does not count as a
            // change on the owner.
            Owner.LockNotifyChanges();
            Property.SetValue(Owner, innerObject, null);
            Owner.UnlockNotifyChanges();
        }

        private StoredObject PerformLoading(object[] key, ICRUDProvider provider)
        {
            // An all-null key, such as {null, null}, means no child is referenced, so null is
            // returned without a query.
            return key.All(x => x == null)
                ? null
                : provider.Load(Owner.Context, key, null, false, false);
        }

        private object[] GetOwnerKey()
        {
            var key = new object[OwnerProperties.Length];
            for (int i = 0; i < OwnerProperties.Length; i++)
            {
                key[i] = OwnerProperties[i].GetValue(Owner, null);
            }
            return key;
        }

        private void MapInnerKeyToParentProperties(StoredObject value)
        {
            var innerKey = value == null
                ? new object[OwnerProperties.Length]
                : value.Key;

            for (int i = 0; i < innerKey.Length; i++)
            {
                OwnerProperties[i].SetValue(Owner, innerKey[i], null);
            }
        }

        private void MapParentKeyToChildProperties(StoredObject child)
        {
            if (child == null)
                return;

            if (ChildProperties == null)
                return;

            var parentKey = _owner.Key;
            for (int i = 0; i < parentKey.Length; i++)
            {
                ChildProperties[i].SetValue(child, parentKey[i], null);
            }
        }

        private void CheckIntegrity(StoredObject child)
        {
            if (child == null)
                return;
            if (ChildProperties == null)
                return;

            var parentKey = _owner.Key;
            for (int i = 0; i < parentKey.Length; i++)
            {
                var childValue = ChildProperties[i].GetValue(child, null);

                // object.Equals compares boxed values by type and value, so an int 5 and a long 5
                // count as different.
                if (!object.Equals(parentKey[i], childValue))
                {
                    throw new Exception(string.Format("Loaded child object has incorrect foreign key value. Property name: {0}. Actual value: {1}. Expected value: {2}.", ChildProperties[i].Name, childValue, parentKey[i]));
                }
            }
        }

        private void ChildKeyChanged(Object o, IsEmptyChangedEventArgs args)
        {
            // When the child's emptiness changes, its current key is copied into the owner again,
            // unless the owner itself is empty.
            if (Owner.IsEmpty)
                return;
            MapInnerKeyToParentProperties(args.Object);
        }

        protected StoredObject MapAsReadonlyObject(StoredObject newObject, StoredObject oldRefObject)
        {
            if (StoredObject.IsNullOrEmpty(newObject))
                return null;

            // The result is a new object of the base type, separate from newObject, so marking it
            // read-only leaves newObject untouched.
            var item = (StoredObject)BLToolkit.Mapping.Map.ObjectToObject(newObject, newObject.GetType().BaseType);
            item.ReadOnly = true;
            item.Context = Owner.Context;
            return item;
        }

        /// <summary>
        /// Subclasses decide how an assigned or loaded child replaces the one held before.
        /// </summary>
        protected abstract StoredObject MapInnerObject(StoredObject newObject, StoredObject oldObject);
    }
}
