using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Bramelor.Properties;

namespace Bramelor.UI
{
	/// <summary>
	/// Owner-drawn button. ButtonStyle picks the frame and whether the button, or the arrow part
	/// at its right, opens PopupMenuStrip. With ImageCustomIndex 0 or more, Image is a strip of
	/// DrawState groups and the group at that index is drawn in the button's current state.
	/// </summary>
	public class CButton : Button
	{
		/// <summary>
		/// Width of the arrow part of the menu styles, at the right edge of the button.
		/// </summary>
		private const int ArrowWidth = 11;

		private ButtonStyle _buttonStyle = ButtonStyle.TextImage;
		private int _imageCustomIndex = -1;
		private bool _inRect = false;
		private bool _keySpaceDown = false;
		private bool _pressedOnArrow = false;
		private bool _currentlyAnimating = false;
		private Bitmap _loadIndicator = Resources.LoadIndicator;

		#region Constructor
		public CButton()
		{
			SetStyle(
				ControlStyles.UserPaint |
				ControlStyles.AllPaintingInWmPaint |
				ControlStyles.OptimizedDoubleBuffer,
			true);

			Font = new Font("Arial", 9, FontStyle.Regular, GraphicsUnit.Point, 204);
			ForeColor = Color.FromArgb(70, 70, 70);
		}
		#endregion Constructor

		#region Properties
		[DefaultValue(ButtonStyle.TextImage)]
		public ButtonStyle ButtonStyle
		{
			get { return _buttonStyle; }
			set
			{
				_buttonStyle = value;
				Invalidate();
			}
		}

		[DefaultValue(null)]
		public string BalloonText
		{
			get;
			set;
		}

		[DefaultValue(null)]
		public Image ImageDisable
		{
			get;
			set;
		}

		/// <summary>
		/// -1 draws Image as it is; 0 or more picks that group of the DrawState strip in Image.
		/// </summary>
		[DefaultValue(-1)]
		public int ImageCustomIndex
		{
			get { return _imageCustomIndex; }
			set
			{
				_imageCustomIndex = value;
				Invalidate();
			}
		}

		/// <summary>
		/// The menu the menu styles open below the button.
		/// </summary>
		[DefaultValue(null)]
		public ContextMenuStrip PopupMenuStrip
		{
			get;
			set;
		}

		/// <summary>
		/// Raised when the menu part is clicked, before PopupMenuStrip is shown.
		/// </summary>
		public event EventHandler MenuShowClick;

		/// <summary>
		/// Split and ToggleMenu open the menu from the arrow part only; Menu and DropPanel from the
		/// whole button.
		/// </summary>
		private bool HasArrow
		{
			get
			{
				return _buttonStyle == ButtonStyle.Split || _buttonStyle == ButtonStyle.ToggleMenu ||
					_buttonStyle == ButtonStyle.Menu || _buttonStyle == ButtonStyle.DropPanel;
			}
		}

		private bool WholeButtonIsMenu
		{
			get { return _buttonStyle == ButtonStyle.Menu || _buttonStyle == ButtonStyle.DropPanel; }
		}

		private Rectangle ArrowRectangle
		{
			get { return new Rectangle(Width - ArrowWidth - 2, 0, ArrowWidth, Height); }
		}
		#endregion Properties

		#region Load indicator
		/// <summary>
		/// Shows the animated load indicator in place of the image until StopLoadIndicator.
		/// </summary>
		public void StartLoadIndicator()
		{
			// The flag keeps the frame handler from being registered twice.
			if (!_currentlyAnimating)
			{
				ImageAnimator.Animate(_loadIndicator, new EventHandler(OnFrameChanged));
				_currentlyAnimating = true;
				Invalidate();
			}
		}

		public void StopLoadIndicator()
		{
			if (_currentlyAnimating)
			{
				ImageAnimator.StopAnimate(_loadIndicator, new EventHandler(OnFrameChanged));
				_currentlyAnimating = false;
				Invalidate();
			}
		}

		private void OnFrameChanged(object o, EventArgs e)
		{
			Invalidate();
		}
		#endregion Load indicator

		#region Paint
		private DrawState GetDrawState()
		{
			if (!Enabled)
				return DrawState.Disable;
			if (_keySpaceDown)
				return _inRect ? DrawState.HoveredPushed : DrawState.Pushed;
			return _inRect ? DrawState.Hovered : DrawState.Idle;
		}

