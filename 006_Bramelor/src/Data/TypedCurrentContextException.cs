namespace Bramelor.Data
{
    /// <summary>
    /// The current context held for a type is of another type.
    /// </summary>
    public class TypedCurrentContextException : BrameLorException
    {
        public TypedCurrentContextException(string message)
            : base(message)
        {
        }
    }
}
