/*
 * Administers menu-item commands, roles and users in one window with three checkable lists: a
 * command tree, a role list and a user list. The mode combo picks which list drives the others.
 * Checking entries in the driving list recomputes the other two from intersected role, command and
 * user queries. Checking entries in a dependent list grants or revokes roles through RoleManager.
 * Programmatic check changes are fenced by the _disable* flags, which mute the ItemChecked and
 * AfterCheck handlers, and by _allControlsNotReadOnly and the *ReadOnly flags, which the ItemCheck
 * and BeforeCheck handlers consult.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Bramelor.Admin.BusinessLogic;
using Bramelor.Application;
using Bramelor.Data;
using Bramelor.UI.Editors;
using System.Linq;
using System.Collections;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Globalization;
using Bramelor.UI;
using RawDataManager.FilterForm.FilterControls;

namespace Bramelor.Admin
{
    /// <summary>
    /// The constructor only builds the controls. The lists stay empty until the window framework
    /// calls InitializeWindowInfrastructure, which sizes, wires and loads everything.
    /// </summary>
    public class AccessControlWindow : ApplicationWindow
    {
        /// <summary>
        /// Win32 caret calls used by ModeTextBox_GotFocus to give the read-only mode text box a
        /// bitmap caret on its window handle.
        /// </summary>
        [DllImport( "user32.dll", SetLastError = true )]
        public static extern bool CreateCaret( IntPtr hwnd, IntPtr hbmp, int width, int height );

        [DllImport( "user32.dll", SetLastError = true )]
        public static extern bool ShowCaret( IntPtr hwnd );
        /// <summary>
        /// Bitmap.Dispose does not release a handle made by GetHbitmap, so each such handle has to
        /// go through this call.
        /// </summary>
        [DllImport( "gdi32.dll" )]
        private static extern bool DeleteObject( IntPtr hObject );

        /// <summary>
        /// Handle of the bitmap behind the current caret, or zero before the first focus. It is
        /// kept so the next GotFocus can delete it.
        /// </summary>
        private IntPtr _caretBitmap = IntPtr.Zero;

        /// <summary>
        /// Returns true unconditionally, so each IsDebug test in this class takes its first branch.
        /// </summary>
        private bool IsDebug
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Replaces the text-box caret with a 5x5 black bitmap each time the box gets focus. The
        /// Graphics object and the bitmap are disposed; the previous HBITMAP is deleted once the
        /// new caret replaces it.
        /// </summary>
        private void ModeTextBox_GotFocus( object sender, EventArgs e )
        {
            Bitmap noCaret = new Bitmap( 5, 5 );
            Graphics g = Graphics.FromImage(noCaret);
            g.Clear( Color.Black );
            IntPtr hbmp = noCaret.GetHbitmap();
            CreateCaret( modeComboEdit.GetTextBox().Handle, hbmp, 5, 5 );
            ShowCaret( modeComboEdit.GetTextBox().Handle );
            g.Dispose();
            noCaret.Dispose();
            if ( _caretBitmap != IntPtr.Zero )
                DeleteObject( _caretBitmap );
            _caretBitmap = hbmp;
        }

        /// <summary>
        /// Opens the combo's list popup when the read-only text box is clicked, passing the current
        /// culture as its argument. If a popup comes back, it is synced to the shown text and its
        /// first entry is preselected when nothing is chosen yet. Focus then returns to the combo.
        /// </summary>
        private void ModeTextBox_Click( object sender, EventArgs e )
        {
            DropDownListPopupControl dropControl = modeComboEdit.ShowDropControl<DropDownListPopupControl>( true, false, new object[] { CultureInfo.CurrentCulture } );

            if ( dropControl != null )
            {
                dropControl.SetText( modeComboEdit.Text );

                if ( modeComboEdit.Text == String.Empty )
                    dropControl.SelectFirstItem();

                modeComboEdit.Focus();
            }
        }

        public AccessControlWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sizes the toolbars and the role list, wires the mode combo, and loads every list.
        /// LoadData runs last, after the combo and the tree and list helpers exist.
        /// </summary>
        protected internal override void InitializeWindowInfrastructure( IApplicationWindowInfrastructure infrastructure )
        {
            base.InitializeWindowInfrastructure( infrastructure );

            // Each toolbar panel is made 2 pixels shorter than its tool strip. The strip sits at
            // the panel's top-left, so its bottom 2 pixel rows fall outside the panel.
            userToolBarPanel.Height = userToolStrip.Height - 2;
            commandToolBarPanel.Height = commandToolStrip.Height - 2;

            // Stretches the role list 2 pixels past the bottom of its panel: with the designer
            // sizes, 260 - 18 + 2 = 244.
            rolesListView.Height = rolesPanel.Height - rolesListView.Location.Y + 2;

            if ( !IsDebug )
            {
                commandToolStrip.Visible = false;
                commandToolBarPanel.Visible = false;

                int height = commandToolStrip.Height;
                commandTreeView.Location = new Point( commandTreeView.Location.X, commandTreeView.Location.Y - height );
                commandTreeView.Height += ( 2 * height );
            }

            // These entries get indexes 0, 1 and 2, which CurrentState casts straight to
            // State.Command, State.Roles and State.Users. Reordering them changes the meaning of
            // every mode.
            modeComboEdit.FillComboEdit( new object[] { "Menu items", "Roles", "Users" } );

            // Typing is blocked, so the mode can only change through the popup that
            // ModeTextBox_Click opens.
            modeComboEdit.GetTextBox().ReadOnly = true;
            modeComboEdit.GetTextBox().Click += ModeTextBox_Click;

            // Every time the mode text box gets focus, a new bitmap caret is installed.
            modeComboEdit.GetTextBox().GotFocus += ModeTextBox_GotFocus;

            treeDblClickPrevent = new TreeDblClickPrevent( commandTreeView );
            listViewDblClickHack = new ListViewDblClickHack( userListView );

            LoadData();
        }

        /// <summary>
        /// Runs a stored procedure through a DbManager with the integer parameter flag_in set to 0,
        /// and maps the returned rows to User objects. The using block disposes the manager once
        /// the list is built.
        /// </summary>
        public IList<User> GetPersonList()
        {
            using ( var db = new BLToolkit.Data.DbManager() )
            {
                db.SetSpCommand( "selnetec.selnetec_admin_r.get_all_user_info",
                   db.Parameter( "flag_in", System.Data.DbType.Int32 ) );

                db.Parameter( "flag_in" ).Value = 0;

                return db.ExecuteList<User>();
            }
        }

        TreeDblClickPrevent treeDblClickPrevent = null;
        ListViewDblClickHack listViewDblClickHack = null;

        DataContext dataContext = DataContext.CreateInstance();

        /// <summary>
        /// Recreated on each LoadData around copyUserComboEdit, after that combo has been refilled
        /// with the current user names.
        /// </summary>
        ReadOnlyComboEditWrapper copyUserComboEditWrapper = null;

        /// <summary>
        /// Rebuilds all three lists from the stores. Check handlers are muted for the whole
        /// rebuild, so adding items causes no grants, revokes or mode recalculation. The tree is
        /// built under a detached dummy root, and its top-level nodes are then added to the view
        /// inside BeginUpdate/EndUpdate.
        /// </summary>
        private void LoadData()
        {
            DisableAllListItemChecked();

            userListView.Items.Clear();
            rolesListView.Items.Clear();
            commandTreeView.Nodes.Clear();

            userListView.View = View.Details;
            userListView.SmallImageList = userImageList;

            List<String> copyList = new List<String>();

            foreach ( User user in UserManager.GetAllUsers() )
            {
                // Subitem 0 carries the check box, subitem 1 the lock column (empty text) and
                // subitem 2 the user name. GetUserName and GetUserHashTable read index 2.
                ListViewItem item = new ListViewItem();

                item.SubItems.Add( "" );
                item.SubItems.Add( user.UserName );

                // Users whose HasObjects is "1" are drawn in chocolate text. The same value,
                // stored as subitem 2's Tag, marks them undeletable in IsNonDeleteUser and selects
                // the protected icon when drawing.
                if ( user.HasObjects == "1" )
                {
                    item.ForeColor = Color.Chocolate;
                    item.SubItems[ 0 ].ForeColor = Color.Chocolate;
                    item.SubItems[ 1 ].ForeColor = Color.Chocolate;
                    item.SubItems[ 2 ].ForeColor = Color.Chocolate;
                }
                
                item.SubItems[2].Tag = user.HasObjects;
                // LockStatus goes into subitem 1's Tag, where IsUserLocked reads it and
                // SetUserLock writes "1" or "0".
                item.SubItems[1].Tag = user.LockStatus;
                userListView.Items.Add( item );

                // Every user name also feeds the copy-roles combo, in the same order as the list.
                copyList.Add( user.UserName );
            }

            copyUserComboEdit.FillComboEdit(copyList.ToArray());

            copyUserComboEditWrapper = new ReadOnlyComboEditWrapper( copyUserComboEdit );

            // Role rows keep the name in subitem 1, where GetRoleName reads it. Subitem 0 carries
            // only the check box.
            foreach ( Role role in RoleManager.GetAllRoles() )
            {
                ListViewItem item = new ListViewItem();
                item.SubItems.Add( role.RoleName );

                rolesListView.Items.Add( item );
            }

            commandTreeView.BeginUpdate();

            // The dummy root lets AddChildCommand treat the top level like any other parent. Only
            // its children reach the view; the root itself is never shown.
            var rootNode = new TreeNode();

            AddChildCommand( null, rootNode );

            foreach ( TreeNode node in rootNode.Nodes )
                commandTreeView.Nodes.Add( node );

            commandTreeView.ExpandAll();

            commandTreeView.EndUpdate();

            EnableAllListItemChecked();
        }

        private void AccessControlWindow_Load( object sender, EventArgs e )
        {

        }

        /// <summary>
        /// Loads the command hierarchy recursively. GetRootCommands(parentId) returns the commands
        /// under parentId (null for the top level), and each becomes a node tagged with its int ID.
        /// The second loop then descends into every new node, so the store is queried once per node
        /// plus once for the top level.
        /// </summary>
        private void AddChildCommand( int? parentId, TreeNode node )
        {
            List<UICommand> uiCommands = UICommandManager.GetRootCommands( parentId );

            foreach ( var uiCommand in uiCommands )
            {
                TreeNode treeNode = new TreeNode( uiCommand.Caption ) { Tag = uiCommand.ID };

                node.Nodes.Add( treeNode );
            }

            foreach ( TreeNode treeNode in node.Nodes )
                AddChildCommand( ( int )treeNode.Tag, treeNode );
        }

        /// <summary>
        /// Values match the positions of the mode combo entries filled in
        /// InitializeWindowInfrastructure.
        /// </summary>
        private enum State
        {
            Command = 0,
            Roles,
            Users
        }

        /// <summary>
        /// Reads and writes the mode as the combo's selected index, cast to and from State.
        /// </summary>
        private State CurrentState
        {
            get
            {
                return ( State ) modeComboEdit.GetSelectedComboEditIndexValue();
            }

            set
            {
                modeComboEdit.SelectedComboEditValue( ( int ) value );
            }
        }

        /// <summary>
        /// While one of these is set, the matching ItemChecked or AfterCheck handler returns at
        /// once. They are set in bulk around programmatic refills so those refills neither touch
        /// the store nor recalculate.
        /// </summary>
        bool _disableUserListItemChecked = false,
            _disableCommandListItemChecked = false,
            _disableRoleListItemChecked = false;

        /// <summary>
        /// _allControlsNotReadOnly makes every ItemCheck and BeforeCheck handler accept the change
        /// outright. Each of the other three makes the matching handler revert or cancel check
        /// changes in its list.
        /// </summary>
        bool _allControlsNotReadOnly = false, _commandTreeViewReadOnly = false, _userListViewReadOnly = false, _rolesListViewReadOnly = false;

        /// <summary>
        /// When read-only, the tree is greyed and the command tool strip disabled. The stored flag
        /// is what commandTreeView_BeforeCheck uses to cancel checks.
        /// </summary>
        private bool CommandPanelReadOnly
        {
            set
            {
                if ( value )
                {
                    commandTreeView.ForeColor = Color.Gray;
                    commandToolStrip.Enabled = false;
                }
                else
                {
                    commandTreeView.ForeColor = Color.Black;
                    commandToolStrip.Enabled = true;
                }
                _commandTreeViewReadOnly = value;
            }
        }

        /// <summary>
        /// Also disables the copy-roles panel while read-only. _userListViewReadOnly drives
        /// userListView_ItemCheck and clears any selection in userListView_SelectedIndexChanged.
        /// </summary>
        private bool UserPanelReadOnly
        {
            set
            {
                if ( value )
                {
                    userListView.ForeColor = Color.Gray;
                    userToolStrip.Enabled = false;
                }
                else
                {
                    userListView.ForeColor = Color.Black;
                    userToolStrip.Enabled = true;
                }
                _userListViewReadOnly = value;
                copyPanel.Enabled = !value;
            }
        }

        /// <summary>
        /// Only recolours the role list and stores the flag read by the role ItemCheck and
        /// SelectedIndexChanged handlers.
        /// </summary>
        private bool RolePanelReadOnly
        {
            set
            {
                if ( value )
                    rolesListView.ForeColor = Color.Gray;
                else
                    rolesListView.ForeColor = Color.Black;
                _rolesListViewReadOnly = value;
            }
        }

        /// <summary>
        /// Runs whenever the mode changes. It resets all three header panels to grey, recomputes
        /// the checks for the new mode and refreshes the select-all indicators. It then highlights
        /// the active panel and decides which panels accept edits.
        /// </summary>
        private void comboEdit1_ValueChanged( object sender, EventArgs e )
        {
            Color headerPanelColor = Color.FromArgb( 255, 76, 190, 22 ); ;
            Color transparentHeaderColor = Color.FromArgb( 255, 169, 169, 169 );

            commandPanel.BackColor = rolesPanel.BackColor = userPanel.BackColor = transparentHeaderColor;
            // Both flags are cleared so that the per-mode switch below starts from editable
            // panels.
            _userListViewReadOnly = false;
            _commandTreeViewReadOnly = false;

            // ModeChanged clears the dependent lists and re-derives their checks from what is
            // checked in the new driving list.
            ModeChanged();

            SetCheckImageToRoles();
            SetCheckImageToUsers();
            SetCheckImageToCommand();

            // Command mode locks the user list. Roles mode leaves users and commands editable so
            // either can be assigned to the checked roles. Users mode locks the tree.
            if ( IsDebug )
            {
                switch ( CurrentState )
                {
                    case State.Command:
                        commandPanel.BackColor = headerPanelColor;
                        CommandPanelReadOnly = false;
                        UserPanelReadOnly = true;
                        break;
                    case State.Roles:
                        rolesPanel.BackColor = headerPanelColor;
                        CommandPanelReadOnly = false;
                        UserPanelReadOnly = false;
                        break;
                    case State.Users:
                        userPanel.BackColor = headerPanelColor;
                        UserPanelReadOnly = false;
                        CommandPanelReadOnly = true;
                        break;
                }
            }
            else
            {
                switch ( CurrentState )
                {
                    case State.Command:
                        commandPanel.BackColor = headerPanelColor;
                        CommandPanelReadOnly = false;
                        UserPanelReadOnly = true;
                        RolePanelReadOnly = true;
                        break;
                    case State.Roles:
                        rolesPanel.BackColor = headerPanelColor;
                        CommandPanelReadOnly = true;
                        UserPanelReadOnly = false;
                        RolePanelReadOnly = false;
                        break;
                    case State.Users:
                        userPanel.BackColor = headerPanelColor;
                        UserPanelReadOnly = false;
                        CommandPanelReadOnly = true;
                        RolePanelReadOnly = false;
                        break;
                }
            }

            // These lines run after the switch and override the tool states it set. The command
            // strip works only in Command mode, and the user toolbar and copy panel only in Users
            // mode. In Roles mode, for example, the user list stays checkable but its toolbar is
            // off.
            commandToolStrip.Enabled = CurrentState == State.Command;
            userToolBarPanel.Enabled = CurrentState == State.Users;
            copyPanel.Enabled = CurrentState == State.Users;
        }

        private void userListView_MouseDown( object sender, MouseEventArgs e )
        {

        }

        private void commandTreeView_MouseDown( object sender, MouseEventArgs e )
        {

        }

        /// <summary>
        /// Double-clicking a header panel, like double-clicking its label, switches the mode to
        /// that panel's list.
        /// </summary>
        private void commandPanel_DoubleClick( object sender, EventArgs e )
        {
            CurrentState = State.Command;
        }

        private void rolesPanel_DoubleClick( object sender, EventArgs e )
        {
            CurrentState = State.Roles;
        }

        private void userPanel_DoubleClick( object sender, EventArgs e )
        {
            CurrentState = State.Users;
        }

        /// <summary>
        /// Walks the subtree depth-first and checks each node whose Tag is in ids, removing the
        /// matched id so that ids ends up holding only IDs no node had. Once ids is empty, the walk
        /// returns and the remaining nodes keep their state. For example, with ids [5, 9] and node
        /// 5 having child 9, both are checked and ids ends empty.
        /// </summary>
        private void CheckCommands( List<int> ids, TreeNode node )
        {
            if ( ids.Count == 0 )
                return;

            node.Checked = false;

            for ( int i = ids.Count - 1; i >= 0; i-- )
                if ( ( int ) node.Tag == ids[ i ] )
                {
                    node.Checked = true;
                    ids.RemoveAt( i );
                    break;
                }

            foreach ( TreeNode childNode in node.Nodes )
                CheckCommands( ids, childNode );
        }

        /// <summary>
        /// Clears the check on node and on every descendant.
        /// </summary>
        public void UncheckTreeView( TreeNode node )
        {
            node.Checked = false;

            foreach ( TreeNode cnode in node.Nodes )
            {
                cnode.Checked = false;
                UncheckTreeView( cnode );
            }
        }

        /// <summary>
        /// Cast of the selected node's Tag to the command ID. Callers check SelectedNode for null
        /// first.
        /// </summary>
        private int CurrentCommandId
        {
            get
            {
                return ( int ) commandTreeView.SelectedNode.Tag;
            }
        }

        /// <summary>
        /// After OK, builds a top-level command from the dialog fields with TreeOrder -1, stores
        /// it, and appends a node for it to the tree's top level. NormilizeNodes then rewrites
        /// every top-level command's order as 1..n in view order.
        /// </summary>
        private void addToolStripButton_Click( object sender, EventArgs e )
        {
            CommandDialog commandDialog = new CommandDialog();

            commandDialog.ShowDialog( this, ( sender1, e1 ) =>
            {
                if ( commandDialog.IsDialogResultOk )
                {
                    UICommand uiCommand = new UICommand();

                    uiCommand.Caption = commandDialog.CaptionComboEdit.GetComboEditValue();
                    // The class name is read through GetComboEditValueSpaceIfEmpty, matching the
                    // single space the edit path stores when the class box is disabled.
                    uiCommand.ClassName = commandDialog.ClassComboEdit.GetComboEditValueSpaceIfEmpty();

                   
                    uiCommand.ParentId = null;
                    uiCommand.TreeOrder = -1;
                    
                    uiCommand.Params = commandDialog.LinkComboEdit.GetComboEditValue();
                    
                    int scopeValue = commandDialog.Scope;
                    uiCommand.Scope = scopeValue;

                    UICommandManager.AddCommand(uiCommand);

                    // The node's Tag is the ID of the first command that GetRootCommands(null)
                    // returns after the insert. The tag therefore depends on how that query orders
                    // top-level commands.
                    TreeNode node = new TreeNode( uiCommand.Caption ) { Tag = UICommandManager.GetRootCommands(null).First( ).ID };

                    commandTreeView.Nodes.Add( node );
                    commandTreeView.SelectedNode = node;

                    NormilizeNodes( commandTreeView.Nodes );
                }
            } );
        }

        /// <summary>
        /// Only leaf commands can be removed: a node with children gets an error balloon. After
        /// confirmation, the command is removed from the store first and then from the view. The
        /// remaining siblings keep their stored order numbers.
        /// </summary>
        private void delToolStripButton_Click( object sender, EventArgs e )
        {
            TreeNode currentNode = commandTreeView.SelectedNode;

            if ( currentNode == null )
                return;

            if ( currentNode.Nodes.Count > 0 )
            {
                commandTreeView.ShowBalloon( "Object couldn't be deleted, because it has child objects.", string.Empty, ToolTipIcon.Error, AnchorStyles.Top, new Rectangle( Point.Empty, commandTreeView.Size ) );
                return;
            }

            if ( !ShowYesNoModalMessageBox( string.Format( "Are you sure to delete '{0}' ?", currentNode.Text ) ) )
                return;

            UICommandManager.RemoveCommand( CurrentCommandId );

            commandTreeView.Nodes.Remove( currentNode );
        }

        /// <summary>
        /// Does nothing without a selected node; CurrentCommandId casts SelectedNode.Tag. The node
        /// caption is changed before UpdateCommand is called.
        /// </summary>
        private void editToolStripButton_Click( object sender, EventArgs e )
        {
            TreeNode node = commandTreeView.SelectedNode;

            if ( node == null )
                return;

            UICommand currentCommand = UICommandManager.GetCommand( CurrentCommandId );

            CommandDialog commandDialog = new CommandDialog();

            commandDialog.FillCommandData( currentCommand );

            commandDialog.ShowDialog( this, ( sender1, e1 ) =>
            {
                if ( commandDialog.IsDialogResultOk )
                {
                    currentCommand.Caption = commandDialog.CaptionComboEdit.GetComboEditValue();
                    // When the class box is disabled, a single space is stored instead of its
                    // value.
                    if ( commandDialog.ClassComboEdit.Enabled )
                        currentCommand.ClassName = commandDialog.ClassComboEdit.GetComboEditValueSpaceIfEmpty();
                    else
                        currentCommand.ClassName = " ";
                    currentCommand.Params = commandDialog.LinkComboEdit.GetComboEditValue();

                    currentCommand.Scope = commandDialog.Scope;

                    node.Text = currentCommand.Caption;

                    UICommandManager.UpdateCommand( currentCommand );
                }
            } );
        }

        /// <summary>
        /// Opens a UserDialog whose close callback does nothing.
        /// </summary>
        private void cButton2_Click( object sender, EventArgs e )
        {
            UserDialog userDialog = new UserDialog();

            userDialog.ShowDialog( this, ( object sender1, EventArgs e1 ) =>
             {

             } );
        }

        /// <summary>
        /// Returns the siblings of node: the tree's root collection for a top-level node, otherwise
        /// the parent's children.
        /// </summary>
        private TreeNodeCollection GetNeighbourNodes( TreeNode node )
        {
            return node.Parent == null ? commandTreeView.Nodes : node.Parent.Nodes;
        }

        /// <summary>
        /// Moves the selected command above its previous sibling. Order numbers are rewritten for
        /// the whole sibling list, with node placed just before upNode. For siblings A, B, C with C
        /// selected, A gets 1, C gets 2 and B gets 3. The view then removes C and reinserts it one
        /// slot higher.
        /// </summary>
        private void upToolStripButton_Click( object sender, EventArgs e )
        {
            TreeNode node = commandTreeView.SelectedNode;

            if ( node == null )
                return;

            TreeNodeCollection nodes = GetNeighbourNodes( node );

            int order = 0;

            TreeNode upNode = null;

            // After this loop, upNode is the sibling just before node, or null when node is first;
            // in that case nothing moves.
            foreach ( TreeNode n in nodes )
            {
                if ( n == node )
                    break;

                upNode = n;
            }

            if ( upNode == null )
                return;

            foreach ( TreeNode n in nodes )
            {
                if ( n == node )
                    continue;

                if ( n == upNode )
                    UICommandManager.SetCommandTreeOrder( ( int ) node.Tag, ++order );

                UICommandManager.SetCommandTreeOrder( ( int ) n.Tag, ++order );
            }

            int index = nodes.IndexOf( node );

            if ( index == 0 )
                return;

            commandTreeView.BeginUpdate();

            nodes.RemoveAt( index );
            nodes.Insert( index - 1, node );

            commandTreeView.SelectedNode = node;

            commandTreeView.EndUpdate();
        }

        /// <summary>
        /// Mirror of the up move: node is written just after its next sibling. For A, B, C with A
        /// selected, B gets 1, A gets 2 and C gets 3, and A is reinserted at index 1. The last
        /// sibling has no next sibling, so it returns early.
        /// </summary>
        private void downToolStripButton_Click( object sender, EventArgs e )
        {
            TreeNode node = commandTreeView.SelectedNode;

            if ( node == null )
                return;

            TreeNodeCollection nodes = GetNeighbourNodes( node );

            int order = 0;

            TreeNode downNode = null;

            int index = nodes.IndexOf( node );

            if ( index + 1 >= nodes.Count )
                return;

            downNode = nodes[ index + 1 ];

            foreach ( TreeNode n in nodes )
            {
                if ( n == node )
                    continue;

                UICommandManager.SetCommandTreeOrder( ( int ) n.Tag, ++order );

                if ( n == downNode )
                    UICommandManager.SetCommandTreeOrder( ( int ) node.Tag, ++order );
            }

            commandTreeView.BeginUpdate();

            nodes.RemoveAt( index );
            nodes.Insert( index + 1, node );

            commandTreeView.SelectedNode = node;

            commandTreeView.EndUpdate();
        }

        /// <summary>
        /// Outdents the selected command. It becomes the sibling right after its former parent,
        /// under the grandparent, or at the top level when the parent is itself top-level. The
        /// parent link is stored first, then the node is moved and the level it joined is
        /// renumbered 1..n. Top-level nodes cannot move left.
        /// </summary>
        private void leftToolStripButton_Click( object sender, EventArgs e )
        {
            TreeNode node = commandTreeView.SelectedNode;

            if ( node == null )
                return;

            TreeNode parent = node.Parent;

            if ( parent == null )
                return;

            commandTreeView.BeginUpdate();

            if ( parent.Parent != null )
            {
                UICommandManager.SetParentId( ( int ) node.Tag, ( int ) parent.Parent.Tag );

                node.Parent.Nodes.Remove( node );

                parent.Parent.Nodes.Insert( parent.Parent.Nodes.IndexOf( parent ) + 1, node );

                NormilizeNodes( parent.Parent.Nodes );
            }
            else
            {
                UICommandManager.SetParentId( ( int ) node.Tag, null );

                node.Parent.Nodes.Remove( node );

                commandTreeView.Nodes.Insert( commandTreeView.Nodes.IndexOf( parent ) + 1, node );

                NormilizeNodes( commandTreeView.Nodes );
            }

            commandTreeView.SelectedNode = node;

            commandTreeView.EndUpdate();
        }

        /// <summary>
        /// Writes TreeOrder 1..n for the given collection in its current display order; for
        /// example, nodes X, Y, Z get 1, 2 and 3.
        /// </summary>
        private void NormilizeNodes( TreeNodeCollection nodes )
        {
            int order = 0;

            foreach ( TreeNode n in nodes )
                UICommandManager.SetCommandTreeOrder( ( int ) n.Tag, ++order );
        }

        /// <summary>
        /// After a confirmation, indents the selected command under its previous sibling. The
        /// stored parent becomes that sibling, the node is appended as its last child, and the new
        /// child list is renumbered. The first sibling has nothing above it, so it returns early.
        /// </summary>
        private void rightToolStripButton_Click( object sender, EventArgs e )
        {
            TreeNode node = commandTreeView.SelectedNode;

            if ( node == null )
                return;

            TreeNodeCollection nodes = GetNeighbourNodes( node );

            TreeNode upNode = null;

            foreach ( TreeNode n in nodes )
            {
                if ( n == node )
                    break;

                upNode = n;
            }

            if ( upNode == null )
                return;

            if ( !ShowYesNoModalMessageBox( string.Format( "Do you want to insert current item into: {0}", upNode.Text ) ) )
                return;

            commandTreeView.BeginUpdate();

            UICommandManager.SetParentId( ( int ) node.Tag, ( int ) upNode.Tag );

            if ( node.Parent != null )
                node.Parent.Nodes.Remove( node );
            else
                commandTreeView.Nodes.Remove( node );

            upNode.Nodes.Add( node );

            commandTreeView.SelectedNode = node;

            NormilizeNodes( upNode.Nodes );

            commandTreeView.EndUpdate();
        }

        /// <summary>
        /// The user name is the text of subitem 2, the third column.
        /// </summary>
        private string GetUserName( ListViewItem lvi )
        {
            return lvi.SubItems[ 2 ].Text;
        }

        private int GetCommandId( TreeNode node )
        {
            return ( int ) node.Tag;
        }

        /// <summary>
        /// The role name is the text of subitem 1, the column after the check box.
        /// </summary>
        private string GetRoleName( ListViewItem lvi )
        {
            return lvi.SubItems[ 1 ].Text;
        }

        /// <summary>
        /// Linear search over the shown rows, comparing the displayed name exactly, including case.
        /// </summary>
        private bool DoesUserExist( string userName )
        {
            foreach ( ListViewItem item in userListView.Items )
                if ( GetUserName( item ) == userName )
                    return true;

            return false;
        }

        /// <summary>
        /// After OK, stores a new user with the entered name and password. It then inserts a row
        /// showing the name upper-cased, with both tags set to "0" so the row is drawn unlocked and
        /// can be deleted.
        /// </summary>
        private void addUserToolStripButton_Click( object sender, EventArgs e )
        {
            UserDialog userDialog = new UserDialog();

            userDialog.ShowDialog( this, ( object sender1, EventArgs e1 ) =>
             {
                if ( userDialog.IsDialogResultOk )
                {
                    User user = new User();

                    user.UserName = userDialog.UserNameComboEdit.Value.ToString();
                    user.Password = userDialog.PasswordComboEdit.Value.ToString();

                    UserManager.AddUser( user );

                    ListViewItem item = new ListViewItem();

                    item.SubItems.Add( "" );
                    item.SubItems.Add( user.UserName.ToUpper() );
                    item.SubItems[ 1 ].Tag = item.SubItems[ 2 ].Tag = "0";

                    // The row is inserted before the first row whose name string.Compare places at
                    // or after the entered name, or at the end when none does. For example, rows
                    // ADAM and CARL with the new name BEN give index 1.
                    int upperIndex = userListView.Items.Count;

                    for ( int index = 0; index < userListView.Items.Count; index++ )
                        if ( string.Compare( GetUserName( userListView.Items[ index ] ), user.UserName ) >= 0 )
                        {
                            upperIndex = index;
                            break;
                        }

                    userListView.Items.Insert( upperIndex, item );
                }
            } );
        }

        /// <summary>
        /// Only the password can change. The name box shows the selected user and is disabled, and
        /// OK calls ChangePassword for that name.
        /// </summary>
        private void editUserToolStripButton_Click( object sender, EventArgs e )
        {
            if ( userListView.SelectedItems.Count == 0 )
                return;

            string userId = GetUserName( userListView.SelectedItems[ 0 ] );

            UserDialog userDialog = new UserDialog();

            userDialog.UserNameComboEdit.Enabled = false;
            userDialog.UserNameComboEdit.Value = userId;

            userDialog.ShowDialog( this, ( object sender1, EventArgs e1 ) =>
             {
                 if ( userDialog.IsDialogResultOk )
                     UserManager.ChangePassword( userId, userDialog.PasswordComboEdit.Value.ToString() );
             } );
        }

        /// <summary>
        /// Uses the first selected row only; MultiSelect is off in the designer. Rows whose subitem
        /// 2 tag is "1" are refused with a balloon before any prompt. Otherwise, after
        /// confirmation, the user is removed from the store and then from the list.
        /// </summary>
        private void deleteToolStripButton_Click( object sender, EventArgs e )
        {
            if ( userListView.SelectedItems.Count == 0 )
                return;

            ListViewItem lvi = userListView.SelectedItems[ 0 ];

            string userName = GetUserName( lvi );

            if ( IsNonDeleteUser( lvi ) )
            {
                userListView.ShowBalloon( "This user is system and cannot be deleted ", string.Empty, ToolTipIcon.Error, AnchorStyles.Top, new Rectangle( Point.Empty, userListView.Size ) );
                return;
            }

            if ( !ShowYesNoModalMessageBox( string.Format( "Do you want to delete '{0}' user?", userName ) ) )
                return;

            UserManager.RemoveUser( userName );

            userListView.Items.Remove( lvi );
        }

        /// <summary>
        /// Builds the confirmation text from the current mode and the list being changed. When
        /// assigned is false, the verb gets a "de" prefix, giving "deassigned". A pairing not
        /// listed leaves the text empty, but the box is still shown. Returns true only when Yes is
        /// pressed.
        /// </summary>
        private bool ShowAlertMessage( State state, bool assigned )
        {
            string assignText = assigned ? "" : "de";

            string text = "";

            if ( CurrentState == State.Roles && state == State.Command )
                text = string.Format( "Are you sure you want menu item to be {0}assigned for role(s)?", assignText );
            else
                if ( CurrentState == State.Users && state == State.Roles )
                    text = string.Format( "Are you sure you want to {0}assign role(s) for user?", assignText );
                else
                    if ( CurrentState == State.Roles && state == State.Users )
                        text = string.Format( "Are you sure you want role to be {0}assigned for user(s)?", assignText );
                    else
                        if ( CurrentState == State.Command && state == State.Roles )
                            text = string.Format( "Are you sure you want menu item to be {0}assigned for role(s)?", assignText );

            return ShowYesNoModalMessageBox( text );
        }

        /// <summary>
        /// Shows a modal Yes/No warning box at tool level and returns true only for Yes.
        /// </summary>
        private bool ShowYesNoModalMessageBox( string text )
        {
            var args = new MessageBoxEventArgs( ModalLevel.Tool, MessageBoxIcon.Warning, DialogButtons.YesNo, "Zentatia Carrier Suite", text, null, null, null );

            return MessageBoxDialog.ShowModal( args ) == DialogPushedButton.Yes;
        }

        void commandLabel_DoubleClick( object sender, System.EventArgs e )
        {
            CurrentState = State.Command;
        }

        void userLabel_DoubleClick( object sender, System.EventArgs e )
        {
            CurrentState = State.Users;
        }

        /// <summary>
        /// Sets all three _disable flags together. Callers pair it with EnableAllListItemChecked
        /// around a batch of programmatic check changes.
        /// </summary>
        private void DisableAllListItemChecked()
        {
            _disableUserListItemChecked = true;
            _disableRoleListItemChecked = true;
            _disableCommandListItemChecked = true;
        }

        private void EnableAllListItemChecked()
        {
            _disableUserListItemChecked = false;
            _disableRoleListItemChecked = false;
            _disableCommandListItemChecked = false;
        }

        void roleLabel_DoubleClick( object sender, System.EventArgs e )
        {
            CurrentState = State.Roles;
        }

        /// <summary>
        /// Fires after a user row's check changes. In Users mode the user list drives, so the
        /// dependent lists are recalculated. In Roles mode the changed user is granted or revoked
        /// every checked role. The header indicator is refreshed in every case.
        /// </summary>
        private void userListView_ItemChecked( object sender, ItemCheckedEventArgs e )
        {
            if ( _disableUserListItemChecked )
                return;

            if ( CurrentState == State.Users )
            {
                UserModeChanged();
            }
            else if ( CurrentState == State.Roles )
            {
                foreach ( ListViewItem item in rolesListView.Items )
                {
                    if ( item.Checked )
                    {
                        string roleName = GetRoleName( item );

                        if ( e.Item.Checked )
                            RoleManager.GrantRole( GetUserName( e.Item ), roleName );
                        else
                            RoleManager.RevokeRole( GetUserName( e.Item ), roleName );
                    }
                }
            }

            SetCheckImageToUsers();
        }

        /// <summary>
        /// Only user-driven changes (Action not Unknown) propagate to parents and children. The
        /// propagated changes come back here with Action Unknown and so do not propagate again. In
        /// Command mode, only mouse or keyboard changes recalculate roles and users. In Roles mode,
        /// every change, including propagated ones, grants or revokes the command for each checked
        /// role.
        /// </summary>
        private void commandTreeView_AfterCheck( object sender, TreeViewEventArgs e )
        {
            if ( _disableCommandListItemChecked )
                return;

            if ( e.Action != TreeViewAction.Unknown )
            {
                CheckAllParents( e.Node );
                CheckAllChilds( e.Node, e.Node.Checked );
            }

            if ( CurrentState == State.Command )
            {
                if ( e.Action == TreeViewAction.ByMouse || e.Action == TreeViewAction.ByKeyboard )
                    CommandModeChanged();
            }
            else
                if ( CurrentState == State.Roles )
                {
                    foreach ( ListViewItem item in rolesListView.Items )
                    {
                        if ( item.Checked )
                        {
                            string roleName = GetRoleName( item );

                            if ( e.Node.Checked )
                                RoleManager.GrantRole( GetCommandId( e.Node ), roleName );
                            else
                                RoleManager.RevokeRole( GetCommandId( e.Node ), roleName );
                        }
                    }
                }
        }

        /// <summary>
        /// In Roles mode the role list drives, so users and commands are recalculated. In Users
        /// mode the changed role is granted or revoked for each checked user, and the tree is then
        /// rebuilt as the union of commands of all checked roles. In Command mode the same is done
        /// for each checked command, and the user list is rebuilt from the checked roles.
        /// </summary>
        private void rolesListView_ItemChecked( object sender, ItemCheckedEventArgs e )
        {
            if ( _disableRoleListItemChecked )
                return;

            if ( CurrentState == State.Roles )
            {
                RoleModeChanged();
            }
            else
            {
                if ( CurrentState == State.Users )
                {
                    // withoutCheck stays true when no user row is checked, and the tree rebuild
                    // below is then skipped.
                    bool withoutCheck = true;

                    foreach ( ListViewItem item in userListView.Items )
                    {
                        if ( item.Checked )
                        {
                            withoutCheck = false;

                            string userName = GetUserName( item );

                            if ( e.Item.Checked )
                                RoleManager.GrantRole( userName, GetRoleName( e.Item ) );
                            else
                                RoleManager.RevokeRole( userName, GetRoleName( e.Item ) );
                        }
                    }

                    if ( !withoutCheck )
                    {
                        DisableAllListItemChecked();
                        // The tree's read-only flag is cleared around the refill so that
                        // BeforeCheck does not cancel the programmatic checks; it is restored
                        // afterwards.
                        var _readOnly = _commandTreeViewReadOnly;
                        _commandTreeViewReadOnly = false;
                        commandTreeView.UncheckAllNodes();
                        var hashCommand = GetCommandHashTable( commandTreeView.Nodes );

                        foreach ( ListViewItem item in rolesListView.Items )
                            if ( item.Checked )
                                CheckCommandsForUserMode( hashCommand, GetRoleName( item ) );

                        _commandTreeViewReadOnly = _readOnly;
                        EnableAllListItemChecked();
                    }
                }
                else
                    if ( CurrentState == State.Command )
                    {
                        bool withoutCheck = true;

                        var commandIds = GetSelectedCommandIds();

                        foreach ( var commandId in commandIds )
                        {
                            withoutCheck = false;

                            if ( e.Item.Checked )
                                RoleManager.GrantRole( commandId, GetRoleName( e.Item ) );
                            else
                                RoleManager.RevokeRole( commandId, GetRoleName( e.Item ) );
                        }

                        if ( !withoutCheck )
                        {
                            DisableAllListItemChecked();
                            // The user list's read-only flag is cleared for the refill so
                            // userListView_ItemCheck does not revert the new checks; it is
                            // restored afterwards.
                            var _readOnly = _userListViewReadOnly;
                            _userListViewReadOnly = false;
                            userListView.UncheckAllItems();
                            var hashUser = GetUserHashTable();

                            foreach ( ListViewItem item in rolesListView.Items )
                                if ( item.Checked )
                                    CheckUsersForCommandMode( hashUser, GetRoleName( item ) );

                            _userListViewReadOnly = _readOnly;
                            EnableAllListItemChecked();
                        }
                    }
            }
            SetCheckImageToRoles();
        }

        /// <summary>
        /// Collects checked node IDs depth-first, parents before their children. Unchecked parents
        /// are still descended into, so a checked child under an unchecked parent is collected.
        /// </summary>
        private void GetAllSelectedCommandIds( TreeNodeCollection nodes, List<int> selectedIds )
        {
            foreach ( TreeNode node in nodes )
            {
                if ( node.Checked )
                    selectedIds.Add( ( int ) node.Tag );

                GetAllSelectedCommandIds( node.Nodes, selectedIds );
            }
        }

        private List<int> GetSelectedCommandIds()
        {
            List<int> selectedCommandIds = new List<int>();

            GetAllSelectedCommandIds( commandTreeView.Nodes, selectedCommandIds );

            return selectedCommandIds;
        }

        /// <summary>
        /// Maps each user name (subitem 2 text) to its row. Hashtable.Add throws on a duplicate
        /// name. Lookups of absent names return null, which callers skip.
        /// </summary>
        private Hashtable GetUserHashTable()
        {
            Hashtable hash = new Hashtable();
            foreach ( ListViewItem item in userListView.Items )
                hash.Add( item.SubItems[ 2 ].Text, item );

            return hash;
        }

        /// <summary>
        /// Maps each role name to its row, with the same duplicate and absent-key behaviour as the
        /// user table.
        /// </summary>
        private Hashtable GetRoleHashTable()
        {
            Hashtable hash = new Hashtable();
            foreach ( ListViewItem item in rolesListView.Items )
                hash.Add( GetRoleName( item ), item );

            return hash;
        }

        /// <summary>
        /// Flattens the whole tree into an ID-to-node table by recursing into each node's children
        /// and copying their entries up. A duplicate ID anywhere in the tree makes Add throw.
        /// </summary>
        private Hashtable GetCommandHashTable( TreeNodeCollection nodes )
        {
            Hashtable hash = new Hashtable();
            foreach ( TreeNode node in nodes )
            {
                hash.Add( ( int ) node.Tag, node );
                var chash = GetCommandHashTable( node.Nodes );
                foreach ( var key in chash.Keys )
                    hash.Add( key, chash[ key ] );
            }
            return hash;
        }

        /// <summary>
        /// Keeps each role of list1 whose RoleName occurs in list2, by pairing every element of
        /// both lists; a role that matches twice in list2 appears twice. For example, [A, B, C]
        /// with [B, C, D] gives [B, C].
        /// </summary>
        private List<Role> IntersectRoleLists( List<Role> list1, List<Role> list2 )
        {
            return list1.SelectMany( role1 => list2, ( role1, role2 ) => new { role1, role2 } )
                   .Where( a => a.role1.RoleName == a.role2.RoleName )
                   .Select( a => a.role1 )
                   .ToList();
        }

        /// <summary>
        /// Same pairwise filter for users, matching on UserName and keeping the entries of list1.
        /// </summary>
        private List<User> IntersectUsers( List<User> list1, List<User> list2 )
        {
            return list1.SelectMany( user1 => list2, ( user1, user2 ) => new { user1, user2 } )
                  .Where( a => a.user1.UserName == a.user2.UserName )
                  .Select( a => a.user1 )
                  .ToList();
        }

        /// <summary>
        /// Recomputes roles and users from the checked commands. Roles are intersected across all
        /// checked commands, and each surviving role is checked. Every user holding any of those
        /// roles is then checked. With no command checked, the intersection stays null and both
        /// lists stay cleared.
        /// </summary>
        private void CommandModeChanged()
        {
            if ( IsDebug )
            {
                userLabel.Text = "Users ( read only )";
                roleLabel.Text = "Roles ( assign roles for item )";
                commandLabel.Text = "Menu Items ( select commands )";
            }
            else
            {
                userLabel.Text = "Users ( read only )";
                roleLabel.Text = "Roles ( read only )";
                commandLabel.Text = "Menu Items ( select commands )";
            }
            DisableAllListItemChecked();
            // _allControlsNotReadOnly lets the ItemCheck handlers accept the bulk uncheck
            // regardless of read-only state or required selection.
            _allControlsNotReadOnly = true;
            userListView.UncheckAllItems();
            rolesListView.UncheckAllItems();
            _allControlsNotReadOnly = false;

            Hashtable hashRole = GetRoleHashTable();
            Hashtable hashUser = GetUserHashTable();

            List<int> commandIds = GetSelectedCommandIds();

            List<Role> intersectedRoleList = null;

            // The first checked command seeds the list and each further one narrows it. For
            // example, commands whose roles are {R1, R2} and {R2, R3} leave {R2}.
            foreach ( int commandId in commandIds )
                if ( intersectedRoleList == null )
                    intersectedRoleList = RoleManager.GetRolesForSelectedCommand( commandId );
                else
                    intersectedRoleList = IntersectRoleLists( intersectedRoleList, RoleManager.GetRolesForSelectedCommand( commandId ) );

            if ( intersectedRoleList != null )
                foreach ( Role role in intersectedRoleList )
                {
                    if ( hashRole[ role.RoleName ] == null )
                        continue;

                    AlwaysCheckRole( ( ListViewItem ) hashRole[ role.RoleName ], true );
                    CheckUsersForCommandMode( hashUser, role.RoleName );
                }

            EnableAllListItemChecked();
        }

        /// <summary>
        /// Checks the row of every user holding roleName, skipping names with no row.
        /// AlwaysCheckUser gets past the user list's read-only flag.
        /// </summary>
        private void CheckUsersForCommandMode( Hashtable userHashtable, string roleName )
        {
            List<User> users = UserManager.GetUsersForSelectedRole( roleName );

            foreach ( var user in users )
            {
                if ( userHashtable[ user.UserName ] == null )
                    continue;

                AlwaysCheckUser( ( ListViewItem ) userHashtable[ user.UserName ], true );
            }
        }

        /// <summary>
        /// Recomputes users and commands from the checked roles. Both the command IDs and the users
        /// are intersected across the checked roles, so only items common to every checked role get
        /// checked. Commands use Intersect, which also drops duplicate IDs; users are matched by
        /// name.
        /// </summary>
        private void RoleModeChanged()
        {
            if (IsDebug ) {
                userLabel.Text = "Users ( assign user for role )";
                roleLabel.Text = "Roles ( select roles )";
                commandLabel.Text = "Menu Items ( assign items for role )";
            }
            else
            {
                userLabel.Text = "Users ( assign user for role )";
                roleLabel.Text = "Roles ( select roles )";
                commandLabel.Text = "Menu Items ( read only )";
            }
            DisableAllListItemChecked();
            _allControlsNotReadOnly = true;
            userListView.UncheckAllItems();
            commandTreeView.UncheckAllNodes();
            _allControlsNotReadOnly = false;

            Hashtable hashUser = GetUserHashTable();
            Hashtable hashCommand = GetCommandHashTable( commandTreeView.Nodes );

            List<int> commandList = null;
            List<User> userList = null;

            foreach ( ListViewItem item in rolesListView.Items )
            {
                if ( item.Checked )
                {
                    if ( commandList == null )
                        commandList = UICommandManager.GetCommandsForSelectedRole( GetRoleName( item ) );
                    else
                        commandList = commandList.Intersect( UICommandManager.GetCommandsForSelectedRole( GetRoleName( item ) ) ).ToList();

                    if ( userList == null )
                        userList = UserManager.GetUsersForSelectedRole( GetRoleName( item ) );
                    else
                        userList = IntersectUsers( userList, UserManager.GetUsersForSelectedRole( GetRoleName( item ) ) );
                }
            }

            if ( commandList != null )
                foreach ( int command in commandList )
                {
                    if ( hashCommand[ command ] == null )
                        continue;

                    AlwaysCheckCommand( ( TreeNode ) hashCommand[ command ], true );
                }

            if ( userList != null )
                foreach ( User user in userList )
                {
                    if ( hashUser[ user.UserName ] == null )
                        continue;

                    AlwaysCheckUser( ( ListViewItem ) hashUser[ user.UserName ], true );
                }

            EnableAllListItemChecked();
        }

        /// <summary>
        /// Recomputes roles and commands from the checked users. Roles common to all checked users
        /// are checked. For each such role, every command it grants is checked, so the tree shows
        /// the union over those roles.
        /// </summary>
        private void UserModeChanged()
        {
            userLabel.Text = "Users ( select user )";
            roleLabel.Text = "Roles ( assign role for users )";
            commandLabel.Text = "Menu Items ( read only )";
            DisableAllListItemChecked();
            _allControlsNotReadOnly = true;
            rolesListView.UncheckAllItems();
            commandTreeView.UncheckAllNodes();
            _allControlsNotReadOnly = false;

            Hashtable hashRole = GetRoleHashTable();
            Hashtable hashCommand = GetCommandHashTable( commandTreeView.Nodes );

            List<Role> list = null;

            foreach ( ListViewItem item in userListView.Items )
            {
                if ( item.Checked )
                {
                    if ( list == null )
                        list = RoleManager.GetRolesForSelectedUser( item.SubItems[ 2 ].Text );
                    else
                        list = IntersectRoleLists( list, RoleManager.GetRolesForSelectedUser( item.SubItems[ 2 ].Text ) );
                }
            }

            if ( list != null )
                foreach ( Role role in list )
                {
                    if ( hashRole[ role.RoleName ] == null )
                        continue;

                    AlwaysCheckRole( ( ListViewItem ) hashRole[ role.RoleName ], true );
                    CheckCommandsForUserMode( hashCommand, role.RoleName );
                }

            EnableAllListItemChecked();
        }

        /// <summary>
        /// Checks each tree node whose ID is granted to roleName, skipping IDs that have no node.
        /// </summary>
        private void CheckCommandsForUserMode( Hashtable commandHashTable, string roleName )
        {
            var commands = UICommandManager.GetCommandsForSelectedRole(roleName);

            foreach ( var command in commands )
            {
                if ( commandHashTable[ command ] == null )
                    continue;

                AlwaysCheckCommand( ( TreeNode ) commandHashTable[ command ], true );
            }
        }

        /// <summary>
        /// Sets a row's check while the user list's read-only flag is temporarily cleared, so
        /// userListView_ItemCheck does not revert it. The flag is restored afterwards.
        /// </summary>
        private void AlwaysCheckUser( ListViewItem lvi, bool isChecked )
        {
            bool readonlyValue = _userListViewReadOnly;
            _userListViewReadOnly = false;
            lvi.Checked = isChecked;
            _userListViewReadOnly = readonlyValue;
        }

        /// <summary>
        /// Same pattern for a tree node: clearing _commandTreeViewReadOnly keeps
        /// commandTreeView_BeforeCheck from cancelling the change.
        /// </summary>
        private void AlwaysCheckCommand( TreeNode node, bool isChecked )
        {
            bool readonlyValue = _commandTreeViewReadOnly;
            _commandTreeViewReadOnly = false;
            node.Checked = isChecked;
            _commandTreeViewReadOnly = readonlyValue;
        }

        /// <summary>
        /// Same pattern for a role row and _rolesListViewReadOnly.
        /// </summary>
        private void AlwaysCheckRole( ListViewItem lvi, bool isChecked )
        {
            bool readonlyValue = _rolesListViewReadOnly;
            _rolesListViewReadOnly = false;
            lvi.Checked = isChecked;
            _rolesListViewReadOnly = readonlyValue;
        }

        /// <summary>
        /// Dispatches to the recalculation for the current mode.
        /// </summary>
        private void ModeChanged()
        {
            if ( CurrentState == State.Command )
                CommandModeChanged();
            else if ( CurrentState == State.Roles )
                RoleModeChanged();
            else if ( CurrentState == State.Users )
                UserModeChanged();
        }

        /// <summary>
        /// Cancels a tree check change when the tree is read-only or when the driving list has
        /// nothing checked. In Roles mode, a mouse or keyboard change is confirmed first.
        /// Node.Checked still holds the old value here, so !Checked is the value being set.
        /// </summary>
        private void commandTreeView_BeforeCheck( object sender, TreeViewCancelEventArgs e )
        {
            if ( _allControlsNotReadOnly )
                return;

            if ( _commandTreeViewReadOnly )
            {
                e.Cancel = true;
                return;
            }

            if ( !CheckSelectedNecessaryData( State.Command ) )
            {
                e.Cancel = true;
            }
            else if ( CurrentState == State.Roles && ( e.Action == TreeViewAction.ByMouse || e.Action == TreeViewAction.ByKeyboard ) )
                if ( !ShowAlertMessage( State.Command, !e.Node.Checked ) )
                    e.Cancel = true;
        }

        /// <summary>
        /// Setting NewValue back to CurrentValue reverts the pending change. The Roles-mode
        /// confirmation is skipped while _disableUserListItemChecked is set, so the programmatic
        /// checks made in RoleModeChanged pass without a prompt.
        /// </summary>
        private void userListView_ItemCheck( object sender, ItemCheckEventArgs e )
        {
            if ( _allControlsNotReadOnly )
                return;

            if ( _userListViewReadOnly )
            {
                e.NewValue = e.CurrentValue;
            }
            else
                if ( !CheckSelectedNecessaryData( State.Users ) )
                {
                    e.NewValue = e.CurrentValue;
                }
                else
                    if ( CurrentState == State.Roles && !_disableUserListItemChecked )
                        if ( !ShowAlertMessage( State.Users, e.NewValue == CheckState.Checked ) )
                            e.NewValue = e.CurrentValue;
        }

        /// <summary>
        /// Same rules for roles: read-only state or a missing selection reverts the change. In
        /// Users or Command mode, a confirmation is asked unless the user-list disable flag is set.
        /// </summary>
        private void rolesListView_ItemCheck( object sender, ItemCheckEventArgs e )
        {
            if ( _allControlsNotReadOnly )
                return;

            if ( _rolesListViewReadOnly )
            {
                e.NewValue = e.CurrentValue;
            }
            else
                if ( !CheckSelectedNecessaryData( State.Roles ) )
                {
                    e.NewValue = e.CurrentValue;
                }
                else
                    if ( ( CurrentState == State.Users || CurrentState == State.Command ) &&
                            !_disableUserListItemChecked )
                        if ( !ShowAlertMessage( State.Roles, e.NewValue == CheckState.Checked ) )
                            e.NewValue = e.CurrentValue;
        }

        /// <summary>
        /// Needs a user picked in the copy combo. For each checked row, it calls CopyUserRole with
        /// the combo user first and the row's user second. Only when at least one row was checked
        /// does it show a balloon and re-run the mode recalculation.
        /// </summary>
        private void copyRolesButton_Click( object sender, EventArgs e )
        {
            if ( copyUserComboEdit.Value == null )
                return;

            if ( !ShowYesNoModalMessageBox( "Are you sure you want to copy role(s) for user?" ) )
                return;

            string toUser = copyUserComboEdit.Value.ToString();

            bool userWithoutCheck = true;

            foreach ( ListViewItem item in userListView.Items )
                if ( item.Checked )
                {
                    userWithoutCheck = false;
                    UserManager.CopyUserRole( toUser, GetUserName( item ) );
                }

            if ( !userWithoutCheck )
            {
                rolesListView.ShowBalloon( "Roles successfully copied", string.Empty, ToolTipIcon.Info, AnchorStyles.Top, new Rectangle( Point.Empty, rolesListView.Size ) );
                ModeChanged();
            }
        }

        private void commandTreeView_BeforeExpand( object sender, TreeViewCancelEventArgs e )
        {

        }

        /// <summary>
        /// Sets every descendant to isChecked, writing only nodes whose state differs so that no
        /// needless BeforeCheck or AfterCheck events fire. The recursion still visits nodes that
        /// already had the right state.
        /// </summary>
        public void CheckAllChilds( TreeNode node, bool isChecked )
        {
            foreach ( TreeNode n in node.Nodes )
            {
                if ( n.Checked != isChecked )
                {
                    n.Checked = isChecked;
                }

                CheckAllChilds( n, isChecked );
            }
        }

        /// <summary>
        /// Walks up from node: each parent ends up checked only when all its children are checked,
        /// and unchecked otherwise. With children A checked and B unchecked, isChecked is false, so
        /// a checked parent is unchecked. With A and B both checked, an unchecked parent is
        /// checked. The recursion reaches the root even when a parent does not change.
        /// </summary>
        private void CheckAllParents( TreeNode node )
        {
            TreeNode parent = node.Parent;

            if ( parent == null )
                return;

            bool isChecked = true;
            bool withoutCheck = true;
            foreach ( TreeNode n in parent.Nodes )
            {
                if ( n.Checked )
                    withoutCheck = false;
                else
                    isChecked = false;
            }
            if ( isChecked && !parent.Checked )
            {
                parent.Checked = true;
            }
            else if ( withoutCheck && parent.Checked )
            {
                parent.Checked = false;
            }
            else if ( !isChecked && parent.Checked )
            {
                parent.Checked = false;
            }
            CheckAllParents( parent );
        }

        /// <summary>
        /// Double-clicking a node opens the edit dialog only in Command mode, and only while the
        /// command strip is visible.
        /// </summary>
        private void commandTreeView_NodeMouseDoubleClick( object sender, TreeNodeMouseClickEventArgs e )
        {
            if(commandToolStrip.Visible)
            if ( CurrentState == State.Command )
                editToolStripButton_Click( null, null );
        }

        private void userListView_MouseDoubleClick( object sender, MouseEventArgs e )
        {
            if ( CurrentState == State.Users )
                if ( CurrentState == State.Users )
                    editUserToolStripButton_Click( null, null );
        }

        /// <summary>
        /// Guards edits in a dependent list. When state names a list other than the one driving the
        /// current mode, the driving list needs at least one checked entry; otherwise a warning
        /// balloon is shown and false is returned. For example, in Users mode a role check with no
        /// user checked is refused, while changes in the driving list itself always pass.
        /// </summary>
        private bool CheckSelectedNecessaryData( State state )
        {
            if ( CurrentState == State.Users && state != State.Users )
            {
                bool hasSelect = false;

                foreach ( ListViewItem item in userListView.Items )
                    if ( item.Checked )
                    {
                        hasSelect = true;
                        break;
                    }

                if ( !hasSelect )
                {
                    userListView.ShowBalloon( "Please select user to assign roles for", string.Empty, ToolTipIcon.Warning, AnchorStyles.Top, new Rectangle( Point.Empty, userListView.Size ) );
                    return false;
                }
            }
            else
                if ( CurrentState == State.Roles && state != State.Roles )
                {
                    bool hasSelect = false;

                    foreach ( ListViewItem item in rolesListView.Items )
                        if ( item.Checked )
                        {
                            hasSelect = true;
                            break;
                        }

                    if ( !hasSelect )
                    {
                        rolesListView.ShowBalloon( "Please select role to be assigned for user(s)", string.Empty, ToolTipIcon.Warning, AnchorStyles.Top, new Rectangle( Point.Empty, rolesListView.Size ) );
                        return false;
                    }
                }
                else
                    if ( CurrentState == State.Command && state != State.Command )
                    {
                        List<int> selectedCommands = GetSelectedCommandIds();

                        if ( selectedCommands.Count == 0 )
                        {
                            commandTreeView.ShowBalloon( "Please select menu item to be assigned for role(s)", string.Empty, ToolTipIcon.Warning, AnchorStyles.Top, new Rectangle( Point.Empty, commandTreeView.Size ) );
                            return false;
                        }
                    }

            return true;
        }

        /// <summary>
        /// The Delete key runs the same path as the delete button, including the child check and
        /// the confirmation.
        /// </summary>
        private void commandTreeView_KeyDown( object sender, KeyEventArgs e )
        {
            if ( e.KeyCode == Keys.Delete )
                delToolStripButton_Click( null, null );
        }

        private void userListView_KeyDown( object sender, KeyEventArgs e )
        {
            if ( e.KeyCode == Keys.Delete )
                deleteToolStripButton_Click( null, null );
        }

        /// <summary>
        /// Clicking the check-box column header in Users mode checks every row, or unchecks every
        /// row when all are already checked. Per-row ItemChecked handling is muted, so the
        /// recalculation runs once afterwards.
        /// </summary>
        private void userListView_ColumnClick( object sender, ColumnClickEventArgs e )
        {
            if ( e.Column == 0 )
                if ( CurrentState == State.Users )
                {
                    _disableUserListItemChecked = true;
                    if ( userListView.IsCheckedAll( ) )
                    {
                        userListView.UncheckAllItems();
                    }
                    else
                    {
                        userListView.CheckAllItems();
                    }
                    SetCheckImageToUsers();
                    _disableUserListItemChecked = false;
                    UserModeChanged();
                }
        }

        /// <summary>
        /// Column 0's ImageIndex serves as a marker for userListView_DrawColumnHeader: 1 when all
        /// rows are checked, 0 otherwise, and -1 outside Users mode, so no image is drawn.
        /// </summary>
        private void SetCheckImageToUsers()
        {
            if ( CurrentState == State.Users )
            {
                if ( userListView.IsCheckedAll( ) )
                    userListView.Columns[ 0 ].ImageIndex = 1;
                else
                    userListView.Columns[ 0 ].ImageIndex = 0;
            }
            else
                userListView.Columns[ 0 ].ImageIndex = -1;
        }

        private void SetCheckImageToRoles()
        {
            if ( CurrentState == State.Roles )
            {
                if ( rolesListView.IsCheckedAll( ) )
                    rolesListView.Columns[ 0 ].ImageIndex = 1;
                else
                    rolesListView.Columns[ 0 ].ImageIndex = 0;
            }
            else
                rolesListView.Columns[ 0 ].ImageIndex = -1;
        }

        /// <summary>
        /// The select-all and deselect-all buttons work only in Command mode.
        /// </summary>
        private void SetCheckImageToCommand( )
        {
            selectAllToolStripButton.Enabled = deselectAllToolStripButton.Enabled =  CurrentState == State.Command;
        }

        /// <summary>
        /// Role-list counterpart of the user header click. The ImageIndex written in each branch is
        /// immediately recomputed by SetCheckImageToRoles, and RoleModeChanged then recalculates
        /// once.
        /// </summary>
        private void rolesListView_ColumnClick( object sender, ColumnClickEventArgs e )
        {
            if ( e.Column == 0 )
                if ( CurrentState == State.Roles )
                {
                    _disableRoleListItemChecked = true;
                    if ( rolesListView.IsCheckedAll( ) )
                    {
                        rolesListView.UncheckAllItems();
                        rolesListView.Columns[ e.Column ].ImageIndex = 0;
                    }
                    else
                    {
                        rolesListView.CheckAllItems();
                        rolesListView.Columns[ e.Column ].ImageIndex = 1;
                    }
                    SetCheckImageToRoles();
                    _disableRoleListItemChecked = false;
                    RoleModeChanged();
                }
        }

        /// <summary>
        /// Reads the HasObjects value stored as subitem 2's Tag at load or add time; "1" marks the
        /// user as undeletable.
        /// </summary>
        private bool IsNonDeleteUser( ListViewItem lvi )
        {
            return lvi.SubItems[ 2 ].Tag.ToString() == "1";
        }

        /// <summary>
        /// Reads the lock status from subitem 1's Tag, where "1" means locked.
        /// </summary>
        private bool IsUserLocked( ListViewItem lvi )
        {
            return lvi.SubItems[ 1 ].Tag.ToString() == "1";
        }

        /// <summary>
        /// Owner-draws the lock and name columns. Subitem 0 uses default drawing so the check box
        /// still appears. The lock column draws an image only for locked users. The name column
        /// always draws an icon, protected or normal, followed by the text shifted right by the
        /// image width. Selected rows get the active caption fill.
        /// </summary>
        private void userListView_DrawSubItem( object sender, DrawListViewSubItemEventArgs e )
        {
            if ( !object.ReferenceEquals( e.Item.SubItems[ 0 ], e.SubItem ) )
            {
                Image img;

                if ( e.ColumnIndex == 1 )
                {
                    if ( IsUserLocked( e.Item ) )
                    {
                        img = global::Bramelor.Properties.Resources.lock2;
                        e.DrawDefault = false;

                        e.DrawBackground();
                        if ( e.Item.Selected )
                            e.Graphics.FillRectangle( SystemBrushes.ActiveCaption, e.SubItem.Bounds );
                        e.Graphics.DrawImage( img, e.SubItem.Bounds.Location );
                        // The text starts right after the icon: a column at x = 47 with a
                        // 16-pixel-wide icon puts the text at x = 63.
                        e.Graphics.DrawString( e.SubItem.Text, e.SubItem.Font, new SolidBrush(e.SubItem.ForeColor),
                            e.SubItem.Bounds.Location.X + img.Width,
                            e.SubItem.Bounds.Location.Y );
                    }
                    else
                        if ( e.Item.Selected )
                            e.Graphics.FillRectangle( SystemBrushes.ActiveCaption, e.SubItem.Bounds );
                }
                else
                 if(e.ColumnIndex == 2)
                 {
                     if ( !IsNonDeleteUser( e.Item ) )
                         img = global::Bramelor.Properties.Resources.users;
                     else
                         img = global::Bramelor.Properties.Resources.protected_user;

                     e.DrawDefault = false;

                     e.DrawBackground();
                     if ( e.Item.Selected )
                         e.Graphics.FillRectangle( SystemBrushes.ActiveCaption, e.SubItem.Bounds );
                     e.Graphics.DrawImage( img, e.SubItem.Bounds.Location );
                     e.Graphics.DrawString( e.SubItem.Text, e.SubItem.Font, new SolidBrush( e.SubItem.ForeColor ),
                         e.SubItem.Bounds.Location.X + img.Width,
                         e.SubItem.Bounds.Location.Y );
                 }
                 else
                        if ( e.Item.Selected )
                            e.Graphics.FillRectangle( SystemBrushes.ActiveCaption, e.SubItem.Bounds );

            }
            else
            {
                e.DrawDefault = true;
            }
        }

        /// <summary>
        /// Draws the select or deselect image in the first header, chosen by the marker stored in
        /// its ImageIndex. With index -1 only the background is drawn, and other columns use
        /// default drawing.
        /// </summary>
        private void userListView_DrawColumnHeader( object sender, DrawListViewColumnHeaderEventArgs e )
        {
            if ( e.ColumnIndex == 0 )
            {
                var index = userListView.Columns[ e.ColumnIndex ].ImageIndex;

                if ( index != -1 )
                {
                    Image img;
                    if ( index == 1 )
                        img = global::Bramelor.Properties.Resources.select;
                    else
                        img = global::Bramelor.Properties.Resources.deselect;

                    // Centres the image: a 27-pixel-wide header and a 16-pixel image give x = (27
                    // - 16) / 2 = 5.
                    int x = ( e.Bounds.Width - img.Width ) / 2;
                    int y = ( e.Bounds.Height - img.Height ) / 2;

                    e.DrawDefault = false;
                    e.DrawBackground();
                    e.Graphics.DrawImage( img, new Point( x, y ) );
                }
                else
                    e.DrawBackground();
            }
            else
                e.DrawDefault = true;
        }

        /// <summary>
        /// Setting root nodes in code raises AfterCheck with Action Unknown, which does not
        /// propagate, so the children are set explicitly.
        /// </summary>
        private void selectAllToolStripButton_Click( object sender, EventArgs e )
        {
            foreach ( TreeNode node in commandTreeView.Nodes )
            {
                node.Checked = true;

                CheckAllChilds( node, true );
            }
        }

        private void deselectAllToolStripButton_Click( object sender, EventArgs e )
        {
            foreach ( TreeNode node in commandTreeView.Nodes )
            {
                node.Checked = false;

                CheckAllChilds( node, false );
            }
        }

        private void SetUserLock(ListViewItem lvi, string value)
        {
            lvi.SubItems[ 1 ].Tag = value;
        }

        /// <summary>
        /// After confirmation, toggles the selected user's lock, storing the change first and then
        /// the "1"/"0" tag. Refresh repaints the list so DrawSubItem shows or hides the lock image.
        /// </summary>
        private void lockToolStripButton_Click( object sender, EventArgs e )
        {
            if ( userListView.SelectedItems.Count == 0 )
                return;

            ListViewItem lvi = userListView.SelectedItems[ 0 ];

            string userName = GetUserName( lvi );

            if(IsUserLocked(lvi))
            {
                if ( !ShowYesNoModalMessageBox( string.Format( "Do you want to unlock '{0}' user?", userName ) ) )
                    return;

                UserManager.UnlockUser( userName );
                SetUserLock( lvi, "0" );
            }
            else
            {
                if ( !ShowYesNoModalMessageBox( string.Format( "Do you want to lock '{0}' user?", userName ) ) )
                    return;
                UserManager.LockUser( userName );
                SetUserLock( lvi, "1" );
            }

            userListView.Refresh();
        }

        private void rolesListView_DrawColumnHeader( object sender, DrawListViewColumnHeaderEventArgs e )
        {
            if ( e.ColumnIndex == 0 )
            {
                var index = rolesListView.Columns[ e.ColumnIndex ].ImageIndex;

                if ( index != -1 )
                {
                    Image img;
                    if ( index == 1 )
                        img = global::Bramelor.Properties.Resources.select;
                    else
                        img = global::Bramelor.Properties.Resources.deselect;

                    int x = ( e.Bounds.Width - img.Width ) / 2;
                    int y = ( e.Bounds.Height - img.Height ) / 2;

                    e.DrawDefault = false;
                    e.DrawBackground();
                    e.Graphics.DrawImage( img, new Point( x, y ) );
                }
                else
                    e.DrawBackground();
            }
            else
                e.DrawDefault = true;
        }

        /// <summary>
        /// Role rows use default drawing throughout; only the role header is custom-drawn.
        /// </summary>
        private void rolesListView_DrawSubItem( object sender, DrawListViewSubItemEventArgs e )
        {
            e.DrawDefault = true;
        }

        /// <summary>
        /// While the user list is read-only, any selection is cleared as soon as it is made.
        /// </summary>
        private void userListView_SelectedIndexChanged( object sender, EventArgs e )
        {
            if ( _userListViewReadOnly )
            {
                foreach ( ListViewItem item in userListView.SelectedItems )
                    item.Selected = false;
            }

        }

        private void rolesListView_SelectedIndexChanged( object sender, EventArgs e )
        {
            if ( _rolesListViewReadOnly )
            {
                foreach ( ListViewItem item in rolesListView.SelectedItems )
                    item.Selected = false;
            }
        }

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TreeView commandTreeView;
        private System.Windows.Forms.Label commandLabel;
        private System.Windows.Forms.ListView rolesListView;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Label roleLabel;
        private System.Windows.Forms.Label userLabel;
        /// <summary>
        /// Three columns: check box (27 px), lock icon (20 px) and user name, matching subitems 0,
        /// 1 and 2.
        /// </summary>
        private System.Windows.Forms.ListView userListView;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.Panel panel1;
        private Bramelor.UI.CLabel cLabel1;
        private Bramelor.UI.Editors.ComboEdit modeComboEdit;
        private Bramelor.UI.CSplitter cSplitter1;
        private System.Windows.Forms.Panel commandPanel;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel rolesPanel;
        private Bramelor.UI.CSplitter cSplitter2;
        private System.Windows.Forms.Panel userPanel;
        private System.Windows.Forms.ToolStrip commandToolStrip;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripButton editToolStripButton;
        private System.Windows.Forms.ToolStripButton leftToolStripButton;
        private System.Windows.Forms.ToolStripButton rightToolStripButton;
        private System.Windows.Forms.ToolStripButton toolStripButton6;
        private System.Windows.Forms.ToolStripButton toolStripButton7;
        private System.Windows.Forms.ContextMenuStrip userContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem addUserToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteUserToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editUserToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip commandContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
        private System.Windows.Forms.ToolStrip userToolStrip;
        private System.Windows.Forms.ToolStripButton addUserToolStripButton;
        private System.Windows.Forms.ToolStripButton editUserToolStripButton;
        private System.Windows.Forms.ToolStripButton deleteToolStripButton;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ImageList userImageList;
        private Bramelor.UI.CButton cButton2;
        private Bramelor.UI.Editors.ComboEdit copyUserComboEdit;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel copyPanel;
        private System.Windows.Forms.Panel userToolBarPanel;
        private System.Windows.Forms.Panel commandToolBarPanel;
        private System.Windows.Forms.ToolStripButton selectAllToolStripButton;
        private System.Windows.Forms.ToolStripButton deselectAllToolStripButton;
        private System.Windows.Forms.ToolStripButton lockToolStripButton;
        private System.Windows.Forms.ColumnHeader columnHeader5;

        /// <summary>
        /// Disposes the designer container, which owns the image list and both context menus,
        /// before the base window.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Builds the control tree: the mode combo on top, a left column with users above a
        /// splitter and roles below, and the command tree filling the right. It also wires every
        /// event handler used above, so renaming a handler requires updating it here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( AccessControlWindow ) );
            this.panel1 = new System.Windows.Forms.Panel();
            this.cSplitter1 = new Bramelor.UI.CSplitter();
            this.commandPanel = new System.Windows.Forms.Panel();
            this.commandToolBarPanel = new System.Windows.Forms.Panel();
            this.commandToolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.editToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.leftToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.rightToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton6 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton7 = new System.Windows.Forms.ToolStripButton();
            this.selectAllToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.deselectAllToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.commandLabel = new System.Windows.Forms.Label();
            this.commandTreeView = new System.Windows.Forms.TreeView();
            this.panel2 = new System.Windows.Forms.Panel();
            this.rolesPanel = new System.Windows.Forms.Panel();
            this.roleLabel = new System.Windows.Forms.Label();
            this.rolesListView = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader( 0 );
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.userImageList = new System.Windows.Forms.ImageList( this.components );
            this.cSplitter2 = new Bramelor.UI.CSplitter();
            this.userPanel = new System.Windows.Forms.Panel();
            this.userToolBarPanel = new System.Windows.Forms.Panel();
            this.userToolStrip = new System.Windows.Forms.ToolStrip();
            this.addUserToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.editUserToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.lockToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.deleteToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.copyPanel = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.copyUserComboEdit = new Bramelor.UI.Editors.ComboEdit();
            this.cButton2 = new Bramelor.UI.CButton();
            this.userLabel = new System.Windows.Forms.Label();
            this.userListView = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader( 0 );
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.modeComboEdit = new Bramelor.UI.Editors.ComboEdit();
            this.cLabel1 = new Bramelor.UI.CLabel();
            this.userContextMenuStrip = new System.Windows.Forms.ContextMenuStrip( this.components );
            this.addUserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteUserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editUserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.commandContextMenuStrip = new System.Windows.Forms.ContextMenuStrip( this.components );
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.BasePanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.commandPanel.SuspendLayout();
            this.commandToolBarPanel.SuspendLayout();
            this.commandToolStrip.SuspendLayout();
            this.panel2.SuspendLayout();
            this.rolesPanel.SuspendLayout();
            this.userPanel.SuspendLayout();
            this.userToolBarPanel.SuspendLayout();
            this.userToolStrip.SuspendLayout();
            this.copyPanel.SuspendLayout();
            this.userContextMenuStrip.SuspendLayout();
            this.commandContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // BasePanel
            // 
            this.BasePanel.Controls.Add( this.cLabel1 );
            this.BasePanel.Controls.Add( this.modeComboEdit );
            this.BasePanel.Controls.Add( this.panel1 );
            this.BasePanel.Size = new System.Drawing.Size( 765, 596 );
            // 
            // panel1
            // 
            this.panel1.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                        | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.panel1.Controls.Add( this.cSplitter1 );
            this.panel1.Controls.Add( this.commandPanel );
            this.panel1.Controls.Add( this.panel2 );
            this.panel1.Location = new System.Drawing.Point( 0, 24 );
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size( 765, 565 );
            this.panel1.TabIndex = 0;
            // 
            // cSplitter1
            // 
            this.cSplitter1.Location = new System.Drawing.Point( 292, 0 );
            this.cSplitter1.Name = "cSplitter1";
            this.cSplitter1.TabIndex = 3;
            this.cSplitter1.TabStop = false;
            // 
            // commandPanel
            // 
            this.commandPanel.BackColor = System.Drawing.Color.DarkGray;
            this.commandPanel.Controls.Add( this.commandToolBarPanel );
            this.commandPanel.Controls.Add( this.commandLabel );
            this.commandPanel.Controls.Add( this.commandTreeView );
            this.commandPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.commandPanel.Location = new System.Drawing.Point( 292, 0 );
            this.commandPanel.Name = "commandPanel";
            this.commandPanel.Size = new System.Drawing.Size( 473, 565 );
            this.commandPanel.TabIndex = 2;
            this.commandPanel.DoubleClick += new System.EventHandler( this.commandPanel_DoubleClick );
            // 
            // commandToolBarPanel
            // 
            this.commandToolBarPanel.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.commandToolBarPanel.Controls.Add( this.commandToolStrip );
            this.commandToolBarPanel.Location = new System.Drawing.Point( 0, 20 );
            this.commandToolBarPanel.Name = "commandToolBarPanel";
            this.commandToolBarPanel.Size = new System.Drawing.Size( 477, 25 );
            this.commandToolBarPanel.TabIndex = 4;
            // 
            // commandToolStrip
            // 
            this.commandToolStrip.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.editToolStripButton,
            this.toolStripButton2,
            this.leftToolStripButton,
            this.rightToolStripButton,
            this.toolStripButton6,
            this.toolStripButton7,
            this.selectAllToolStripButton,
            this.deselectAllToolStripButton} );
            this.commandToolStrip.Location = new System.Drawing.Point( 0, 0 );
            this.commandToolStrip.Name = "commandToolStrip";
            this.commandToolStrip.Size = new System.Drawing.Size( 477, 25 );
            this.commandToolStrip.TabIndex = 3;
            this.commandToolStrip.Text = "toolStrip1";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = global::Bramelor.Properties.Resources.add_users;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size( 23, 22 );
            this.toolStripButton1.Text = "Add";
            this.toolStripButton1.Click += new System.EventHandler( this.addToolStripButton_Click );
            // 
            // editToolStripButton
            // 
            this.editToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.editToolStripButton.Image = global::Bramelor.Properties.Resources.edit_users;
            this.editToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.editToolStripButton.Name = "editToolStripButton";
            this.editToolStripButton.Size = new System.Drawing.Size( 23, 22 );
            this.editToolStripButton.Text = "Edit";
            this.editToolStripButton.Click += new System.EventHandler( this.editToolStripButton_Click );
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton2.Image = global::Bramelor.Properties.Resources.delete_users;
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size( 23, 22 );
            this.toolStripButton2.Text = "Delete";
            this.toolStripButton2.Click += new System.EventHandler( this.delToolStripButton_Click );
            // 
            // leftToolStripButton
            // 
            this.leftToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.leftToolStripButton.Image = global::Bramelor.Properties.Resources.left_command;
            this.leftToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.leftToolStripButton.Name = "leftToolStripButton";
            this.leftToolStripButton.Size = new System.Drawing.Size( 23, 22 );
            this.leftToolStripButton.Text = "Left";
            this.leftToolStripButton.Click += new System.EventHandler( this.leftToolStripButton_Click );
            // 
            // rightToolStripButton
            // 
            this.rightToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.rightToolStripButton.Image = global::Bramelor.Properties.Resources.right_command;
            this.rightToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.rightToolStripButton.Name = "rightToolStripButton";
            this.rightToolStripButton.Size = new System.Drawing.Size( 23, 22 );
            this.rightToolStripButton.Text = "Right";
            this.rightToolStripButton.Click += new System.EventHandler( this.rightToolStripButton_Click );
            // 
            // toolStripButton6
            // 
            this.toolStripButton6.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton6.Image = global::Bramelor.Properties.Resources.top_command;
            this.toolStripButton6.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton6.Name = "toolStripButton6";
            this.toolStripButton6.Size = new System.Drawing.Size( 23, 22 );
            this.toolStripButton6.Text = "Up";
            this.toolStripButton6.Click += new System.EventHandler( this.upToolStripButton_Click );
            // 
            // toolStripButton7
            // 
            this.toolStripButton7.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton7.Image = global::Bramelor.Properties.Resources.bottom_command;
            this.toolStripButton7.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton7.Name = "toolStripButton7";
            this.toolStripButton7.Size = new System.Drawing.Size( 23, 22 );
            this.toolStripButton7.Text = "Down";
            this.toolStripButton7.Click += new System.EventHandler( this.downToolStripButton_Click );
            // 
            // selectAllToolStripButton
            // 
            this.selectAllToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.selectAllToolStripButton.Image = global::Bramelor.Properties.Resources.select;
            this.selectAllToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.selectAllToolStripButton.Name = "selectAllToolStripButton";
            this.selectAllToolStripButton.Size = new System.Drawing.Size( 23, 22 );
            this.selectAllToolStripButton.Text = "Select all";
            this.selectAllToolStripButton.Click += new System.EventHandler( this.selectAllToolStripButton_Click );
            // 
            // deselectAllToolStripButton
            // 
            this.deselectAllToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.deselectAllToolStripButton.Image = global::Bramelor.Properties.Resources.deselect;
            this.deselectAllToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.deselectAllToolStripButton.Name = "deselectAllToolStripButton";
            this.deselectAllToolStripButton.Size = new System.Drawing.Size( 23, 22 );
            this.deselectAllToolStripButton.Text = "Deselect all";
            this.deselectAllToolStripButton.Click += new System.EventHandler( this.deselectAllToolStripButton_Click );
            // 
            // commandLabel
            // 
            this.commandLabel.AutoSize = true;
            this.commandLabel.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 204 ) ) );
            this.commandLabel.Location = new System.Drawing.Point( 4, 3 );
            this.commandLabel.Name = "commandLabel";
            this.commandLabel.Size = new System.Drawing.Size( 72, 13 );
            this.commandLabel.TabIndex = 1;
            this.commandLabel.Text = "Menu Items";
            this.commandLabel.DoubleClick += new System.EventHandler( this.commandLabel_DoubleClick );
            // 
            // commandTreeView
            // 
            this.commandTreeView.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                        | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.commandTreeView.CheckBoxes = true;
            this.commandTreeView.Location = new System.Drawing.Point( 0, 43 );
            this.commandTreeView.Name = "commandTreeView";
            this.commandTreeView.Size = new System.Drawing.Size( 473, 526 );
            this.commandTreeView.TabIndex = 0;
            this.commandTreeView.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler( this.commandTreeView_NodeMouseDoubleClick );
            this.commandTreeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler( this.commandTreeView_AfterCheck );
            this.commandTreeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler( this.commandTreeView_BeforeExpand );
            this.commandTreeView.MouseDown += new System.Windows.Forms.MouseEventHandler( this.commandTreeView_MouseDown );
            this.commandTreeView.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler( this.commandTreeView_BeforeCheck );
            this.commandTreeView.KeyDown += new System.Windows.Forms.KeyEventHandler( this.commandTreeView_KeyDown );
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.DarkGray;
            this.panel2.Controls.Add( this.rolesPanel );
            this.panel2.Controls.Add( this.cSplitter2 );
            this.panel2.Controls.Add( this.userPanel );
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point( 0, 0 );
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size( 292, 565 );
            this.panel2.TabIndex = 1;
            // 
            // rolesPanel
            // 
            this.rolesPanel.Controls.Add( this.roleLabel );
            this.rolesPanel.Controls.Add( this.rolesListView );
            this.rolesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rolesPanel.Location = new System.Drawing.Point( 0, 305 );
            this.rolesPanel.Name = "rolesPanel";
            this.rolesPanel.Size = new System.Drawing.Size( 292, 260 );
            this.rolesPanel.TabIndex = 2;
            this.rolesPanel.DoubleClick += new System.EventHandler( this.rolesPanel_DoubleClick );
            // 
            // roleLabel
            // 
            this.roleLabel.AutoSize = true;
            this.roleLabel.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 204 ) ) );
            this.roleLabel.Location = new System.Drawing.Point( 1, 2 );
            this.roleLabel.Name = "roleLabel";
            this.roleLabel.Size = new System.Drawing.Size( 43, 13 );
            this.roleLabel.TabIndex = 1;
            this.roleLabel.Text = "Roles ";
            this.roleLabel.DoubleClick += new System.EventHandler( this.roleLabel_DoubleClick );
            // 
            // rolesListView
            // 
            this.rolesListView.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                        | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.rolesListView.CheckBoxes = true;
            this.rolesListView.Columns.AddRange( new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader4} );
            this.rolesListView.FullRowSelect = true;
            this.rolesListView.Location = new System.Drawing.Point( 0, 18 );
            this.rolesListView.Name = "rolesListView";
            this.rolesListView.OwnerDraw = true;
            this.rolesListView.Size = new System.Drawing.Size( 292, 260 );
            this.rolesListView.SmallImageList = this.userImageList;
            this.rolesListView.TabIndex = 0;
            this.rolesListView.UseCompatibleStateImageBehavior = false;
            this.rolesListView.View = System.Windows.Forms.View.Details;
            this.rolesListView.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler( this.rolesListView_DrawColumnHeader );
            this.rolesListView.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler( this.rolesListView_ItemChecked );
            this.rolesListView.SelectedIndexChanged += new System.EventHandler( this.rolesListView_SelectedIndexChanged );
            this.rolesListView.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler( this.rolesListView_ItemCheck );
            this.rolesListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler( this.rolesListView_ColumnClick );
            this.rolesListView.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler( this.rolesListView_DrawSubItem );
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "";
            this.columnHeader1.Width = 27;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Roles";
            this.columnHeader4.Width = 236;
            // 
            // userImageList
            // 
            this.userImageList.ImageStream = ( ( System.Windows.Forms.ImageListStreamer ) ( resources.GetObject( "userImageList.ImageStream" ) ) );
            this.userImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.userImageList.Images.SetKeyName( 0, "deselect.png" );
            this.userImageList.Images.SetKeyName( 1, "select.png" );
            this.userImageList.Images.SetKeyName( 2, "users.png" );
            this.userImageList.Images.SetKeyName( 3, "lock_users.png" );
            this.userImageList.Images.SetKeyName( 4, "lock2.png" );
            // 
            // cSplitter2
            // 
            this.cSplitter2.Dock = System.Windows.Forms.DockStyle.Top;
            this.cSplitter2.Location = new System.Drawing.Point( 0, 300 );
            this.cSplitter2.Name = "cSplitter2";
            this.cSplitter2.TabIndex = 1;
            this.cSplitter2.TabStop = false;
            // 
            // userPanel
            // 
            this.userPanel.Controls.Add( this.userToolBarPanel );
            this.userPanel.Controls.Add( this.copyPanel );
            this.userPanel.Controls.Add( this.userLabel );
            this.userPanel.Controls.Add( this.userListView );
            this.userPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.userPanel.Location = new System.Drawing.Point( 0, 0 );
            this.userPanel.Name = "userPanel";
            this.userPanel.Size = new System.Drawing.Size( 292, 300 );
            this.userPanel.TabIndex = 0;
            this.userPanel.DoubleClick += new System.EventHandler( this.userPanel_DoubleClick );
            // 
            // userToolBarPanel
            // 
            this.userToolBarPanel.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.userToolBarPanel.Controls.Add( this.userToolStrip );
            this.userToolBarPanel.Location = new System.Drawing.Point( -6, 20 );
            this.userToolBarPanel.Name = "userToolBarPanel";
            this.userToolBarPanel.Size = new System.Drawing.Size( 303, 25 );
            this.userToolBarPanel.TabIndex = 9;
            // 
            // userToolStrip
            // 
            this.userToolStrip.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.addUserToolStripButton,
            this.editUserToolStripButton,
            this.lockToolStripButton,
            this.deleteToolStripButton} );
            this.userToolStrip.Location = new System.Drawing.Point( 0, 0 );
            this.userToolStrip.Name = "userToolStrip";
            this.userToolStrip.Size = new System.Drawing.Size( 303, 25 );
            this.userToolStrip.TabIndex = 4;
            this.userToolStrip.Text = "toolStrip2";
            // 
            // addUserToolStripButton
            // 
            this.addUserToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.addUserToolStripButton.Image = global::Bramelor.Properties.Resources.add_users;
            this.addUserToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addUserToolStripButton.Name = "addUserToolStripButton";
            this.addUserToolStripButton.Size = new System.Drawing.Size( 23, 22 );
            this.addUserToolStripButton.Text = "Add user";
            this.addUserToolStripButton.Click += new System.EventHandler( this.addUserToolStripButton_Click );
            // 
            // editUserToolStripButton
            // 
            this.editUserToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.editUserToolStripButton.Image = global::Bramelor.Properties.Resources.edit_users;
            this.editUserToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.editUserToolStripButton.Name = "editUserToolStripButton";
            this.editUserToolStripButton.Size = new System.Drawing.Size( 23, 22 );
            this.editUserToolStripButton.Text = "Edit user";
            this.editUserToolStripButton.Click += new System.EventHandler( this.editUserToolStripButton_Click );
            // 
            // lockToolStripButton
            // 
            this.lockToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.lockToolStripButton.Image = global::Bramelor.Properties.Resources.lock3;
            this.lockToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.lockToolStripButton.Name = "lockToolStripButton";
            this.lockToolStripButton.Size = new System.Drawing.Size( 23, 22 );
            this.lockToolStripButton.Text = "Lock user";
            this.lockToolStripButton.Click += new System.EventHandler( this.lockToolStripButton_Click );
            // 
            // deleteToolStripButton
            // 
            this.deleteToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.deleteToolStripButton.Image = global::Bramelor.Properties.Resources.delete_users;
            this.deleteToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.deleteToolStripButton.Name = "deleteToolStripButton";
            this.deleteToolStripButton.Size = new System.Drawing.Size( 23, 22 );
            this.deleteToolStripButton.Text = "Delete user";
            this.deleteToolStripButton.Click += new System.EventHandler( this.deleteToolStripButton_Click );
            // 
            // copyPanel
            // 
            this.copyPanel.BackColor = System.Drawing.Color.FromArgb( ( ( int ) ( ( ( byte ) ( 227 ) ) ) ), ( ( int ) ( ( ( byte ) ( 227 ) ) ) ), ( ( int ) ( ( ( byte ) ( 227 ) ) ) ) );
            this.copyPanel.Controls.Add( this.label1 );
            this.copyPanel.Controls.Add( this.copyUserComboEdit );
            this.copyPanel.Controls.Add( this.cButton2 );
            this.copyPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.copyPanel.Location = new System.Drawing.Point( 0, 272 );
            this.copyPanel.Name = "copyPanel";
            this.copyPanel.Size = new System.Drawing.Size( 292, 28 );
            this.copyPanel.TabIndex = 8;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point( 3, 7 );
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size( 85, 13 );
            this.label1.TabIndex = 5;
            this.label1.Text = "Copy roles from :";
            // 
            // copyUserComboEdit
            // 
            this.copyUserComboEdit.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.copyUserComboEdit.BackColor = System.Drawing.SystemColors.Window;
            this.copyUserComboEdit.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.DropDownList;
            this.copyUserComboEdit.Location = new System.Drawing.Point( 94, 5 );
            this.copyUserComboEdit.Name = "copyUserComboEdit";
            this.copyUserComboEdit.Size = new System.Drawing.Size( 146, 19 );
            this.copyUserComboEdit.TabIndex = 6;
            // 
            // cButton2
            // 
            this.cButton2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cButton2.Font = new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 204 ) ) );
            this.cButton2.ForeColor = System.Drawing.Color.FromArgb( ( ( int ) ( ( ( byte ) ( 70 ) ) ) ), ( ( int ) ( ( ( byte ) ( 70 ) ) ) ), ( ( int ) ( ( ( byte ) ( 70 ) ) ) ) );
            this.cButton2.Location = new System.Drawing.Point( 245, 2 );
            this.cButton2.Name = "cButton2";
            this.cButton2.Size = new System.Drawing.Size( 47, 25 );
            this.cButton2.TabIndex = 7;
            this.cButton2.Text = "Copy";
            this.cButton2.UseVisualStyleBackColor = true;
            this.cButton2.Click += new System.EventHandler( this.copyRolesButton_Click );
            // 
            // userLabel
            // 
            this.userLabel.AutoSize = true;
            this.userLabel.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 204 ) ) );
            this.userLabel.Location = new System.Drawing.Point( 1, 3 );
            this.userLabel.Name = "userLabel";
            this.userLabel.Size = new System.Drawing.Size( 39, 13 );
            this.userLabel.TabIndex = 1;
            this.userLabel.Text = "Users";
            this.userLabel.DoubleClick += new System.EventHandler( this.userLabel_DoubleClick );
            // 
            // userListView
            // 
            this.userListView.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                        | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.userListView.CheckBoxes = true;
            this.userListView.Columns.AddRange( new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2,
            this.columnHeader5,
            this.columnHeader3} );
            this.userListView.FullRowSelect = true;
            this.userListView.Location = new System.Drawing.Point( 0, 43 );
            this.userListView.MultiSelect = false;
            this.userListView.Name = "userListView";
            this.userListView.OwnerDraw = true;
            this.userListView.Size = new System.Drawing.Size( 292, 230 );
            this.userListView.SmallImageList = this.userImageList;
            this.userListView.TabIndex = 0;
            this.userListView.UseCompatibleStateImageBehavior = false;
            this.userListView.View = System.Windows.Forms.View.Details;
            this.userListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler( this.userListView_MouseDoubleClick );
            this.userListView.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler( this.userListView_DrawColumnHeader );
            this.userListView.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler( this.userListView_ItemChecked );
            this.userListView.SelectedIndexChanged += new System.EventHandler( this.userListView_SelectedIndexChanged );
            this.userListView.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler( this.userListView_ItemCheck );
            this.userListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler( this.userListView_ColumnClick );
            this.userListView.MouseDown += new System.Windows.Forms.MouseEventHandler( this.userListView_MouseDown );
            this.userListView.KeyDown += new System.Windows.Forms.KeyEventHandler( this.userListView_KeyDown );
            this.userListView.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler( this.userListView_DrawSubItem );
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "";
            this.columnHeader2.Width = 27;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "";
            this.columnHeader5.Width = 20;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "User name";
            this.columnHeader3.Width = 236;
            // 
            // modeComboEdit
            // 
            this.modeComboEdit.BackColor = System.Drawing.SystemColors.Window;
            this.modeComboEdit.BehaviorStyle = Bramelor.UI.Editors.ComboEditBehaviorStyle.DropDownList;
            this.modeComboEdit.Location = new System.Drawing.Point( 90, -1 );
            this.modeComboEdit.Name = "modeComboEdit";
            this.modeComboEdit.Size = new System.Drawing.Size( 121, 19 );
            this.modeComboEdit.TabIndex = 1;
            this.modeComboEdit.ValueChanged += new System.EventHandler( this.comboEdit1_ValueChanged );
            // 
            // cLabel1
            // 
            this.cLabel1.AutoSize = true;
            this.cLabel1.Font = new System.Drawing.Font( "Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 204 ) ) );
            this.cLabel1.ForeColor = System.Drawing.Color.FromArgb( ( ( int ) ( ( ( byte ) ( 70 ) ) ) ), ( ( int ) ( ( ( byte ) ( 70 ) ) ) ), ( ( int ) ( ( ( byte ) ( 70 ) ) ) ) );
            this.cLabel1.Location = new System.Drawing.Point( 4, 2 );
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.Size = new System.Drawing.Size( 84, 15 );
            this.cLabel1.TabIndex = 2;
            this.cLabel1.Text = "Switch mode :";
            // 
            // userContextMenuStrip
            // 
            this.userContextMenuStrip.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.addUserToolStripMenuItem,
            this.deleteUserToolStripMenuItem,
            this.editUserToolStripMenuItem} );
            this.userContextMenuStrip.Name = "userContextMenuStrip";
            this.userContextMenuStrip.Size = new System.Drawing.Size( 141, 70 );
            // 
            // addUserToolStripMenuItem
            // 
            this.addUserToolStripMenuItem.Name = "addUserToolStripMenuItem";
            this.addUserToolStripMenuItem.Size = new System.Drawing.Size( 140, 22 );
            this.addUserToolStripMenuItem.Text = "Add user";
            // 
            // deleteUserToolStripMenuItem
            // 
            this.deleteUserToolStripMenuItem.Name = "deleteUserToolStripMenuItem";
            this.deleteUserToolStripMenuItem.Size = new System.Drawing.Size( 140, 22 );
            this.deleteUserToolStripMenuItem.Text = "Delete user";
            // 
            // editUserToolStripMenuItem
            // 
            this.editUserToolStripMenuItem.Name = "editUserToolStripMenuItem";
            this.editUserToolStripMenuItem.Size = new System.Drawing.Size( 140, 22 );
            this.editUserToolStripMenuItem.Text = "Edit user";
            // 
            // commandContextMenuStrip
            // 
            this.commandContextMenuStrip.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem2,
            this.toolStripMenuItem3,
            this.toolStripSeparator1,
            this.toolStripMenuItem4,
            this.toolStripMenuItem5,
            this.toolStripMenuItem6,
            this.toolStripMenuItem7} );
            this.commandContextMenuStrip.Name = "userContextMenuStrip";
            this.commandContextMenuStrip.Size = new System.Drawing.Size( 165, 164 );
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size( 164, 22 );
            this.toolStripMenuItem1.Text = "Add command";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size( 164, 22 );
            this.toolStripMenuItem2.Text = "Delete command";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size( 164, 22 );
            this.toolStripMenuItem3.Text = "Edit command";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size( 161, 6 );
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size( 164, 22 );
            this.toolStripMenuItem4.Text = "Left";
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size( 164, 22 );
            this.toolStripMenuItem5.Text = "Right";
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size( 164, 22 );
            this.toolStripMenuItem6.Text = "Up";
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size( 164, 22 );
            this.toolStripMenuItem7.Text = "Down";
            // 
            // AccessControlWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.Name = "AccessControlWindow";
            this.Size = new System.Drawing.Size( 770, 696 );
            this.Load += new System.EventHandler( this.AccessControlWindow_Load );
            this.Controls.SetChildIndex( this.BasePanel, 0 );
            this.BasePanel.ResumeLayout( false );
            this.BasePanel.PerformLayout();
            this.panel1.ResumeLayout( false );
            this.commandPanel.ResumeLayout( false );
            this.commandPanel.PerformLayout();
            this.commandToolBarPanel.ResumeLayout( false );
            this.commandToolBarPanel.PerformLayout();
            this.commandToolStrip.ResumeLayout( false );
            this.commandToolStrip.PerformLayout();
            this.panel2.ResumeLayout( false );
            this.rolesPanel.ResumeLayout( false );
            this.rolesPanel.PerformLayout();
            this.userPanel.ResumeLayout( false );
            this.userPanel.PerformLayout();
            this.userToolBarPanel.ResumeLayout( false );
            this.userToolBarPanel.PerformLayout();
            this.userToolStrip.ResumeLayout( false );
            this.userToolStrip.PerformLayout();
            this.copyPanel.ResumeLayout( false );
            this.copyPanel.PerformLayout();
            this.userContextMenuStrip.ResumeLayout( false );
            this.commandContextMenuStrip.ResumeLayout( false );
            this.ResumeLayout( false );
        }
    }
}
