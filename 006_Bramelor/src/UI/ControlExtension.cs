using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Windows.Forms;
using Bramelor.UI;
using Bramelor.Application;
using Bramelor.Application.Settings;

namespace Bramelor.UI {
    /// <summary>
    /// Represents the Extension to <see cref="System.Windows.Forms.Control"/>.
    /// </summary>
    public static class ControlExtension {
        /// <summary>
        /// Default fade-in time in milliseconds used by every overload that takes no show duration.
        /// </summary>
        private const int ShowDurationDefault = 250;
        /// <summary>
        /// Default time in milliseconds before the balloon closes, used by overloads that take no
        /// hide duration.
        /// </summary>
        private const int HideDurationDefault = 5000;

        /// <summary>
        /// One manager is shared by all controls, so only one balloon is tracked at a time across
        /// the application.
        /// </summary>
        private static BalloonManager _balloonManager = new BalloonManager();

        /// <summary>
        /// Shows the Balloon.
        /// </summary>
        /// <param name="control">Hosting control.</param>
        /// <param name="title">Title of balloon.</param>
        /// <param name="text">Text in balloon.</param>
        /// <param name="toolTipIcon">Icon in balloon.</param>
        /// <param name="anchorStyle">Location of balloon.</param>
        /// <param name="rectangle">Rectangle as alignment source.</param>
        /// <param name="hideDuration">Time period after that the balloon will be closed.</param>
        public static void ShowBalloon(this Control control, string title, string text, ToolTipIcon toolTipIcon, AnchorStyles anchorStyle, Rectangle rectangle, int hideDuration) {
            // A hidden control gets no balloon; the call is silently ignored.
            if (control.Visible)
                _balloonManager.ShowBalloon(control, title, text, toolTipIcon, anchorStyle, rectangle,
                    ControlExtension.ShowDurationDefault, hideDuration);
        }

        /// <summary>
        /// Shows the Balloon.
        /// </summary>
        /// <param name="control">Hosting control.</param>
        /// <param name="title">Title of balloon.</param>
        /// <param name="text">Text in balloon.</param>
        /// <param name="anchorStyle">Location of balloon.</param>
        /// <param name="point">Point as alignment source.</param>
        public static void ShowBalloon(this Control control, string title, string text, AnchorStyles anchorStyle, Point point) {
            // Forwards to the full overload with no icon and both default durations, e.g. 250 ms
            // shown and 5000 ms before closing.
            control.ShowBalloon(title, text, ToolTipIcon.None, anchorStyle, point, ControlExtension.ShowDurationDefault, ControlExtension.HideDurationDefault);
        }

        /// <summary>
        /// Shows the Balloon.
        /// </summary>
        /// <param name="control">Hosting control.</param>
        /// <param name="title">Title of balloon.</param>
        /// <param name="text">Text in balloon.</param>
        /// <param name="toolTipIcon">Icon in balloon.</param>
        /// <param name="anchorStyle">Location of balloon.</param>
        /// <param name="point">Point as alignment source.</param>
        public static void ShowBalloon(this Control control, string title, string text, ToolTipIcon toolTipIcon, AnchorStyles anchorStyle, Point point) {
            control.ShowBalloon(title, text, toolTipIcon, anchorStyle, point, ControlExtension.ShowDurationDefault, ControlExtension.HideDurationDefault);
        }

        /// <summary>
        /// Shows the Balloon.
        /// </summary>
        /// <param name="control">Hosting control.</param>
        /// <param name="title">Title of balloon.</param>
        /// <param name="text">Text in balloon.</param>
        /// <param name="toolTipIcon">Icon in balloon.</param>
        /// <param name="anchorStyle">Location of balloon.</param>
        /// <param name="rectangle">Rectangle as alignment source.</param>
        public static void ShowBalloon(this Control control, string title, string text, ToolTipIcon toolTipIcon, AnchorStyles anchorStyle, Rectangle rectangle) {
            control.ShowBalloon(title, text, toolTipIcon, anchorStyle, rectangle, ControlExtension.ShowDurationDefault, ControlExtension.HideDurationDefault);
        }

        /// <summary>
        /// Shows the Balloon.
        /// </summary>
        /// <param name="control">Hosting control.</param>
        /// <param name="title">Title of balloon.</param>
        /// <param name="text">Text in balloon.</param>
        /// <param name="toolTipIcon">Icon in balloon.</param>
        /// <param name="anchorStyle">Location of balloon.</param>
        /// <param name="point">Point as alignment source.</param>
        /// <param name="showDuration">Time period in milliseconds that the balloon will first show itself before closing.</param>
        /// <param name="hideDuration">Time period after that the balloon will be closed.</param>
        public static void ShowBalloon(this Control control, string title, string text, ToolTipIcon toolTipIcon, AnchorStyles anchorStyle, Point point, int showDuration, int hideDuration) {
            // Hidden controls are skipped so no balloon is anchored to something the user cannot
            // see.
            if (control.Visible)
                _balloonManager.ShowBalloon(control, title, text, toolTipIcon, anchorStyle, point,
                    showDuration, hideDuration);
        }

