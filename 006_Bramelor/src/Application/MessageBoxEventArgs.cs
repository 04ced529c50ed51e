using System;
using System.Drawing;
using System.Windows.Forms;

namespace Bramelor.Application
{
    /// <summary>
    /// What a message box shows: its caption, text and buttons, and under the text an optional
    /// description, details and technical information (e.g. a stack trace to copy). ModalLevel
    /// says whether it blocks the whole window or one tool.
    /// </summary>
    public class MessageBoxEventArgs : EventArgs
    {
        public MessageBoxEventArgs(ModalLevel modalLevel, MessageBoxIcon icon, DialogButtons buttons, string caption, string text)
            : this(modalLevel, icon, buttons, caption, text, null, null, null)
        {
        }

        public MessageBoxEventArgs(ModalLevel modalLevel, MessageBoxIcon icon, DialogButtons buttons, string caption, string text, string description)
            : this(modalLevel, icon, buttons, caption, text, description, null, null)
        {
        }

        public MessageBoxEventArgs(ModalLevel modalLevel, MessageBoxIcon icon, DialogButtons buttons, string caption, string text,
            string description, string details, string technicalInfo)
        {
            ModalLevel = modalLevel;
            Icon = icon;
            Buttons = buttons;
            Caption = caption;
            Text = text;
            Description = description;
            Details = details;
            TechnicalInfo = technicalInfo;
        }

        public ModalLevel ModalLevel { get; private set; }
        public MessageBoxIcon Icon { get; private set; }
        public DialogButtons Buttons { get; private set; }
        public string Caption { get; private set; }
        public string Text { get; private set; }
        public string Description { get; private set; }
        public string Details { get; private set; }
        public string TechnicalInfo { get; private set; }

        /// <summary>
        /// Shown in place of the icon's image when set.
        /// </summary>
        public Image OverrideImage { get; set; }
    }

    /// <summary>
    /// One queued message box: the control that asked for it, what it shows, where the answer
    /// goes, and the control it covers.
    /// </summary>
    internal class MessageBoxParams
    {
        public MessageBoxParams(Control targetControl, MessageBoxEventArgs messageBoxEventArgs, ResultFunc result, Control target)
        {
            TargetControl = targetControl;
            MessageBoxEventArgs = messageBoxEventArgs;
            Result = result;
            Target = target;
        }

        public Control TargetControl { get; private set; }
        public MessageBoxEventArgs MessageBoxEventArgs { get; private set; }
        public ResultFunc Result { get; private set; }
        public Control Target { get; private set; }
    }
}
