// Stand-in for the BLToolkit data-access library: objects and lists that keep track of their
// changes. An EditableObject keeps the values last accepted and those at BeginEdit, so it can
// tell whether it is dirty and go back to either; the members tracked are those mapping uses.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using BLToolkit.Reflection;

namespace BLToolkit.EditableObjects
{
	public abstract class EditableObject : INotifyPropertyChanged, IEditableObject
	{
		private Dictionary<string, object> _accepted;
		private Dictionary<string, object> _beforeEdit;
		private int _notifyLocks;

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (NotifyChanges && PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		public bool NotifyChanges
		{
			get { return _notifyLocks == 0; }
		}

		public void LockNotifyChanges()
		{
			_notifyLocks++;
		}

		public void UnlockNotifyChanges()
		{
			_notifyLocks--;
		}

		/// <summary>True while Map fills the object.</summary>
		public bool IsInMapping { get; internal set; }

		/// <summary>A value differs from the one last accepted; never accepted is not dirty.</summary>
		public bool IsDirty
		{
			get { return _accepted != null && GetValues().Any(value => !Equals(value.Value, _accepted[value.Key])); }
		}

		public virtual void AcceptChanges()
		{
			_accepted = GetValues();
		}

		public virtual void RejectChanges()
		{
			if (_accepted != null)
				SetValues(_accepted);
		}

		public virtual void AcceptMemberChanges(string memberName)
		{
			if (_accepted != null)
				_accepted[memberName] = TypeAccessor.GetAccessor(GetType())[memberName].GetValue(this);
		}

		/// <summary>The project declares no validation rules, so every object is valid.</summary>
		public virtual void Validate()
		{
		}

		public virtual void BeginEdit()
		{
			if (_beforeEdit == null)
				_beforeEdit = GetValues();
		}

		public virtual void EndEdit()
		{
			_beforeEdit = null;
		}

		public virtual void CancelEdit()
		{
			if (_beforeEdit != null)
				SetValues(_beforeEdit);
			_beforeEdit = null;
		}

		private Dictionary<string, object> GetValues()
		{
			return TypeAccessor.GetAccessor(GetType()).Mapped.Values.ToDictionary(member => member.Name, member => member.GetValue(this));
		}

		/// <summary>Restoring values is no change to notify of.</summary>
		private void SetValues(Dictionary<string, object> values)
		{
			LockNotifyChanges();
			TypeAccessor accessor = TypeAccessor.GetAccessor(GetType());
			foreach (KeyValuePair<string, object> value in values)
				accessor[value.Key].SetValue(this, value.Value);
			UnlockNotifyChanges();
		}
	}

	/// <summary>
	/// A binding list that raises ListChanged for added, removed and changed items and calls
	/// OnAdd / OnRemove before an item goes in or out.
	/// </summary>
	public class EditableList<T> : BindingList<T>
	{
		protected virtual void OnAdd(object value)
		{
		}

		protected virtual void OnRemove(object value)
		{
		}

		protected override void InsertItem(int index, T item)
		{
			OnAdd(item);
			base.InsertItem(index, item);
		}

		protected override void RemoveItem(int index)
		{
			OnRemove(this[index]);
			base.RemoveItem(index);
		}

		public void ForEach(Action<T> action)
		{
			foreach (T item in this)
				action(item);
		}
	}
}
