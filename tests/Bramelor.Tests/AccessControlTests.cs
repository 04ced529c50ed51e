using System;
using System.Linq;
using System.Windows.Forms;
using BLToolkit.Data;
using Bramelor.Admin;
using Bramelor.Admin.BusinessLogic;
using Bramelor.Application;
using Bramelor.Application.Settings;
using Bramelor.UI;
using Bramelor.UI.Editors;
using Xunit;

namespace Bramelor.Tests
{
    // The access-control jobs as the access-control window runs them through UserManager,
    // RoleManager and UICommandManager against the database's selnetec_admin2 and
    // selnetec_admin_f3: users, the roles granted to them, and the menu commands given to roles.
    public class AccessControlTests : IDisposable
    {
        private readonly string _first, _second, _role;

        static AccessControlTests()
        {
            TestDatabase.Initialize();
        }

        public AccessControlTests()
        {
            string run = Guid.NewGuid().ToString("N").Substring(0, 10).ToUpper();
            _first = "TA" + run;
            _second = "TB" + run;
            _role = "TR" + run;
            // Roles are made on the server, not by the program.
            TestDatabase.Execute("insert into selnetec.selnetec_roles (role) values (:p0)", _role);
        }

        public void Dispose()
        {
            TestDatabase.Execute("delete from selnetec.selnetec_users where username in (:p0, :p1)", _first, _second);
            TestDatabase.Execute("delete from selnetec.selnetec_roles where role = :p0", _role);
        }

        private User Listed(string userName)
        {
            return UserManager.GetAllUsers().SingleOrDefault(u => u.UserName == userName);
        }

        [Fact]
        public void UsersAreAddedLockedUnlockedAndRemoved()
        {
            // The window adds the name as typed and shows it in upper case, as the server keeps it.
            UserManager.AddUser(new User { UserName = _first.ToLower(), Password = "secret" });
            UserManager.AddUser(new User { UserName = _second, Password = "secret" });
            UserManager.ChangePassword(_second, "other");

            UserManager.LockUser(_first.ToLower());
            Assert.Equal("1", Listed(_first).LockStatus);
            Assert.Equal("0", Listed(_second).LockStatus);
            Assert.Equal("0", Listed(_first).HasObjects);

            UserManager.UnlockUser(_first);
            Assert.Equal("0", Listed(_first).LockStatus);

            UserManager.RemoveUser(_first);
            Assert.Null(Listed(_first));
            Assert.Equal(0, UserManager.DoesUserExist(_first));
            Assert.Equal(1, UserManager.DoesUserExist(_second));
        }

        [Fact]
        public void RolesAreGrantedCopiedToAnotherUserAndRevoked()
        {
            UserManager.AddUser(new User { UserName = _first, Password = "secret" });
            UserManager.AddUser(new User { UserName = _second, Password = "secret" });
            Assert.Contains(_role, RoleManager.GetAllRoles().Select(r => r.RoleName));

            RoleManager.GrantRole(_first, _role);
            UserManager.CopyUserRole(_first, _second);
            // Copying onto a user who holds the roles already changes nothing.
            UserManager.CopyUserRole(_first, _second);

            Assert.Equal(new[] { _role }, RoleManager.GetRolesForSelectedUser(_second).Select(r => r.RoleName));
            Assert.Equal(new[] { _first, _second }, UserManager.GetUsersForSelectedRole(_role).Select(u => u.UserName));

            RoleManager.RevokeRole(_first, _role);
            Assert.Empty(RoleManager.GetRolesForSelectedUser(_first));
            Assert.Equal(new[] { _second }, UserManager.GetUsersForSelectedRole(_role).Select(u => u.UserName));
        }

        [Fact]
        public void MenuCommandIsAddedMovedAndGivenToARole()
        {
            // As the window adds a command: at the top, ordered -1 so that it comes first.
            UICommandManager.AddCommand(new UICommand { Caption = _first, ClassName = "Bramelor.Application.ActivateAccessControl, Bramelor", TreeOrder = -1, Scope = 1 });
            int parent = UICommandManager.GetRootCommands(null).First().ID;
            // and then numbers the top commands from 1.
            UICommandManager.SetCommandTreeOrder(parent, 1);
            UICommandManager.AddCommand(new UICommand { Caption = _second, ClassName = " ", TreeOrder = -1 });
            int child = UICommandManager.GetRootCommands(null).First().ID;
            try
            {
                Assert.Equal(_second, UICommandManager.GetCommand(child).Caption);

                UICommandManager.SetParentId(child, parent);
                UICommandManager.SetCommandTreeOrder(child, 1);
                UICommand moved = UICommandManager.GetRootCommands(parent).Single();
                Assert.Equal(new object[] { child, parent, 1, _second }, new object[] { moved.ID, moved.ParentId, moved.TreeOrder, moved.Caption });
                Assert.DoesNotContain(child, UICommandManager.GetRootCommands(null).Select(c => c.ID));

                // A command given to a role twice has it once.
                RoleManager.GrantRole(child, _role);
                RoleManager.GrantRole(child, _role);
                Assert.Equal(new[] { _role }, RoleManager.GetRolesForSelectedCommand(child).Select(r => r.RoleName));
                Assert.Equal(new[] { child }, UICommandManager.GetCommandsForSelectedRole(_role));

                RoleManager.RevokeRole(child, _role);
                Assert.Empty(UICommandManager.GetCommandsForSelectedRole(_role));
            }
            finally
            {
                UICommandManager.RemoveCommand(child);
                UICommandManager.RemoveCommand(parent);
            }
            Assert.Null(UICommandManager.GetCommand(parent));
        }

