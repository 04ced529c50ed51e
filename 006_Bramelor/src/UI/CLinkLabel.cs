/*
 * Shows a link label that can display an animated load indicator in a 16x16 box at its top-left
 * corner. StartLoadIndicator registers OnFrameChanged with ImageAnimator, and each frame change
 * invalidates only that box. OnPaint then advances the frame and draws it over a patch of
 * BackColor. StopLoadIndicator unregisters the handler and invalidates once more, so the next
 * paint leaves the box empty.
 */
using System.Drawing;
using System.Windows.Forms;
using Bramelor.Properties;

namespace Bramelor.UI
{
    /// <summary>
    /// LinkLabel with a loading animation
    /// </summary>
    public class CLinkLabel : LinkLabel
    {
        #region Start/Stop Procedural Members
        /// <summary>
        /// Guards against registering or unregistering the same handler twice with ImageAnimator;
        /// OnPaint also reads it to decide whether to draw the icon at all.
        /// </summary>
        private bool _currentlyAnimating = false;
        private Bitmap _loadIndicator = Resources.LoadIndicator;

        /// <summary>
        ///Starts loading animation
        /// </summary>
        public void StartLoadIndicator()
        {
            if (!_currentlyAnimating)
            {
                ImageAnimator.Animate(_loadIndicator, new System.EventHandler(OnFrameChanged));
                _currentlyAnimating = true;
            }
        }

        /// <summary>
        /// Stops Loading animation
        /// </summary>
        public void StopLoadIndicator()
        {
            if (_currentlyAnimating)
            {
                ImageAnimator.StopAnimate(_loadIndicator, new System.EventHandler(OnFrameChanged));
                _currentlyAnimating = false;
                // The flag is already cleared, so this invalidation makes OnPaint skip the icon
                // and the last shown frame is erased.
                OnFrameChanged(this, System.EventArgs.Empty);
            }
        }
        #endregion

        #region Layout Members
        protected override Padding DefaultPadding
        {
            get 
            {
                // Left padding 18 equals the icon's x offset 2 plus its width 16, so the link text
                // starts just past the icon box returned by GetImagePosition.
                return new Padding(18, 2, 0, 2);
            }
        }
        
        private Rectangle GetImagePosition()
        {
            return new Rectangle(2, 2, 16, 16);
        }
        #endregion

        #region Paint Procedural Members
        public CLinkLabel()
        {
            ImageAlign = ContentAlignment.TopLeft;
        }
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            // UpdateFrames must run before drawing so the bitmap holds the frame that
            // ImageAnimator last signalled.
            if (_currentlyAnimating) ImageAnimator.UpdateFrames(_loadIndicator);

            base.OnPaint(e);
          
            if (_currentlyAnimating)
            {
                // Clears whatever the base painting left in the icon box before the frame is
                // drawn, so transparent pixels show the background.
                using (Brush backBrush = new SolidBrush(BackColor))
                {
                    e.Graphics.FillRectangle(backBrush, GetImagePosition());
                }
                e.Graphics.DrawImage(_loadIndicator, GetImagePosition());
            }
        }

        private void OnFrameChanged(object o, System.EventArgs e)
        {
            // Repaints only the icon rectangle, not the whole label, on every frame tick.
            Invalidate(GetImagePosition());
        }
        #endregion
    }
}
