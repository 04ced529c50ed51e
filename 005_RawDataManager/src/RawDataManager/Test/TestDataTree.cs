/*
 * Tree whose constructor sets its root window to an ApplicationWindowInfrastructure over Loader,
 * passing this tree in.
 */
using Bramelor.Application;

namespace RawDataManager.Test
{
    public class TestDataTree : ApplicationWindowsTree
    {
        public TestDataTree()
        {
            RootWindow = new ApplicationWindowInfrastructure<Loader>(this);
        }
    }
}
