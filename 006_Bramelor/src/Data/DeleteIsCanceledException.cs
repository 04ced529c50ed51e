namespace Bramelor.Data
{
    /// <summary>
    /// A BeforeDelete handler cancelled the deletion.
    /// </summary>
    public class DeleteIsCanceledException : BrameLorException
    {
        public DeleteIsCanceledException(StoredObject obj)
            : base(string.Format("Deleting of {0} is canceled.", obj.GetType().BaseType.Name))
        {
        }
    }
}
