/*
 * Tab page for one application windows tree: it keeps a reference to the tree and fills itself
 * with a docked host panel. Through IHostInstrumentControl it exposes its parent and an image
 * taken from the tree's selected window, with the tree's own image as the fallback.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Bramelor.Application
{
    [ToolboxItem(false)]
    public class CTabPage : TabPage, IHostInstrumentControl
    {
        private HostInstrumentPanel _panel;
        private ApplicationWindowsTree _windowTree;

        public CTabPage(ApplicationWindowsTree WindowTree)
        {
            _windowTree = WindowTree;

            _panel = new HostInstrumentPanel();
            _panel.Dock = DockStyle.Fill;
            this.Controls.Add(_panel);
            _panel.BringToFront();
        }

        public ApplicationWindowsTree ApplicationWindowsTree
        {
            get
            {
                return _windowTree;
            }
        }

        public HostInstrumentPanel Panel
        {
            get
            {
                return _panel;
            }
        }

        #region IHostInstrumentControl Members

        /// <summary>
        /// The explicit implementation forwards to the ordinary Control.Parent, so setting it
        /// reparents the tab page itself.
        /// </summary>
        Control IHostInstrumentControl.Parent
        {
            get
            {
                return this.Parent;
            }
            set
            {
                this.Parent = value;
            }
        }

        public Control ParentControl
        {
            get { return this.Parent; }
        }

        /// <summary>
        /// A null selected window, or a selected window without an image, both fall back to the
        /// tree's image.
        /// </summary>
        public Image GetImage()
        {
            if (this.ApplicationWindowsTree.SelectedWindow != null)
            {
                if (this.ApplicationWindowsTree.SelectedWindow.Image != null)
                    return this.ApplicationWindowsTree.SelectedWindow.Image;
            }
            return this.ApplicationWindowsTree.Image;
        }
        #endregion
    }

    [ToolboxItem(false)]
    public class HostInstrumentPanel : Panel
    {
    }
}
