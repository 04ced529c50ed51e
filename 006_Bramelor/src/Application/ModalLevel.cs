namespace Bramelor.Application
{
    /// <summary>
    /// Two modal scopes: the whole application or one tool.
    /// </summary>
    public enum ModalLevel
    {
        Application = 0,
        Tool = 1
    }
}
