namespace Bramelor.Data
{
    /// <summary>
    /// A stored object type's [VersionField] is missing, repeated or not comparable.
    /// </summary>
    public class VersionFieldException : BrameLorException
    {
        public VersionFieldException(string typeName, string message)
            : base(string.Format("{0}: {1}", typeName, message))
        {
        }
    }
}