		private Image GetFrameImage(DrawState state)
		{
			switch (state)
			{
				case DrawState.Disable: return Resources.BtnDisable;
				case DrawState.Hovered: return Resources.BtnHovered;
				case DrawState.Pushed: return Resources.BtnPushed;
				case DrawState.HoveredPushed: return Resources.BtnPushedHovered;
				default: return Resources.BtnIdle;
			}
		}

		private void DrawFrame(Graphics graph, DrawState state)
		{
			bool active = state != DrawState.Idle && state != DrawState.Disable;
			switch (_buttonStyle)
			{
				case ButtonStyle.None:
					break;
				case ButtonStyle.Flat:
					// Flat buttons show their frame only under the mouse or while pressed.
					if (active)
						using (Image source = GetFrameImage(state))
						using (Image frame = source.Resize(Size, 8, 8, 8, 8))
							graph.DrawImage(frame, Point.Empty);
					break;
				case ButtonStyle.StatusStrip:
					if (active)
						using (Image source = Resources.statusframe)
						using (Image frame = source.Resize(Size, 4, 4, 4, 4))
							graph.DrawImage(frame, Point.Empty);
					break;
				case ButtonStyle.Square:
					using (SolidBrush back = new SolidBrush(state == DrawState.Pushed || state == DrawState.HoveredPushed ?
						Color.FromArgb(225, 225, 225) : Color.FromArgb(245, 245, 245)))
						graph.FillRectangle(back, 0, 0, Width - 1, Height - 1);
					using (Pen border = new Pen(state == DrawState.Disable ? Color.FromArgb(200, 200, 200) :
						active ? Color.FromArgb(237, 149, 100) : Color.FromArgb(180, 180, 180)))
						graph.DrawRectangle(border, 0, 0, Width - 1, Height - 1);
					break;
				default:
					using (Image source = GetFrameImage(state))
					using (Image frame = source.Resize(Size, 8, 8, 8, 8))
						graph.DrawImage(frame, Point.Empty);
					break;
			}
		}

		/// <summary>
		/// The picture for the state: the load indicator while it runs, then ImageDisable for a
		/// disabled button, then the strip cell or the whole Image. The caller disposes strip cells.
		/// </summary>
		private Image GetStateImage(DrawState state, out bool cut, out bool greyed)
		{
			cut = false;
			greyed = false;
			if (_currentlyAnimating)
			{
				ImageAnimator.UpdateFrames(_loadIndicator);
				return _loadIndicator;
			}
			if (Image == null)
				return null;
			if (state == DrawState.Disable && ImageDisable != null)
				return ImageDisable;
			if (_imageCustomIndex >= 0)
			{
				// Cells are square, as high as the strip; a strip of 16-pixel cells holds 9 per group.
				cut = true;
				return new DrawStateImageList(Image, new Size(Image.Height, Image.Height))[_imageCustomIndex, state];
			}
			greyed = state == DrawState.Disable;
			return Image;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			using (Image image = GetPaintImage())
				e.Graphics.DrawImage(image, e.ClipRectangle, e.ClipRectangle, GraphicsUnit.Pixel);
		}

		/// <summary>
		/// Left empty: OnPaint covers every pixel from one bitmap, so painting a background first
		/// would only flicker.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
		}

		private Image GetPaintImage()
		{
			Bitmap des = new Bitmap(Math.Max(Width, 1), Math.Max(Height, 1));
			using (Graphics graph = Graphics.FromImage(des))
			{
				using (SolidBrush brush = new SolidBrush(Parent != null ? Parent.BackColor : BackColor))
					graph.FillRectangle(brush, ClientRectangle);

				DrawState state = GetDrawState();
				DrawFrame(graph, state);

				Rectangle content = new Rectangle(3, 3, Width - 6, Height - 6);
				if (HasArrow)
				{
					Rectangle arrow = ArrowRectangle;
					content.Width -= ArrowWidth;
					if (!WholeButtonIsMenu)
						using (Pen pen = new Pen(Color.FromArgb(200, 200, 200)))
							graph.DrawLine(pen, arrow.Left, 4, arrow.Left, Height - 5);
					Image arrowImage = state == DrawState.Hovered ? Resources.arrowHovered :
						state == DrawState.Pushed || state == DrawState.HoveredPushed ? Resources.arrowPushed : Resources.arrowIdle;
					Point arrowPoint = new Point(arrow.Left + (arrow.Width - arrowImage.Width) / 2 + 1, (Height - arrowImage.Height) / 2);
					if (Enabled)
						graph.DrawImage(arrowImage, arrowPoint);
					else
						ControlPaint.DrawImageDisabled(graph, arrowImage, arrowPoint.X, arrowPoint.Y, BackColor);
					arrowImage.Dispose();
				}

				Rectangle textRect = content;
				bool cut, greyed;
				Image image = GetStateImage(state, out cut, out greyed);
				if (image != null)
				{
					Rectangle imageRect = GetImageRectangle(content, image.Size);
					if (greyed)
						ControlPaint.DrawImageDisabled(graph, image, imageRect.X, imageRect.Y, BackColor);
					else
						graph.DrawImage(image, imageRect);
					if (cut)
						image.Dispose();
					textRect = GetTextRectangle(content, imageRect);
				}

				using (SolidBrush brush = new SolidBrush(Enabled ? ForeColor : Color.FromArgb(200, 200, 200)))
				using (StringFormat format = new StringFormat())
				{
					format.AlignFrom(this);
					format.FormatFlags = StringFormatFlags.LineLimit;
					format.Trimming = StringTrimming.EllipsisCharacter;
					graph.DrawString(Text, Font, brush, textRect, format);
				}

				if (Focused && ShowFocusCues)
					ControlPaint.DrawFocusRectangle(graph, new Rectangle(3, 3, Width - 6, Height - 6));
			}
			return des;
		}

