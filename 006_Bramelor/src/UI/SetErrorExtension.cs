/*
 * Tracks error state through a control tree. GetChildErrorFieldValue searches down, depth-first,
 * for an editing ISetError whose ErrorField is set; InvalidateErors walks up from an editing
 * control, repainting non-editing ISetError ancestors.
 */
using System.Windows.Forms;
using Bramelor.UI.ExpandPanel;

namespace Bramelor.UI {
    /// <summary>
    /// Represents the Extension to <see cref="ISetError"/>.
    /// </summary>
    public static class SetErrorExtension {
        /// <summary>
        /// Provides ErrorField accordingly to Implementor.
        /// </summary>
        public static bool GetChildErrorFieldValue(this ISetError instance) {
            // Any other implementor, neither a Control nor a CTabPositionInfo, is treated as
            // having errors.
            if (instance is Control) {
                return (instance as Control).HasChildErrors();
            } else if (instance is CTabPositionInfo) {
                return (instance as CTabPositionInfo).TabPage.HasChildErrors();
            } else
                return true;
        }
        private static bool HasChildErrors(this Control control) {
            bool result = false;
            // Only editing controls carry their own flag; a container's ErrorField is ignored here
            // and it counts only through its children.
            if (control is ISetError && (control as ISetError).EditingControl && (control as ISetError).ErrorField) {
                result = true;
                return result;
            }

            foreach (Control childControl in control.Controls) {
                if (childControl.HasChildErrors()) {
                    result = true;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Invalidates ISetError chain.
        /// </summary>
        public static void InvalidateErors(this ISetError instance) {
            Control control = instance as Control;

            if (control != null && instance.EditingControl) {
                Control tmpControl = control;
                while (tmpControl.Parent != null) {
                    if (tmpControl.Parent is ISetError && !(tmpControl.Parent as ISetError).EditingControl) {
                        // A GroupPanel repaints its child at index 1 and a CTabControl only its
                        // tab area, instead of the whole control.
                        if (tmpControl.Parent is GroupPanel)
                            tmpControl.Parent.Controls[1].Invalidate();
                        else if (tmpControl.Parent is CTabControl)
                            (tmpControl.Parent as CTabControl).InvaludateTabsArea();
                        else
                            tmpControl.Parent.Invalidate();
                    }

                    // The walk does not stop at the first match, so every qualifying ancestor up
                    // to the root is repainted.
                    tmpControl = tmpControl.Parent;
                }
            }
        }
    }
}
