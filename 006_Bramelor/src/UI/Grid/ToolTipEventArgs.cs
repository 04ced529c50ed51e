/*
 * Hands a tooltip handler the cell value and takes back its text, which starts empty; the value is
 * fixed when the event data is created.
 */
using System;

namespace Bramelor.UI.Grid
{
    public class ToolTipEventArgs : EventArgs
    {
        string _toolTipText = "";
        public string ToolTipText
        {
            get
            {
                return _toolTipText;
            }
            set
            {
                _toolTipText = value;
            }
        }

        object _value;
        public object Value
        {
            get
            {
                return _value;
            }
        }

        public ToolTipEventArgs(object value)
        {
            _value = value;
        }
    }
}
