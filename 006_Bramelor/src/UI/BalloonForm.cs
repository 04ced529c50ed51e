/*
 * Shows a borderless, non-activating balloon or tooltip next to a control, with an optional icon,
 * a title and body text. ShowBalloon hooks events on the control, its form and that form's focused
 * control, then shows the window. OnLoad sizes the balloon by drawing it once, picks a position
 * and clips the window to the frame outline. OnPaint redraws the same image. Most mouse, key and
 * focus events on those controls, and any later mouse move over the balloon, close it. Dispose
 * removes the handlers.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Bramelor.Properties;

namespace Bramelor.UI
{
  internal class BalloonForm : Form
  {
    /// <summary>
    /// Set only by ShowBalloon from the target's FindForm; used to close the balloon when the
    /// application loses activation.
    /// </summary>
    private Form _parentForm;
    private Control _target;
    /// <summary>
    /// The parent form's ActiveControl at show time, which may differ from _target; its key, mouse
    /// and focus events also close the balloon.
    /// </summary>
    private Control _focusedControl;
    private string _title;
    private string _text;
    private ToolTipIcon _toolTipIcon;
    private Control _control;
    /// <summary>
    /// Transparent margin around the frame. The pointer corner is drawn inside it, and GetRegion
    /// cuts the rest of it away.
    /// </summary>
    private int _padding;
    /// <summary>
    /// Gap between the frame edge and the content, also added below the title and on both sides of
    /// the measured content.
    /// </summary>
    private int _otstup;
    /// <summary>
    /// Where the pointer tip should sit, in _control client coordinates; PointToScreen turns it
    /// into a screen location.
    /// </summary>
    private Point _point;
    private Rectangle _controlRectangle;
    private AnchorStyles _anchorStyles;
    private bool _autoLocation;
    /// <summary>
    /// Lets the first MouseMove pass, so only a later move closes the balloon.
    /// </summary>
    private bool _firstMouseMove;
    private bool _useMonoshir;

    /// <summary>
    /// Fixed placement: the caller gives the tip point and the anchor side, and Initialize uses
    /// them unchanged.
    /// </summary>
    public BalloonForm(Control control, string title, string text, ToolTipIcon toolTipIcon, AnchorStyles anchorStyles, Point point)
    {
      FormBorderStyle = FormBorderStyle.None;
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.Manual;
      _firstMouseMove = true;
      _toolTipIcon = ToolTipIcon.None;
      _padding = 12;
      _otstup = 8;
      _control = control;
      _title = title;
      _text = text;
      _anchorStyles = anchorStyles;
      _point = point;
      _toolTipIcon = toolTipIcon;
      _autoLocation = false;
      BackColor = Color.FromArgb(245, 245, 245);
    }

    /// <summary>
    /// Automatic placement: the rectangle is an area in _control coordinates, and Initialize
    /// chooses the anchor side and tip point around it.
    /// </summary>
    public BalloonForm(Control control, string title, string text, ToolTipIcon toolTipIcon, AnchorStyles anchorStyles, Rectangle rectangle)
    {
      FormBorderStyle = FormBorderStyle.None;
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.Manual;
      _firstMouseMove = true;
      _toolTipIcon = ToolTipIcon.None;
      _padding = 12;
      _otstup = 8;
      _control = control;
      _title = title;
      _text = text;
      _anchorStyles = anchorStyles;
      _controlRectangle = rectangle;
      _toolTipIcon = toolTipIcon;
      _autoLocation = true;
      BackColor = Color.FromArgb(245, 245, 245);
    }

    /// <summary>
    /// Must be called after construction; it records the form and focused control that Dispose
    /// later unhooks. Enter, Leave and MouseLeave on the target all close the balloon.
    /// </summary>
    public void ShowBalloon()
    {
      _target = _control;
      _parentForm = _target.FindForm();
      if (_parentForm != null)
      {
        _parentForm.Deactivate += new EventHandler(ParentForm_Deactivate);
        _focusedControl = _parentForm.ActiveControl;
      }
      _target.MouseLeave += new EventHandler(Target_MouseLeave);
      _target.Leave += new EventHandler(Target_MouseLeave);
      _target.Enter += new EventHandler(Target_MouseLeave);
      _target.MouseDown += new MouseEventHandler(Target_MouseDown);
      _target.KeyDown += new KeyEventHandler(Target_KeyDown);
      if (_focusedControl != null)
      {
        _focusedControl.KeyDown += new KeyEventHandler(FocusedControl_KeyDown);
        _focusedControl.Leave += new EventHandler(FocusedControl_Leave);
        _focusedControl.LostFocus += new EventHandler(FocusedControl_Leave);
        _focusedControl.MouseDown += new MouseEventHandler(FocusedControl_MouseDown);
      }
      // Shows the balloon with the target as owner; ShowWithoutActivation keeps focus on the
      // owner's form.
      Show(_target);
    }

    protected override bool ShowWithoutActivation => true;

    protected override void OnLoad(EventArgs e) => Initialize();

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (_parentForm != null)
        {
          // A new delegate for the same instance and method compares equal, so this removes the
          // handler added in ShowBalloon.
          _parentForm.Deactivate -= new EventHandler(ParentForm_Deactivate);
          _parentForm = null;
        }
        if (_target != null)
        {
          _target.MouseLeave -= new EventHandler(Target_MouseLeave);
          _target.Leave -= new EventHandler(Target_MouseLeave);
          _target.Enter -= new EventHandler(Target_MouseLeave);
          _target.MouseDown -= new MouseEventHandler(Target_MouseDown);
          _target.KeyDown -= new KeyEventHandler(Target_KeyDown);
          _target = null;
        }
        if (_focusedControl != null)
        {
          _focusedControl.KeyDown -= new KeyEventHandler(FocusedControl_KeyDown);
          _focusedControl.Leave -= new EventHandler(FocusedControl_Leave);
          _focusedControl.LostFocus -= new EventHandler(FocusedControl_Leave);
          _focusedControl.MouseDown -= new MouseEventHandler(FocusedControl_MouseDown);
          _focusedControl = null;
        }
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// The balloon is shown without activation, so if it gains focus anyway, for example by a
    /// click, it closes.
    /// </summary>
    protected override void OnGotFocus(EventArgs e)
    {
      base.OnGotFocus(e);
      Close();
    }

    protected override void OnMouseEnter(EventArgs e) => base.OnMouseEnter(e);

    /// <summary>
    /// The first move is ignored; any later move over the balloon closes it.
    /// </summary>
    protected override void OnMouseMove(MouseEventArgs e)
    {
      base.OnMouseMove(e);
      if (!_firstMouseMove)
        Close();
      else
        _firstMouseMove = false;
    }

    /// <summary>
    /// Rebuilds the whole image on every paint and copies only the invalidated rectangle from it.
    /// </summary>
    protected override void OnPaint(PaintEventArgs e)
    {
      using (Image controlImage = GetControlImage())
        e.Graphics.DrawImage(controlImage, e.ClipRectangle, e.ClipRectangle, GraphicsUnit.Pixel);
    }

    /// <summary>
    /// Left empty so the background is not erased; OnPaint draws everything.
    /// </summary>
    protected override void OnPaintBackground(PaintEventArgs e)
    {
    }

    /// <summary>
    /// Runs on load, before the first paint.
    /// </summary>
    private void Initialize()
    {
      // The image is thrown away; the call is made because GetControlImage sets Size, which the
      // placement below depends on.
      GetControlImage().Dispose();
      if (_autoLocation)
      {
        // First tries the tip at the bottom centre of the rectangle, so the balloon hangs below
        // it.
        _point = new Point(_controlRectangle.X + _controlRectangle.Width / 2, _controlRectangle.Y + _controlRectangle.Height);
        Point point = new Point(_control.PointToScreen(new Point(0, 0)).X + _controlRectangle.Width / 2 + Width, _control.PointToScreen(new Point(Width, _controlRectangle.Height + Height - _padding)).Y);
        // The estimated far corner lies outside the primary screen's working area, so the balloon
        // flips above the rectangle with a Bottom anchor. If that also fails, it anchors Right at
        // the rectangle's left middle.
        if (!Screen.PrimaryScreen.WorkingArea.Contains(point))
        {
          _anchorStyles = AnchorStyles.Bottom;
          _point = new Point(_controlRectangle.X + _controlRectangle.Width / 2, _controlRectangle.Y);
          // Resizes again for the new anchor, because the frame choice depends on _anchorStyles.
          GetControlImage().Dispose();
          point = new Point(_control.PointToScreen(new Point(0, 0)).X + _control.Width / 2 + Width, _control.PointToScreen(new Point(Width, -Height + _padding)).Y);
          if (!Screen.PrimaryScreen.WorkingArea.Contains(point))
          {
            _anchorStyles = AnchorStyles.Right;
            _point = new Point(_controlRectangle.X, _controlRectangle.Y + _controlRectangle.Height / 2);
          }
        }
      }
      // Each offset places the drawn corner's tip on _point. With Top and _padding 12, the corner
      // is drawn at x = 20, y = 2, so the window's left edge is _point.X − 20.
      switch (_anchorStyles)
      {
        case AnchorStyles.Top:
          Location = _control.PointToScreen(new Point(_point.X - (_padding + 8), _point.Y - 2));
          break;
        case AnchorStyles.Bottom:
          Location = _control.PointToScreen(new Point(_point.X - (_padding + 8), _point.Y - Height + 4));
          break;
        case AnchorStyles.Left:
          Location = _control.PointToScreen(new Point(_point.X - 3, _point.Y - (_padding + 7)));
          break;
        case AnchorStyles.Right:
          Location = _control.PointToScreen(new Point(_point.X - Width + 5, _point.Y - (_padding + 7)));
          break;
        default:
          Location = _control.PointToScreen(new Point(_point.X - _padding, _point.Y - _padding));
          break;
      }
      // Clips the window to the frame outline plus the corner tab, hiding the rest of the padding.
      Region = GetRegion();
    }

    public bool UseMonoshir
    {
      get => _useMonoshir;
      set => _useMonoshir = value;
    }

    /// <summary>
    /// Both draws the balloon and sets the form's Size. The bitmap is created at the size the form
    /// had before this call.
    /// </summary>
    protected virtual Image GetControlImage()
    {
      Bitmap bitmap = new Bitmap(Width, Height);
      using (var titleFont = new Font("Corbel", 13f, FontStyle.Regular, GraphicsUnit.Point))
      using (var textFont = new Font(UseMonoshir?"Courier New":"Corbel", 10f, FontStyle.Regular, GraphicsUnit.Point))
      using (var graphics = Graphics.FromImage(bitmap))
      {
        // Stays empty when the title is empty, so an empty title adds no width or height.
        SizeF sizeF = new SizeF();
        if (_title.Length > 0)
        {
          sizeF = graphics.MeasureString(_title, titleFont);
          sizeF.Height += _otstup;
        }
        int width1 = 0;
        int num1 = 0;
        if (_toolTipIcon != ToolTipIcon.None)
        {
          // The space reserved for the icon is the critical-error image's size, whatever icon is
          // drawn.
          width1 = Resources.criticalerror.Size.Width;
          num1 = Resources.criticalerror.Size.Height;
        }
        SizeF sizeF1 = graphics.MeasureString(_text, textFont);
        // Example with no icon, a 100×20 title and 150×40 text. Height becomes 28 after _otstup,
        // so num2 = 150 + 16 = 166. num3 = 28 + 40 + 16 = 84, and num4 = 72. Size is 190×96.
        int num2 = (int)Math.Max(sizeF.Width + width1, sizeF1.Width + width1) + _otstup * 2;
        int num3 = (int)Math.Max(sizeF.Height, num1) + (int)sizeF1.Height + _otstup * 2;
        int num4 = num3 - 12;
        if (_title.Length == 0)
          num4 += 6;
        Size = new Size(num2 + _padding * 2, num4 + _padding * 2);
        // A balloon frame is used when there is an anchor side, and a plain tooltip frame when
        // there is none.
        using (Image frame = _anchorStyles == AnchorStyles.None ? Resources.TooltipFrame : Resources.balloonframe)
        using (Image image = ImageExtension.Resize(frame, new Size(num2, num4), 10, 10, 10, 10))
          graphics.DrawImage(image, new Point(_padding, _padding));
        StringFormat stringFormat = new StringFormat();
        stringFormat.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;
        int x1 = _padding + _otstup;
        int num5 = _padding + _otstup;
        // Warning uses the error image, Error the critical-error image, and every other value the
        // info image. Text then starts after the icon.
        if (_toolTipIcon != ToolTipIcon.None)
        {
          Image image1;
          switch (_toolTipIcon)
          {
            case ToolTipIcon.Error:
              image1 = Resources.criticalerror;
              break;
            case ToolTipIcon.Warning:
              image1 = Resources.error;
              break;
            default:
              image1 = Resources.info;
              break;
          }
          graphics.DrawImage(image1, new Point(x1, num5));
          x1 += image1.Width;
          image1.Dispose();
        }
        if (_title.Length > 0)
        {
          using (Brush titleBrush = new SolidBrush(Color.FromArgb(219, 133, 125)))
            graphics.DrawString(_title, titleFont, titleBrush, x1, num5 - 4, stringFormat);
          // Moves the body text below the title by the font's point size plus _otstup: 13 + 8 = 21
          // pixels.
          num5 += (int)titleFont.Size + _otstup;
        }
        else
          x1 = _padding + _otstup;
        using (Brush brush = new SolidBrush(Color.FromArgb(70, 70, 70)))
          graphics.DrawString(_text, textFont, brush, x1 + 1, num5 - 4, stringFormat);
        // Draws the pointer corner in the padding band on the anchor side, at the same offsets
        // Initialize uses to align the tip.
        switch (_anchorStyles)
        {
          case AnchorStyles.Top:
            using (Image corner = Resources.cornerup)
              graphics.DrawImage(corner, new Point(_padding + 8, 2));
            break;
          case AnchorStyles.Bottom:
            using (Image corner = Resources.cornerdown)
              graphics.DrawImage(corner, new Point(_padding + 8, Size.Height - _padding - 3));
            break;
          case AnchorStyles.Left:
            using (Image image2 = Resources.cornerleft)
              graphics.DrawImage(image2, new Point(2, _padding + 7));
            break;
          case AnchorStyles.Right:
            using (Image image3 = Resources.cornerright)
              graphics.DrawImage(image3, new Point(Width - _padding - 4, _padding + 7));
            break;
        }
      }
      return bitmap;
    }

    /// <summary>
    /// Traces the inner rectangle inset by _padding clockwise, adding a rectangular tab out to the
    /// window edge on the anchor side so the corner image stays visible. The tab's width or height
    /// comes from the up-corner image on every side.
    /// </summary>
    private Region GetRegion()
    {
      Region region = null;
      using (GraphicsPath path = new GraphicsPath())
      {
        path.AddLine(new Point(_padding, _padding), new Point(Width - _padding, _padding));
        if (_anchorStyles == AnchorStyles.Top)
        {
          path.AddLine(new Point(_padding + 8, _padding), new Point(_padding + 8, 2));
          path.AddLine(new Point(_padding + 8, 2), new Point(_padding + 8 + Resources.cornerup.Width, 2));
          path.AddLine(new Point(_padding + 8 + Resources.cornerup.Width, 2), new Point(_padding + 8 + Resources.cornerup.Width, _padding));
        }
        path.AddLine(new Point(Width - _padding, _padding), new Point(Width - _padding, Height - _padding));
        if (_anchorStyles == AnchorStyles.Right)
        {
          path.AddLine(new Point(Width - _padding, _padding + 7), new Point(Width, _padding + 7));
          path.AddLine(new Point(Width, _padding + 7), new Point(Width, _padding + 7 + Resources.cornerup.Height));
          path.AddLine(new Point(Width, _padding + 7 + Resources.cornerup.Height), new Point(Width - _padding, _padding + 7 + Resources.cornerup.Height));
        }
        path.AddLine(new Point(Width - _padding, Height - _padding), new Point(_padding, Height - _padding));
        if (_anchorStyles == AnchorStyles.Bottom)
        {
          path.AddLine(new Point(_padding + 8 + Resources.cornerup.Width, Height - _padding), new Point(_padding + 8 + Resources.cornerup.Width, Height));
          path.AddLine(new Point(_padding + 8 + Resources.cornerup.Width, Height), new Point(_padding + 8, Height));
          path.AddLine(new Point(_padding + 8, Height), new Point(_padding + 8, Height - _padding));
        }
        path.AddLine(new Point(_padding, Height - _padding), new Point(_padding, _padding));
        if (_anchorStyles == AnchorStyles.Left)
        {
          path.AddLine(new Point(_padding, _padding + 7), new Point(0, _padding + 7));
          path.AddLine(new Point(0, _padding + 7), new Point(0, _padding + 7 + Resources.cornerup.Height));
          path.AddLine(new Point(0, _padding + 7 + Resources.cornerup.Height), new Point(_padding, _padding + 7 + Resources.cornerup.Height));
        }
        region = new Region(path);
      }
      return region;
    }

    private void Target_MouseLeave(object sender, EventArgs args) => Close();

    /// <summary>
    /// Closes only when no form of the application is active, so switching between its own windows
    /// keeps the balloon open.
    /// </summary>
    private void ParentForm_Deactivate(object sender, EventArgs args)
    {
      if (ActiveForm != null)
        return;
      Close();
    }

    private void Target_KeyDown(object sender, KeyEventArgs e) => Close();

    private void Target_MouseDown(object sender, MouseEventArgs e) => Close();

    private void FocusedControl_MouseDown(object sender, MouseEventArgs e) => Close();

    private void FocusedControl_Leave(object sender, EventArgs e) => Close();

    private void FocusedControl_KeyDown(object sender, KeyEventArgs e) => Close();
  }
}
