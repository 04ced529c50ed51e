/*
 * Radio button drawn entirely in code from bitmap resources, plus a small Win32 helper that feeds
 * keystrokes to a control's window. Each paint renders a fresh off-screen image and copies the
 * clipped part onto the screen: a glyph with text for Normal appearance, or a skinned push button
 * for Button appearance. Key, mouse and hover events only update two flags and invalidate;
 * painting reads those flags together with Checked, Enabled and ReadOnly to pick an image. On a
 * RadioPanel, the button binds its Checked state to the panel's Value, so a group of buttons with
 * different MappingValue numbers acts as one integer selector.
 */
using System;
using Bramelor.Properties;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Bramelor.UI
{
	/// <summary>
	/// Thin wrappers over user32 calls; the Control overloads simulate typing by sending three
	/// messages in a fixed order to the control's window.
	/// </summary>
	static class WindowsService 
	{
		[DllImport("user32.dll",CharSet=CharSet.Auto)]
		public static extern int SendMessage(IntPtr hwnd,
			int wMsg,
			IntPtr wParam,
			IntPtr lParam);

		[DllImport("user32.dll", SetLastError = true)]
		public static extern bool BringWindowToTop(IntPtr hWnd);

		[DllImport("user32.dll", SetLastError = true)]
		public static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint lpdwProcessId);
	
		/// <summary>
		/// Reading Handle creates the window if it does not exist yet. All three messages carry the
		/// character code as wParam and a zero lParam; SendMessage returns only after the window
		/// procedure has handled each one, so they arrive in order.
		/// </summary>
		public static void SendMessage(Control control, char charCode)
		{
			IntPtr hwnd = control.Handle;
			IntPtr wparam = new IntPtr((int)charCode);

			SendMessage(hwnd, 0x0100, wparam, IntPtr.Zero);
			SendMessage(hwnd, 0x0102, wparam, IntPtr.Zero);
			SendMessage(hwnd, 0x0101, wparam, IntPtr.Zero);
		}
		/// <summary>
		/// Same sequence as the char overload, but wParam carries the Keys value cast to int,
		/// including any modifier bits it holds.
		/// </summary>
		public static void SendMessage(Control control, Keys keyData)
		{
			IntPtr hwnd = control.Handle;
			IntPtr wparam = new IntPtr((int)keyData);

			SendMessage(hwnd, 0x0100, wparam, IntPtr.Zero);
			SendMessage(hwnd, 0x0102, wparam, IntPtr.Zero);
			SendMessage(hwnd, 0x0101, wparam, IntPtr.Zero);
		}
	}
	public class CRadioButton :RadioButton
	{
		/// <summary>
		/// UserPaint and AllPaintingInWmPaint hand all drawing to OnPaint; UserMouse lets the
		/// control process mouse input itself, and StandardClick keeps Click raised on clicks.
		/// </summary>
		public CRadioButton()
		{
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.UserMouse, true);
			SetStyle(ControlStyles.StandardClick, true);
			// -1 means no mapping; it is also the value the binding writes back for an unchecked
			// button.
			MappingValue = -1;
			Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			ForeColor = Color.FromArgb(70, 70, 70);
		}

		/// <summary>
		/// Integer this button stands for within a RadioPanel: the button shows as checked when the
		/// panel's Value equals it.
		/// </summary>
		private int mappingValue;

		[DefaultValue(-1)]
		public int MappingValue
		{
			get { return mappingValue; }
			set { mappingValue = value; }
		}

		private bool _readOnly = false;

		[DefaultValue(false)]
		public bool ReadOnly
		{
			get { return _readOnly; }
			// Read-only turns the base AutoCheck off, so clicks no longer toggle Checked; painting
			// also drops the hover and pressed looks.
			set
			{
				_readOnly = value;
				base.AutoCheck = !value;
			}
		}


		/// <summary>
		/// Shadows the base property: it always reports the inverse of ReadOnly and ignores
		/// assignments, so AutoCheck cannot be set apart from ReadOnly.
		/// </summary>
		[ReadOnly(true)]
		new public bool AutoCheck 
		{ 
			get
			{
				return !_readOnly;
			}
			set
			{
			}
		}
		private Image imageDisable;

		[DefaultValue(null)]
		public Image ImageDisable
		{
			get { return imageDisable; }
			set { imageDisable = value; }
		}

		/// <summary>
		/// _binding links Checked to a parent RadioPanel's Value and is null otherwise.
		/// _keySpaceDown is set while space or a mouse button is held and selects the pressed
		/// images. _inRect remembers whether the last mouse move was inside the inner surface, so
		/// moves repaint only when the pointer crosses its edge.
		/// </summary>
		private Binding _binding = null;
		private bool _keySpaceDown = false;
		private bool _inRect = false;
		/// <summary>
		/// The binding is set up once a handle exists, and again on every handle re-creation.
		/// </summary>
		protected override void OnHandleCreated(System.EventArgs e)
		{
			base.OnHandleCreated(e);
			Initialize();
		}
		/// <summary>
		/// Does nothing unless the direct parent is a RadioPanel.
		/// </summary>
		private void Initialize()
		{
			if (Parent is RadioPanel)
			{
				RadioPanel panel = Parent as RadioPanel;
				_binding = new Binding("Checked",panel,"Value");
				// Format maps the panel's Value to Checked: with MappingValue 2, a Value of 2
				// gives true and 3 gives false. A non-int value passes through unchanged.
				_binding.Format += (sender,convertEventArgs) =>
					{
						if (convertEventArgs.Value is int)
						{
							convertEventArgs.Value = (int)convertEventArgs.Value == MappingValue;
						}
					};
				// Parse sends MappingValue back when the button is checked and -1 otherwise.
				_binding.Parse += (sender, convertEventArgs) =>
					{
						convertEventArgs.Value = Checked ? MappingValue : -1;
					};
				// Drops an existing binding of Checked to the same panel's Value, such as one
				// added in the designer or the one this method added before a handle re-creation,
				// so only one remains. The break leaves the loop right after Remove, so the
				// changed collection is not enumerated further.
				foreach (Binding binding in DataBindings)
				{
					if (binding.DataSource == panel
						&& 
						binding.PropertyName == "Checked"
						&& binding.BindingMemberInfo.BindingMember == "Value")
					{
						DataBindings.Remove(binding);
						break;
					}
				}
				DataBindings.Add(_binding);
			}
		}
		protected override void OnCheckedChanged(System.EventArgs e)
		{
			base.OnCheckedChanged(e);
			// Only a button that becomes checked writes to the panel. If the newly unchecked
			// sibling also wrote, its Parse result of -1 could replace the value just stored.
			if (Checked && _binding != null)
				_binding.WriteValue();
		}
		/// <summary>
		/// Fills the clip rectangle with the background, then copies the same rectangle from a
		/// freshly rendered full-size image, which is disposed right after.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			using (SolidBrush brush = new SolidBrush(BackColor))
			{
				e.Graphics.FillRectangle(brush, e.ClipRectangle);
			}
			using (Image bitmap = GetPaintImage())
			{
				e.Graphics.DrawImage(bitmap, e.ClipRectangle, e.ClipRectangle, GraphicsUnit.Pixel);
			}
		}

		/// <summary>
		/// Left empty so the base does not paint the background a second time; OnPaint fills it.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}

		/// <summary>
		/// Space marks the button as pressed for painting; the base still handles the key itself.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Space)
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
			// Repaints only when the pointer enters or leaves the inner surface, not on every
			// move.
			if (_inRect != GetInnerSurfaceRect().Contains(e.Location))
			{
				_inRect = !_inRect;
				Invalidate();
			}
			base.OnMouseMove(e);
		}
		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Any mouse button counts as pressed, reusing the space-key flag.
			_keySpaceDown = true;
			Invalidate();
			base.OnMouseDown(e);
		}
		protected override void OnMouseUp(MouseEventArgs e)
		{
			_keySpaceDown = false;
			Invalidate();
			base.OnMouseUp(e);
		}

		/// <summary>
		/// Normal appearance uses the client area less one pixel on the right and bottom. Button
		/// appearance insets by 3 on each side plus one more pixel, so a 100x30 button gives (3, 3,
		/// 93, 23).
		/// </summary>
		private Rectangle GetInnerSurfaceRect()
		{
			if (Appearance == Appearance.Normal)
				return new Rectangle(ClientRectangle.X, ClientRectangle.Y, ClientRectangle.Width - 1, ClientRectangle.Height - 1);
			else
				return new Rectangle(3, 3, Width - 7, Height - 7);
		}

		/// <summary>
		/// Returns the top-left corner for the 16x16 image. For Normal appearance the 17-pixel
		/// glyph column is skipped first. ImageBeforeText narrows the area to a 19-pixel column on
		/// the left, and TextBeforeImage to a 19-pixel column flush with the right edge; other
		/// relations use the whole area. Example: Normal, rect (0, 0, 99, 29), ImageBeforeText,
		/// MiddleLeft: the shift gives X 17 and width 19, so the point is (19, 29/2 - 8 + 1 = 7).
		/// </summary>
		private Point GetImagePointFromRect(Rectangle rect)
		{
			Point pt;
			if (Appearance == Appearance.Normal)
			{
				rect.X += 17;
				rect.Width -= 17;

				pt = Point.Empty;
				switch (TextImageRelation)
				{
					case TextImageRelation.ImageAboveText:
						break;
					case TextImageRelation.TextAboveImage:
						break;
					case TextImageRelation.ImageBeforeText:
						rect.Width = 19;
						break;
					case TextImageRelation.TextBeforeImage:
						// Right is read before Location moves, and with width 19 the new column
						// ends exactly where the old area did.
						rect.Location = new Point(rect.Right - 1 - 18, rect.Top);
						rect.Width = 19;
						break;
					case TextImageRelation.Overlay:
						break;
				}
				switch (ImageAlign)
				{
					case ContentAlignment.TopLeft:
					case ContentAlignment.MiddleLeft:
					case ContentAlignment.BottomLeft:
						pt.X = rect.Left + 2;
						break;

					case ContentAlignment.TopCenter:
					case ContentAlignment.MiddleCenter:
					case ContentAlignment.BottomCenter:
						// Centers a 16-pixel image: half the width minus half the image, plus one
						// pixel.
						pt.X = rect.Left + rect.Width / 2 - 8 + 1;
						break;

					case ContentAlignment.TopRight:
					case ContentAlignment.MiddleRight:
					case ContentAlignment.BottomRight:
						pt.X = rect.Right - 2 - 16 + 1;
						break;
				}
				switch (ImageAlign)
				{
					case ContentAlignment.TopLeft:
					case ContentAlignment.TopCenter:
					case ContentAlignment.TopRight:
						pt.Y = rect.Top + 2;
						break;

					case ContentAlignment.MiddleLeft:
					case ContentAlignment.MiddleCenter:
					case ContentAlignment.MiddleRight:
						pt.Y = rect.Top + rect.Height / 2 - 8 + 1;
						break;

					case ContentAlignment.BottomLeft:
					case ContentAlignment.BottomCenter:
					case ContentAlignment.BottomRight:
						pt.Y = rect.Bottom - 2 - 16 + 1;
						break;
				}
			}
			else
			{
				// Button appearance has no glyph column, so rect is used as given.
				pt = Point.Empty;
				switch (TextImageRelation)
				{
					case TextImageRelation.ImageAboveText:
						break;
					case TextImageRelation.TextAboveImage:
						break;
					case TextImageRelation.ImageBeforeText:
						rect.Width = 19;
						break;
					case TextImageRelation.TextBeforeImage:
						rect.Location = new Point(rect.Right - 1 - 18, rect.Top);
						rect.Width = 19;
						break;
					case TextImageRelation.Overlay:
						break;
				}
				switch (ImageAlign)
				{
					case ContentAlignment.TopLeft:
					case ContentAlignment.MiddleLeft:
					case ContentAlignment.BottomLeft:
						pt.X = rect.Left + 2;
						break;

					case ContentAlignment.TopCenter:
					case ContentAlignment.MiddleCenter:
					case ContentAlignment.BottomCenter:
						pt.X = rect.Left + rect.Width / 2 - 8 + 1;
						break;

					case ContentAlignment.TopRight:
					case ContentAlignment.MiddleRight:
					case ContentAlignment.BottomRight:
						pt.X = rect.Right - 2 - 16 + 1;
						break;
				}
				switch (ImageAlign)
				{
					case ContentAlignment.TopLeft:
					case ContentAlignment.TopCenter:
					case ContentAlignment.TopRight:
						pt.Y = rect.Top + 2;
						break;

					case ContentAlignment.MiddleLeft:
					case ContentAlignment.MiddleCenter:
					case ContentAlignment.MiddleRight:
						pt.Y = rect.Top + rect.Height / 2 - 8 + 1;
						break;

					case ContentAlignment.BottomLeft:
					case ContentAlignment.BottomCenter:
					case ContentAlignment.BottomRight:
						pt.Y = rect.Bottom - 2 - 16 + 1;
						break;
				}
			}
			return pt;
		}
		/// <summary>
		/// Area for the text: the same 17-pixel glyph skip for Normal appearance, then 20 pixels
		/// removed on the image's side when an image is set and placed before or after the text.
		/// The stacked and Overlay relations leave the text area whole. Example: Normal, rect width
		/// 99, ImageBeforeText with an image: X becomes 37 and width 62.
		/// </summary>
		private Rectangle GetTextRect(Rectangle rect)
		{
			Rectangle rt;
			if (Appearance == Appearance.Normal)
			{
				rect.X += 17;
				rect.Width -= 17;
				rt = rect;
				switch (TextImageRelation)
				{
					case TextImageRelation.ImageAboveText:
						break;
					case TextImageRelation.TextAboveImage:
						break;
					case TextImageRelation.ImageBeforeText:
						if (Image == null)
							break;
						rt.X += 20;
						rt.Width -= 20;
						break;
					case TextImageRelation.TextBeforeImage:
						if (Image == null)
							break;
						rt.Width -= 20; 
						break;
					case TextImageRelation.Overlay:
						break;
				}
				return rt;
			}
			else
			{
				rt = rect;
				switch (TextImageRelation)
				{
					case TextImageRelation.ImageAboveText:
						break;
					case TextImageRelation.TextAboveImage:
						break;
					case TextImageRelation.ImageBeforeText:
						if (Image == null)
							break;
						rt.X += 20;
						rt.Width -= 20;
						break;
					case TextImageRelation.TextBeforeImage:
						if (Image == null)
							break;
						rt.Width -= 20; 
						break;
					case TextImageRelation.Overlay:
						break;
				}
				return rt;
			}
		}
		/// <summary>
		/// Renders the whole control into a new image that the caller must dispose. Normal
		/// appearance draws onto a blank bitmap; Button appearance draws onto the resized skin
		/// image itself. Any other Appearance value throws NotSupportedException.
		/// </summary>
		private Image GetPaintImage()
		{
			if (Appearance == Appearance.Normal)
			{
				Image bitmap = new Bitmap(Width, Height);
				using (Graphics g = Graphics.FromImage(bitmap))
				{
					Rectangle innerSurface = GetInnerSurfaceRect();
					// Hover comes from the live cursor position rather than _inRect, so the image
					// is right even before any mouse move has arrived.
					Point cursorPointInBmp = PointToClient(Control.MousePosition);
					bool isMouseOver = innerSurface.Contains(cursorPointInBmp);

					using (var brush = new SolidBrush(Parent.BackColor))
						g.FillRectangle(brush, innerSurface);

					Image midImage;
					// Disabled wins over everything else; when enabled, ReadOnly suppresses both
					// the hover and the pressed looks.
					if (Enabled)
					{
						if (isMouseOver && !ReadOnly)
						{
							if (_keySpaceDown)
							{
								midImage = Resources.RadioBtn_pushedhovered;
							}
							else
							{
								midImage = Resources.RadioBtn_hovered;
							}
						}
						else
						{
							if (_keySpaceDown && !ReadOnly)
							{
								midImage = Resources.RadioBtn_pushed;
							}
							else
							{
								midImage = Resources.RadioBtn_idle;
							}
						}
					}
					else
					{
						midImage = Resources.RadioBtn_disable;
					}
					// Centers the 17-pixel glyph vertically: an inner height of 29 gives 14 - 8 =
					// 6.
					int midHeight = innerSurface.Height / 2 - 8;
					// The resource image and its resized result are both disposed after drawing;
					// the check mark below uses the same vertical offset.
					using (midImage)
					using (Image frame = midImage.Resize(new Size(17, 17), 8, 8, 8, 8))
						g.DrawImage(frame, new Point(innerSurface.X + 1, innerSurface.Y + midHeight));
					if (Checked)
					{
						if (Enabled)
						{
							if (ReadOnly)
								using (Image check = Resources.RadioBtn_readonly)
									g.DrawImage(check, 1, midHeight);
							else
								using (Image check = Resources.RadioBtn_check)
									g.DrawImage(check, 1, midHeight);
						}
						else
							using (Image check = Resources.RadioBtn_check_disable)
								g.DrawImage(check, 1, midHeight);
					}

					using (StringFormat stringFormat = new StringFormat())
					{
						stringFormat.AlignFrom(this);
						// LineLimit shows only whole lines, and EllipsisCharacter trims
						// overflowing text with an ellipsis.
						stringFormat.FormatFlags = StringFormatFlags.LineLimit;
						stringFormat.Trimming = StringTrimming.EllipsisCharacter;

						if (Image != null)
						{
							Point p = GetImagePointFromRect(innerSurface);
							if (Enabled)
								g.DrawImage(Image, p.X, p.Y, 16, 16);
							else
							{
								// When disabled, ImageDisable is preferred; otherwise Image is
								// greyed out against the parent's background color.
								if (ImageDisable != null)
									g.DrawImage(ImageDisable, p.X, p.Y, 16, 16);
								else
									ControlPaint.DrawImageDisabled(g, Image, p.X, p.Y, Parent.BackColor);
							}
						}
						// Disabled text is drawn in light grey regardless of ForeColor.
						using (SolidBrush brush = new SolidBrush((Enabled == true) ? ForeColor : Color.FromArgb(200, 200, 200)))
						{
							Rectangle textRect = GetTextRect(innerSurface);
							g.DrawString(Text, Font, brush, textRect, stringFormat);
						}
					}
					if (Focused && ShowFocusCues)
					{
						ControlPaint.DrawFocusRectangle(g, new Rectangle(innerSurface.Left, innerSurface.Top, innerSurface.Width, innerSurface.Height));
					}
				}
				return bitmap;
			}
			else if (Appearance == Appearance.Button)
			{
				Rectangle irect = GetInnerSurfaceRect();
				Point cursorPointInBmp = PointToClient(Control.MousePosition);
				bool isMouseOver = irect.Contains(cursorPointInBmp);
				Image btn;
				if (Enabled)
				{
					if (isMouseOver && !ReadOnly)
					{
						// A checked button looks pushed. Hovering switches to the hovered variant,
						// or to the pushed-hovered one while the button is pressed or checked.
						if (_keySpaceDown || Checked)
						{
							using (Image source = Resources.BtnPushedHovered)
								btn = source.Resize(Size, 8, 8, 8, 8);
						}
						else
						{
							using (Image source = Resources.BtnHovered)
								btn = source.Resize(Size, 8, 8, 8, 8);
						}
					}
					else
					{
						if (Checked)
						{
							using (Image source = Resources.BtnPushed)
								btn = source.Resize(Size, 8, 8, 8, 8);
						}
						else
						{
							using (Image source = Resources.BtnIdle)
								btn = source.Resize(Size, 8, 8, 8, 8);
						}
					}
				}
				else
				{
					using (Image source = Resources.BtnDisable)
						btn = source.Resize(Size, 8, 8, 8, 8);
				}

				using (Graphics g = Graphics.FromImage(btn))
				{
					if (Image != null)
					{
						Point p = GetImagePointFromRect(irect);
						if (Enabled)
							g.DrawImage(Image, p.X, p.Y, 16, 16);
						else
						{
							if (ImageDisable != null)
								g.DrawImage(ImageDisable, p.X, p.Y, 16, 16);
							else
								ControlPaint.DrawImageDisabled(g, Image, p.X, p.Y, Parent.BackColor);
						}
					}
					using (SolidBrush brush = new SolidBrush((Enabled == true) ? ForeColor : Color.FromArgb(200, 200, 200)))
					{
						using (StringFormat stringFormat = new StringFormat())
						{
							stringFormat.AlignFrom(this);
							stringFormat.FormatFlags = StringFormatFlags.LineLimit;
							stringFormat.Trimming = StringTrimming.EllipsisCharacter;
							Rectangle textRect = GetTextRect(irect);
							g.DrawString(Text, Font, brush, textRect, stringFormat);
						}
					}
					if (Focused && ShowFocusCues)
					{
						// The focus rectangle sits one pixel inside the inner surface.
						ControlPaint.DrawFocusRectangle(g, new Rectangle(irect.Left + 1, irect.Top + 1, irect.Width - 1, irect.Height - 1));
					}
				}
				return btn;
			}
			else
				throw new System.NotSupportedException();
		}
	}
}
