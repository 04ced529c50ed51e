/*
 * Builds a window tree whose root is a NavigationManagerWindow named "Navigation Manager", with
 * Editing set to false.
 */
namespace Bramelor.Application.Tests.TreeWindows
{
    public class NavigationManagerTree : ApplicationWindowsTree
    {
        public NavigationManagerTree()
        {
            this.RootWindow = new ApplicationWindowInfrastructure<NavigationManagerWindow>(this);
            this.RootWindow.Name = "Navigation Manager";
            this.RootWindow.Editing = false;
        }
    }
}
