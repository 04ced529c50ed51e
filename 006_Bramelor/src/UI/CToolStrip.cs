/*
 * Paints the tool strip as a slice of the main window frame image and supplies a renderer that
 * mostly forwards to ToolStripRenderer. When the strip sits directly on an ApplicationWindow whose
 * Infrastructure is set, the background is one of two frame images chosen by CommandBarVisible,
 * stretched to the window's width and shifted up by the window's top padding. In the designer, on
 * any other parent, or without Infrastructure, the default background is used. The renderer
 * changes only the overflow drop-down's border and the overflow button, which it draws from three
 * state images.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using Timer = System.Threading.Timer;
using Bramelor.Application;
using Bramelor.Properties;
using System.Drawing.Drawing2D;

#endregion

namespace Bramelor.UI
{
    public class CToolStrip : ToolStrip
    {
        /// <summary>
        /// Derives from ToolStripRenderer itself rather than a styled renderer, so whatever the
        /// overrides forward is drawn only as far as that base class draws it.
        /// </summary>
        private class CToolStripRenderer : ToolStripRenderer
        {
            protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
            {
                base.OnRenderToolStripBackground(e);
            }

            protected override void OnRenderItemBackground(ToolStripItemRenderEventArgs e)
            {
                base.OnRenderItemBackground(e);
            }

            protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
            {
                base.OnRenderToolStripBorder(e);

                // Only the overflow drop-down gets a frame; the strip's own border is left to the
                // base class.
                if (e.ToolStrip is ToolStripOverflow)
                {
                    var backgroundColor = Color.FromArgb(227, 227, 227);
                    // Color and left padding are assigned only when they differ, so each later
                    // border paint finds them already set and changes nothing.
                    if (e.ToolStrip.BackColor != backgroundColor)
                        e.ToolStrip.BackColor = backgroundColor;
                    if (e.ToolStrip.Padding.Left != 2)
                        e.ToolStrip.Padding = new Padding(2, e.ToolStrip.Padding.Top, e.ToolStrip.Padding.Right,
                            e.ToolStrip.Padding.Bottom);
                    var r2 = e.AffectedBounds;
                    // Shrinking by one pixel on each side keeps the gray frame inside the affected
                    // bounds; a 100 by 60 area at the origin gives a rectangle from (1,1) sized 98
                    // by 58.
                    r2.Inflate(-1, -1);
                    e.Graphics.DrawRectangle(Pens.Gray, r2);
                }
            }

            protected override void OnRenderToolStripContentPanelBackground(ToolStripContentPanelRenderEventArgs e)
            {
                base.OnRenderToolStripContentPanelBackground(e);
            }

            protected override void OnRenderArrow(ToolStripArrowRenderEventArgs e)
            {
                base.OnRenderArrow(e);
            }

            protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
            {
                base.OnRenderButtonBackground(e);
            }

             protected override void OnRenderOverflowButtonBackground(ToolStripItemRenderEventArgs e)
            {
                base.OnRenderOverflowButtonBackground(e);
                // Pressed wins over Selected, which wins over idle; the image is centred in the
                // button and pushed 3 pixels down, so a 16 by 26 button with an 8 by 8 arrow draws
                // it at (4, 12).
                var item = e.Item as ToolStripOverflowButton;
                Image image;
                if (item.Pressed)
                    image = Bramelor.Properties.Resources.arrowPushed;
                else if (item.Selected)
                    image = Bramelor.Properties.Resources.arrowHovered;
                else image = Bramelor.Properties.Resources.arrowIdle;

                e.Graphics.DrawImage(image, new Point( item.Width/2 - image.Width/2, item.Height/2 - image.Height/2 +3));
            }

            protected override void OnRenderDropDownButtonBackground(ToolStripItemRenderEventArgs e)
            {
                base.OnRenderDropDownButtonBackground(e);
            }

            protected override void OnRenderGrip(ToolStripGripRenderEventArgs e)
            {
                base.OnRenderGrip(e);
            }

            protected override void OnRenderImageMargin(ToolStripRenderEventArgs e)
            {
                base.OnRenderImageMargin(e);
            }

            protected override void OnRenderItemCheck(ToolStripItemImageRenderEventArgs e)
            {
                base.OnRenderItemCheck(e);
            }

            protected override void OnRenderItemImage(ToolStripItemImageRenderEventArgs e)
            {
                base.OnRenderItemImage(e);
            }

            protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
            {
                base.OnRenderItemText(e);
            }

            protected override void OnRenderLabelBackground(ToolStripItemRenderEventArgs e)
            {
                base.OnRenderLabelBackground(e);
            }

            protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
            {
                base.OnRenderMenuItemBackground(e);
            }

            protected override void OnRenderSeparator(ToolStripSeparatorRenderEventArgs e)
            {
                base.OnRenderSeparator(e);
            }

            protected override void OnRenderSplitButtonBackground(ToolStripItemRenderEventArgs e)
            {
                base.OnRenderSplitButtonBackground(e);
            }

            protected override void OnRenderStatusStripSizingGrip(ToolStripRenderEventArgs e)
            {
                base.OnRenderStatusStripSizingGrip(e);
            }

            protected override void OnRenderToolStripPanelBackground(ToolStripPanelRenderEventArgs e)
            {
                base.OnRenderToolStripPanelBackground(e);
            }

            protected override void OnRenderToolStripStatusLabelBackground(ToolStripItemRenderEventArgs e)
            {
                base.OnRenderToolStripStatusLabelBackground(e);
            }

            protected override void InitializeItem(ToolStripItem item)
            {
                base.InitializeItem(item);
            }

            protected override void InitializePanel(ToolStripPanel toolStripPanel)
            {
                base.InitializePanel(toolStripPanel);
            }

            protected override void InitializeContentPanel(ToolStripContentPanel contentPanel)
            {
                base.InitializeContentPanel(contentPanel);
            }

            protected override void Initialize(ToolStrip toolStrip)
            {
                base.Initialize(toolStrip);
            }
        }

        /// <summary>
        /// AutoSize is off so the fixed height of 26 stays in force.
        /// </summary>
        public CToolStrip()
        {
            Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            ForeColor = Color.FromArgb(70, 70, 70);
            AutoSize = false;


            Height = 26;

            BackColor = Color.FromKnownColor(KnownColor.Transparent);
            RenderMode = ToolStripRenderMode.ManagerRenderMode;
            Renderer = new CToolStripRenderer();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // In the designer the frame images are not used.
            if (DesignMode)
            {
                e.DrawBackground(this);
            }
            else if (Parent is ApplicationWindow)
            {
                var aw = Parent as ApplicationWindow;
                // Without Infrastructure there is no CommandBarVisible flag to choose a frame, so
                // the default background is painted.
                if(aw.Infrastructure == null)
                {
                    base.OnPaintBackground(e);
                }
                else
                using (
                    var image =
                        (
                            aw.Infrastructure.CommandBarVisible
                                ? Bramelor.Properties.Resources.mainframe
                                : Bramelor.Properties.Resources.mainframe2
                            ).Resize(
                                new Size(aw.ClientSize.Width, Height + aw.Padding.Top + 10), 10, 40, 10, 10))
                {
                    // The image is as wide as the window's client area and as tall as the strip
                    // plus the window's top padding plus 10; drawing it at (-1, -Padding.Top) puts
                    // the part that belongs over the padding above the strip, so for a strip of
                    // height 26 and padding 30 a 66-pixel-tall image starts 30 pixels above the
                    // strip's top.
                    e.Graphics.DrawImage(image, -1, -aw.Padding.Top);
                }
            }
            else
            {
                base.OnPaintBackground(e);
            }
        }
    }
}
