namespace Bramelor.Application.Tests
{
    /// <summary>
    /// The page of the windows prototype ("Tool 1", "Tool 2"): a window of the tree, which each page
    /// fills with its own links, buttons and dialogs.
    /// </summary>
    public class ApplicationControlBaseForTool : ApplicationWindow
    {
    }
}
