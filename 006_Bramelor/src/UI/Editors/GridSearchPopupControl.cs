using System.ComponentModel;
using System.Windows.Forms;

namespace Bramelor.UI.Editors
{
    /// <summary>
    /// Drop-down of a grid column's quick search: the column's values that contain the typed
    /// text. Return with no value selected searches for the typed text itself.
    /// </summary>
    [ToolboxItem(false)]
    public class GridSearchPopupControl : SearchSelectPopupControl
    {
        /// <summary>
        /// A search for typed text rather than for one of the listed values.
        /// </summary>
        public class FakeText
        {
            private readonly string _text;

            public FakeText(string text)
            {
                _text = text;
            }

            public override string ToString()
            {
                return _text;
            }
        }

        protected override void Choose()
        {
            if (SelectedItemIndex >= 0)
            {
                base.Choose();
                return;
            }
            if (ParentComboEdit.Text.Length == 0)
                return;
            Value = new FakeText(ParentComboEdit.Text);
            DialogResult = DialogResult.OK;
            ParentComboEdit.HideDropControl();
        }
    }
}
