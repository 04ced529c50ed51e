/*
 * Test window for the window tree that shows modal messages in its constructor and during
 * infrastructure setup, so the order of these calls can be seen. It waits for a delay set by the
 * test tree, shows the infrastructure name, and has a button that selects its parent window.
 */
using Bramelor.Application.Tests.TreeWindows;

namespace Bramelor.Application.Tests.TreeWindows
{
    public partial class ApplicationWindow3 : ApplicationWindow
 	{
        public ApplicationWindow3()
		{
            MessageBoxDialog.ShowModal("Constructor Control3");

			// This call is required by the Windows.Forms Designer.
			this.InitializeComponent();
		}
    
        protected internal override void InitializeWindowInfrastructure(IApplicationWindowInfrastructure infrastructure)
        {
            base.InitializeWindowInfrastructure(infrastructure);

            MessageBoxDialog.ShowModal("Start InitializeApplicationWindow Control3");

            // The tree must be a TestWindowsTree, otherwise the cast yields null and this line
            // throws; the sleep blocks the calling thread.
            System.Threading.Thread.Sleep((this.Infrastructure.Tree as TestWindowsTree).ThSleep);

            MessageBoxDialog.ShowModal("End InitializeApplicationWindow Control3");

            this.cLabel1.Text = infrastructure.Name;
        }

        private void cButton2_Click(object sender, System.EventArgs e)
        {
            // Selecting the parent switches the tree's current window to it.
            this.Infrastructure.Tree.SelectedWindow = this.Infrastructure.Parent;
        }
    }
}
