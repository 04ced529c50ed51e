using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Bramelor.Application;
using Bramelor.Application.Tests;
using Bramelor.UI;
using Xunit;

namespace Bramelor.Tests
{
    // Tests > Windows prototype: a run command opens the tree at the page it names, the pages'
    // links move between the windows of the tree, and their message boxes lie over the tab.
    public class MenuWindowsTests
    {
        // A click on the page's link of that text, as the link label hands it on.
        private static void ClickLink(ApplicationWindow window, string text)
        {
            LinkLabel link = Below(window).OfType<LinkLabel>().First(l => l.Text == text);
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
            System.Windows.Forms.Application.DoEvents();
        }

        private static IEnumerable<Control> Below(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                yield return control;
                foreach (Control child in Below(control))
                    yield return child;
            }
        }

        [Fact]
        public void ARunCommandOpensItsPageAndTheLinksMoveThroughTheTree()
        {
            using (MainWindowHost host = new MainWindowHost())
            {
                ApplicationWindowsTree tree = host.Run(new Run111Command(host.Services));
                Assert.Equal("Page 111", tree.SelectedWindow.Name);
                Assert.Equal("Page 11", tree.SelectedWindow.Parent.Name);

                // Page 11's link to 122 goes through the root to a child of Page 12.
                tree.SelectedWindow.Parent.Activate();
                ClickLink(tree.SelectedWindow.UIWindow, "Move to 122");
                Assert.Equal("Page 122", tree.SelectedWindow.Name);
                Assert.Equal("Page 12", tree.SelectedWindow.Parent.Name);
                ClickLink(tree.SelectedWindow.UIWindow, "Move to 1221");
                Assert.Equal("Page 1221", tree.SelectedWindow.Name);
            }
        }

        [Fact]
        public void AMessageBoxOverATabShowsItsTextAndItsButtonClosesIt()
        {
            using (MainWindowHost host = new MainWindowHost())
            {
                // Page 111 opens its dialog panel with a message box of its own over the tab.
                ApplicationWindowsTree tree = host.Run(new Run111Command(host.Services));
                Control page = (Control)tree.TabPage;
                MessageBoxDialog box = page.Controls.OfType<MessageBoxDialog>().Single();
                Control panel = Below(box).OfType<CLabel>().Single(l => l.Text == "The dialog is shown").Parent;
                CLabel text = panel.Controls.OfType<CLabel>().Single();
                Assert.True(text.Width >= text.PreferredWidth && text.Height >= text.PreferredHeight, "the text is cut");
                CButton close = panel.Controls.OfType<CButton>().Single();
                Assert.True(panel.ClientRectangle.Contains(close.Bounds), "the button lies outside the box");
                Assert.False(tree.TabPage.Panel.Enabled);

                close.PerformClick();
                Assert.Empty(page.Controls.OfType<MessageBoxDialog>());
                Assert.True(tree.TabPage.Panel.Enabled);
            }
        }
    }
}