        // The main window as a start makes it: the trees in tab pages of a form that can go full screen.
        private class MainForm : Form, IUIControl, IFullScreenWindow
        {
            public readonly TypedServiceContainer Services = new TypedServiceContainer();
            private readonly ApplicationWindowsTreeCollection _trees = new ApplicationWindowsTreeCollection();
            private readonly TabControl _tabs = new TabControl { Dock = DockStyle.Fill };

            public MainForm()
            {
                Size = new System.Drawing.Size(800, 600);
                Controls.Add(_tabs);
                Services.AddService<IUIControl>(this);
                Services.AddService<ISettingsEntries>(new SettingsContainer("Bramelor Tests", "Access control", null, "Tests", Environment.UserName));
                Services.GetService<ISettingsEntries>().InitSubsettings("FullScreenCommand", new ActivateFullScreen(Services));
            }

            public Form MainWindow => this;
            public IApplicationWindowsTrees WindowsTrees => _trees;
            public bool IsFullScreenMode => false;
            public void OnFullScreenMode() { }

            public ApplicationWindowsTree PrepareApplicationWindowsTree(Type treeType, InitTree initTree)
            {
                ApplicationWindowsTree tree = (ApplicationWindowsTree)Activator.CreateInstance(treeType);
                CTabPage page = new CTabPage(tree);
                _tabs.TabPages.Add(page);
                tree.Initialize(Services, _trees, page);
                initTree(tree);
                _trees.Add(tree);
                return tree;
            }
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        // Answers the next message box with the button of that text.
        private static Timer Answer(string text)
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToArray())
                {
                    CButton button = ControlsTests.FindButton(form, text);
                    if (button != null)
                    {
                        timer.Stop();
                        button.PerformClick();
                    }
                }
            };
            timer.Start();
            return timer;
        }

        [Fact]
        public void TheWindowAddsAUserOnlyWithANameAndCopiesRolesToTheCheckedUsers()
        {
            UserManager.AddUser(new User { UserName = _first, Password = "secret" });
            RoleManager.GrantRole(_first, _role);
            using (MainForm form = new MainForm())
            {
                form.Show();
                // Administrative > Access control.
                new ActivateAccessControl(form.Services).Execute();
                CTabPage page = (CTabPage)form.Controls.OfType<TabControl>().Single().TabPages[0];
                AccessControlWindow window = (AccessControlWindow)form.WindowsTrees.Single().SelectedWindow.UIWindow;
                ListView users = Find<ListView>(window, "userListView");
                int listed = users.Items.Count;
                Find<ComboEdit>(window, "modeComboEdit").Value = "Users";

                Find<ToolStrip>(window, "userToolStrip").Items["addUserToolStripButton"].PerformClick();
                UserDialog dialog = page.Panel.Controls.OfType<UserDialog>().Single();
                dialog.PasswordComboEdit.Text = "secret";
                Find<CButton>(dialog, "okButton").PerformClick();
                // No name: the dialog says so and stays, and nothing is added.
                Assert.True(dialog.IsBalloonActive());
                dialog.HideBalloonInstance();
                Assert.Contains(dialog, page.Panel.Controls.OfType<UserDialog>());
                Assert.Equal(listed, users.Items.Count);

                dialog.UserNameComboEdit.Text = _second.ToLower();
                Find<CButton>(dialog, "okButton").PerformClick();
                Assert.Empty(page.Panel.Controls.OfType<UserDialog>());
                Assert.Equal(1, UserManager.DoesUserExist(_second));
                ListViewItem second = users.Items.Cast<ListViewItem>().Single(i => i.SubItems[2].Text == _second);

                second.Checked = true;
                Find<ComboEdit>(window, "copyUserComboEdit").Value = _first;
                using (Answer("Yes"))
                    Find<CButton>(window, "cButton2").PerformClick();
                Assert.Equal(new[] { _role }, RoleManager.GetRolesForSelectedUser(_second).Select(r => r.RoleName));
                Assert.True(window.IsBalloonActive());
                window.HideBalloonInstance();
                // The roles list shows the checked user's roles.
                ListView roles = Find<ListView>(window, "rolesListView");
                Assert.Equal(new[] { _role }, roles.Items.Cast<ListViewItem>().Where(i => i.Checked).Select(i => i.SubItems[1].Text));
            }
        }
    }
}
