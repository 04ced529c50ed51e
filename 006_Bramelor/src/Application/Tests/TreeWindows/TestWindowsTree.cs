namespace Bramelor.Application.Tests.TreeWindows
{
    /// <summary>
    /// Tests > Tree Windows: Control1 with Control2 under it and Control3 under Control2. Control2
    /// and Control3 take ThSleep milliseconds to initialize, between their messages.
    /// </summary>
    public class TestWindowsTree : ApplicationWindowsTree
    {
        public TestWindowsTree()
        {
            ThSleep = 2000;
            this.RootWindow = new ApplicationWindowInfrastructure<TestControl>(this);
            this.RootWindow.Name = "Control1";

            ApplicationWindowInfrastructure<ApplicationWindow2> window2 = new ApplicationWindowInfrastructure<ApplicationWindow2>(this);
            window2.Name = "Control2";
            this.RootWindow.Childs.Add(window2);

            ApplicationWindowInfrastructure<ApplicationWindow3> window3 = new ApplicationWindowInfrastructure<ApplicationWindow3>(this);
            window3.Name = "Control3";
            window2.Childs.Add(window3);
        }

        public int ThSleep { get; set; }
    }
}
