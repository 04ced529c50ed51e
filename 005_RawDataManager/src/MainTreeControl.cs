/*
 * A WinForms user control shows the rows of the shared RawDataContainer's MainTree table as a tree
 * and lets the user add, rename, move and delete them. Bind must be called once after
 * construction: it registers node images, builds the nodes and wires the toolbar, keyboard,
 * drag-and-drop and context-menu handlers. User actions mostly edit the rows (Name, ParentId, the
 * root-marking column, or a recursive delete). The RowChanged and RowDeleted handlers then add,
 * move, rename or remove nodes to match. The _DontSync flag mutes those handlers while the tree is
 * built from scratch.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

using RawDataManager;
using Bramelor.UI;
using Bramelor.Application;

/// <summary>
/// The tree and its three toolbar buttons are built in InitializeComponent; all behaviour is
/// attached later by Bind.
/// </summary>
public sealed class MainTreeControl : UserControl
{
	private System.Windows.Forms.TreeView _treeView;
	private Bramelor.UI.CToolStrip _toolBar;
	private Bramelor.UI.CToolStripButton _btnAddNew;
	private Bramelor.UI.CToolStripButton _btnAddRoot;
	private Bramelor.UI.CToolStripButton _btnRefresh;
	/// <summary>
	/// Set by Bind and used to show message boxes from the key handler.
	/// </summary>
	private ITypedServiceProvider _serviceProvider;
	private System.ComponentModel.IContainer components = null;
	/// <summary>
	/// While true, the row-event handlers in Bind return at once; fillTreeDataSource sets it around
	/// a full rebuild.
	/// </summary>
	private bool _DontSync = false;

	public MainTreeControl()
	{
		InitializeComponent();
	}

	/// <summary>
	/// A tree node that keeps a reference to its row, so lookups in treeNode compare rows rather
	/// than text.
	/// </summary>
	private sealed class MainTreeNode : TreeNode 
	{
		private RawDataContainer.MainTreeRow _NodeInfo;

		public MainTreeNode( RawDataContainer.MainTreeRow NodeInfo )
		{
			_NodeInfo = NodeInfo;
		
			this.Text = _NodeInfo.Name;

			// The key is the enum name of NodeType, matching the keys Bind adds to the ImageList.
			this.ImageKey = ((RawDataContainer.ContainerItemKind)_NodeInfo.NodeType).ToString();
			this.SelectedImageKey = ((RawDataContainer.ContainerItemKind)_NodeInfo.NodeType).ToString();

			// System nodes replace that key with the extra key that Bind registers last.
			if ( IsSystemNode() ) 
			{
				this.ImageKey	      = ResourceStrings.ResolveString( -1196770539 );
				this.SelectedImageKey = ResourceStrings.ResolveString( -1196770539 );
			}
		}

		public RawDataContainer.MainTreeRow GetRow()
		{
			return _NodeInfo;
		}

		public RawDataContainer.ContainerItemKind GetFolderType()
		{
			return (RawDataContainer.ContainerItemKind)(int)_NodeInfo[ ResourceStrings.ResolveString( -1196770556 ) ];
		}

		public bool IsSystemNode()
		{
			// A system node is a root row (DBNull in the column that marks roots) whose Name
			// equals one resolved string.
			return ( _NodeInfo[ ResourceStrings.ResolveString( -1196770443 ) ] is System.DBNull && _NodeInfo.Name == ResourceStrings.ResolveString( -1196770438 ) );
		}
	}

	public void Bind( ITypedServiceProvider serviceProvider )
	{
		_serviceProvider = serviceProvider;

		// The image list must exist before any node is created, so its keys resolve when the tree
		// paints.
		System.Windows.Forms.TreeView treeView = this.GetTreeView();

		#region Node ImageList

		treeView.ImageList = new System.Windows.Forms.ImageList();
		treeView.ImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
		treeView.ImageList.Images.Add(    RawDataContainer.ContainerItemKind.Folder              .ToString(), ImageResources.img_folder);
		treeView.ImageList.Images.Add(    RawDataContainer.ContainerItemKind.ContainerRootFolder .ToString(), ImageResources.network_drive);
		treeView.ImageList.Images.Add(    RawDataContainer.ContainerItemKind.ContainerInputFolder.ToString(), ImageResources.note);
		treeView.ImageList.Images.Add(    RawDataContainer.ContainerItemKind.ContainerOutputFolder.ToString(), ImageResources.note_accept);
		treeView.ImageList.Images.Add(    RawDataContainer.ContainerItemKind.ContainerSystemFolder.ToString(), ImageResources.blueprint);
		treeView.ImageList.Images.Add(    RawDataContainer.ContainerItemKind.CSVDocument         .ToString(), ImageResources.page_excel);
		treeView.ImageList.Images.Add(    RawDataContainer.ContainerItemKind.SystemDocument      .ToString(), ImageResources.page_gear);
		treeView.ImageList.Images.Add(    ResourceStrings.ResolveString( -1196770539 ), ImageResources.folder_add);

		
		// Builds the initial nodes before the row handlers below are attached.
		fillTreeDataSource();
		#endregion

		#region Node State Events

		// Every handler below works on this shared container instance.
		RawDataContainer dataContainer  = RawDataContainer.GetInstance();
		dataContainer.MainTree.RowDeleted += (c, e) =>
		{
			if (_DontSync == true)
				return;

			// Only real deletions are handled; the row's node is found by reference and removed
			// from its parent or from the top level.
			if ( e.Action !=  DataRowAction.Delete )
				return;

			MainTreeNode nodeInfo =  treeNode( e.Row as RawDataContainer.MainTreeRow );

			if (nodeInfo.Parent != null)
				nodeInfo.Parent.Nodes.Remove(nodeInfo);
			else
				GetTreeView().Nodes.Remove(nodeInfo);

		};

		dataContainer.MainTree.RowChanged += (c, e) =>
		{
			if (_DontSync)
				return;

			// A new row with a value in the root-marking column goes under its parent row's node,
			// found through the resolved relation; otherwise it becomes a top-level node.
			if ( e.Action == DataRowAction.Add )
			{
				if ( !(e.Row[ResourceStrings.ResolveString( -1196770443 )] is System.DBNull) )
				{
					RawDataContainer.MainTreeRow parent = e.Row.GetParentRow(ResourceStrings.ResolveString( -1196770600 )) as RawDataContainer.MainTreeRow;

					MainTreeNode parentNode =	treeNode(parent);

					MainTreeNode newFolderNode = new MainTreeNode(e.Row as RawDataContainer.MainTreeRow);

					parentNode.Nodes.Add(newFolderNode);
				}
				else
				{
					MainTreeNode newFolderNode = new MainTreeNode(e.Row as RawDataContainer.MainTreeRow);
					GetTreeView().Nodes.Add(newFolderNode);
				}
			}
			else if ( e.Action == DataRowAction.Change )
			{
				// For a changed row, the node's place in the tree is compared with the row's link
				// and moved if they differ.
				MainTreeNode node = treeNode( e.Row as RawDataContainer.MainTreeRow );

				// A top-level node whose row now has a parent link is moved under that parent's
				// node.
				if ( node.Parent == null )
				{
					if ( !(e.Row[ResourceStrings.ResolveString( -1196770443 )] is System.DBNull) )
					{
						RawDataContainer.MainTreeRow parent = e.Row.GetParentRow(ResourceStrings.ResolveString( -1196770600 )) as RawDataContainer.MainTreeRow;

						MainTreeNode parentNode =	treeNode(parent);

						GetTreeView().Nodes.Remove(node);
						parentNode.Nodes.Add(node);
					}
				}
				else
				{
					// A nested node whose row lost its parent link goes to the top level only if
					// its current parent's row has a value in another resolved column.
					if ( e.Row[ResourceStrings.ResolveString( -1196770443 )] is System.DBNull )
					{ 
						if ( (node.Parent as MainTreeNode).GetRow()[ResourceStrings.ResolveString( -1196771011 )] is System.DBNull == false )
						{
							node.Parent.Nodes.Remove( node );

							GetTreeView().Nodes.Add(node);
						}

					}
					else if ( (e.Row as RawDataContainer.MainTreeRow).ParentId != (node.Parent as MainTreeNode).GetRow().Id )
					{
						// The row points to a different parent than the node shows (e.g. after a
						// Move drop set ParentId), so the node is re-attached under the new
						// parent.
						RawDataContainer.MainTreeRow parent = e.Row.GetParentRow(ResourceStrings.ResolveString( -1196770600 )) as RawDataContainer.MainTreeRow;

						MainTreeNode parentNode =	treeNode(parent);

						node.Parent.Nodes.Remove( node );
						
						parentNode.Nodes.Add(node);
					}
				}

				// Runs after every change, so renames made through AfterLabelEdit or elsewhere
				// reach the node text.
				if ( node.Text != node.GetRow().Name ) 
					node.Text = node.GetRow().Name;
			}
		};
		
		#endregion

		#region ToolButton Events

		// Each button is found by the same resolved Name string that InitializeComponent gives it;
		// the buttons show only an icon with balloon text.
		CToolStripButton btnAddNew =  (GetToolStrip().Items[ ResourceStrings.ResolveString( -1196770367 ) ] as CToolStripButton);
		btnAddNew.Target.Image = ImageResources.folder_new;
		btnAddNew.Target.Text = string.Empty;
		btnAddNew.Target.BalloonText = ResourceStrings.ResolveString( -1196770669 );
		btnAddNew.Target.TextImageRelation = TextImageRelation.ImageBeforeText;
		btnAddNew.Target.Width = 28;
		btnAddNew.Click += OnNewFolderClick;

		CToolStripButton btnAddRoot = (GetToolStrip().Items[ ResourceStrings.ResolveString( -1196770794 ) ] as CToolStripButton);
		btnAddRoot.Target.Image = ImageResources.network_drive;
		btnAddRoot.Target.Text = string.Empty;
		btnAddRoot.Target.BalloonText = ResourceStrings.ResolveString( -1196770686 );
		btnAddRoot.Target.TextImageRelation = TextImageRelation.ImageBeforeText;
		btnAddRoot.Target.Width = 28;
		btnAddRoot.Click += OnNewContainerRootClick;

		CToolStripButton btnRefresh = (GetToolStrip().Items[ ResourceStrings.ResolveString( -1196770705 ) ] as CToolStripButton);
		btnRefresh.Target.Image = ImageResources.information_refresh_1;
		btnRefresh.Target.ImageCustomIndex = 1;
		btnRefresh.Target.Text = string.Empty;
		btnRefresh.Target.BalloonText = ResourceStrings.ResolveString( -1196770568 );
		btnRefresh.Target.TextImageRelation = TextImageRelation.ImageBeforeText;
		btnRefresh.Target.Width = 28;
		// Refresh discards every node and rebuilds from the table, so any expansion state is lost.
		btnRefresh.Click += ( c, e ) => 
		{
			GetTreeView().Nodes.Clear();
			fillTreeDataSource();
		};

		#endregion

		#region Tree events
		treeView.AfterLabelEdit += ( c, e )=>
		{
			System.Boolean editable;

			// A top-level node with the system name, and nodes of the input, output or system
			// folder kinds, cannot be renamed.
			if ( e.Node.Parent == null && e.Node.Text == ResourceStrings.ResolveString( -1196770438 ) )
				editable = false;
			else
				editable = (e.Node as MainTreeNode).GetFolderType() != RawDataContainer.ContainerItemKind.ContainerInputFolder &&
				           (e.Node as MainTreeNode).GetFolderType() != RawDataContainer.ContainerItemKind.ContainerOutputFolder &&
				           (e.Node as MainTreeNode).GetFolderType() != RawDataContainer.ContainerItemKind.ContainerSystemFolder;

			if ( !editable )
			{
				e.CancelEdit = true;
			}
			else if ( String.IsNullOrEmpty( e.Label ) )
			{
				e.CancelEdit = true;
			}
			else
			{
				(e.Node as MainTreeNode).GetRow().Name = e.Label; 
			}
		};

		treeView.KeyDown += ( c, e ) =>
		{
			if ( treeView.SelectedNode == null )
				return;

			// Enter only shows an information box naming the selected node; the callback ignores
			// the result.
			if ( e.KeyCode == Keys.Return )
			{
				MessageBoxEventArgs args = new MessageBoxEventArgs(
				                               ModalLevel.AllForms,
				                               System.Windows.Forms.MessageBoxIcon.Information,
				                               DialogButtons.OK,
				                               null,
				                               String.Format( ResourceStrings.ResolveString( -1196770371 ), treeView.SelectedNode.Text ),
				                               null,
				                               null,
				                               null);

				_serviceProvider.MessageBoxShow(args, result => { });
			}

			if ( e.KeyCode == Keys.Delete )
			{
				if ( treeView.SelectedNode == null )
					return;
					
				MainTreeNode selectedNode = this.GetTreeView().SelectedNode as MainTreeNode;

				// System nodes cannot be deleted from the keyboard.
				if (selectedNode == null || selectedNode.IsSystemNode())
					return;

				MessageBoxEventArgs args = new MessageBoxEventArgs(
					ModalLevel.AllForms,
					System.Windows.Forms.MessageBoxIcon.Warning,
					DialogButtons.YesNo,
					null,
					String.Format( ResourceStrings.ResolveString( -1196770427 ), treeView.SelectedNode.FullPath ),
					null,
					null,
					null);

				// Rows are deleted only if the user answers Yes; the RowDeleted handler removes
				// the nodes afterwards.
				_serviceProvider.MessageBoxShow(args, result =>
				{
					if ( result == DialogPushedButton.Yes )
					{
						dataContainer.MainTree.deleteNodeRecursive(selectedNode.GetRow());
					}
				});
			}
		};

		GetTreeView().AllowDrop = true;
		GetTreeView().ItemDrag += OnItemDrag;
		GetTreeView().DragEnter += ( c, e ) =>
		{
			e.Effect = e.AllowedEffect;
		};
		// Re-evaluated on every mouse move over the tree, and it also selects the node under the
		// pointer.
		GetTreeView().DragOver += ( c, e ) =>
		{
			System.Drawing.Point point = _treeView.PointToClient( new System.Drawing.Point( e.X, e.Y ) );
			MainTreeNode targetNode = (MainTreeNode)_treeView.GetNodeAt( point );
			MainTreeNode draggedNode = (MainTreeNode)e.Data.GetData( typeof( MainTreeNode ) );

			if ( draggedNode == null )
			{
				e.Effect = DragDropEffects.None;
				return;
			}

			// Over empty space, a node that is already top-level cannot be dropped. Others get
			// Copy when bit 8 of KeyState (Ctrl) is set and Copy is allowed, else Move.
			if ( targetNode == null )
			{
				if ( draggedNode.Parent == null )
				{
					e.Effect = DragDropEffects.None;
				}
				else if ( (e.KeyState & 8) == 8 && (e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy )
				{
					e.Effect = DragDropEffects.Copy;
				}
				else if ( (e.AllowedEffect & DragDropEffects.Move) == DragDropEffects.Move )
				{
					e.Effect = DragDropEffects.Move;
				}

				GetTreeView().SelectedNode = targetNode;
			}
			else
			{
				GetTreeView().SelectedNode = targetNode;

				if ( targetNode.IsSystemNode() )
				{
					e.Effect = DragDropEffects.None;
				}
				else
				{
					// E.g. Ctrl held with Copy|Move allowed gives Copy; without Ctrl it gives
					// Move. The checks below may still reset it to None.
					if ( (e.KeyState & 8) == 8 && (e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy )
						e.Effect = DragDropEffects.Copy;
					else if ( (e.AllowedEffect & DragDropEffects.Move) == DragDropEffects.Move )
						e.Effect = DragDropEffects.Move;

					// Drops are refused onto a root folder, onto a direct child of a root folder,
					// onto the dragged node itself, onto its descendants, or onto its current
					// parent.
					if ( targetNode.GetFolderType() == RawDataContainer.ContainerItemKind.ContainerRootFolder )
						e.Effect = DragDropEffects.None;
					else if ( targetNode.Parent != null && (targetNode.Parent as MainTreeNode).GetFolderType() == RawDataContainer.ContainerItemKind.ContainerRootFolder )
						e.Effect = DragDropEffects.None;
					else if ( draggedNode.Equals( targetNode ) || isDescendant( draggedNode, targetNode ) || draggedNode.Parent == targetNode )
						e.Effect = DragDropEffects.None;
				}
			}
		};
		GetTreeView().DragDrop += OnNodeDragDrop;
		#endregion

		#region Node Context Menu

		// The menu is filled again on each opening with the single delete item.
		GetTreeView().ContextMenuStrip  = new CContextMenuStrip();

		Bramelor.UI.CToolStripMenuItem deleteMenuItem =  new Bramelor.UI.CToolStripMenuItem();
		deleteMenuItem.Text = ResourceStrings.ResolveString( -1196770603 );
		deleteMenuItem.Image = ImageResources.folder_delete;

		GetTreeView().ContextMenuStrip.ItemClicked += ( c, e ) => 
		{
			var clickedButton = e.ClickedItem;

			if ( object.ReferenceEquals( clickedButton, deleteMenuItem) )
			{				
				MainTreeNode deleteNode =  GetTreeView().SelectedNode as MainTreeNode;

				// The delete item skips system nodes, just like the Delete key, but asks for no
				// confirmation.
				if ( deleteNode != null && !deleteNode.IsSystemNode() )
					dataContainer.MainTree.deleteNodeRecursive(deleteNode.GetRow());
			}
		};

		GetTreeView().ContextMenuStrip.Opening += ( c, e ) => 
		{
			MainTreeNode node = GetTreeView().SelectedNode as MainTreeNode;
			
			// With no selection or a system node selected, the menu does not open at all.
			if ( node == null || node.IsSystemNode() )
			{
				e.Cancel = true;
				return;
			}

			CContextMenuStrip strip = c as CContextMenuStrip;
			strip.Items.Clear();
			strip.Items.Add( deleteMenuItem );
		};
		#endregion
	}

	/// <summary>
	/// Walks up from node through its parents. Example with A &gt; B &gt; C: isDescendant(A, C)
	/// checks C.Parent = B, then B.Parent = A and returns true.
	/// </summary>
	private bool isDescendant( TreeNode ancestor, TreeNode node )
	{
		if ( node.Parent == null )
			return false;

		if ( node.Parent.Equals( ancestor ) )
			return true;

		return isDescendant( ancestor, node.Parent );
	}

	/// <summary>
	/// Depth-first search of every node for the one holding this exact row; it returns null if none
	/// matches.
	/// </summary>
	private MainTreeNode treeNode( RawDataContainer.MainTreeRow row )
	{
		foreach ( MainTreeNode node in GetTreeView().Nodes )
		{
			if ( node.GetRow() == row )
				return node;

			MainTreeNode found = childTreeNode( node, row );
			if ( found != null )
				return found;
		}

		return null;
	}

	/// <summary>
	/// Recursive part of treeNode for one subtree, with the same reference comparison and null
	/// result.
	/// </summary>
	private MainTreeNode childTreeNode( MainTreeNode parentNode, RawDataContainer.MainTreeRow row )
	{
		foreach ( MainTreeNode node in parentNode.Nodes )
		{
			if ( node.GetRow() == row )
				return node;

			MainTreeNode found = childTreeNode( node, row );
			if ( found != null )
				return found;
		}

		return null;
	}

	private void fillTreeDataSource()
	{
		try
		{
			// Suppresses the row handlers and layout until the finally block, which restores both
			// even if building throws.
			_DontSync = true;
			GetTreeView().SuspendLayout();

			RawDataContainer dataContainer = RawDataContainer.GetInstance();

			// Roots are undeleted rows with DBNull in the root-marking column. Because false sorts
			// before true, the system-named row comes last, then folders before other kinds, then
			// by name. E.g. "B" (Folder), "A" (CSVDocument) and the system row come out as B, A,
			// system.
			var rootRows = dataContainer.MainTree.Rows.Cast<RawDataContainer.MainTreeRow>()
				.Where( row => row.RowState != DataRowState.Deleted && row[ ResourceStrings.ResolveString( -1196770443 ) ] is System.DBNull )
				.OrderBy( row => row.Name == ResourceStrings.ResolveString( -1196770438 ) )
				.ThenBy( row => row.NodeType == (int)RawDataContainer.ContainerItemKind.Folder ? 0 : 1 )
				.ThenBy( row => row.Name );

			foreach ( RawDataContainer.MainTreeRow row in rootRows )
			{
				MainTreeNode node = new MainTreeNode( row );
				GetTreeView().Nodes.Add( node );
				fillChildNodes( node, row );
			}
		}
		finally
		{
			_DontSync = false;
			GetTreeView().ResumeLayout();
		}
	}

	/// <summary>
	/// Adds the child rows of the resolved relation beneath parentNode, folders first and then by
	/// name, recursing for each child.
	/// </summary>
	private void fillChildNodes( MainTreeNode parentNode, RawDataContainer.MainTreeRow parentRow )
	{
		RawDataContainer.MainTreeRow[] childRows = parentRow.GetChildRows( ResourceStrings.ResolveString( -1196770600 ) ) as RawDataContainer.MainTreeRow[];

		var orderedRows = childRows
			.OrderBy( row => row.NodeType == (int)RawDataContainer.ContainerItemKind.Folder ? 0 : 1 )
			.ThenBy( row => row.Name );

		foreach ( RawDataContainer.MainTreeRow row in orderedRows )
		{
			MainTreeNode node = new MainTreeNode( row );
			parentNode.Nodes.Add( node );
			fillChildNodes( node, row );
		}
	}

	public System.Windows.Forms.TreeView GetTreeView() { return _treeView;	}
	public Bramelor.UI.CToolStrip GetToolStrip()		   { return _toolBar; }

	/// <summary>
	/// Only left-button drags start, and never for input, output or system folder kinds or for
	/// system nodes.
	/// </summary>
	private void OnItemDrag( object sender, ItemDragEventArgs e )
	{
		MainTreeNode node = (MainTreeNode)e.Item;

		bool draggable = node.GetFolderType() != RawDataContainer.ContainerItemKind.ContainerInputFolder &&
		                 node.GetFolderType() != RawDataContainer.ContainerItemKind.ContainerOutputFolder &&
		                 node.GetFolderType() != RawDataContainer.ContainerItemKind.ContainerSystemFolder;

		if ( !draggable )
			return;

		if ( node.IsSystemNode() )
			return;

		if ( e.Button == MouseButtons.Left )
			this.DoDragDrop( e.Item, DragDropEffects.Copy | DragDropEffects.Move );
	}

	/// <summary>
	/// Only the row is changed here; the RowChanged handler moves the node.
	/// </summary>
	private void OnNodeDragDrop( object sender, DragEventArgs e )
	{
		System.Drawing.Point point = _treeView.PointToClient( new System.Drawing.Point( e.X, e.Y ) );
		MainTreeNode targetNode = (MainTreeNode)_treeView.GetNodeAt( point );
		MainTreeNode draggedNode = (MainTreeNode)e.Data.GetData( typeof( MainTreeNode ) );

		if ( targetNode == null )
		{
			// A Move onto empty space clears the root-marking column, turning the row into a root;
			// a Copy onto empty space changes nothing.
			if ( e.Effect == DragDropEffects.Move )
			{
				if ( !(draggedNode.GetRow()[ ResourceStrings.ResolveString( -1196770443 ) ] is System.DBNull) )
					draggedNode.GetRow()[ ResourceStrings.ResolveString( -1196770443 ) ] = System.DBNull.Value;
			}
		}
		else
		{
			// The root-folder rules from DragOver are checked again here.
			if ( targetNode.GetFolderType() == RawDataContainer.ContainerItemKind.ContainerRootFolder )
				return;

			if ( targetNode.Parent != null && (targetNode.Parent as MainTreeNode).GetFolderType() == RawDataContainer.ContainerItemKind.ContainerRootFolder )
				return;

			// A Move sets ParentId to the target's Id. A Copy changes no row, but both expand the
			// target.
			if ( !draggedNode.Equals( targetNode ) && !isDescendant( draggedNode, targetNode ) )
			{
				if ( e.Effect == DragDropEffects.Move )
					draggedNode.GetRow().ParentId = targetNode.GetRow().Id;

				targetNode.Expand();
			}
		}
	}

	/// <summary>
	/// The new folder goes under the selected node only when that node is a plain Folder; otherwise
	/// it is added as a root. The RowChanged handler then creates its node.
	/// </summary>
	void OnNewFolderClick( object sender, EventArgs e )
	{
		MainTreeNode node = this.GetTreeView().SelectedNode as MainTreeNode;

		RawDataContainer dataContainer  = RawDataContainer.GetInstance();
		dataContainer.AddMainTreeNewFolderNode( ResourceStrings.ResolveString( -1196770449 ),
		                                        node != null && node.GetFolderType() == RawDataContainer.ContainerItemKind.Folder ? node.GetRow() : null );
	}

	/// <summary>
	/// Same parent rule as OnNewFolderClick, but adds a container root folder with its own resolved
	/// name.
	/// </summary>
	private void OnNewContainerRootClick( object sender, EventArgs e )
	{
		MainTreeNode node = this.GetTreeView().SelectedNode as MainTreeNode;

		RawDataContainer dataContainer  = RawDataContainer.GetInstance();
		dataContainer.AddMainTreeNewContainerRootFolderNode( ResourceStrings.ResolveString( -1196770470 ),
		                                                     node != null && node.GetFolderType() == RawDataContainer.ContainerItemKind.Folder ? node.GetRow() : null );
	}


	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// The tree fills the space left by the 30-pixel toolbar. The Name strings set here are the
	/// keys Bind uses to find the buttons.
	/// </summary>
	private void InitializeComponent()
	{
		this._treeView = new System.Windows.Forms.TreeView();
		this._toolBar = new Bramelor.UI.CToolStrip();
		this._btnAddNew = new Bramelor.UI.CToolStripButton();
		this._btnAddRoot = new Bramelor.UI.CToolStripButton();
		this._btnRefresh = new Bramelor.UI.CToolStripButton();
		this._toolBar.SuspendLayout();
		this.SuspendLayout();
		// 
		// _treeView
		// 
		this._treeView.Dock = System.Windows.Forms.DockStyle.Fill;
		this._treeView.HideSelection = false;
		this._treeView.LabelEdit = true;
		this._treeView.Location = new System.Drawing.Point(0, 30);
		this._treeView.Name = ResourceStrings.ResolveString(-1196770329);
		this._treeView.Size = new System.Drawing.Size(312, 342);
		this._treeView.TabIndex = 4;
		// 
		// _toolBar
		// 
		this._toolBar.AutoSize = false;
		this._toolBar.BackColor = System.Drawing.Color.Transparent;
		this._toolBar.Font = new System.Drawing.Font(ResourceStrings.ResolveString(-1196774459), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
		this._toolBar.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
		this._toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this._btnAddNew,
			this._btnAddRoot,
			this._btnRefresh});
		this._toolBar.Location = new System.Drawing.Point(0, 0);
		this._toolBar.Name = ResourceStrings.ResolveString(-1196770345);
		this._toolBar.Size = new System.Drawing.Size(312, 30);
		this._toolBar.TabIndex = 5;
		this._toolBar.Text = ResourceStrings.ResolveString(-1196770345);
		// 
		// _btnAddNew
		// 
		this._btnAddNew.Font = new System.Drawing.Font(ResourceStrings.ResolveString(-1196774459), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
		this._btnAddNew.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
		this._btnAddNew.Name = ResourceStrings.ResolveString(-1196770367);
		this._btnAddNew.Size = new System.Drawing.Size(114, 27);
		this._btnAddNew.Text = ResourceStrings.ResolveString(-1196770778);
		// 
		// _btnAddRoot
		// 
		this._btnAddRoot.Font = new System.Drawing.Font(ResourceStrings.ResolveString(-1196774459), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
		this._btnAddRoot.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
		this._btnAddRoot.Name = ResourceStrings.ResolveString(-1196770794);
		this._btnAddRoot.Size = new System.Drawing.Size(114, 27);
		this._btnAddRoot.Text = ResourceStrings.ResolveString(-1196770701);
		// 
		// _btnRefresh
		// 
		this._btnRefresh.Font = new System.Drawing.Font(ResourceStrings.ResolveString(-1196774459), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
		this._btnRefresh.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
		this._btnRefresh.Name = ResourceStrings.ResolveString(-1196770705);
		this._btnRefresh.Size = new System.Drawing.Size(114, 25);
		this._btnRefresh.Text = ResourceStrings.ResolveString(-1196770738);
		// 
		// MainTreeControl
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this._treeView);
		this.Controls.Add(this._toolBar);
		this.Name = ResourceStrings.ResolveString(-1196770632);
		this.Size = new System.Drawing.Size(312, 372);
		this._toolBar.ResumeLayout(false);
		this._toolBar.PerformLayout();
		this.ResumeLayout(false);
	}
}
