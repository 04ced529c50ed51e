namespace Bramelor.Data
{
    /// <summary>
    /// An object in the transaction of one root was given another root without leaving the first.
    /// </summary>
    public class TransactionParentIsMutatingException : BrameLorException
    {
        public TransactionParentIsMutatingException(StoredObject oldParent, StoredObject newParent)
            : base(string.Format("The object is in the transaction of {0} and can not join that of {1}.", oldParent.GetType().BaseType.Name, newParent.GetType().BaseType.Name))
        {
        }
    }
}
