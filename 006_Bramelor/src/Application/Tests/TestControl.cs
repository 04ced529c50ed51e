using System.Collections.Generic;
using System.Windows.Forms;
using Bramelor.UI;

namespace Bramelor.Application.Tests
{
    /// <summary>
    /// A test window with a link to each window below it in its tree ("Control1" of the tree
    /// windows test).
    /// </summary>
    public class TestControl : ApplicationWindow
    {
        protected internal override void InitializeWindowInfrastructure(IApplicationWindowInfrastructure infrastructure)
        {
            base.InitializeWindowInfrastructure(infrastructure);

            foreach (IApplicationWindowInfrastructure window in Below(infrastructure))
            {
                CLinkLabel link = new CLinkLabel { Text = "Go to " + window.Name, AutoSize = true };
                link.Location = new System.Drawing.Point(20, 20 + BasePanel.Controls.Count * 25);
                IApplicationWindowInfrastructure target = window;
                link.LinkClicked += delegate { target.Activate(); };
                BasePanel.Controls.Add(link);
            }
        }

        private static IEnumerable<IApplicationWindowInfrastructure> Below(IApplicationWindowInfrastructure window)
        {
            foreach (IApplicationWindowInfrastructure child in window.Childs)
            {
                yield return child;
                foreach (IApplicationWindowInfrastructure below in Below(child))
                    yield return below;
            }
        }
    }
}
