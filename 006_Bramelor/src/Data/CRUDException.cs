using System;

namespace Bramelor.Data
{
    /// <summary>
    /// A create, load, lock, insert, update or delete of a stored object failed; the cause is the
    /// inner exception. The object is null for a create.
    /// </summary>
    public class CRUDException : BrameLorException
    {
        public CRUDException(StoredObject obj, CRUDOperation operation, Exception innerException)
            : base(string.Format("{0} of {1} failed: {2}", operation, obj == null ? "an object" : obj.GetType().BaseType.Name, innerException.Message), innerException)
        {
        }
    }
}
