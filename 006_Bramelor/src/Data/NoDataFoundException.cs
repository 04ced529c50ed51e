namespace Bramelor.Data
{
    /// <summary>
    /// The storage holds no object with the key asked for.
    /// </summary>
    public class NoDataFoundException : BrameLorException
    {
        public NoDataFoundException()
            : base("No data found.")
        {
        }
    }
}
