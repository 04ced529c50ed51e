namespace Bramelor.Data
{
    /// <summary>
    /// The key of a stored object that has one already was changed.
    /// </summary>
    public class KeyFieldsMutatingExcption : BrameLorException
    {
        public KeyFieldsMutatingExcption(StoredObject obj)
            : base(string.Format("Key fields of {0} can not be changed.", obj.GetType().BaseType.Name))
        {
        }
    }
}
