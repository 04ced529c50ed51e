using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Bramelor.Application;
using Bramelor.UI;
using Xunit;

namespace Bramelor.Tests
{
    // The control family of 006 as the programs join them: the message box, the tab control's
    // error marks and the main window's task tree.
    public class ControlsTests
    {
        internal static CButton FindButton(Control parent, string text)
        {
            foreach (Control control in parent.Controls)
            {
                CButton button = control as CButton ?? FindButton(control, text);
                if (button != null && button.Text == text)
                    return button;
            }
            return null;
        }

        [Fact]
        public void TheMessageBoxAnswersWithTheButtonPushed()
        {
            MessageBoxEventArgs args = new MessageBoxEventArgs(ModalLevel.Application, MessageBoxIcon.Asterisk,
                DialogButtons.YesNo, "Update available", "Update now?");
            using (Timer timer = new Timer())
            {
                timer.Interval = 100;
                timer.Tick += (sender, e) =>
                {
                    foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToArray())
                    {
                        CButton no = FindButton(form, "No");
                        if (no != null)
                        {
                            timer.Stop();
                            no.PerformClick();
                        }
                    }
                };
                timer.Start();

                Assert.Equal(DialogPushedButton.No, MessageBoxDialog.ShowModal(args));
            }
        }

        [Fact]
        public void ATabIsMarkedByItsOwnErrorAndByAFieldInError()
        {
            using (Form form = new Form())
            {
                CTabControl tabs = new CTabControl();
                tabs.TabContolStyle = enTabContolStyle.StyledMainContainer;
                tabs.Dock = DockStyle.Fill;
                TabPage rates = new TabPage("Rates");
                TabPage options = new TabPage("Options");
                CCheckBox field = new CCheckBox();
                options.Controls.Add(field);
                tabs.TabPages.Add(rates);
                tabs.TabPages.Add(options);
                form.Controls.Add(tabs);
                form.Show();

                tabs.SetErrorStringToTab(0, "Limit arrive");
                Assert.True(tabs.GetErrorFieldFromTab(0));
                Assert.True(rates.GetISetError().ErrorField);
                Assert.False(tabs.GetErrorFieldFromTab(1));
                tabs.Refresh();

                tabs.SetErrorStringToTab(0, null);
                Assert.False(tabs.GetErrorFieldFromTab(0));

                field.SetErrorString("Fill in the required fields");
                Assert.True(tabs.GetErrorFieldFromTab(1));
                Assert.True(tabs.ErrorField);

                // A page outside a CTabControl carries no marks.
                Assert.Null(new TabPage().GetISetError());
            }
        }

        private class CountingCommand : ApplicationCommand<ITypedServiceProvider>
        {
            public int Executed;

            public CountingCommand(string caption)
                : base(null)
            {
                Caption = caption;
            }

            protected override void PerformExecute()
            {
                Executed++;
            }
        }

        // As UIControl fills the main window's task panel from the command tree.
        private static void AddCommands(TaskItemCollection items, ICommandsNode node)
        {
            foreach (ICommandsNode child in node.Childs)
            {
                CommandTaskItem item = new CommandTaskItem(child);
                item.Name = child.Command.Caption;
                items.Add(item);
                AddCommands(item.TaskItems, child);
            }
        }

        [Fact]
        public void TheTaskTreeHoldsTheCommandTreeAndAClickExecutesTheCommand()
        {
            CommandsBase root = new CommandsBase(null, null);
            CommandsBase group = new CommandsBase(root, new CommandGroup(null, "Rate Management"));
            root.Childs.Add(group);
            CountingCommand import = new CountingCommand("Import rates");
            group.Childs.Add(new CommandsBase(group, import));
            group.Childs.Add(new CommandsBase(group, new CountingCommand("Export rates")));

            using (Form form = new Form())
            {
                MainContainer container = new MainContainer();
                container.Dock = DockStyle.Fill;
                form.Controls.Add(container);
                container.TaskItemClick += (sender, e) =>
                {
                    if (e.TaskItem is CommandTaskItem)
                        (e.TaskItem as CommandTaskItem).CommandsNode.Command.Execute();
                };
                AddCommands(container.TaskItems, root);
                form.Show();

                Assert.Equal(1, container.GetTaskItemCount(false));
                Assert.Equal(3, container.GetTaskItemCount(true));
                TaskItem groupItem = container.TaskItems[0];
                TaskItem importItem = groupItem.TaskItems[0];
                Assert.Equal("Import rates", importItem.Name);
                Assert.Same(container, importItem.MainContainer);

                // Selecting an entry of a collapsed group expands the group; a click runs its command.
                container.SelectedTaskItem = importItem;
                Assert.True(groupItem.IsExpanded);
                Control panel = container.Panel1.Controls.Cast<Control>().First(c => c.GetType().Name == "CenterPanel");
                typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(panel, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
                Assert.Equal(1, import.Executed);
                // An entry follows its command's caption (the toggles change theirs as they run).
                import.Caption = "Import rate list";
                Assert.Equal("Import rate list", importItem.Name);
                container.Refresh();
            }
        }
    }
}
