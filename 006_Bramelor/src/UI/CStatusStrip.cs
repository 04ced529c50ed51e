/*
 * Draws the status strip over a stretched frame image and lets a caller put one set of extra items
 * at its front. Every background paint builds a fresh strip-sized bitmap from the statusframe
 * resource and copies only the invalid region to the screen. MergeItems remembers the items it
 * added, so the next call can take them out before adding new ones.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using Bramelor.Properties;
using System.Drawing.Drawing2D;

#endregion

namespace Bramelor.UI
{
    public class CStatusStrip : StatusStrip
    {
        IEnumerable<ToolStripItem> _mergedItems;
        public CStatusStrip()
        {
            SetStyle(ControlStyles.UserPaint, true);
            BackColor = Color.FromArgb(237, 237, 237);
            Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));

            ForeColor = Color.FromArgb(70, 70, 70);
            // AutoSize is off so the fixed height of 26 stays in force.
            AutoSize = false;
            
            Height = 26;
        }


        protected override void OnPaintBackground(PaintEventArgs e)
        {
            using (var temp = GetPaintImage())
            {
                // Source and target rectangles are the same, so the clip region is copied pixel
                // for pixel from the full image.
                e.Graphics.DrawImage(temp, e.ClipRectangle, e.ClipRectangle, GraphicsUnit.Pixel);
            }
        }

        protected virtual Image GetPaintImage()
        {
            var image = new Bitmap(Width, Height);
            using (var g = Graphics.FromImage(image))
            {
                using (var frame = Bramelor.Properties.Resources.statusframe)
                using (var resized = frame.Resize(Size, 4, 4, 4, 4))
                {
                    g.DrawImage(resized, Point.Empty);
                }
            }
            return image;
        }

        /// <summary>
        /// Passing null only removes the earlier set; otherwise the new items go to positions 0, 1,
        /// 2 and so on in their given order, ahead of the strip's own items.
        /// </summary>
        public void MergeItems(IEnumerable<ToolStripItem> mergedItems)
        {
            ToolStripItem item;
            if (_mergedItems != null)
            {
                foreach (var element in _mergedItems)
                {
                    item = element;
                    if (Items.Contains(item)) Items.Remove(item);
                }
                _mergedItems = null;
            }
            _mergedItems = mergedItems;
            if (_mergedItems != null)
            {
                var p = 0;
                foreach (var element in _mergedItems)
                {
                    item = element;
                    Items.Insert(p++, item);
                }
            }
        }
    }
}