		/// <summary>
		/// Without text the image is centred; otherwise TextImageRelation places it beside, above or
		/// below the text, and Overlay centres it under the text.
		/// </summary>
		private Rectangle GetImageRectangle(Rectangle content, Size size)
		{
			Point center = new Point(content.Left + (content.Width - size.Width) / 2, content.Top + (content.Height - size.Height) / 2);
			if (string.IsNullOrEmpty(Text))
				return new Rectangle(center, size);
			switch (TextImageRelation)
			{
				case TextImageRelation.ImageBeforeText:
					return new Rectangle(new Point(content.Left + 2, center.Y), size);
				case TextImageRelation.TextBeforeImage:
					return new Rectangle(new Point(content.Right - 2 - size.Width, center.Y), size);
				case TextImageRelation.ImageAboveText:
					return new Rectangle(new Point(center.X, content.Top + 1), size);
				case TextImageRelation.TextAboveImage:
					return new Rectangle(new Point(center.X, content.Bottom - 1 - size.Height), size);
				default:
					return new Rectangle(center, size);
			}
		}

		private Rectangle GetTextRectangle(Rectangle content, Rectangle image)
		{
			Rectangle text = content;
			switch (TextImageRelation)
			{
				case TextImageRelation.ImageBeforeText:
					text.X = image.Right + 4;
					text.Width = content.Right - text.X;
					break;
				case TextImageRelation.TextBeforeImage:
					text.Width = image.Left - 4 - content.Left;
					break;
				case TextImageRelation.ImageAboveText:
					text.Y = image.Bottom + 1;
					text.Height = content.Bottom - text.Y;
					break;
				case TextImageRelation.TextAboveImage:
					text.Height = image.Top - 1 - content.Top;
					break;
			}
			return text;
		}
		#endregion Paint

		#region Events
		/// <summary>
		/// A click on the menu part opens the menu instead of raising Click.
		/// </summary>
		protected override void OnClick(EventArgs e)
		{
			bool menu = WholeButtonIsMenu || _pressedOnArrow;
			_pressedOnArrow = false;
			if (menu)
			{
				if (MenuShowClick != null)
					MenuShowClick(this, EventArgs.Empty);
				if (PopupMenuStrip != null)
					PopupMenuStrip.Show(this, new Point(0, Height));
			}
			else
				base.OnClick(e);
		}

		protected override void OnMouseHover(EventArgs e)
		{
			base.OnMouseHover(e);
			if (!string.IsNullOrEmpty(BalloonText))
				this.ShowBalloon(string.Empty, BalloonText, ToolTipIcon.None, AnchorStyles.None, new Point(PointToClient(MousePosition).X, Bottom / 2));
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Space)
			{
				_keySpaceDown = true;
				Invalidate();
			}
			base.OnKeyDown(e);
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Space)
			{
				_keySpaceDown = false;
				Invalidate();
			}
			base.OnKeyUp(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			// Repaints only when the pointer crosses the button's edge, not on every move.
			if (_inRect != ClientRectangle.Contains(e.Location))
			{
				_inRect = !_inRect;
				Invalidate();
			}
			base.OnMouseMove(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			_inRect = false;
			Invalidate();
			base.OnMouseLeave(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			_keySpaceDown = true;
			_pressedOnArrow = HasArrow && ArrowRectangle.Contains(e.Location);
			Invalidate();
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			_keySpaceDown = false;
			Invalidate();
			base.OnMouseUp(e);
		}
		#endregion Events
	}
}
