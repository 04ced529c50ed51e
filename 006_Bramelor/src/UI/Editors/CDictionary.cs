using System;
using System.Collections.Generic;

namespace Bramelor.UI.Editors
{
    /// <summary>
    /// A dictionary that tells its owner when entries are added, replaced or removed. Between
    /// SuspendNotification and ResumeNotification changes are collected and reported once.
    /// </summary>
    public class CDictionary<TKey, TValue> : Dictionary<TKey, TValue>
    {
        private int _suspendCount;
        private bool _changedWhileSuspended;

        /// <summary>
        /// Occurs when the entries change.
        /// </summary>
        public event EventHandler Changed;

        public new TValue this[TKey key]
        {
            get { return base[key]; }
            set
            {
                base[key] = value;
                OnChanged();
            }
        }

        /// <summary>
        /// A key added again takes the new value in its place (the currency page of the data
        /// mapping adds one of its sources twice).
        /// </summary>
        public new void Add(TKey key, TValue value)
        {
            base[key] = value;
            OnChanged();
        }

        public new bool Remove(TKey key)
        {
            bool removed = base.Remove(key);
            if (removed)
                OnChanged();
            return removed;
        }

        public new void Clear()
        {
            base.Clear();
            OnChanged();
        }

        /// <summary>
        /// Same as ContainsKey.
        /// </summary>
        public bool Contains(TKey key)
        {
            return ContainsKey(key);
        }

        public void SuspendNotification()
        {
            _suspendCount++;
        }

        /// <summary>
        /// Calls may nest; the collected change is reported when the outermost suspension ends.
        /// </summary>
        public void ResumeNotification()
        {
            if (_suspendCount > 0)
                _suspendCount--;
            if (_suspendCount == 0 && _changedWhileSuspended)
            {
                _changedWhileSuspended = false;
                OnChanged();
            }
        }

        protected virtual void OnChanged()
        {
            if (_suspendCount > 0)
            {
                _changedWhileSuspended = true;
                return;
            }
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }
}
