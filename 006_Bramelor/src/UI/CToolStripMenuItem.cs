using System.Windows.Forms;

namespace Bramelor.UI
{
    /// <summary>
    /// Menu item that takes data bindings, so its text and image can follow a command.
    /// </summary>
    public class CToolStripMenuItem : ToolStripMenuItem, IBindableComponent
    {
        private BindingContext _bindingContext;
        private ControlBindingsCollection _dataBindings;

        /// <summary>
        /// Created on first use so bindings work without a hosting form.
        /// </summary>
        public BindingContext BindingContext
        {
            get
            {
                if (_bindingContext == null)
                    _bindingContext = new BindingContext();
                return _bindingContext;
            }
            set { _bindingContext = value; }
        }

        public ControlBindingsCollection DataBindings
        {
            get
            {
                if (_dataBindings == null)
                    _dataBindings = new ControlBindingsCollection(this);
                return _dataBindings;
            }
        }

        /// <summary>
        /// The strip that holds the item, for a drop-down item the menu it opens in.
        /// </summary>
        public ToolStrip ToolStrip
        {
            get { return Owner; }
        }

        protected override void Dispose(bool disposing)
        {
            // Bindings are cleared first so a bound source no longer pushes values into a disposed
            // item.
            if (disposing && _dataBindings != null)
                _dataBindings.Clear();
            base.Dispose(disposing);
        }
    }
}
