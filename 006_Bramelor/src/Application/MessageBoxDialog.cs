using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Bramelor.UI;

namespace Bramelor.Application
{
    /// <summary>
    /// Message box in the frame of the other dialogs: an icon, the text with its description,
    /// details and technical information, and a row of buttons. Initialize lays it over a window
    /// or tool panel, which stays disabled until a button is pushed; ShowModal shows it in a
    /// window of its own and returns the button pushed.
    /// </summary>
    [ToolboxItem(false)]
    public class MessageBoxDialog : CustomDialog
    {
        private const int ContentWidth = 380;
        private const int ButtonWidth = 80;
        private const int ButtonHeight = 24;

        /// <summary>
        /// The buttons each DialogButtons value shows, in order from left to right.
        /// </summary>
        private static DialogPushedButton[] GetButtons(DialogButtons buttons)
        {
            switch (buttons)
            {
                case DialogButtons.CancelSaveDontSave: return new[] { DialogPushedButton.Save, DialogPushedButton.DontSave, DialogPushedButton.Cancel };
                case DialogButtons.CancelDelete: return new[] { DialogPushedButton.Yes, DialogPushedButton.Cancel };
                case DialogButtons.Close: return new[] { DialogPushedButton.Close };
                case DialogButtons.ContinueClose: return new[] { DialogPushedButton.Continue, DialogPushedButton.Close };
                case DialogButtons.ContinueExit: return new[] { DialogPushedButton.Continue, DialogPushedButton.Exit };
                case DialogButtons.YesNo: return new[] { DialogPushedButton.Yes, DialogPushedButton.No };
                case DialogButtons.OK: return new[] { DialogPushedButton.OK };
                case DialogButtons.OKCancel: return new[] { DialogPushedButton.OK, DialogPushedButton.Cancel };
                case DialogButtons.Exit: return new[] { DialogPushedButton.Exit };
                default: return new DialogPushedButton[0];
            }
        }

        private static string GetButtonText(DialogButtons buttons, DialogPushedButton button)
        {
            if (buttons == DialogButtons.CancelDelete && button == DialogPushedButton.Yes)
                return "Delete";
            if (button == DialogPushedButton.DontSave)
                return "Don't save";
            return button.ToString();
        }

        private static Image GetIconImage(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Error: return SystemIcons.Error.ToBitmap();
                case MessageBoxIcon.Warning: return SystemIcons.Warning.ToBitmap();
                case MessageBoxIcon.Information: return SystemIcons.Information.ToBitmap();
                case MessageBoxIcon.Question: return SystemIcons.Question.ToBitmap();
                default: return null;
            }
        }

        /// <summary>
        /// Fills the dialog from args and sizes it to its content; pushed gets the button pushed.
        /// </summary>
        private void Build(MessageBoxEventArgs args, Action<DialogPushedButton> pushed)
        {
            Text = args.Caption;
            // Laid out below in pixels from the texts' own sizes, so the host's font scales it no more.
            AutoScaleMode = AutoScaleMode.None;
            SuspendLayout();

            int x = 0;
            Image image = args.OverrideImage ?? GetIconImage(args.Icon);
            if (image != null)
            {
                PictureBox icon = new PictureBox();
                icon.Image = image;
                icon.SizeMode = PictureBoxSizeMode.Zoom;
                icon.Bounds = new Rectangle(0, 0, 32, 32);
                panelGeneral.Controls.Add(icon);
                x = 32 + 10;
            }

            int y = 0;
            foreach (string line in new[] { args.Text, args.Description, args.Details })
            {
                if (string.IsNullOrEmpty(line))
                    continue;
                CLabel label = new CLabel();
                label.Text = line;
                if (y == 0)
                    label.Font = new Font(label.Font, FontStyle.Bold);
                label.Size = label.GetPreferredSize(new Size(ContentWidth - x, 0));
                label.Location = new Point(x, y);
                panelGeneral.Controls.Add(label);
                y += label.Height + 6;
            }
            y = Math.Max(y, image != null ? 32 + 6 : 0);

            if (!string.IsNullOrEmpty(args.TechnicalInfo))
            {
                // Read-only but selectable, so the information can be copied.
                TextBox technicalInfo = new TextBox();
                technicalInfo.Multiline = true;
                technicalInfo.ReadOnly = true;
                technicalInfo.ScrollBars = ScrollBars.Vertical;
                technicalInfo.Text = args.TechnicalInfo;
                technicalInfo.Bounds = new Rectangle(0, y, ContentWidth, 100);
                panelGeneral.Controls.Add(technicalInfo);
                y += technicalInfo.Height + 6;
            }

            DialogPushedButton[] buttons = GetButtons(args.Buttons);
            int buttonX = ContentWidth - buttons.Length * (ButtonWidth + 6) + 6;
            foreach (DialogPushedButton button in buttons)
            {
                CButton cButton = new CButton();
                cButton.Text = GetButtonText(args.Buttons, button);
                cButton.Tag = button;
                cButton.Bounds = new Rectangle(buttonX, y + 4, ButtonWidth, ButtonHeight);
                cButton.Click += (sender, e) => pushed((DialogPushedButton)((Control)sender).Tag);
                panelGeneral.Controls.Add(cButton);
                buttonX += ButtonWidth + 6;
            }
            if (buttons.Length > 0)
                y += 4 + ButtonHeight;

            // The frame's padding, the header band shown with a caption, and the 8-pixel space
            // above the content.
            ClientSize = new Size(Padding.Horizontal + ContentWidth,
                Padding.Vertical + (string.IsNullOrEmpty(Text) ? 0 : 20) + 8 + y);
            ResumeLayout(false);
        }

