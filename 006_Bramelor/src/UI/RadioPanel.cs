/*
 * Group box holding an integer Value; every assignment, even of an unchanged number, raises
 * ValueChanged for any subscribers.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;
using Bramelor.Properties;

namespace Bramelor.UI
{
    public class RadioPanel : CGroupBox
    {
        int _value;

        public RadioPanel()
            : base()
        {
        }

        public int Value
        {
            get { return _value; }
            set { _value = value; OnValueChanged(EventArgs.Empty); }
        }

        public event EventHandler ValueChanged;
        protected void OnValueChanged(EventArgs args)
        {
            if (ValueChanged != null)
                ValueChanged(this, args);
        }
    }
}
