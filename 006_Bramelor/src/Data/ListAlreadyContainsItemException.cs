using System.Collections;

namespace Bramelor.Data
{
    /// <summary>
    /// A stored list was given a second object with the key of one it holds.
    /// </summary>
    public class ListAlreadyContainsItemException : BrameLorException
    {
        public ListAlreadyContainsItemException(StoredObject obj, IList list)
            : base(string.Format("The list already contains {0} with this key.", obj.GetType().BaseType.Name))
        {
        }
    }
}
