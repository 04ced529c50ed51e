/*
 * Component that switches a form to borderless full screen on its current monitor and back again.
 * Setting TargetForm or TargetControl builds a fresh inner helper around TargetControl when it is
 * set, or TargetForm otherwise. Maximaize and Restore delegate to that helper, so a target must be
 * set before they or IsFullScreenMode are used. The helper stores the form's border style,
 * location, size and maximized state on entry and puts them back on exit. A designer assigns the
 * design surface's root form as TargetForm when the component is created or loaded.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing;
using Bramelor;
using Bramelor.UI;

namespace Bramelor.UI
{
	[Designer(typeof(FullScreenControlManagerDesigner))]
	public class FullScreenControlManager : Component
	{
		class FullScreenControl
		{
			private readonly Control _mainControl;
			public FullScreenControl(Control mainControl)
			{
				_mainControl = mainControl;
			}
			private bool _isFullScreenMode = false;
			public bool IsFullScreenMode { get { return _isFullScreenMode; } }
			private FormBorderStyle? _storedFormBorderStyle = null;
			private Point? _storedFormLocation = null;
			private Size? _storedFormSize = null;
			private bool _isMaximized = false;
			/// <summary>
			/// Works only when the wrapped control is itself a form; any other control throws
			/// NotImplementedException.
			/// </summary>
			public void Maximaize()
			{
				Form form = _mainControl.FindForm();
				if (object.ReferenceEquals(_mainControl, form))
				{
					_storedFormBorderStyle = form.FormBorderStyle;
					form.FormBorderStyle = FormBorderStyle.None;
					// A maximized form leaves that state first so the new Location and Size take
					// effect; the flag brings maximizing back on Restore.
					if (form.WindowState == FormWindowState.Maximized)
					{
						_isMaximized = true;
						form.WindowState = FormWindowState.Normal;
					}
					else
						_isMaximized = false;
					_storedFormLocation = form.Location;
					_storedFormSize = form.Size;
					// Uses the monitor containing the form's top-left corner, and the form covers
					// that monitor's full bounds, taskbar area included.
					Screen screen = Screen.FromPoint(form.DesktopLocation);
					form.Location = screen.Bounds.Location;
					form.Size = new Size(screen.Bounds.Width, screen.Bounds.Height);
					_isFullScreenMode = true;
				}
				else
					throw new NotImplementedException();
			}
			/// <summary>
			/// Needs a prior Maximaize, because the stored values are read with Value, which throws
			/// InvalidOperationException while they are still null. Location, size and border are
			/// restored first, and maximizing is reapplied last.
			/// </summary>
			public void Restore()
			{
				Form form = _mainControl.FindForm();
				if (object.ReferenceEquals(_mainControl, form))
				{
					form.Location = _storedFormLocation.Value;
					form.Size = _storedFormSize.Value;
					form.FormBorderStyle = _storedFormBorderStyle.Value;
					if (_isMaximized)
					{
						form.WindowState = FormWindowState.Maximized;
					}
					_isFullScreenMode = false;
				}
				else
					throw new NotImplementedException();
			}
		}
		private FullScreenControl fullScreenControl;
		private Form targetForm;
		[Browsable(false)]
		public Form TargetForm
		{
			get { return targetForm; }
			set
			{
				targetForm = value;
				HookTargetControl();
			}
		}
		/// <summary>
		/// Each call replaces the helper, so changing a target discards any stored full-screen
		/// state.
		/// </summary>
		private void HookTargetControl()
		{
			fullScreenControl = new FullScreenControl(targetControl ?? targetForm);
		}
		private Control targetControl;
		[Browsable(false)]
		[DefaultValue(null)]
		[Description("Control on non mdichild form, docking to form")]
		public Control TargetControl 
		{ 
			get { return targetControl; }
			set
			{
				targetControl = value;
				HookTargetControl();
			}
		}
		[Browsable(false)]
		public bool IsFullScreenMode
		{
			get
			{
				return fullScreenControl.IsFullScreenMode;
			}
		}
		public void Maximaize()
		{
			fullScreenControl.Maximaize();
		}
		public void Restore()
		{
			fullScreenControl.Restore();
		}
	}
	class FullScreenControlManagerDesigner : ComponentDesigner
	{
		public FullScreenControlManager Manager
		{
			get
			{
				return Component as FullScreenControlManager;
			}
		}

		IDesignerHost DesignerHost
		{
			get { return GetService(typeof(IDesignerHost)) as IDesignerHost; }
		}

		/// <summary>
		/// Existing and newly added components alike get the design surface's root form as their
		/// target; nothing happens when the root is not a Form.
		/// </summary>
		public override void InitializeExistingComponent(System.Collections.IDictionary defaultValues)
		{
			base.InitializeExistingComponent(defaultValues);
			SetHostControl();
		}

		public override void InitializeNewComponent(System.Collections.IDictionary defaultValues)
		{
			base.InitializeNewComponent(defaultValues);
			SetHostControl();
		}

		private void SetHostControl()
		{
			IDesignerHost host = DesignerHost;
			if (host != null)
			{
				Form form = host.RootComponent as Form;
				if (form != null)
				{
					Manager.TargetForm = form;
				}
			}
		}
	}
}
