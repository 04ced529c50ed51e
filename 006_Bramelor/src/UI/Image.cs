/*
 * Extension helpers for GDI+ images and WinForms painting: cropping, nine-slice resizing, picking
 * cells out of a horizontal strip image, and drawing inset borders and control backgrounds. Resize
 * keeps the corner fragments at their original size and stretches the edges and center.
 * GetResizedImage and DrawResizedImage each build two nine-slice copies: one at the full target
 * width but short, and one at the full target height but narrow. They take the top and bottom
 * strips from the first and the left and right strips from the second, so each strip stretches in
 * one direction only. Clipping goes through IntersectWithShift. DrawBackground calls the
 * non-public Control.PaintBackground, which the static constructor finds once by reflection.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Bramelor.UI
{
    public static class ImageExtension
    {
        /// <summary>
        /// Returns null only when both sides are zero; a rectangle with just one zero side goes on
        /// to the Bitmap constructor. The new bitmap keeps the source pixel format unless it is indexed,
        /// in which case 32bpp ARGB is used.
        /// </summary>
        public static Image Crop(this Image image, Rectangle rectangle)
        {
            if (rectangle.Width == 0 && rectangle.Height == 0) return null;
            // Graphics.FromImage cannot draw into an indexed-format bitmap, hence the switch to
            // 32bpp ARGB for those sources.
            Bitmap target = new Bitmap(rectangle.Width, rectangle.Height, (image.PixelFormat & PixelFormat.Indexed) != 0 ? PixelFormat.Format32bppArgb : image.PixelFormat);
            using (Graphics g = Graphics.FromImage(target))
                g.DrawImage(image, new Rectangle(Point.Empty, rectangle.Size), rectangle, GraphicsUnit.Pixel);
            return target;
        }

        public static Image Resize(this Image image, Size newSize)
        {
            return Resize(image, newSize, 0, 0, 0, 0);
        }

        /// <summary>
        /// Nine-slice scaling. Example: a 30x30 source with all margins 10 resized to 100x50 copies
        /// the four 10x10 corners unscaled, stretches the top edge source (10,0,10,10) to
        /// (10,0,80,10), and stretches the center (10,10,10,10) to (10,10,80,30). With all margins
        /// 0, only the center draw has area, so the whole image is scaled.
        /// </summary>
        public static Image Resize(this Image image, Size newSize, int left, int top, int right, int bottom)
        {
            GraphicsUnit gu = GraphicsUnit.Pixel;
            // A non-positive size yields a 1-pixel bitmap, but the destination rectangles below
            // are still computed from newSize itself.
            int tWidth = 1; if (newSize.Width > 0) tWidth = newSize.Width;
            int tHeight = 1; if (newSize.Height > 0) tHeight = newSize.Height;
            Image target = new Bitmap(tWidth, tHeight);
            using (Graphics gr = Graphics.FromImage(target))
            {
                //draw corners, edges and center
                gr.DrawImage(image, new Rectangle(0, 0, left, top), new Rectangle(0, 0, left, top), gu);
                gr.DrawImage(image, new Rectangle(0, top, left, newSize.Height - top - bottom), new Rectangle(0, top, left, image.Height - top - bottom), gu);
                gr.DrawImage(image, new Rectangle(0, newSize.Height - bottom, left, bottom), new Rectangle(0, image.Height - bottom, left, bottom), gu);
                gr.DrawImage(image, new Rectangle(left, 0, newSize.Width - left - right, top), new Rectangle(left, 0, image.Width - left - right, top), gu);
                gr.DrawImage(image, new Rectangle(left, top, newSize.Width - left - right, newSize.Height - top - bottom), new Rectangle(left, top, image.Width - left - right, image.Height - top - bottom), gu);
                gr.DrawImage(image, new Rectangle(left, newSize.Height - bottom, newSize.Width - left - right, bottom), new Rectangle(left, image.Height - bottom, image.Width - left - right, bottom), gu);
                gr.DrawImage(image, new Rectangle(newSize.Width - right, 0, right, top), new Rectangle(image.Width - right, 0, right, top), gu);
                gr.DrawImage(image, new Rectangle(newSize.Width - right, top, right, newSize.Height - top - bottom), new Rectangle(image.Width - right, top, right, image.Height - top - bottom), gu);
                gr.DrawImage(image, new Rectangle(newSize.Width - right, newSize.Height - bottom, right, bottom), new Rectangle(image.Width - right, image.Height - bottom, right, bottom), gu);
            }
            return target;
        }


        /// <summary>
        /// Cells sit side by side along the top row of the strip: with 16x16 cells, index 3 is read
        /// from x = 48.
        /// </summary>
        public static Image ItemFromImageList(this Image source, Size size, int index)
        {
            Bitmap b = new Bitmap(size.Width, size.Height);
            using (Graphics g = Graphics.FromImage(b))
            {
                g.DrawImage(source, new Rectangle(Point.Empty, size), new Rectangle(new Point(index * size.Width, 0), size), GraphicsUnit.Pixel);
            }
            return b;
        }

        public static Image ItemFromImageList(this Image source, Size size, Enum value)
        {
            // Unboxing through object to int succeeds only when the enum's underlying type is int;
            // otherwise it throws InvalidCastException.
            return source.ItemFromImageList(size, (int)(object)value);
        }

        /// <summary>
        /// Treats the strip as groups of imageCount cells: imageIndex 2, imageCount 4 and index 1
        /// select cell 9.
        /// </summary>
        public static Image ItemFromImageList(this Image source, Size size, int imageIndex, int imageCount, int index)
        {
            return source.ItemFromImageList(size, imageIndex * imageCount + index);
        }

        public static Image ItemFromImageList(this Image source, Size size, int imageIndex, Enum value)
        {
            // The group size is the number of distinct enum values, so aliases that share a value
            // count once.
            int imageCount = Enum.GetValues(value.GetType()).Cast<int>().Distinct().Count();
            return source.ItemFromImageList(size, imageIndex, imageCount, (int)(object)value);
        }


    }

    public static class PaintEventArgsExtension
    {
        /// <summary>
        /// Null when no matching method exists; DrawBackground then fails on Invoke.
        /// </summary>
        private static MethodInfo _paintBackground;
        
        /// <summary>
        /// Looks up the non-public two-argument Control.PaintBackground once by reflection. Mono's
        /// Control has none: then only DrawBackground fails, and the border helpers still draw.
        /// </summary>
        static PaintEventArgsExtension()
        {
            MethodInfo[] allMethods = typeof(Control).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.InvokeMethod);
            _paintBackground = allMethods.Where<MethodInfo>(x => x.Name == "PaintBackground" && x.GetParameters().Length == 2).FirstOrDefault<MethodInfo>();
        }

        /// <summary>
        /// Repaints the control's background into the event's graphics, limited to the event's clip
        /// rectangle.
        /// </summary>
        public static void DrawBackground(this PaintEventArgs e, Control control)
        {
            if (e == null || control == null) throw new ArgumentException("Paremeters can not be null.");
            _paintBackground.Invoke(control, new object[] { e, e.ClipRectangle });
        }

        public static void DrawBorderInset(this Graphics graphics, Rectangle bounds)
        {
            DrawBorderInset(graphics, bounds, Color.Black, Color.FromArgb(180, 180, 180), Color.FromArgb(245, 245, 245), Color.FromArgb(255, 255, 255));
        }

        /// <summary>
        /// Draws the top and left edges in darker, the bottom and right edges in lighter, and an
        /// inner top-left line in lighterHalf. Lines use inclusive end points, so the far edge sits
        /// at X + Width - 1.
        /// </summary>
        public static void DrawBorderInset(this Graphics graphics, Rectangle bounds, Color color, Color darker, Color lighter, Color lighterHalf)
        {
            using (Pen pen = new Pen(darker))
            {
                graphics.DrawLine(pen, bounds.X, bounds.Y, bounds.X + bounds.Width - 1, bounds.Y);
                graphics.DrawLine(pen, bounds.X, bounds.Y, bounds.X, bounds.Y + bounds.Height - 1);
                
                pen.Color = lighter;
                graphics.DrawLine(pen, bounds.X, bounds.Y + bounds.Height - 1, bounds.X + bounds.Width - 1, bounds.Y + bounds.Height - 1);
                graphics.DrawLine(pen, bounds.X + bounds.Width - 1, bounds.Y, bounds.X + bounds.Width - 1, bounds.Y + bounds.Height - 1);

                pen.Color = lighterHalf;
                graphics.DrawLine(pen, bounds.X + 1, bounds.Y + 1, bounds.X + bounds.Width - 2, bounds.Y + 1);
                graphics.DrawLine(pen, bounds.X + 1, bounds.Y + 1, bounds.X + 1, bounds.Y + bounds.Height - 2);

                // ToKnownColor matches only colors created as the Control known color; one built
                // with FromArgb from the same ARGB value does not match, and neither does the
                // Black that the short overload passes. Only a match draws the inner bottom-right
                // ControlLight line.
                if (color.ToKnownColor() == SystemColors.Control.ToKnownColor())
                {
                    pen.Color = SystemColors.ControlLight;
                    graphics.DrawLine(pen, bounds.X + 1, bounds.Y + bounds.Height - 2, bounds.X + bounds.Width - 2, bounds.Y + bounds.Height - 2);
                    graphics.DrawLine(pen, bounds.X + bounds.Width - 2, bounds.Y + 1, bounds.X + bounds.Width - 2, bounds.Y + bounds.Height - 2);
                }
            }
        }

        ///<summary> resize with fragments, but shrink in one dimension only
        ///</summary>
        public static Image GetResizedImage(this Image im, Size newSize, int left, int top, int right, int bottom, Rectangle clipRect, Rectangle innerRect, Control control)
        {
            // calculate clipped newSize
            Rectangle rcOut = IntersectWithShift(new Rectangle(Point.Empty, newSize), clipRect);
            // rcOut is the target rectangle cut down to the clip rectangle's size, with its origin
            // at zero. If the two do not overlap, no image is produced.
            if (rcOut.IsEmpty) return null;
            // The bitmap is first filled with yellow, and only the four border strips are drawn
            // over it, so the center and any area they do not cover keep that fill.
            Image target = new Bitmap(rcOut.Width, rcOut.Height);
            Graphics gr =Graphics.FromImage(target);

            // fill out of image with color
            gr.FillRectangle(Brushes.Yellow, new Rectangle(Point.Empty, rcOut.Size));

            // first resize image for top and bounds mean the size of rows at top and bottom 
            using (Image partTB = im.Resize(new Size(newSize.Width, top + bottom + innerRect.Top+innerRect.Bottom), left, top, right, bottom))
            {
                // draw top 
                Rectangle topImageCropRect = IntersectWithShift(new Rectangle(0, 0, newSize.Width, top), rcOut);
                // partTB is full width, and its height is the top and bottom margins plus
                // innerRect.Top and innerRect.Bottom, so its edges stretch only horizontally. Its
                // first top rows are copied to the top of the target.
                if (!topImageCropRect.IsEmpty)
                {
                    Point ptR = new Point(0, 0);
                    gr.DrawImage(partTB, new Rectangle(ptR, topImageCropRect.Size), topImageCropRect, GraphicsUnit.Pixel);
                }
                //draw bottom
                Rectangle bottomImageCropRect = IntersectWithShift(new Rectangle(0, top + innerRect.Top + innerRect.Bottom, newSize.Width, bottom), rcOut);
                // In partTB the bottom fragment starts after the top margin and the inner rows; it
                // is placed at newSize.Height - bottom in the target.
                if (!bottomImageCropRect.IsEmpty)
                {
                    Point ptR = new Point(0, newSize.Height - bottom);
                    gr.DrawImage(partTB, new Rectangle(ptR , bottomImageCropRect.Size), bottomImageCropRect, GraphicsUnit.Pixel);
                }
            }
            //resize for left (right) width
            using (Image partLR = im.Resize(new Size(left + right + innerRect.Left + innerRect.Right, newSize.Height), left, top, right, bottom))
            {
                //draw left
                Rectangle leftImageCropRect = IntersectWithShift(new Rectangle(0, top, left, newSize.Height - top - bottom), rcOut);
                // partLR is full height, and its width is the left and right margins plus
                // innerRect.Left and innerRect.Right, so its edges stretch only vertically. Its
                // strips fill the side bands between the top and bottom margins.
                if (!leftImageCropRect.IsEmpty)
                {
                    Point ptR = new Point(0, top);
                    gr.DrawImage(partLR, new Rectangle(ptR, leftImageCropRect.Size), leftImageCropRect, GraphicsUnit.Pixel);
                }
                //draw right
                Rectangle rightImageCropRect = IntersectWithShift(new Rectangle(left + innerRect.Left + innerRect.Right, top, right, newSize.Height - top - bottom), rcOut);
                if (!rightImageCropRect.IsEmpty)
                {
                    Point ptR = new Point(newSize.Width - right, top);
                    gr.DrawImage(partLR, new Rectangle(ptR, rightImageCropRect.Size), rightImageCropRect, GraphicsUnit.Pixel);
                }
            }
            // Ends drawing into the target before it is returned.
            gr.Dispose();
            
            return target;
        }

        ///<summary> resize with fragments
        ///</summary>
        public static void DrawBackground(this PaintEventArgs e, Control control, int left, int top, int right, int bottom)
        {
            // Shrinks the client area by the insets and repaints only the part that is also inside
            // the event's clip. Example: a 100x50 client with all insets 5 gives (5,5,90,40).
            Rectangle rect = new Rectangle(Point.Empty, control.ClientSize);
            rect.X += left; rect.Y += top;
            rect.Width -= left + right; rect.Height -= top + bottom;
            PaintEventArgsExtension._paintBackground.Invoke(control, new object[] { e, Rectangle.Intersect(rect, e.ClipRectangle) });
        }

        ///<summary> resize with fragments, but shrink in one dimension only
        ///</summary>
        public static void DrawResizedImage(this Graphics gr, Image im, Size newSize, int left, int top, int right, int bottom, Rectangle clipRect, Rectangle innerRect, Control control)
        {
            // Same strip layout as GetResizedImage, but drawn straight onto gr at coordinates
            // relative to its origin, with no fill under the strips and no intermediate bitmap.
            Image partTB;
            // first resize image for top and bounds mean the size of rows at top and bottom 
            using (partTB = im.Resize(new Size(newSize.Width, top + bottom + innerRect.Top+innerRect.Bottom), left, top, right, bottom))
            {
                // draw top, clipped
                DrawImagePartUnscaledAndClipped(gr, partTB, new Point(0, 0), new Rectangle(0, 0, newSize.Width, top), clipRect);
                //draw bottom
                DrawImagePartUnscaledAndClipped(gr, partTB, new Point(0, newSize.Height - bottom), new Rectangle(0, top + innerRect.Top + innerRect.Bottom, newSize.Width, bottom), clipRect);
            }
            //resize for left (right) width
            Image partLR;
            using (partLR = im.Resize(new Size(left + right + innerRect.Left + innerRect.Right, newSize.Height), left, top, right, bottom))
            {
                //draw left
                DrawImagePartUnscaledAndClipped(gr, partLR, new Point(0, top), new Rectangle(0, top, left, newSize.Height - top - bottom), clipRect);
                //draw right
                DrawImagePartUnscaledAndClipped(gr, partLR, new Point(newSize.Width - right, top), new Rectangle(left + innerRect.Left + innerRect.Right, top, right, newSize.Height - top - bottom), clipRect);
            }
        }

        // draw part of image rectangle without resizing, maintaining clipping
        public static void DrawImagePartUnscaledAndClipped(this Graphics gr, Image im, Point location, Rectangle imageRect, Rectangle clipRect)
        {
            // The source and destination rectangles have the same size, so the image part is
            // copied pixel for pixel, only trimmed to the clip size.
            Rectangle imageCropRect = IntersectWithShift(imageRect, clipRect);
            if (!imageCropRect.IsEmpty) {
                gr.DrawImage(im, new Rectangle(location, imageCropRect.Size),
                          imageCropRect, GraphicsUnit.Pixel);
            }
        }

        //derive interesection rectangle, but arises in another co-ordinates. returns intersection rectangle in another coodinate system
        private static Rectangle IntersectWithShift(Rectangle imageCropRect, Rectangle clipRect)
        {
            // Shifting the first rectangle by the clip's location, intersecting, and shifting back
            // amounts to intersecting it with (0, 0, clip width, clip height). Example:
            // (0,0,100,40) with clip (20,10,50,50) gives (0,0,50,40).
            Rectangle imageCropRectshifted = imageCropRect;
            imageCropRectshifted.Offset(clipRect.Location);
            Rectangle clipRectclipped = Rectangle.Intersect(imageCropRectshifted, clipRect);        //calculate intersection to clipping area for window co-ordinates
            if (clipRectclipped.IsEmpty) return Rectangle.Empty;
            clipRectclipped.Offset(-clipRect.Location.X, -clipRect.Location.Y);                    // retrun back normal image co-ordinates
            return clipRectclipped;
        }

    }
}
