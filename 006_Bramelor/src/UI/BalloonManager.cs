using System.Windows.Forms;
using System.Drawing;

namespace Bramelor.UI
{
    /// <summary>
    /// Manages balloon catalog
    /// </summary>
    internal class BalloonManager
    {
        /// <summary>
        /// Active ballon service;
        /// </summary>
        private BallonService _balloonService = null;

        /// <summary>
        /// Flag that indicates presence of the alive balloon
        /// </summary>
        public bool IsActive
        {
            get
            {
                // No service has been created before the first ShowBalloon, which counts as no
                // balloon.
                if (_balloonService == null) return false;
                return _balloonService.IsActive;
            }
        }
        /// <summary>
        /// Shows balloon in the catalog
        /// </summary>
        public void ShowBalloon(Control control, string title, string text, 
            ToolTipIcon toolTipIcon, AnchorStyles anchorStyles,  Point point, 
            int showDuration, int hideDuration)
        {
            
            // Deactivate current balloon
            if (IsActive) _balloonService.KillBalloon();
            // Each call creates a new service, so handlers from the old one stay attached until
            // its form is disposed.
            _balloonService = new BallonService();
            _balloonService.ShowBalloon(control, title, text, toolTipIcon, anchorStyles,
                point, showDuration, hideDuration);
        }
        /// <summary>
        /// Same as the point overload, but passes the useMonoshir flag on to the balloon form.
        /// </summary>
        public void ShowBalloon(Control control, string title, string text,
            ToolTipIcon toolTipIcon, AnchorStyles anchorStyles, Point point,
            int showDuration, int hideDuration, bool useMonoshir)
        {

            // Deactivate current balloon
            if (IsActive) _balloonService.KillBalloon();
            _balloonService = new BallonService();
            _balloonService.ShowBalloon(control, title, text, toolTipIcon, anchorStyles,
                point, showDuration, hideDuration, useMonoshir);
        }

        /// <summary>
        /// Shows balloon in the catalog
        /// </summary>
        public void ShowBalloon(Control control, string title, string text,
            ToolTipIcon toolTipIcon, AnchorStyles anchorStyles, Rectangle rectangle,
            int showDuration, int hideDuration)
        {

            // Deactivate current balloon
            if (IsActive) _balloonService.KillBalloon();
            _balloonService = new BallonService();
            _balloonService.ShowBalloon(control, title, text, toolTipIcon, anchorStyles,
                rectangle, showDuration, hideDuration);
        }
        ///<summary>
        /// Hides the balloon
        /// </summary>
        public void Hide()
        {
            // Does nothing when no balloon is alive, so calling it repeatedly is harmless.
            if (IsActive) _balloonService.KillBalloon();
        }
    }
}
