/*
 * Builds a window tree whose root window hosts an AccessControlWindow, named "Access control",
 * with the application icon as its image.
 */
using System.Windows.Forms;
using Bramelor.Application;

namespace Bramelor.Admin
{
	public class AccessControlTree : ApplicationWindowsTree
	{
		public AccessControlTree()
		{
            RootWindow = new ApplicationWindowInfrastructure<AccessControlWindow>(this);
            RootWindow.Name = "Access control";
            RootWindow.Image = Bramelor.Properties.Resources.Bramelor.ToBitmap();
		}
	}
}
