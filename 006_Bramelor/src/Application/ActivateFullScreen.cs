/*
 * Command that toggles the main window's full-screen mode and shows an icon matching the current
 * mode. Executing asks the main window to switch, then updates the caption from the new mode and
 * raises a change for InFullScreenMode. The Image getter slices the toolbar bitmap into a state
 * image list on first use and picks the icon by mode.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Bramelor.Properties;
using Bramelor.UI;

namespace Bramelor.Application
{
	public class ActivateFullScreen : ApplicationCommand<ITypedServiceProvider>
	{
		DrawStateImageList _imageListCustom;

		public ActivateFullScreen(ITypedServiceProvider receiver) :
			base(receiver)
		{
			Caption = "Goto full screen mode";
		}

		void Init()
		{
			var bp = Resources.maintoolbarIL;
			int l = Enum.GetValues(typeof(DrawState)).Cast<Int32>().Distinct().Count();
			// Each state's strip width is divided by how many height-wide images fit in it; e.g. a
			// 1600x16 bitmap with 4 states gives 400 / (400 / 16) = 16.
			int w = bp.Width / l / (bp.Width / l / bp.Height);
			_imageListCustom = new DrawStateImageList(bp, new Size(w, bp.Height));
		}

		protected override void  PerformExecute()
		{
			IFullScreenWindow fullScreenWindow = _receiver.GetService<IUIControl>().MainWindow as IFullScreenWindow;

			fullScreenWindow.OnFullScreenMode();
			Caption = fullScreenWindow.IsFullScreenMode ? "Return from full screen mode" : "Goto full screen mode";
			// Raised so bound UI rereads InFullScreenMode and, through it, the Image.
			OnPropertyChanged(new PropertyChangedEventArgs("InFullScreenMode"));
		}

		public bool InFullScreenMode { get { return (_receiver.GetService<IUIControl>().MainWindow as IFullScreenWindow).IsFullScreenMode; } }

		public override System.Drawing.Image Image
		{
			get
			{
				if (_receiver.GetService<IUIControl>() == null) return base.Image;
				if (_imageListCustom == null) Init();
				return _imageListCustom[InFullScreenMode ? 3 : 2, DrawState.Idle];
			}
			set
			{
				base.Image = value;
			}
		}
		
	}
}
