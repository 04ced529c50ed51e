/*
 * Two ComplexProperty subclasses differ in how a newly assigned inner object is mapped. The
 * referenced kind never saves and maps through MapAsReadonlyObject, while the child kind clears
 * the old object's root and gives the new object the owner's root, so nested children share one
 * top-level root.
 */
namespace Bramelor.Data
{
    using System.Reflection;

    internal class ReferencedObjectProperty : ComplexProperty
    {
        protected internal ReferencedObjectProperty(PropertyInfo property, PropertyInfo[] ownerProperties, StoredObject owner, PropertyInfo[] childProperties)
            : base(property, ownerProperties, owner, SaveBehavior.Never, childProperties) { }

        protected override StoredObject MapInnerObject(StoredObject newObject, StoredObject oldRefObject)
        {
            return MapAsReadonlyObject(newObject, oldRefObject);
        }
    }

    internal class ChildObjectProperty : ComplexProperty
    {
        protected internal ChildObjectProperty(PropertyInfo property, PropertyInfo[] ownerProperties, StoredObject owner, SaveBehavior saveBehavior, PropertyInfo[] childProperties)
            : base(property, ownerProperties, owner, saveBehavior, childProperties) { }

        protected override StoredObject MapInnerObject(StoredObject newChild, StoredObject oldChild)
        {
            // The old child is cleared before the new one is set, so a child reassigned to itself
            // still ends up with a root.
            if (!StoredObject.IsNullOrEmpty(oldChild))
                RemoveChildRootObject(oldChild);

            if (!StoredObject.IsNullOrEmpty(newChild))
                SetChildRootObject(newChild);

            return newChild;
        }

        private void SetChildRootObject(StoredObject child)
        {
            // An owner A under root R gives the child R, while a top-level A whose root is null
            // gives the child A.
            child.SessionController.RootObject = Owner.SessionController.RootObject ?? Owner;
        }

        private static void RemoveChildRootObject(StoredObject child)
        {
            child.SessionController.RootObject = null;
        }
    }
}