        /// <summary>
        /// Shows the Balloon.
        /// </summary>
        /// <param name="control">Hosting control.</param>
        /// <param name="title">Title of balloon.</param>
        /// <param name="text">Text in balloon.</param>
        /// <param name="toolTipIcon">Icon in balloon.</param>
        /// <param name="anchorStyle">Location of balloon.</param>
        /// <param name="point">Point as alignment source.</param>
        /// <param name="showDuration">Time period in milliseconds that the balloon will first show itself before closing.</param>
        /// <param name="hideDuration">Time period after that the balloon will be closed.</param>
        /// <param name="useMonoshir">Show at monitoring.</param>
        public static void ShowBalloon(this Control control, string title, string text, ToolTipIcon toolTipIcon, AnchorStyles anchorStyle, Point point, int showDuration, int hideDuration, Boolean useMonoshir) {
            if (control.Visible)
                _balloonManager.ShowBalloon(control, title, text, toolTipIcon, anchorStyle, point,
                    showDuration, hideDuration, useMonoshir);
        }

        /// <summary>
        /// Shows the Balloon.
        /// </summary>
        /// <param name="control">Hosting control.</param>
        /// <param name="title">Title of balloon.</param>
        /// <param name="text">Text in balloon.</param>
        /// <param name="toolTipIcon">Icon in balloon.</param>
        /// <param name="anchorStyle">Location of balloon.</param>
        /// <param name="rectangle">Rectangle as alignment source.</param>
        /// <param name="showDuration">Time period in milliseconds that the balloon will first show itself before closing.</param>
        /// <param name="hideDuration">Time period after that the balloon will be closed.</param>
        public static void ShowBalloon(this Control control, string title, string text, ToolTipIcon toolTipIcon, AnchorStyles anchorStyle, Rectangle rectangle, int showDuration, int hideDuration) {
            if (control.Visible)
                _balloonManager.ShowBalloon(control, title, text, toolTipIcon, anchorStyle, rectangle,
                    showDuration, hideDuration);
        }

        /// <summary>
        /// Gets whether the Balloon is active.
        /// </summary>
        /// <param name="control">Hosting control.</param>
        public static bool IsBalloonActive(this Control control) {
            // Reports the shared manager's state, not anything specific to this control.
            return _balloonManager.IsActive;
        }

        /// <summary>
        /// Hides the Balloon.
        /// </summary>
        /// <param name="control">Hosting control.</param>
        public static void HideBalloonInstance(this Control control) {
            // Hides whatever balloon is current, even if another control opened it.
            _balloonManager.Hide();
        }

        /// <summary>
        /// Gets <see cref="PopUpManager{TControl}"/> instance.
        /// </summary>
        /// <param name="parentControl">Parent control.</param>
        /// <param name="autoSize">Auto size.</param>
        /// <param name="autoClose">Auto close.</param>
        public static PopUpManager<TControl> GetPopUpInstance<TControl>(this Control parentControl, bool autoSize, bool autoClose) where TControl : Control {
            return PopUpManager<TControl>.GetInstance<TControl>(parentControl, autoSize, autoClose);
        }

        /// <summary>
        /// Gets <see cref="PopUpManager{TControl}"/> instance.
        /// </summary>
        /// <param name="parentControl">Parent control.</param>
        /// <param name="autoClose">Auto close.</param>
        /// <param name="position">The <see cref="Point"/> value that represents good control position based on parent control location.</param>
        public static PopUpManager<TControl> GetPopUpInstance<TControl>(this Control parentControl, bool autoClose, Point position) where TControl : Control {
            return PopUpManager<TControl>.GetInstance<TControl>(parentControl, autoClose, position);
        }

        /// <summary>
        /// Private holder for the dialog-state event so that only this class can raise it.
        /// </summary>
        private class CanShowDialogEventsClass : ICanShowDialogEvents {
            private event EventHandler _stateChanged;
            public event EventHandler StateChanged {
                add { _stateChanged += value; }
                remove { _stateChanged -= value; }
            }

            private void OnCanShowDialogStateChanged() {
                if (_stateChanged != null)
                    _stateChanged(this, EventArgs.Empty);
            }

