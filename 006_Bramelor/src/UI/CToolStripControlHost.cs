using System.Drawing.Design;
using System.Windows.Forms;

namespace Bramelor.UI
{
	/// <summary>
	/// Hosts a TControl. The parameterless constructor creates one with new().
	/// </summary>
	public class CToolStripControlHost<TControl> : ToolStripControlHost
		where TControl : Control, new()
	{
		public CToolStripControlHost(TControl control)
			: base(control)
		{
		}
		public CToolStripControlHost()
			: base(new TControl())
		{
		}
		public TControl Target { get { return Control as TControl; } }
	}
}