        private void FocusFirstButton()
        {
            foreach (Control control in panelGeneral.Controls)
            {
                if (control is CButton)
                {
                    control.Focus();
                    break;
                }
            }
        }

        /// <summary>
        /// Lays the dialog over the target, centred in the target's parent, and disables the
        /// target. A pushed button removes the dialog, enables the target, calls
        /// callBackMessageBox and then hands the button to the caller's result function.
        /// </summary>
        internal void Initialize(MessageBoxParams messageBoxParams, CallBackMessageBox callBackMessageBox)
        {
            Control target = messageBoxParams.Target;
            Control host = target.Parent;
            Build(messageBoxParams.MessageBoxEventArgs, button =>
            {
                host.Controls.Remove(this);
                target.Enabled = true;
                Dispose();
                callBackMessageBox(messageBoxParams);
                if (messageBoxParams.Result != null)
                    messageBoxParams.Result(button);
            });

            // Without anchors the dialog keeps its place in the middle when the host is resized.
            Anchor = AnchorStyles.None;
            Location = new Point((host.ClientSize.Width - Width) / 2, (host.ClientSize.Height - Height) / 2);
            host.Controls.Add(this);
            BringToFront();
            target.Enabled = false;
            FocusFirstButton();
        }

        public static DialogPushedButton ShowModal(MessageBoxEventArgs args)
        {
            return ShowModal(null, args);
        }

        /// <summary>
        /// Shows the dialog in a window of its own, modal to owner, and returns the button pushed;
        /// closing the window without a button gives Cancel.
        /// </summary>
        public static DialogPushedButton ShowModal(IWin32Window owner, MessageBoxEventArgs args)
        {
            DialogPushedButton result = DialogPushedButton.Cancel;
            using (Form form = new Form())
            {
                MessageBoxDialog dialog = new MessageBoxDialog();
                dialog.Build(args, button =>
                {
                    result = button;
                    form.Close();
                });
                form.Text = args.Caption;
                form.FormBorderStyle = FormBorderStyle.None;
                form.StartPosition = owner == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
                form.ClientSize = dialog.Size;
                form.Controls.Add(dialog);
                form.Shown += (sender, e) => dialog.FocusFirstButton();
                form.ShowDialog(owner);
            }
            return result;
        }

        public static DialogPushedButton ShowModal(string text)
        {
            return ShowModal(new MessageBoxEventArgs(ModalLevel.Application, MessageBoxIcon.None, DialogButtons.OK, null, text));
        }

        public static DialogPushedButton ShowModal(IWin32Window owner, string text, string caption)
        {
            return ShowModal(owner, new MessageBoxEventArgs(ModalLevel.Application, MessageBoxIcon.None, DialogButtons.OK, caption, text));
        }
    }
}
