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

		// .NET's host raises the item's Click when its control is clicked; Mono's does not, so
		// there the host hands the control's Click on itself (the window's Refresh and Go to
		// parent buttons are items handled through it).
		private static readonly bool HostForwardsClick = System.Type.GetType("Mono.Runtime") == null;

		protected override void OnSubscribeControlEvents(Control control)
		{
			base.OnSubscribeControlEvents(control);
			if (!HostForwardsClick)
				control.Click += ControlClick;
		}

		protected override void OnUnsubscribeControlEvents(Control control)
		{
			base.OnUnsubscribeControlEvents(control);
			if (!HostForwardsClick)
				control.Click -= ControlClick;
		}

		private void ControlClick(object sender, System.EventArgs e)
		{
			OnClick(e);
		}

		// .NET's host disposes its control with itself; Mono's only a control whose handle is
		// still created, so a tool bar's button kept its control, and what goes with the control
		// (the filter command's drop-down) was left to the finalizer thread at the process's end.
		protected override void Dispose(bool disposing)
		{
			TControl target = Target;
			base.Dispose(disposing);
			if (disposing && target != null && !target.IsDisposed)
				target.Dispose();
		}
	}
}
