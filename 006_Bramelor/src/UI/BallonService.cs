/*
 * Drives one balloon at a time. Each ShowBalloon overload first closes any previous balloon and
 * then creates a BalloonForm for the given control. It hooks the control and its parent form so
 * that leaving, focusing, clicking, typing or deactivation closes the balloon, and then shows the
 * form at once or after a delay. The single ToolTipTimer field holds the next pending step. A
 * popup-delay tick shows the form and, when a hide duration is set, arms a fresh timer that closes
 * it. The form's Disposed event unhooks everything and clears _control, which is what IsActive
 * reports.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Bramelor.UI
{
    /// <summary>
    /// Контроллер, обеспечивающий стабильность работы BalloonForm
    /// </summary>
    internal class BallonService
    {
        /// <summary>
        /// Helper class that intervenes in tooltip state machine.
        /// Necessary to define direction of tick handling - KillBalloon 
        /// (hide by timer) or PopupBalloon
        /// </summary>
        private class ToolTipTimer : Timer
        {
            /// <summary>
            /// The balloon form this timer shows or closes when it ticks.
            /// </summary>
            private IWin32Window _owner;
            /// <summary>
            /// True for the delay before showing, false for the countdown before closing;
            /// TimerHandler branches on it.
            /// </summary>
            private bool _isPopupDelay;

            public ToolTipTimer(IWin32Window owner, bool isPopupDelay)
            {
                _owner = owner;
                _isPopupDelay = isPopupDelay;
            }

            /// <summary>
            /// Just tie-in, as Timer.Owner is accessible only within the framework
            /// </summary>
            public IWin32Window Owner
            {
                get
                {
                    return _owner;
                }
            }
            public bool IsPopupDelay
            {
                get
                {
                    return _isPopupDelay;
                }
            }
        }

        /// <summary>
        /// At most one timer exists. Show and Hide stop and dispose it before doing anything else,
        /// so a tick from an earlier step cannot act again.
        /// </summary>
        private ToolTipTimer _toolTipTimer; 
        
        /// <summary>
        /// All BalloonForms are parked on underlying control. 
        /// Tooltip will be killed on parent form deactivation.
        /// </summary>
        private Form _parentForm;
        private Control _control;
        /// <summary>
        /// Kept so that KillBalloon can still close a balloon that has no pending timer.
        /// </summary>
        private Form _balloonForm;

        /// <summary>
        /// Milliseconds the shown balloon stays before it is closed; zero means it stays until an
        /// event or KillBalloon closes it.
        /// </summary>
        private int _hideDuration;

        /// <summary>
        /// Indicates that balloon is alive
        /// </summary>
        public bool IsActive
        {
            get
            {
                // _control is cleared only in UnsubscribeEvents, so this stays true from
                // ShowBalloon until the form is disposed.
                return _control != null;
            }
        }

        /// <summary>
        /// <см cref="ShowBalloon(Control,string,string,ToolTipIcon,AnchorStyles,Point,int,int,bool)"/>
        /// </summary>
        public void ShowBalloon(Control control, string title, string text, ToolTipIcon toolTipIcon,
            AnchorStyles anchorStyles, Point point, int showDuration, int hideDuration)
        {
            // Kill the previous balloon if not killed yet
            KillBalloon();
            // Set only after KillBalloon, because closing the old form may run FormDisposed, which
            // clears _control.
            _control = control;
            _hideDuration = hideDuration;
            var form = new BalloonForm(control, title, text, toolTipIcon, anchorStyles, point);
            SubscribeToEvents(control, form);
            
            // Example: with showDuration 500 and hideDuration 3000, a popup-delay timer ticks
            // after 500 ms. Show then displays the form and arms a 3000 ms hide timer, whose tick
            // closes the form. With showDuration 0 the form appears at once.
            if (showDuration == 0) Show(form); else StartTimer(form, showDuration, true);
        }
        /// <summary>
        /// <см cref="ShowBalloon(Control,string,string,ToolTipIcon,AnchorStyles,Point,int,int,bool)"/>
        /// </summary>
        public void ShowBalloon(Control control, string title, string text, ToolTipIcon toolTipIcon,
            AnchorStyles anchorStyles, Point point, int showDuration, int hideDuration, bool useMonoshir)
        {
            // Kill the previous balloon if not killed yet
            KillBalloon();
            _control = control;
            _hideDuration = hideDuration;
            var form = new BalloonForm(control, title, text, toolTipIcon, anchorStyles, point);
            // Only this overload sets UseMonoshir, and it does so before the form can be shown.
            form.UseMonoshir = useMonoshir;
            SubscribeToEvents(control, form);

            if (showDuration == 0) Show(form); else StartTimer(form, showDuration, true);
        }

        /// <summary>
        /// <см cref="ShowBalloon(Control,string,string,ToolTipIcon,AnchorStyles,Point,int,int)"/> overload
        /// </summary>
        public void ShowBalloon(Control control, string title, string text, ToolTipIcon toolTipIcon,
            AnchorStyles anchorStyles, Rectangle rectangle, int showDuration, int hideDuration)
        {
            // Kill the previous balloon if not killed yet
            KillBalloon();
            _control = control;
            _hideDuration = hideDuration;
            var form = new BalloonForm(control, title, text, toolTipIcon, anchorStyles, rectangle);
            SubscribeToEvents(control, form);
            
            if (showDuration == 0) Show(form); else StartTimer(form, showDuration, true);
        }
        /// <summary>
        /// Hides balloon immediately
        /// </summary>
        public void KillBalloon()
        {
            // A balloon shown with no hide duration has no timer, so the stored form is closed instead.
            if (_toolTipTimer != null)
            {
                // While a timer is pending, its Owner is the current form, so this also closes a
                // balloon whose popup delay has not yet elapsed.
                Hide(_toolTipTimer.Owner);
            }
            else if (_balloonForm != null)
            {
                Hide(_balloonForm);
            }
        }
        private void Show(IWin32Window win32Window)
        {
            if (win32Window == null)
            {
                throw new ArgumentNullException("win");
            }

            // Stopping here disposes the popup-delay timer that may have called Show. StartTimer
            // below then builds a new timer with IsPopupDelay false; reusing the old one would
            // show again instead of hiding.
            StopTimer();
            if (win32Window is Form)
            {
                var tmp = win32Window as Form;
                if (!tmp.IsDisposed)
                {
                    (tmp as BalloonForm).ShowBalloon();    
                    if (_hideDuration != 0) StartTimer(win32Window, _hideDuration, false);   
                }
            }
        }
        private void Hide(IWin32Window win32Window)
        {
            if (win32Window == null)
            {
                throw new ArgumentNullException("win");
            }

            StopTimer();
            if (win32Window is Form)
            {
                var tmp = win32Window as Form;
                // A form that is already disposed is skipped, so repeated kills do nothing
                // further.
                if (!tmp.IsDisposed) tmp.Close();
            }
        }
        private void StopTimer()
        {
            // Clearing the field makes the next StartTimer build a new timer with its own owner
            // and direction.
            var timer = _toolTipTimer;
            if (timer != null)
            {
                timer.Stop();
                timer.Dispose();
                _toolTipTimer = null;
            }
        }
        private void StartTimer(IWin32Window win32Window, int interval, bool isPopupDelay)
        {
            // An existing timer keeps its owner and direction; only its interval changes before it
            // restarts.
            if (_toolTipTimer == null)
            {
                _toolTipTimer = new ToolTipTimer(win32Window, isPopupDelay);
                // This is a Windows Forms timer, so TimerHandler runs on the UI thread and can
                // work with the forms directly.
                _toolTipTimer.Tick += TimerHandler;
            }

            _toolTipTimer.Interval = interval;
            _toolTipTimer.Start();
        }

        #region Subscription stuff
        private void SubscribeToEvents(Control control, Form form)
        {
            form.Disposed += FormDisposed;
            _balloonForm = form;
            control.MouseLeave += ControlMouseLeave;
            control.Leave += ControlMouseLeave;
            // Enter goes to the same handler, so focusing the control also closes the balloon.
            control.Enter += ControlMouseLeave;
            control.MouseDown += ControlMouseDown;
            control.KeyDown += ControlKeyDown;
            // FindForm can return null for a control not placed on a form; in that case
            // deactivation is not watched.
            _parentForm = control.FindForm();
            if (_parentForm != null)
            {
                _parentForm.Deactivate += ParentFormDeactivate;
            }
        }
        private void UnsubscribeEvents(Control control, Form form)
        {
            form.Disposed -= FormDisposed;
            control.MouseLeave -= ControlMouseLeave;
            control.Leave -= ControlMouseLeave;
            control.Enter -= ControlMouseLeave;
            control.MouseDown -= ControlMouseDown;
            control.KeyDown -= ControlKeyDown;
            if (_parentForm != null)
            {
                _parentForm.Deactivate -= ParentFormDeactivate;
            }
            _parentForm = null;
            _balloonForm = null;
            _control = null;

        }
        private void FormDisposed(object sender, EventArgs e)
        {
            // The sender is the form, so the stored _control supplies the control whose handlers
            // are removed.
            UnsubscribeEvents(_control, sender as Form);
        }
        private void ControlMouseLeave(object sender, EventArgs args)
        {
            KillBalloon();
        }
        private void ControlMouseDown(object sender, MouseEventArgs args)
        {
            KillBalloon();
        }
        private void ControlKeyDown(object sender, KeyEventArgs args)
        {
            KillBalloon();
        }
        private void ParentFormDeactivate(object sender, EventArgs args)
        {
            // Form.ActiveForm is null when no form of this application is active, so switching to
            // another form of the same application leaves the balloon open.
            if (Form.ActiveForm == null) KillBalloon();
        }
        private void TimerHandler(object sender, EventArgs args)
        {
            // The sender is always a ToolTipTimer, because TimerHandler is attached only in
            // StartTimer.
            if (((ToolTipTimer)sender).IsPopupDelay)
            {
                Show(((ToolTipTimer)sender).Owner);
            }
            else
            {
                Hide(((ToolTipTimer)sender).Owner);
            }
        }
        #endregion
    }
}
