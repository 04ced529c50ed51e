namespace Bramelor.Application.Tests
{
    /// <summary>
    /// Tree rooted at "Page 1" with children 11 and 12, 111 under 11, 1111 under 111, 121 and 122
    /// under 12, and 1221 under 122. The run commands and the page links find pages by these names.
    /// </summary>
    public class Tool1NTree : ApplicationWindowsTree
    {
        public Tool1NTree()
        {
            this.RootWindow = new ApplicationWindowInfrastructure<ApplicationControlBaseForTool>(this);
            this.RootWindow.Name = "Page 1";
            this.RootWindow.Image = Bramelor.Properties.Resources.EditIdle;

            IApplicationWindowInfrastructure window11 = Add<ApplicationWindowTool11>(this.RootWindow, "Page 11");
            Add<ApplicationWindowTool1111>(Add<ApplicationWindowTool111>(window11, "Page 111"), "Page 1111");

            IApplicationWindowInfrastructure window12 = Add<ApplicationWindowTool12>(this.RootWindow, "Page 12");
            Add<ApplicationWindowTool121>(window12, "Page 121");
            Add<ApplicationWindowTool1221>(Add<ApplicationWindowTool122>(window12, "Page 122"), "Page 1221");
        }

        private IApplicationWindowInfrastructure Add<T>(IApplicationWindowInfrastructure parent, string name) where T : ApplicationWindow
        {
            ApplicationWindowInfrastructure<T> window = new ApplicationWindowInfrastructure<T>(this);
            window.Name = name;
            parent.Childs.Add(window);
            return window;
        }
    }
}
