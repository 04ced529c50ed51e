/*
 * Draws a check box entirely by hand: each paint composes a fresh bitmap from resource images
 * picked by enabled, read-only, hover, pressed, error and check state, then copies the invalidated
 * region onto the screen. GetPaintImage does the composing and uses GetInnerSurfaceRect,
 * GetTextRect and GetImagePointFromRect for layout, which differ between the Normal and Button
 * appearances. Mouse, key and error handlers only update the shared fields (_keySpaceDown,
 * _inRect, _errorString) and call Invalidate, so a state change reaches the screen only through
 * the next OnPaint. An error set from outside is cleared as soon as the check state changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using Bramelor.Properties;
using System.ComponentModel;
using System.Linq;
using ImageList = System.Windows.Forms.ImageList;

namespace Bramelor.UI
{
	/// <summary>
	/// Implements ISetError so callers can mark the box invalid through SetErrorString; a non-empty
	/// string switches the resting frame to the error frame, underlines the text and turns the
	/// hover balloon into an error balloon, all only while the box is not read-only.
	/// </summary>
	public class CCheckBox : CheckBox, ISetError
	{
		/// <summary>
		/// Null or empty means no error; ErrorField tests exactly that.
		/// </summary>
		private string _errorString;
		#region Constructor
		public CCheckBox()
		{
			// UserPaint with AllPaintingInWmPaint sends all drawing through OnPaint, and
			// OnPaintBackground is emptied below, so the parent-colour fill in OnPaint is the only
			// erase step.
			SetStyle(
				ControlStyles.UserPaint |
				ControlStyles.AllPaintingInWmPaint |
				ControlStyles.UserMouse, 
			true);

			Font = new Font("Arial", 9, FontStyle.Regular, GraphicsUnit.Point, 204);
			ForeColor = Color.FromArgb(70, 70, 70);
		}
		#endregion Constructor

		#region Properties

		[DefaultValue(null)]
		public string BalloonText
		{
			get;
			set;
		}

		[DefaultValue(false)]
		public bool ReadOnly
		{
			get
			{
				return _readOnly;
			}
			set
			{
				_readOnly = value;
				base.AutoCheck = !value;
			}
		}
		/// <summary>
		/// Hides the base AutoCheck: reading returns the inverse of ReadOnly and writing is
		/// ignored, so ReadOnly is the only switch for it.
		/// </summary>
		[ReadOnly(true)]
		public new bool AutoCheck { get { return !_readOnly;} set { } }

		public bool EditingControl
		{
			get
			{
				return true;
			}
		}
		public bool ErrorField
		{
			get { return !string.IsNullOrEmpty(_errorString); }
		}
		/// <summary>
		/// Drawn instead of Image while disabled; when null, ControlPaint.DrawImageDisabled derives
		/// the disabled look from Image.
		/// </summary>
		[DefaultValue(null)]
		public Image ImageDisable
		{
			get;
			set;
		}
		#endregion Properties

		#region Methods
		/// <summary>
		/// Null or empty clears the error. Invalidate is needed because the error look is applied
		/// only while painting.
		/// </summary>
		public void SetErrorString(string errorString)
		{
			_errorString = errorString;
			Invalidate();
		}
		private bool _readOnly = false;

		#region GetInnerSurfaceRect
		/// <summary>
		/// Whether the pointer was last inside the inner surface, so OnMouseMove repaints only when
		/// the pointer crosses its edge rather than on every move.
		/// </summary>
		private bool _inRect = false;
		/// <summary>
		/// Normal appearance uses the client area less one pixel at the right and bottom; Button
		/// appearance insets 3 pixels at the top-left and 4 at the bottom-right, e.g. a 100x30
		/// button gives (3,3,93,23).
		/// </summary>
		private Rectangle GetInnerSurfaceRect()
		{
			if (Appearance == Appearance.Normal)
				return new Rectangle(
					 ClientRectangle.X,
					 ClientRectangle.Y,
					 ClientRectangle.Width - 1,
					 ClientRectangle.Height - 1);
			else
				return new Rectangle(3, 3, Width - 7, Height - 7);
		}
		#endregion GetInnerSurfaceRect
		#region GetPaintImage
		/// <summary>
		/// Set while Space or any mouse button is held; the painter treats it as the pressed state.
		/// </summary>
		private bool _keySpaceDown = false;
		/// <summary>
		/// Returns a new bitmap that the caller must dispose, as OnPaint does. Any Appearance other
		/// than Normal or Button throws NotSupportedException.
		/// </summary>
		private Image GetPaintImage()
		{
			if (Appearance == Appearance.Normal)
			{
				// Normal appearance draws into a blank control-sized bitmap; the Button branch
				// instead starts from the frame image stretched to the control.
				Image des = new Bitmap(Width, Height);
				using (Graphics graph = Graphics.FromImage(des))
				{
					Rectangle innerRect = GetInnerSurfaceRect();
					// Hover comes from the live cursor position rather than _inRect, so the look
					// follows wherever the pointer is at paint time.
					Point mousePoint = PointToClient(MousePosition);
					bool mouseInRect = innerRect.Contains(mousePoint);
					using (SolidBrush outerBackColorBrush = new SolidBrush(Parent.BackColor))
						graph.FillRectangle(outerBackColorBrush, innerRect);
					// For an enabled box the priority is hover (unless read-only) giving the
					// hovered or pushed-hovered frame, then pressed (unless read-only) giving
					// pushed, then error (unless read-only), then idle; a disabled box always uses
					// the disabled frame.
					Image enabledImage;
					if (Enabled)
					{
						if (mouseInRect && !ReadOnly)
						{
							if (_keySpaceDown)
							{
								enabledImage = Resources.BtnPushedHovered;
							}
							else
							{
								enabledImage = Resources.BtnHovered;
							}
						}
						else
						{
							if (_keySpaceDown && !ReadOnly)
							{
								enabledImage = Resources.BtnPushed;
							}
							else
							{
								enabledImage = ErrorField && !ReadOnly ? Resources.BtnError : Resources.BtnIdle;
							}
						}
					}
					else
					{
						enabledImage = Resources.BtnDisable;
					}
					// Offset that centres a 16-pixel glyph vertically, e.g. a control 24 high has
					// an inner height of 23, giving 23/2 - 8 = 3.
					int circleCenterY = innerRect.Height / 2 - 16 / 2;
					// Both the fetched image and its 17x17 resized copy are disposed once drawn,
					// one pixel in from the inner rect's left edge.
					using (enabledImage)
					using (Image frame = enabledImage.Resize(new Size(17, 17), 8, 8, 8, 8))
						graph.DrawImage(frame, new Point(innerRect.X + 1, innerRect.Y + circleCenterY));
					// The check glyph sits at x=4 and three pixels below the frame top, in
					// read-only, normal or disabled artwork; Unchecked draws no glyph.
					if (CheckState == CheckState.Checked)
					{
						if (Enabled)
						{
							if (ReadOnly)
								using (Image check = Resources.check_readonly_idle)
									graph.DrawImage(check, 4, circleCenterY + 3);
							else
								using (Image check = Resources.check_idle)
									graph.DrawImage(check, 4, circleCenterY + 3);
						}
						else
							using (Image check = Resources.check_disable)
								graph.DrawImage(check, 4, circleCenterY + 3);
					}
					else if (CheckState == CheckState.Indeterminate)
					{
						if (Enabled)
						{
							if (ReadOnly)
								using (Image check = Resources.check_readonly_indeterminate)
									graph.DrawImage(check, 4, circleCenterY + 3);
							else
								using (Image check = Resources.check_Indeterminate)
									graph.DrawImage(check, 4, circleCenterY + 3);
						}
						else
							using (Image check = Resources.check_indeterminate_disable)
								graph.DrawImage(check, 4, circleCenterY + 3);
					}
					using (StringFormat format = new StringFormat())
					{
						format.AlignFrom(this);
						format.FormatFlags = StringFormatFlags.LineLimit;
						format.Trimming = StringTrimming.EllipsisCharacter;
						// The optional Image is always drawn at 16x16 wherever
						// GetImagePointFromRect places it.
						if (Image != null)
						{
							Point point = GetImagePointFromRect(innerRect);
							if (Enabled)
								graph.DrawImage(Image, point.X, point.Y, 16, 16);
							else
							{
								if (ImageDisable != null)
									graph.DrawImage(ImageDisable, point.X, point.Y, 16, 16);
								else
									ControlPaint.DrawImageDisabled(graph, Image, point.X, point.Y, Parent.BackColor);
							}
						}
						// Disabled text uses a fixed light grey instead of ForeColor.
						using (SolidBrush brush = new SolidBrush(Enabled ? ForeColor : Color.FromArgb(200, 200, 200)))
						{
							Rectangle text = GetTextRect(innerRect);
							graph.DrawString(Text, Font, brush, text, format);
							if (Enabled && ErrorField && !ReadOnly)
							{
								// Measured with the same width and format as the drawn text so the
								// underline spans only the visible text; it sits 7 pixels below
								// one font line height from the text top.
								int width = graph.MeasureString(Text, Font,
												text.Width, format).ToSize().Width;
								int height = (int)Font.GetHeight(graph);
								using (Pen pen = new Pen(Color.FromArgb(229, 156, 149)))
								{
									graph.DrawLine(pen,
										text.Left, text.Top + height + 7,
										text.Left + width, text.Top + height + 7);
								}
							}
						}
					}
					if (Focused && ShowFocusCues)
					{
						ControlPaint.DrawFocusRectangle(
						graph, new Rectangle(
								innerRect.Left,
								innerRect.Top,
								innerRect.Width,
								innerRect.Height));
					}
				}
				return des;
			}
			else if (Appearance == Appearance.Button)
			{
				Rectangle innerRect = GetInnerSurfaceRect();
				Point mousePoint = PointToClient(MousePosition);
				bool mouseInRect = innerRect.Contains(mousePoint);
				// Replaced by the frame resized to the whole control; image, text and focus cue
				// are then drawn onto that bitmap.
				Image des = null;
				if (Enabled)
				{
					if (mouseInRect && !ReadOnly)
					{
						// Checked is shown as the pushed frame, so a checked button looks held
						// down with or without hover; the error look and check glyphs are not used
						// in this appearance.
						if (_keySpaceDown || CheckState == CheckState.Checked)
						{
							using (Image source = Resources.BtnPushedHovered)
								des = source.Resize(Size, 8, 8, 8, 8);
						}
						else
						{
							using (Image source = Resources.BtnHovered)
								des = source.Resize(Size, 8, 8, 8, 8);
						}
					}
					else
					{
						if (CheckState == CheckState.Checked)
						{
							using (Image source = Resources.BtnPushed)
								des = source.Resize(Size, 8, 8, 8, 8);
						}
						else
						{
							using (Image source = Resources.BtnIdle)
								des = source.Resize(Size, 8, 8, 8, 8);
						}
					}
				}
				else
				{
					using (Image source = Resources.BtnDisable)
						des = source.Resize(Size, 8, 8, 8, 8);
				}
				using (Graphics graph = Graphics.FromImage(des))
				{
					if (Image != null)
					{
						Point point = GetImagePointFromRect(innerRect);
						if (Enabled)
							graph.DrawImage(Image, point.X, point.Y, 16, 16);
						else
						{
							if (ImageDisable != null)
								graph.DrawImage(ImageDisable, point.X, point.Y, 16, 16);
							else
								ControlPaint.DrawImageDisabled(graph, Image, point.X, point.Y, Parent.BackColor);
						}
					}
					using (SolidBrush brush = new SolidBrush(Enabled ? ForeColor : Color.FromArgb(200, 200, 200)))
					{
						using (StringFormat format = new StringFormat())
						{
							format.AlignFrom(this);
							format.FormatFlags = StringFormatFlags.LineLimit;
							format.Trimming = StringTrimming.EllipsisCharacter;
							Rectangle text = GetTextRect(innerRect);
							graph.DrawString(Text, Font, brush, text, format);
						}
					}
					if (Focused && ShowFocusCues)
					{
						// Inset one pixel so the focus cue stays inside the button frame.
						ControlPaint.DrawFocusRectangle(graph, new Rectangle(innerRect.Left + 1, innerRect.Top + 1, innerRect.Width - 1, innerRect.Height - 1));
					}
				}
				return des;
			}
			else
				throw new NotSupportedException();
		}
		#endregion GetPaintImage
		#region GetTextRect
		/// <summary>
		/// Normal appearance reserves the first 17 pixels for the check frame; then, only when
		/// Image is set, 20 pixels go from the left for ImageBeforeText or from the right for
		/// TextBeforeImage. E.g. inner (0,0,99,23) with ImageBeforeText gives (37,0,62,23). Other
		/// relations leave text and image overlapping.
		/// </summary>
		private Rectangle GetTextRect(Rectangle rect)
		{
			if (Appearance == Appearance.Normal)
			{
				rect.X += 17;
				rect.Width -= 17;
				Rectangle des = rect;
				switch (TextImageRelation)
				{
					case TextImageRelation.ImageAboveText:
						break;
					case TextImageRelation.TextAboveImage:
						break;
					case TextImageRelation.ImageBeforeText:
						if (Image == null)
							break;
						des.X += 20;
						des.Width -= 20;
						break;
					case TextImageRelation.TextBeforeImage:
						if (Image == null)
							break;
						des.Width -= 20;
						break;
					case TextImageRelation.Overlay:
						break;
					default:
						break;
				}
				return des;
			}
			else
			{
				Rectangle des = rect;
				switch (TextImageRelation)
				{
					case TextImageRelation.ImageAboveText:
						break;
					case TextImageRelation.TextAboveImage:
						break;
					case TextImageRelation.ImageBeforeText:
						if (Image == null)
							break;
						des.X += 20;
						des.Width -= 20;
						break;
					case TextImageRelation.TextBeforeImage:
						if (Image == null)
							break;
						des.Width -= 20;
						break;
					case TextImageRelation.Overlay:
						break;
					default:
						break;
				}
				return des;
			}
		}
		#endregion GetTextRect
		#region GetImagePointFromRect
		/// <summary>
		/// Narrows rect to a 19-pixel slot at the left (ImageBeforeText) or right (TextBeforeImage)
		/// edge, then places the 16-pixel image in it by ImageAlign with a 2-pixel margin. E.g.
		/// Normal, inner (0,0,99,23), ImageBeforeText, MiddleLeft: rect becomes (17,0,19,23),
		/// giving (19, 11-8+1) = (19,4), just left of where GetTextRect starts the text.
		/// </summary>
		private Point GetImagePointFromRect(Rectangle rect)
		{
			if (Appearance == Appearance.Normal)
			{
				rect.X += 17;
				rect.Width -= 17;
				Point des = Point.Empty;
				switch (TextImageRelation)
				{
					case TextImageRelation.ImageAboveText:
						break;
					case TextImageRelation.TextAboveImage:
						break;
					case TextImageRelation.ImageBeforeText:
						rect.Width = 16 + 2 + 1;
						break;
					case TextImageRelation.TextBeforeImage:
						rect.Location = new Point(rect.Right - 1 - 16 - 2, rect.Top);
						rect.Width = 16 + 2 + 1;
						break;
					case TextImageRelation.Overlay:
						break;
					default:
						break;
				}
				switch (ImageAlign)
				{
					case ContentAlignment.TopLeft:
					case ContentAlignment.MiddleLeft:
					case ContentAlignment.BottomLeft:
						des.X = rect.Left + 2;
						break;
					case ContentAlignment.TopCenter:
					case ContentAlignment.MiddleCenter:
					case ContentAlignment.BottomCenter:
						des.X = rect.Left + rect.Width / 2 - 16 / 2 + 1;
						break;
					case ContentAlignment.TopRight:
					case ContentAlignment.MiddleRight:
					case ContentAlignment.BottomRight:
						des.X = rect.Right - 2 - 16 + 1;
						break;
					default:
						break;
				}
				switch (ImageAlign)
				{
					case ContentAlignment.TopLeft:
					case ContentAlignment.TopCenter:
					case ContentAlignment.TopRight:
						des.Y = rect.Top + 2;
						break;
					case ContentAlignment.MiddleLeft:
					case ContentAlignment.MiddleCenter:
					case ContentAlignment.MiddleRight:
						des.Y = rect.Top + rect.Height / 2 - 16 / 2 + 1;
						break;
					case ContentAlignment.BottomLeft:
					case ContentAlignment.BottomCenter:
					case ContentAlignment.BottomRight:
						des.Y = rect.Bottom - 2 - 16 + 1;
						break;
					default:
						break;
				}
				return des;
			}
			else
			{
				// Same placement rules without the 17 pixels reserved for a check frame.
				Point des = Point.Empty;
				switch (TextImageRelation)
				{
					case TextImageRelation.ImageAboveText:
						break;
					case TextImageRelation.TextAboveImage:
						break;
					case TextImageRelation.ImageBeforeText:
						rect.Width = 16 + 2 + 1;
						break;
					case TextImageRelation.TextBeforeImage:
						rect.Location = new Point(rect.Right - 1 - 16 - 2, rect.Top);
						rect.Width = 16 + 2 + 1;
						break;
					case TextImageRelation.Overlay:
						break;
					default:
						break;
				}
				switch (ImageAlign)
				{
					case ContentAlignment.TopLeft:
					case ContentAlignment.MiddleLeft:
					case ContentAlignment.BottomLeft:
						des.X = rect.Left + 2;
						break;
					case ContentAlignment.TopCenter:
					case ContentAlignment.MiddleCenter:
					case ContentAlignment.BottomCenter:
						des.X = rect.Left + rect.Width / 2 - 16 / 2 + 1;
						break;
					case ContentAlignment.TopRight:
					case ContentAlignment.MiddleRight:
					case ContentAlignment.BottomRight:
						des.X = rect.Right - 2 - 16 + 1;
						break;
					default:
						break;
				}
				switch (ImageAlign)
				{
					case ContentAlignment.TopLeft:
					case ContentAlignment.TopCenter:
					case ContentAlignment.TopRight:
						des.Y = rect.Top + 2;
						break;
					case ContentAlignment.MiddleLeft:
					case ContentAlignment.MiddleCenter:
					case ContentAlignment.MiddleRight:
						des.Y = rect.Top + rect.Height / 2 - 16 / 2 + 1;
						break;
					case ContentAlignment.BottomLeft:
					case ContentAlignment.BottomCenter:
					case ContentAlignment.BottomRight:
						des.Y = rect.Bottom - 2 - 16 + 1;
						break;
					default:
						break;
				}
				return des;
			}
		}


		#endregion GetImagePointFromRect
		#region OnCheckedStateChanged
		/// <summary>
		/// Any change of check state counts as correcting the value, so an outstanding error is
		/// cleared, which also repaints.
		/// </summary>
		protected override void OnCheckStateChanged(EventArgs e)
		{
			base.OnCheckStateChanged(e);
			if (ErrorField)
				SetErrorString(string.Empty);
		}
		#endregion OnCheckedStateChanged

		/// <summary>
		/// The whole bitmap is composed on each paint, but only the clip rectangle is copied, after
		/// filling it with the parent's colour.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			using (SolidBrush brush = new SolidBrush(Parent.BackColor))
				e.Graphics.FillRectangle(brush, e.ClipRectangle);
			using (Image image = GetPaintImage())
				e.Graphics.DrawImage(image, e.ClipRectangle, e.ClipRectangle, GraphicsUnit.Pixel);
		}
		#endregion Methods

		/// <summary>
		/// Left empty so no separate background pass runs; OnPaint does its own fill.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{ }

		#region Events
		/// <summary>
		/// An outstanding error (when not read-only) wins over BalloonText, which is shown only
		/// when non-empty.
		/// </summary>
		protected override void OnMouseHover(EventArgs e)
		{
			base.OnMouseHover(e);
			if (ErrorField && !ReadOnly)
				this.ShowBalloon("Error", _errorString, ToolTipIcon.Error, AnchorStyles.Top, ClientRectangle, 5000);
			else if (!string.IsNullOrEmpty(BalloonText))
				this.ShowBalloon(string.Empty, BalloonText, ToolTipIcon.None, AnchorStyles.None, new Point(PointToClient(MousePosition).X, Bottom / 2));
		}
		/// <summary>
		/// The base handler still runs afterwards, so Space keeps its normal toggling behaviour.
		/// </summary>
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
			if (_inRect != GetInnerSurfaceRect().Contains(e.Location))
			{
				_inRect = !_inRect;
				Invalidate();
			}
			base.OnMouseMove(e);
		}
		/// <summary>
		/// Any mouse button shows the pressed look; read-only suppresses it at paint time.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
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
		#endregion Events
	}
}
