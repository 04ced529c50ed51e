namespace Bramelor.Data
{
    /// <summary>
    /// An operation on a stored object was refused; the message says why.
    /// </summary>
    public class StoredObjectOperationException : BrameLorException
    {
        public StoredObjectOperationException(StoredObject obj, string message)
            : base(string.Format("{0}: {1}", obj.GetType().BaseType.Name, message))
        {
        }
    }
}
