namespace Bramelor.Data
{
    /// <summary>
    /// A name or type that has no mapping for the current data provider.
    /// </summary>
    public class TypeMapException : BrameLorException
    {
        public TypeMapException(string message) : base(message)
        {
        }
    }
}
