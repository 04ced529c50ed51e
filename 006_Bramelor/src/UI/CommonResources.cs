/*
 * Re-exposes four grid add and delete bitmaps, in normal and disabled forms, by reading them
 * straight from the project resources on each access.
 */
using System.Drawing;
using Bramelor.Properties;

namespace Bramelor.UI
{
	public static class CommonResources
	{
		public static Bitmap GridAdd { get { return Resources.GridAdd; } }
		public static Bitmap GridAddDisable { get { return Resources.GridAddDisable; } }
		public static Bitmap GridDelete { get { return Resources.GridDelete; } }
		public static Bitmap GridDeleteDisable { get { return Resources.GridDeleteDisable; } }
	}
}