            public void NotifyStateChanged() {
                OnCanShowDialogStateChanged();
            }
        }

        private static CanShowDialogEventsClass _canShowDialogsEvents;

        /// <summary>
        /// Lazily creates one shared events object; CompareExchange keeps the first instance if two
        /// threads race, so subscribers never end up on a discarded object.
        /// </summary>
        public static ICanShowDialogEvents CanShowDialogEvents(this ITypedServiceProvider serviceProvider) {
            if (_canShowDialogsEvents == null)
                Interlocked.CompareExchange<CanShowDialogEventsClass>(ref _canShowDialogsEvents, new CanShowDialogEventsClass(), null);

            return _canShowDialogsEvents;
        }

        /// <summary>
        /// Walks up the parent chain to the nearest host instrument; returns null when the control
        /// is not inside one.
        /// </summary>
        public static ApplicationWindowsTree FindInstrument(this Control target) {
            if (target is IHostInstrumentControl) {
                return (target as IHostInstrumentControl).ApplicationWindowsTree;
            } else {
                Control parent = target.Parent;
                while (parent != null && !(parent is IHostInstrumentControl)) {
                    parent = parent.Parent;
                }

                if (parent is IHostInstrumentControl) {
                    return (parent as IHostInstrumentControl).ApplicationWindowsTree;
                }

                return null;
            }
        }

        #region [IsInputDialogShown -> CanShowDialog]
        /// <summary>
        /// Application-wide check: false while any message box dialog sits directly on the main
        /// window.
        /// </summary>
        public static Boolean CanShowDialog(this ITypedServiceProvider serviceProvider) {
            return !serviceProvider.GetService<IUIControl>().MainWindow.Controls.Cast<Control>().Any(x => x is MessageBoxDialog);
        }
        /// <summary>
        /// Public overload that counts custom dialogs but never makes them blink.
        /// </summary>
        public static Boolean CanShowDialog(this Control target, ModalLevel modalLevel) {
            return target.CanShowDialog(modalLevel, true, false);
        }
        /// <summary>
        /// Public overload that makes an open custom dialog blink when it is the reason for
        /// refusing.
        /// </summary>
        public static Boolean CanShowDialog(this Control target, ModalLevel modalLevel, bool includeCustomDialog) {
            return target.CanShowDialog(modalLevel, includeCustomDialog, true);
        }
        /// <summary>
        /// A tab-level check tests the tab page for a message box first, then optionally its panel
        /// for a custom dialog.
        /// </summary>
        private static Boolean CanShowDialog(this Control target, ModalLevel modalLevel, bool includeCustomDialog, bool blink) {
            if (modalLevel == ModalLevel.Application) {
                return !target.FindForm().Controls.Cast<Control>().Any(x => x is MessageBoxDialog);
            } else {
                // Assumes the target lies inside an instrument; otherwise FindInstrument returns
                // null and this throws.
                IHostInstrumentControl tp = target.FindInstrument().TabPage;
                bool result = !(tp as Control).Controls.Cast<Control>().Any(x => x is MessageBoxDialog);
                if (!result) // There is a MessageBoxDialog => !result
                    return false;

                if (!includeCustomDialog)
                    return result;

                // Only the panel is searched for custom dialogs, while message boxes are searched
                // on the tab page itself.
                result = !tp.Panel.Controls.Cast<Control>().Any(x => x is CustomDialog);
                if (!result && blink) {
                    (tp.Panel.Controls.Cast<Control>().First(x => x is CustomDialog) as CustomDialog).Blink();
                }
                return result;
            }
        }
        #endregion

