/*
 * Session lets a stored object either own a DbManager or borrow the one of its root object, so
 * nested objects share one connection and one transaction. SessionController, one per owner
 * StoredObject, opens that DbManager and transaction in BeginEdit. SaveChanges commits and
 * RejectChanges rolls back, but only an object with no root ends the transaction. Nested objects
 * leave it to their root. PerformCommit walks queued objects, complex properties and child lists,
 * and calls each child's own controller recursively. Whenever the root is assigned or cleared, the
 * owner's pending edit is cancelled first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BLToolkit.Data;

namespace Bramelor.Data
{
  /// <summary>
  /// Инициирует подключение и управляет транзакцией
  /// </summary>
  internal class Session
  {
    /// <summary>
    /// Holds the connection only while there is no root object; once a root is set, this field is
    /// bypassed in both directions.
    /// </summary>
    BLToolkit.Data.DbManager _dbm;
    
    internal BLToolkit.Data.DbManager DbManager
    {
      // With a root, the call goes to the root's controller, whose Session may delegate again, so
      // a chain of roots ends at the topmost object's DbManager.
      get { return RootObject == null ? _dbm : RootObject.SessionController.DbManager; }
      set
      {
        if (RootObject == null)
        {
          _dbm = value;
        }
        else
        {
          RootObject.SessionController.DbManager = value;
        }
      }
    }

    StoredObject _rootObject;
    internal StoredObject RootObject
    {
      get { return _rootObject; }
      set
      {
        // Assigning the current value is a no-op and raises no event.
        if (_rootObject == value) return;

        // A root may go from null to an object or back to null, but one non-null root can never be
        // swapped directly for another.
        if (_rootObject != null && value != null)
        {
          throw new TransactionParentIsMutatingException(_rootObject, value);
        }

        // The event fires before the field changes, so handlers still see the old root here and
        // resolve DbManager through it.
        OnRootObjectChanging(new RootChangingEventArgs(this, value));

        _rootObject = value;
      }
    }

    internal event EventHandler<RootChangingEventArgs> RootObjectChanging;

    internal class RootChangingEventArgs : EventArgs
    {
      readonly Session _session;
      readonly StoredObject _newRoot;
      
      public RootChangingEventArgs(Session session, StoredObject newRoot)
      {
        this._session = session;
        this._newRoot = newRoot;
      }

      public Session Session
      {
        get { return _session; }
      }

      public StoredObject NewRoot
      {
        get { return _newRoot; }
      }
    }
    protected void OnRootObjectChanging(RootChangingEventArgs rcea)
    {
      if (RootObjectChanging != null) RootObjectChanging(this, rcea);
    }
  }

  /// <summary>
  /// Drives edit, save and reject for its owner and routes all database access through the owner's
  /// Session.
  /// </summary>
  class SessionController
  {
    readonly Session _session;
    readonly StoredObject _owner;
    /// <summary>
    /// Objects saved ahead of the owner in PerformCommit or cancelled in RejectChanges; the list is
    /// emptied in both cases.
    /// </summary>
    readonly List<StoredObject> _finalizationQueue = new List<StoredObject>();
    internal List<StoredObject> FinalizationQueue { get { return _finalizationQueue; } }

    internal SessionController(StoredObject owner)
    {
      _owner = owner;
      _session = new Session();
      // Cancels any open edit on the owner whenever its root changes.
      _session.RootObjectChanging += SessionRootChanging;
    }

    internal BLToolkit.Data.DbManager DbManager
    {
      get
      {
        return _session.DbManager;
      }
      set
      {
        _session.DbManager = value;
      }
    }

    internal StoredObject RootObject
    {
      get
      {
        return _session.RootObject;
      }
      set
      {
        _session.RootObject = value;
      }
    }

    /// <summary>
    /// Children are cancelled before the owner's own rollback. The rollback runs with change
    /// notifications locked, and the transaction is rolled back only at root level.
    /// </summary>
    internal void RejectChanges()
    {
      RejectAppendedObjects();
      RejectInnerObjects();
      RejectInnerLists();
      _owner.LockNotifyChanges();
      _owner.RejectChanges();
      _owner.UnlockNotifyChanges();
      if (RootObject == null)
      {
        EndTransaction(false);
      }
    }

    private void RejectInnerObjects()
    {
      // Property values are read through an accessor built for the base type of the owner's
      // runtime type.
      BLToolkit.Reflection.TypeAccessor accessor = BLToolkit.Reflection.TypeAccessor.GetAccessor(_owner.GetType().BaseType);
      foreach (string propertyName in _owner.ComplexProperties.Keys)
      {
        var so = (StoredObject)(accessor[propertyName].PropertyDescriptor.GetValue(_owner));
        CancelObject(so);
      }
    }

    private void RejectInnerLists()
    {
      BLToolkit.Reflection.TypeAccessor accessor = BLToolkit.Reflection.TypeAccessor.GetAccessor(_owner.GetType().BaseType);
      foreach (var kv in _owner.ListProperties)
      {
        var list = (IStoredInnerList)(accessor[kv.Key].PropertyDescriptor.GetValue(_owner));
        for (int i = 0; i < (list).Count; i++)
        {
          CancelObject((StoredObject)list[i]);
        }
      }
    }

    /// <summary>
    /// Null entries are tolerated, and only objects currently in edit mode are cancelled.
    /// </summary>
    private void CancelObject(StoredObject so)
    {
      if (so != null)
      {
        if (so.IsInEditing)
        {
          so.CancelEdit();
        }
      }
    }
    
    private void RejectAppendedObjects()
    {
      foreach (StoredObject so in _finalizationQueue)
      {
        CancelObject(so);
      }
      _finalizationQueue.Clear();
    }

    /// <summary>
    /// Returns at once when a DbManager already exists, including one borrowed from the root, so
    /// nested objects join the root's open transaction.
    /// </summary>
    internal void BeginEdit()
    {
      if (DbManager != null) return;
      DbManager = new BLToolkit.Data.DbManager();
      try
      {
        DbManager.BeginTransaction();
        var provider = _owner.GetProvider(DbManager);
        provider.LockingStrategy.BeforeBeginEdit(_owner, provider);
      }
      catch
      {
        // On failure, the connection is disposed and cleared so the next BeginEdit can start over,
        // and the exception is rethrown.
        DbManager.Dispose();
        DbManager = null;
        throw;
      }
    }

    /// <summary>
    /// Validation and acceptance always run, but a nested object stops here and its data is written
    /// by the root's PerformCommit.
    /// </summary>
    internal void SaveChanges()
    {
      _owner.Validate();
      _owner.AcceptChanges();
      if (RootObject != null) return;
      PerformCommit();
      EndTransaction(true);
    }
    
    /// <summary>
    /// Skipped entirely when NeedSave is false. Otherwise the order depends on IsEmpty. A new
    /// non-empty owner saves BeforeHolder inner objects, is inserted, then saves AfterHolder
    /// objects and child lists. An existing empty owner saves AfterHolder objects and lists, is
    /// deleted, then saves BeforeHolder objects. A new empty owner writes no row of its own.
    /// </summary>
    internal void PerformCommit()
    {
      if (!_owner.NeedSave) return;
      SaveAppendedObjects();
      var provider = _owner.GetProvider(DbManager);
      if (_owner.IsEmpty)
      {
        SaveInnerObjects(SaveBehavior.AfterHolder);
        SaveChildLists();
      }
      else
        SaveInnerObjects(SaveBehavior.BeforeHolder);
      if (_owner.IsNew)
      {
        if (!_owner.IsEmpty)
          provider.Insert(_owner, null);
      }
      else
      {
        // The locking strategy hook runs only for objects that already exist, whether updated or
        // deleted.
        provider.LockingStrategy.BeforeEndEdit(_owner, provider);
        if (!_owner.IsEmpty)
          provider.Update(_owner, null);
        else
          provider.Delete(_owner, _owner.DeleteParams);

      }
      // NeedSave is cleared before the second Validate and AcceptChanges.
      _owner.NeedSave = false;
      _owner.Validate();
      _owner.AcceptChanges();
      if (!_owner.IsEmpty)
      {
        SaveInnerObjects(SaveBehavior.AfterHolder);
        SaveChildLists();
      }
      else
      {
        SaveInnerObjects(SaveBehavior.BeforeHolder);
      }
    }
    
    private void SaveAppendedObjects()
    {
      foreach (StoredObject so in _finalizationQueue)
      {
        CommitObject(so);
      }
      _finalizationQueue.Clear();
    }
    
    private void SaveInnerObjects(SaveBehavior saveBehavior)
    {
      BLToolkit.Reflection.TypeAccessor accessor = BLToolkit.Reflection.TypeAccessor.GetAccessor(_owner.GetType().BaseType);
      foreach (var kv in _owner.ComplexProperties)
      {
        if (kv.Value.SaveBehavior == saveBehavior)
        {
          var so = (StoredObject)(accessor[kv.Key].PropertyDescriptor.GetValue(_owner));
          CommitObject(so);
        }
      }
    }

    private void SaveChildLists()
    {
      BLToolkit.Reflection.TypeAccessor accessor = BLToolkit.Reflection.TypeAccessor.GetAccessor(_owner.GetType().BaseType);
      foreach (var kv in _owner.ListProperties)
      {
        var list = (IStoredInnerList)(accessor[kv.Key].PropertyDescriptor.GetValue(_owner));
        // Only children with NeedSave set are committed.
        var childObjects = from lo in list.Cast<StoredObject>()
                         where lo.NeedSave
                         select lo;
        // ToArray fixes the set of children before any commit runs, so changes made by the commits
        // do not alter which children are visited.
        foreach (var so in childObjects.ToArray())
        {
          CommitObject(so);
        }
      }
    }

    /// <summary>
    /// Null and read-only objects are skipped. Others commit through their own controller, whose
    /// DbManager resolves through their root.
    /// </summary>
    private void CommitObject(StoredObject so)
    {
      if (so != null && !so.ReadOnly)
      {
        so.SessionController.PerformCommit();
      }
    }
    
    /// <summary>
    /// A no-op for nested objects. At root level, the connection is disposed and cleared after
    /// commit or rollback, so a later BeginEdit opens a new one.
    /// </summary>
    internal void EndTransaction(bool commit)
    {
      if (RootObject != null) return;
      if (commit)
      {
        DbManager.CommitTransaction();
      }
      else
      {
        DbManager.RollbackTransaction();
      }
      DbManager.Dispose();
      DbManager = null;
    }
    
    private void SessionRootChanging(object sender, Session.RootChangingEventArgs rcea)
    {
      if (_owner.IsInEditing) _owner.CancelEdit();
    }
  }
}
