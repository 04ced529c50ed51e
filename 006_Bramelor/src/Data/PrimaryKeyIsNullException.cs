namespace Bramelor.Data
{
    /// <summary>
    /// A stored object's key was set to nothing but nulls.
    /// </summary>
    public class PrimaryKeyIsNullException : BrameLorException
    {
        public PrimaryKeyIsNullException(StoredObject obj)
            : base(string.Format("Primary key of {0} can not be null.", obj.GetType().BaseType.Name))
        {
        }
    }
}
