using System;

namespace Bramelor.Data
{
    /// <summary>
    /// What is done about other users' changes when a stored object's edit begins and when it is
    /// saved. This one does nothing: the last save wins.
    /// </summary>
    public class TransparentLockingStrategy
    {
        public virtual void BeforeBeginEdit(StoredObject obj, ICRUDProvider provider)
        {
        }

        public virtual void BeforeEndEdit(StoredObject obj, ICRUDProvider provider)
        {
        }
    }

    /// <summary>
    /// Before a stored object is updated or deleted, its row is locked and the stored version is
    /// compared with the one the object was loaded with; another version means someone else saved
    /// it meanwhile, and the save is refused.
    /// </summary>
    public class OptimisticLockingStrategy : TransparentLockingStrategy
    {
        public override void BeforeEndEdit(StoredObject obj, ICRUDProvider provider)
        {
            // Null: a BeforeCRUDOperation handler cancelled the lock.
            IComparable storedVersion = provider.Lock(obj, null);
            if (storedVersion != null && storedVersion.CompareTo(obj.Version) != 0)
                throw new StoredObjectOperationException(obj, "The object has been changed by another user since it was loaded.");
        }
    }
}
