namespace Bramelor.Data
{
    /// <summary>
    /// Thrown when the storage is given a connection string it can't connect with.
    /// </summary>
    public class InvalidConnectionException : BrameLorException
    {
        public InvalidConnectionException(string connectionString)
            : base(string.Format("Invalid connection string '{0}'.", connectionString))
        {
        }
    }
}
