using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Bramelor.Interconnect
{
	/// <summary>
	/// A windowless part of an owner control: it has bounds in the owner's client area (relative
	/// to its parent for child parts), paints itself into the owner's clipped bitmap and gets the
	/// mouse events the owner hit-tests to it.
	/// </summary>
	internal class CSatelliteControl
	{
		private Rectangle _bounds;
		private Cursor _cursor;
		private Font _font;
		private readonly List<CSatelliteControl> _childControls = new List<CSatelliteControl>();

		public CSatelliteControl(Control owner)
		{
			Owner = owner;
			BackColor = Color.Transparent;
		}

		public Control Owner { get; private set; }

		public CSatelliteControl Parent { get; private set; }

		/// <summary>
		/// Child parts; their bounds are relative to this part.
		/// </summary>
		public List<CSatelliteControl> ChildControls
		{
			get { return _childControls; }
		}

		public Rectangle Bounds
		{
			get { return _bounds; }
			set { _bounds = value; }
		}

		public int X { get { return _bounds.X; } set { _bounds.X = value; } }

		public int Y { get { return _bounds.Y; } set { _bounds.Y = value; } }

		public int Width { get { return _bounds.Width; } set { _bounds.Width = value; } }

		public int Height { get { return _bounds.Height; } set { _bounds.Height = value; } }

		public Point Location { get { return _bounds.Location; } set { _bounds.Location = value; } }

		public Size Size { get { return _bounds.Size; } set { _bounds.Size = value; } }

		public Color BackColor { get; set; }

		/// <summary>
		/// The owner's font unless one is set.
		/// </summary>
		public Font Font
		{
			get { return _font ?? Owner.Font; }
			set { _font = value; }
		}

		/// <summary>
		/// The owner shows this cursor while the mouse is over the part.
		/// </summary>
		public Cursor Cursor
		{
			get { return _cursor ?? Cursors.Default; }
			set { _cursor = value; }
		}

		/// <summary>
		/// The bounds in the owner's client area, scrolled as the owner is.
		/// </summary>
		private Rectangle GetOwnerBounds()
		{
			Rectangle rect = _bounds;
			for (CSatelliteControl parent = Parent; parent != null; parent = parent.Parent)
				rect.Offset(parent.X, parent.Y);
			ScrollableControl scrollable = Owner as ScrollableControl;
			if (scrollable != null && scrollable.AutoScroll)
				rect.Offset(scrollable.AutoScrollPosition);
			return rect;
		}

		public void Invalidate()
		{
			Owner.Invalidate(GetOwnerBounds());
		}

		/// <summary>
		/// Paints the part and its children into e.Graphics, a bitmap of the owner's area
		/// e.ClipRectangle.
		/// </summary>
		public void DrawToClippedBitmap(PaintEventArgs e)
		{
			Rectangle rect = GetOwnerBounds();
			rect.Offset(-e.ClipRectangle.X, -e.ClipRectangle.Y);
			if (BackColor != Color.Transparent)
			{
				using (SolidBrush brush = new SolidBrush(BackColor))
					e.Graphics.FillRectangle(brush, rect);
			}
			OnDrawBackground(e, rect);
			OnDrawBorder(e, rect);
			foreach (CSatelliteControl child in _childControls)
			{
				child.Parent = this;
				child.DrawToClippedBitmap(e);
			}
		}

		protected virtual void OnDrawBackground(PaintEventArgs oArgs, Rectangle oRelocatedRect)
		{
		}

		protected virtual void OnDrawBorder(PaintEventArgs oArgs, Rectangle oRelocatedRect)
		{
		}

		public void InvokeClick()
		{
			OnClick();
		}

		public void InvokeMouseDown(MouseEventArgs e)
		{
			OnMouseDown(e);
		}

		public void InvokeMouseMove(MouseEventArgs e)
		{
			if (Owner.Cursor != Cursor)
				Owner.Cursor = Cursor;
			OnMouseMove(e);
		}

		public void InvokeMouseUp(MouseEventArgs e)
		{
			OnMouseUp(e);
		}

		public void InvokeMouseEnter(EventArgs e)
		{
			OnMouseEnter(e);
			if (Owner.Cursor != Cursor)
				Owner.Cursor = Cursor;
		}

		public void InvokeMouseLeave(EventArgs e)
		{
			OnMouseLeave(e);
		}

		public void InvokeMouseHover(EventArgs e)
		{
			OnMouseHover(e);
		}

		protected virtual void OnClick()
		{
		}

		protected virtual void OnMouseDown(MouseEventArgs e)
		{
		}

		protected virtual void OnMouseMove(MouseEventArgs e)
		{
		}

		protected virtual void OnMouseUp(MouseEventArgs e)
		{
		}

		protected virtual void OnMouseEnter(EventArgs e)
		{
		}

		protected virtual void OnMouseLeave(EventArgs e)
		{
		}

		protected virtual void OnMouseHover(EventArgs e)
		{
		}
	}
}