        /// <summary>
        /// Pending dialogs for all targets; shared state guarded by locking the list itself.
        /// </summary>
        private static List<MessageBoxParams> _listMessageBoxParams = new List<MessageBoxParams>();
        public static void MessageBoxShow(this ITypedServiceProvider serviceProvider, MessageBoxEventArgs messageBoxEventArgs, ResultFunc result) {
            // This overload only serves window-wide dialogs, so a tab-level request is rejected.
            if (messageBoxEventArgs.ModalLevel != ModalLevel.Application)
                throw new ArgumentException();
            ((Control)serviceProvider.GetService<IUIControl>().MainWindow).MessageBoxShow(messageBoxEventArgs, result);
        }
        public static void MessageBoxShow(this ApplicationWindowsTree tree, MessageBoxEventArgs messageBoxEventArgs, ResultFunc result) {
            (tree.TabPage as Control).MessageBoxShow(messageBoxEventArgs, result);
        }
        public static void MessageBoxShow(this ApplicationWindow window, MessageBoxEventArgs messageBoxEventArgs, ResultFunc result) {
            ((Control)window).MessageBoxShow(messageBoxEventArgs, result);
        }
        /// <summary>
        /// Queues the request, then shows it at once only if it is the first pending for its target
        /// and no dialog is open there.
        /// </summary>
        private static void MessageBoxShow(this Control targetControl, MessageBoxEventArgs messageBoxEventArgs, ResultFunc result) {
            Control target;
            // Window-level dialogs go on the first form child that is not itself a message box.
            if (messageBoxEventArgs.ModalLevel == ModalLevel.Application)
                target = targetControl.FindForm().Controls.Cast<Control>().First(x => !(x is MessageBoxDialog));
            else
                target = targetControl.FindInstrument().TabPage.Panel;
            if (target == null)
                throw new ArgumentException("Target cannot be null.");

            // The add is locked, but the query below reads the list unlocked.
            lock (_listMessageBoxParams) {
                _listMessageBoxParams.Add(new MessageBoxParams(targetControl, messageBoxEventArgs, result, target));
            }
            MessageBoxParams[] queryList = _listMessageBoxParams.Where(mbp => Object.ReferenceEquals(mbp.Target, target)).ToArray();
            // Shows only the oldest queued entry for this target; later ones wait for the close
            // callback below.
            if (queryList.Length > 0 && queryList.First().Target.CanShowDialog(queryList.First().MessageBoxEventArgs.ModalLevel, false)) {
                // The dialog has to be created on the target's UI thread, so calls from other
                // threads are marshalled.
                if (target.InvokeRequired)
                    target.Invoke(new CallBackMessageBox(InvokeMessageBoxShow), queryList.First());
                else
                    InvokeMessageBoxShow(queryList.First());
            }
        }
        /// <summary>
        /// Shows one queued dialog; its close callback removes it and chains the next one for the
        /// same target.
        /// </summary>
        private static void InvokeMessageBoxShow(MessageBoxParams mbp) {
            MessageBoxShow(mbp, _messageBoxParams => {
                lock (_listMessageBoxParams) {
                    _listMessageBoxParams.Remove(_messageBoxParams);
                }

                // After removal the next entry in queue order for the same target is shown, so
                // dialogs appear one by one in request order.
                MessageBoxParams[] queryList = _listMessageBoxParams.Where(m => Object.ReferenceEquals(m.Target, _messageBoxParams.Target)).ToArray();
                if (queryList.Length > 0 && queryList.First().Target.CanShowDialog(queryList.First().MessageBoxEventArgs.ModalLevel, false)) {
                    InvokeMessageBoxShow(queryList.First());
                } else {
                    // Listeners are told once the queue for this target is empty or blocked.
                    if (_canShowDialogsEvents != null) {
                        _canShowDialogsEvents.NotifyStateChanged();
                    }
                }
            });
            // Raised right after opening, so listeners can re-query CanShowDialog.
            if (_canShowDialogsEvents != null) {
                _canShowDialogsEvents.NotifyStateChanged();
            }
        }
        private static void MessageBoxShow(MessageBoxParams messageBoxParams, CallBackMessageBox callBackMessageBox) {
            if (messageBoxParams.MessageBoxEventArgs.ModalLevel == ModalLevel.Application) {
                // Both levels check the target's siblings, so a second message box on the same
                // parent throws instead of stacking.
                if (messageBoxParams.Target.Parent.Controls.Cast<Control>().Any(x => x is MessageBoxDialog))
                    throw new Exception("Dialog already opened.");
            } else {
                if (messageBoxParams.Target.Parent.Controls.Cast<Control>().Any(x => x is MessageBoxDialog))
                    throw new Exception("Dialog already opened.");
            }

            // The dialog attaches itself in Initialize; nothing here keeps a reference.
            MessageBoxDialog dialog = new MessageBoxDialog();
            dialog.Initialize(messageBoxParams, callBackMessageBox);
        }

