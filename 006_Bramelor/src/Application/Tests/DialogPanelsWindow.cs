using System;
using System.Windows.Forms;
using Bramelor.UI;

namespace Bramelor.Application.Tests
{
    /// <summary>
    /// Developer Tools > Dialog Constructor: opens the dialog panels over this window, each closed by
    /// its own buttons, and a message box of the tab.
    /// </summary>
    public class DialogPanelsWindow : ApplicationWindow
    {
        protected internal override void InitializeWindowInfrastructure(IApplicationWindowInfrastructure infrastructure)
        {
            base.InitializeWindowInfrastructure(infrastructure);

            AddButton("Sample dialog", delegate { new TestCustomDialog().ShowDialog(this, delegate { }); });
            AddButton("Sample dialog with an error", delegate { new TestCustomDialog(true).ShowDialog(this, delegate { }); });
            AddButton("Add rule for codes", delegate { new AddRuleForCodesDialog().ShowDialog(this, delegate { }); });
            AddButton("Message box", delegate
            {
                this.MessageBoxShow(new MessageBoxEventArgs(ModalLevel.Tool, MessageBoxIcon.Information, DialogButtons.OKCancel,
                    "Dialog Constructor", "Message box of the tab"), delegate(DialogPushedButton result) { });
            });
        }

        private void AddButton(string text, EventHandler click)
        {
            CButton button = new CButton { Text = text, AutoSize = true };
            button.Location = new System.Drawing.Point(20, 20 + BasePanel.Controls.Count * 35);
            button.Click += click;
            BasePanel.Controls.Add(button);
        }
    }
}
