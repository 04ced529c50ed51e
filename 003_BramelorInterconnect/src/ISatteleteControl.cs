/*
 * Contract for a lightweight, disposable control that lives in a tree, with a Parent and a
 * Controls list of children. It carries position, size, region, colours, image, font, text, cursor
 * and visibility state. It also raises mouse and click events, mirroring the surface of a WinForms
 * control.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Bramelor.Interconnect {
	internal interface ISatteleteControl: IDisposable
	{
		/// <summary>
		/// Links to an IHostControl, which holds a WinForms Control.
		/// </summary>
		IHostControl HostControl { get; set; }

		ISatteleteControl Parent { get; set; }

		List<ISatteleteControl> Controls { get; }

		Rectangle Bounds { get; set; }

		int X { get; set; }
		int Y { get; set; }
		int Width { get; set; }
		int Height { get; set; }

		Point Location { get; set; }
		Size Size { get; set; }

		Rectangle GetAbsoluteBounds();

		Region Region { get; set; }
		
		Color BackColor { get; set; }
		Image BackgoundImage { get; set; }
		ImageLayout BackgroundImageLayout { get; set; }

		Font Font { get; set; }
		Color ForeColor { get; set; }
		string Text { get; set; }
		ContentAlignment TextAlign { get; set; }
		
		Cursor Cursor { get; set; }

		bool Visible { get; set; }
		bool Enabled { get; set; }

		event EventHandler<MouseEventArgs> MouseUp;
		event EventHandler<MouseEventArgs> MouseMove;
		event EventHandler<MouseEventArgs> MouseDown;
		
		event EventHandler Click;

		event EventHandler MouseLeave;
		event EventHandler MouseEnter;

		event EventHandler MouseHover;
	}
}
