/*
 * Lazily creates, loads and watches a list-valued property of a stored object. On first access the
 * list is built from the property type, loaded with a context holding a marker entry plus the
 * owner's chosen property values by name, then stored back without raising the owner's change
 * notifications. A read-only owner gets a read-only clone instead. Adding a child copies the
 * owner's key into the child, and adds or changes put the owner into edit mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace Bramelor.Data
{
	internal class ListProperty
	{
		internal ListProperty(PropertyInfo property, PropertyInfo[] ownerProperties,
			PropertyInfo[] childProperties, StoredObject owner)
		{
			Owner = owner;
			Property = property;
			OwnerProperties = ownerProperties;
			ChildProperties = childProperties;
		}

		public StoredObject Owner { get; private set; }

		public PropertyInfo Property { get; private set; }

		public PropertyInfo[] OwnerProperties { get; private set; }

		public PropertyInfo[] ChildProperties { get; private set; }

		internal bool InGetter { get; private set; }

		/// <summary>
		/// Returns the stored list, creating and loading it only when the property is null;
		/// InGetter is true while this runs.
		/// </summary>
		internal IStoredInnerList PerformGet()
		{
			InGetter = true;
			var list = (IStoredInnerList)Property.GetValue(Owner, null);
			if (list == null)
			{
				list = (IStoredInnerList)Activator.CreateInstance(Property.PropertyType);
				list.ReadOnly = Owner.ReadOnly;
				var context = new Dictionary<string, object>
				{
					{ "$InnerListLoading$", Owner }
				};
				foreach (var property in OwnerProperties)
				{
					string propertyName = property.Name;
					context.Add(propertyName, property.GetValue(Owner, null));
				}

				list.Load(Owner.SessionController.RootObject ?? Owner, context);
				SilentSetValue(list);
				list.ListChanged += list_ListChanged;
			}
			else if (Owner.ReadOnly && !list.ReadOnly)
			{
				list = list.GetReadOnlyClone();
				SilentSetValue(list);
			}
			InGetter = false;
			return list;
		}

		/// <summary>
		/// Change notifications are locked so storing the list does not count as an owner edit.
		/// </summary>
		private void SilentSetValue(IStoredInnerList value)
		{
			Owner.LockNotifyChanges();
			Property.SetValue(Owner, value, null);
			Owner.UnlockNotifyChanges();
		}

		private void list_ListChanged(object sender, ListChangedEventArgs e)
		{
			// Acts on the list currently stored in the property rather than on sender; changes
			// made during loading are ignored.
			var list = PerformGet();
			if (list.Loading) return;
			if (list.ReadOnly)
				throw new InvalidOperationException("Trying to change readonly list.");
			switch (e.ListChangedType)
			{
				case ListChangedType.ItemAdded:
					var child = (StoredObject)list[e.NewIndex];
					// Key part i goes to ChildProperties[i], so ChildProperties needs at least
					// Owner.Key.Length entries.
					for (int i = 0; i < Owner.Key.Length; i++)
					{
						object value = Owner.Key[i];
						var childProperty = ChildProperties[i];
						childProperty.SetValue(child, value, null);
						child.AcceptMemberChanges(childProperty.Name);
					}
					Owner.BeginEdit();
					break;
				// Deletions do not put the owner into edit mode.
				case ListChangedType.ItemDeleted:
					break;
				case ListChangedType.ItemChanged:
					Owner.BeginEdit();
					break;
			}
		}
	}
}
