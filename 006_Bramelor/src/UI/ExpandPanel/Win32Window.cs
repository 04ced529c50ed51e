/*
 * Subclasses a control's native window through the WinForms NativeWindow class so its window
 * messages can be watched, and closes a ToolStripDropDown when certain messages arrive. The
 * generic base stores the target control, and AssignHandle attaches to the target's Handle. The
 * two subclasses differ in which message ids close the drop-down.
 */
using System.Windows.Forms;
using System.Security.Permissions;
using Bramelor.UI.Editors;

namespace Bramelor.UI.ExpandPanel
{
    public class NativeWindow<Target> : NativeWindow where Target : Control
    {

        protected Target _target;

        public NativeWindow(Target target)
        {
            _target = target;
        }

        /// <summary>
        /// Reading Handle creates the target's handle if it does not exist yet; messages arrive
        /// here only after this call.
        /// </summary>
        public virtual void AssignHandle()
        {
            AssignHandle(_target.Handle);
        }
    }

    public class ActiveFormNativeWindow : NativeWindow<ToolStripDropDown>
    {
        public ActiveFormNativeWindow(ToolStripDropDown parent)
            : base(parent)
        {
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // Default processing runs first, so each message is fully handled before the drop-down
            // closes.
            base.WndProc(ref m);
            if (m.Msg == 0x201 || m.Msg == 0x214 ||
              m.Msg == 0x216 || m.Msg == 0x112 ||
              m.Msg == 0x1C)
            {
                _target.Close();
                return;
            }
            else if (m.Msg == 0x210 && m.WParam.ToInt32() == (0x201))
            {
                _target.Close();
                return;
            }
            // Releases the handle before closing, so this object stops receiving messages for the
            // window.
            if (m.Msg == 0x10)
            {
                this.ReleaseHandle();
                _target.Close();
            }
        }
    }

    public class ToolStripDropDownNativeWindow : NativeWindow<ToolStripDropDown>
    {
        public ToolStripDropDownNativeWindow(ToolStripDropDown target)
            : base(target)
        {
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == 0x10)
            {
                this.ReleaseHandle();
                _target.Close();
            }
        }
    } // class
}