        #region [SettingsContainer]
        /// <summary>
        /// Returns the settings entry for this control, or null when it is in a custom dialog or
        /// has no settings owner.
        /// </summary>
        public static ISettingsEntries GetControlSettings(this Control control) {
            ApplicationWindowsTree ait = control.FindInstrument();
            ISettingsEntries settingsEntries = null;
            SettingsContainer settingsContainer;
            Control tmpControl;
            if (ait != null) { // Work with Instrument
                settingsEntries = ait.ServiceProvider.GetService<ISettingsEntries>();
                settingsContainer = settingsEntries as SettingsContainer;

                // This is not instance of Instrument here
                tmpControl = control;
                List<Control> controlPath = new List<Control>();
                // Collects the control path up to the owning window; the loop assumes such a
                // window is an ancestor.
                while (!(tmpControl is ApplicationWindow)) {
                    if (tmpControl is CustomDialog)
                        return null;
                    controlPath.Add(tmpControl);
                    tmpControl = tmpControl.Parent;
                }

                // The lookup is namespaced by the instrument type name, then the window name, then
                // each control name from outer to inner.
                ISettingsEntry settingsContext = settingsContainer.Namespaces[ait.GetType().FullName][tmpControl.Name];
                foreach (string path in controlPath.Select(x => x.Name).Reverse().ToArray()) {
                    settingsContext = settingsContext[path];
                }

                return settingsContext;
            } else {
                tmpControl = control;

                // Outside an instrument the nearest IQueryService ancestor provides settings,
                // keyed only by its type and this control's name.
                while (tmpControl != null && !(tmpControl is IQueryService))
                    tmpControl = tmpControl.Parent;

                if (tmpControl is IQueryService) {
                    settingsEntries = (tmpControl as IQueryService).ServiceProvider.GetService<ISettingsEntries>();
                    settingsContainer = settingsEntries as SettingsContainer;

                    return settingsContainer.Namespaces[tmpControl.GetType().FullName][control.Name];
                } else {
                    return null;
                }
            }
        }
        #endregion

        #region [CheckSetErrorControls]
        /// <summary>
        /// Clears old messages, then reports field errors before required-field errors; at most one
        /// callback runs and false means invalid.
        /// </summary>
        public static bool ValidateActiveContext(this Control hostControl, Action onHasErrors, Action onHasRequiredFieldErrors) {
            bool result = true;

            hostControl.ClearErrors();

            if (hostControl.HasErrors()) {
                result = false;
                if (onHasErrors != null)
                    onHasErrors();
            } else if (hostControl.HasRequiredFieldErrors()) {
                result = false;
                if (onHasRequiredFieldErrors != null)
                    onHasRequiredFieldErrors();
            }

            return result;
        }
        private static void ClearErrors(this Control control) {
            // Tabs report errors through their tab control; editing controls keep their own
            // messages and are not cleared.
            foreach (Control childControl in control.Controls) {
                if (childControl is TabPage && (childControl as TabPage).GetISetError() != null) {
                    (childControl as TabPage).GetISetError().SetErrorString(String.Empty);
                } else if (childControl is ISetError && !(childControl as ISetError).EditingControl && !(childControl is CTabControl)) {
                    (childControl as ISetError).SetErrorString(String.Empty);
                }
                childControl.ClearErrors();
            }
        }
        private static bool HasErrors(this Control control) {
            bool result = false;
            // A control with its own error flag stops the search; its children are not visited.
            if (control is ISetError && (control as ISetError).ErrorField) {
                result = true;
                return result; // Not All Controls check - ok
            }
            foreach (Control childControl in control.Controls) {
                if (childControl.HasErrors()) {
                    // Errors found under a disabled child are ignored and the search goes on to
                    // the next sibling.
                    if (!childControl.Enabled) // Not All Controls check - ok
                        continue;
                    // Selects the tab that holds the first error so the user can see it.
                    if (childControl is TabPage && (childControl as TabPage).GetISetError() != null) {
                        ((childControl as TabPage).Parent as CTabControl).SelectedTab = (childControl as TabPage);
                    }
                    result = true;
                    break;
                }
            }

            return result;
        }
        private static bool HasRequiredFieldErrors(this Control control) {
            bool result = false;
            // Only ComboEdit is checked; whitespace-only text counts as empty.
            if (control is Editors.ComboEdit && (control as Editors.ComboEdit).RequiredField && (control as Editors.ComboEdit).Text.Trim().Length == 0) {
                result = true;
                return result; // Not All Controls check - ok
            }
            foreach (Control childControl in control.Controls) {
                if (childControl.HasRequiredFieldErrors()) {
                    if (!childControl.Enabled) // Not All Controls check - ok
                        continue;
                    // Marks the containing tab or container and selects the tab; search stops at
                    // the first hit.
                    if (childControl is TabPage && (childControl as TabPage).GetISetError() != null) {
                        (childControl as TabPage).GetISetError().SetErrorString("Заполните обязательные поля!!!");
                        ((childControl as TabPage).Parent as CTabControl).SelectedTab = (childControl as TabPage);
                    } else if (childControl is ISetError && !(childControl as ISetError).EditingControl && !(childControl is CTabControl)) {
                        (childControl as ISetError).SetErrorString("Заполните обязательные поля!!!");
                    }
                    result = true;
                    break;
                }
            }

            return result;
        }
        #endregion
    }
}
