using System;
using System.Drawing;
using System.Windows.Forms;

namespace Bramelor.UI {
    /// <summary>
    /// Represents the Extension to <see cref="System.Windows.Forms.TabControl"/>.
    /// </summary>
    public static class TabControlExtension {
        /// <summary>
        /// Gets service from the <see cref="System.IServiceProvider"/> stored in the tab page tag.
        /// </summary>
        /// <param name="tabPage">The <see cref="System.Windows.Forms.TabPage"/> that holds the service provider.</param>
        [Obsolete]
        public static TService GetService<TService>(this TabPage tabPage) where TService : class {
            // Throws when the tag holds no service provider; a missing service yields null.
            if (tabPage.Tag is IServiceProvider) {
                return (tabPage.Tag as IServiceProvider).GetService(typeof(TService)) as TService;
            } else {
                throw new Exception("Object is not IServiceProvider.");
            }
        }

        /// <summary>
        /// Gets <see cref="System.Drawing.Image"/>.
        /// </summary>
        /// <param name="tabPage">The <see cref="System.Windows.Forms.TabPage"/> where <see cref="System.Drawing.Image"/> will be get.</param>
        public static Image GetImage(this TabPage tabPage) {
            // Custom tab images are scaled to 16×16; other tabs use the parent's image list, with
            // the key taking precedence over the index.
            if (tabPage is Bramelor.Application.CTabPage) {
                Image img = (tabPage as Bramelor.Application.CTabPage).GetImage();

                if (img == null)
                    return null;

                return img.Resize(new System.Drawing.Size(16, 16));
            } else if (tabPage.Parent == null)
                return null;
            else if (!String.IsNullOrEmpty(tabPage.ImageKey)) {
                return (tabPage.Parent as TabControl).ImageList.Images[tabPage.ImageKey];
            } else if (tabPage.ImageIndex != -1)
                return (tabPage.Parent as TabControl).ImageList.Images[tabPage.ImageIndex];
            else
                return null;
        }

        public static ISetError GetISetError(this TabPage tabPage) {
            // Only tabs hosted in a CTabControl carry error info; others return null.
            if (!(tabPage.Parent is CTabControl))
                return null;

            CTabControl ctc = tabPage.Parent as CTabControl;

            return ctc.GetSetErrorFromTab(tabPage);
        }

        /// <summary>
        /// Adds a new tab page without showing it while it is being added.
        /// </summary>
        public static void AddTabSilent(this TabControl.TabPageCollection tabPages, string key, string text, int imageIndex) {
            TabPage tp = new TabPage();
            tp.Name = key;
            tp.Text = text;
            tp.ImageIndex = imageIndex;

            tabPages.AddTabSilent(tp);
        }
        /// <summary>
        /// Adds the tab page without showing it while it is being added.
        /// </summary>
        public static void AddTabSilent(this TabControl.TabPageCollection tabPages, TabPage tabPage) {
            // The page stays hidden while it is added and is shown afterwards.
            tabPage.Visible = false; // Обходим нафиг псевдо баг .NET-а, который выводит окно ошибки отколючения Visibility
            tabPages.Add(tabPage);
            tabPage.Visible = true;
        }
    }
}
