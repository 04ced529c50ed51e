/*
 * Navigation manager activation command: gives the task base the navigation manager tree type from
 * the tree windows tests namespace and its caption.
 */
using System.Windows.Forms;
using Bramelor.UI;

namespace Bramelor.Application
{
    public class ActivateNavigationManager : ActivateTaskBase
    {
        public ActivateNavigationManager(ITypedServiceProvider receiver) :
            base(receiver)
        {
            _treeType = typeof(Tests.TreeWindows.NavigationManagerTree);
            Caption = "Navigation Manager";
        }
    }
}
