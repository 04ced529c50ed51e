/*
 * Tree windows activation command: gives the task base the test windows tree type and its caption.
 */
namespace Bramelor.Application
{
    public class ActivateWindowsTree : ActivateTaskBase
    {
        public ActivateWindowsTree(ITypedServiceProvider receiver) :
            base(receiver)
        {
            _treeType = typeof(Tests.TreeWindows.TestWindowsTree);
            Caption = "Tree Windows";
        }
    }
}
