/*
 * A WinForms user control that provides a window frame: a toolbar with go-to-parent, refresh and
 * full-screen buttons, a bottom panel to submit or reset changes, and a painted frame background.
 * Most of it stays inert until InitializeWindowInfrastructure supplies an infrastructure object.
 * The control then mirrors that object's editing and command-bar state by showing or hiding the
 * bottom panel and the toolbar. Button and link clicks are forwarded back to it as Refresh,
 * SubmitChanges, RejectChanges or Activate. Commands live in a case-insensitive dictionary keyed
 * by caption and are reached through a lazily created container. AfterShow fires once, after the
 * first paint message.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;
using Bramelor.UI;
using Bramelor.Application.Settings;
using Bramelor.Properties;
using BLToolkit.Data;

namespace Bramelor.Application
{
    [ToolboxItem(false)]
	public class ApplicationWindow : UserControl, IApplicationCommandsContainer
	{
		#region Ctor.

        public ApplicationWindow()
		{
            // With these three styles the control paints itself entirely during WM_PAINT and
            // repaints on every resize, so the stretched frame background is redrawn at each new
            // size.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            InitializeComponent();
		}

		#endregion
		#region Properties

        public virtual DbManager DbManager { get; set; }

        /// <summary>
        /// The base implementation returns null, not an empty sequence.
        /// </summary>
        public virtual IEnumerable<ToolStripItem> StatusStripMergeItems
        {
            get { return null; }
        }

        public IApplicationCommands Commands
        {
            // CompareExchange stores the new container only if the field is still null, so
            // concurrent first reads share one instance and a losing thread's extra instance is
            // dropped.
            get { if (_commandsContainer == null) Interlocked.CompareExchange(ref _commandsContainer, new ApplicationCommandsContainer(this), null); return _commandsContainer; }
        }

        public IApplicationWindowInfrastructure Infrastructure
        {
            get { return _infrastructure; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ToolStripItemCollection ToolStripItems
        {
            get { return toolStripMain.Items; }
        }

		#endregion
		#region Class 'ApplicationCommandsContainer'

        /// <summary>
        /// An adapter over the owner's _commands dictionary; it holds no commands of its own.
        /// </summary>
        internal class ApplicationCommandsContainer : IApplicationCommands
        {
            #region Ctor.

            public ApplicationCommandsContainer(ApplicationWindow owner)
            {
                _owner = owner;
            }

            #endregion
            #region IApplicationCommands Members

            public IApplicationCommand this[string name]
            {
                // An unknown name yields null instead of throwing, and matching ignores case
                // because of the dictionary's comparer.
                get { if (_owner._commands.ContainsKey(name)) return _owner._commands[name]; else return null; }
            }

            #endregion

            internal void Add(IApplicationCommand command)
            {
                // Commands are keyed by Caption, and Dictionary.Add throws if a caption that is
                // equal ignoring case is already present.
                _owner._commands.Add(command.Caption, command);
            }

            ApplicationWindow _owner;
        }

		#endregion
		#region Paint Members

        /// <summary>
        /// Left empty: the frame is drawn in OnPaintBackground, and child controls paint
        /// themselves.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Until InitializeWindowInfrastructure has run, the default background is painted.
            if(Infrastructure == null)
            {
                base.OnPaintBackground(e);

                return;
            }

            // The frame image depends on whether the toolbar is visible. It is resized to the
            // current client size, and the using block disposes the resized copy after drawing.
            using (var im = (Infrastructure.CommandBarVisible ?
                Properties.Resources.mainframe : Properties.Resources.mainframe2).Resize(ClientSize, 10, 40, 10, 10)
            )
            {
                // Source and destination are both the clip rectangle, so only the invalidated
                // region is copied.
                e.Graphics.DrawImage(im, e.ClipRectangle, e.ClipRectangle, GraphicsUnit.Pixel);
            }
        }

		#endregion

        /// <summary>
        /// The field is assigned first because the change handlers and SetCommandBarVisible, whose
        /// Invalidate leads to OnPaintBackground, read it. Each subscription is followed by
        /// applying the current value, so the UI matches state before any change event arrives.
        /// </summary>
        protected internal virtual void InitializeWindowInfrastructure(IApplicationWindowInfrastructure infrastructure)
		{
			_infrastructure = infrastructure;

			_infrastructure.EditingModeChanged += _applicationWindow_EditingModeChanged;
			SetEditing(_infrastructure.Editing);
			_infrastructure.CommandBarVisibleChanged += _applicationWindow_CommandBarVisibleChanged;
			SetCommandBarVisible(_infrastructure.CommandBarVisible);

            GoToParentStripButton.Target.ButtonStyle = ButtonStyle.Split;
            GoToParentStripButton.Target.Image = Resources.maintoolbarIL;
            GoToParentStripButton.Target.ImageCustomIndex = 0;
            GoToParentStripButton.Target.Text = string.Empty;
            GoToParentStripButton.Target.TextImageRelation = TextImageRelation.ImageBeforeText;
            GoToParentStripButton.Target.Width = 39;
            // The split button's popup menu starts empty and is refilled each time it opens.
            GoToParentStripButton.Target.PopupMenuStrip = new CContextMenuStrip();
            GoToParentStripButton.Target.PopupMenuStrip.ItemClicked += ContextMenuStrip_ItemClicked;
            GoToParentStripButton.Target.PopupMenuStrip.Opening += ContextMenuStrip_Opening;
            // Disabled for a window that has no parent.
            GoToParentStripButton.Target.Enabled = infrastructure.Parent != null;

            RefreshStripButton.Target.Image = Resources.maintoolbarIL;
            RefreshStripButton.Target.ImageCustomIndex = 1;
            RefreshStripButton.Target.Text = string.Empty;
            RefreshStripButton.Target.TextImageRelation = TextImageRelation.ImageBeforeText;
            RefreshStripButton.Target.Width = 28;

            // The command object comes from the "FullScreenCommand" settings entry, found through
            // the tree's service provider.
            var fullScreenCommand = infrastructure.Tree.ServiceProvider.GetService<ISettingsEntries>()["FullScreenCommand"].GetValue<ActivateFullScreen>();
            var fullScreenButton = FullScreenToolStripButton.Target;
            fullScreenButton.Image = Resources.maintoolbarIL;
            fullScreenButton.ImageCustomIndex = -1;
            fullScreenButton.Text = string.Empty;
            fullScreenButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            fullScreenButton.Width = 28;
            FullScreenToolStripButton.Click += (sender, e) => fullScreenCommand.Execute();
            fullScreenButton.DataBindings.Add("BalloonText", fullScreenCommand, "Caption");
            // The Format handler ignores the bound value and yields image index 3 in full-screen
            // mode and 2 otherwise, replacing the -1 assigned above once binding formats.
            fullScreenButton.DataBindings.Add("ImageCustomIndex", fullScreenCommand, "InFullScreenMode", true).
                                Format += (sender, e) => e.Value = fullScreenCommand.InFullScreenMode ? (object)3 : 2;
        }

        private void ContextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Tag holds the ancestor window stored when the menu was built in
            // ContextMenuStrip_Opening.
            var wnd = e.ClickedItem.Tag as IApplicationWindowInfrastructure;
            wnd.Activate();
        }

        private void ContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // A window with no parent shows no menu, so opening is cancelled.
            if (Infrastructure.Parent == null)
            {
                e.Cancel = true;

                return;
            }

            e.Cancel = false;

            var contextMenu = sender as CContextMenuStrip;
            contextMenu.Items.Clear();

            // Walks up the parent chain, nearest ancestor first. For a window C under B under A,
            // the menu lists B, then A.
            for (var wnd = Infrastructure.Parent; wnd != null; wnd = wnd.Parent )
            {
                var item = new CToolStripMenuItem();

                item.Text = string.Format("{0}", wnd.Name);
                item.Tag = wnd;

                // If the ancestor window has no image of its own, the tree's image is used
                // instead.
                if (wnd.Image != null)
                    item.Image = wnd.Image;
                else
                    item.Image = wnd.Tree.Image;

                contextMenu.Items.Add(item);
            }
        }

		void _applicationWindow_CommandBarVisibleChanged(object sender, EventArgs e)
		{
			SetCommandBarVisible(_infrastructure.CommandBarVisible);
		}

		void _applicationWindow_EditingModeChanged(object sender, EventArgs e)
		{
			SetEditing(_infrastructure.Editing);
		}

		void SetCommandBarVisible(bool commandBarVisible)
		{
			if(commandBarVisible)
				toolStripMain.Show();
			else
				toolStripMain.Hide();

            // The background image depends on command-bar visibility, so the whole control is
            // repainted.
            Invalidate(false);
		}

		void SetEditing(bool editing)
        {
            if (editing) panelBottom.Show(); else panelBottom.Hide();
		}

		#region Overridable

		/// <summary>
		/// Empty hooks in the base class; derived windows override them.
		/// </summary>
		protected internal virtual void OnRefresh(EventArgs e)
		{
		}

		protected internal virtual void OnActivated(EventArgs e)
		{
		}

        protected internal virtual void OnDeactivating(DeactivatingEventArgs e)
		{
		}

		protected internal virtual void OnDeactivated(EventArgs e)
		{
		}

		protected internal virtual void OnSubmitChanges(CancelEventArgs e)
		{
		}

		protected internal virtual void OnRejectChanges(CancelEventArgs e)
		{
		}

		#endregion
		#region Misc. Event Handlers

		/// <summary>
		/// Does nothing when no infrastructure has been set yet.
		/// </summary>
		private void Refresh_Click(object sender, EventArgs e)
		{
			if(_infrastructure != null)
				_infrastructure.Refresh();
		}

		private void GoToParentStripButton_Click(object sender, EventArgs e)
		{
            if (Infrastructure.Parent != null)
                Infrastructure.Parent.Activate();
		}

		private void cButton1_Click(object sender, EventArgs e)
		{
            if (_infrastructure != null)
                _infrastructure.SubmitChanges();
		}

		private void cLinkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if(_infrastructure != null)
				_infrastructure.RejectChanges();
		}

		#endregion

        #region OnAfterShow

        /// <summary>
        /// Cleared on the first WM_PAINT, so AfterShow is raised at most once per instance.
        /// </summary>
        bool _notShown = true;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void WndProc(ref Message m)
        {
            // The base handler runs first, so the first paint has finished before AfterShow
            // handlers run.
            base.WndProc(ref m);

            if (_notShown && m.Msg == 0x000F) // WM_PAINT
            {
                _notShown = false;

                OnAfterShow(EventArgs.Empty);
            }
        }

        protected virtual void OnAfterShow(EventArgs eventArgs)
        {
            // Copying to a local avoids a race with an unsubscribe between the null check and the
            // call.
            var handler = _afterShow;
            if (handler != null)
                handler(this, eventArgs);
        }

        event EventHandler _afterShow;

        /// <summary>
        /// Explicit accessors store handlers in the private _afterShow field that OnAfterShow
        /// raises.
        /// </summary>
        public event EventHandler AfterShow { add { _afterShow += value; } remove { _afterShow -= value; } }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        #region InitializeComponent

        private void InitializeComponent()
        {
            this.BasePanel = new System.Windows.Forms.Panel();
            this.cButton1 = new Bramelor.UI.CButton();
            this.cLinkLabel1 = new Bramelor.UI.CLinkLabel();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.toolStripMain = new Bramelor.UI.CToolStrip();
            this.GoToParentStripButton = new Bramelor.UI.CToolStripButton();
            this.RefreshStripButton = new Bramelor.UI.CToolStripButton();
            this.FullScreenToolStripButton = new Bramelor.UI.CToolStripButton();
            this.BufferPanel = new System.Windows.Forms.Panel();
            this.panelBottom.SuspendLayout();
            this.toolStripMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // BasePanel
            // 
            this.BasePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BasePanel.Location = new System.Drawing.Point(1, 47);
            this.BasePanel.Name = "BasePanel";
            this.BasePanel.Size = new System.Drawing.Size(537, 102);
            this.BasePanel.TabIndex = 7;
            // 
            // cButton1
            // 
            this.cButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cButton1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cButton1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.cButton1.Location = new System.Drawing.Point(411, 10);
            this.cButton1.Name = "cButton1";
            this.cButton1.Size = new System.Drawing.Size(113, 25);
            this.cButton1.TabIndex = 1;
            this.cButton1.Text = "Submit Changes";
            this.cButton1.UseVisualStyleBackColor = true;
            this.cButton1.Click += new System.EventHandler(this.cButton1_Click);
            // 
            // cLinkLabel1
            // 
            this.cLinkLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cLinkLabel1.AutoSize = true;
            this.cLinkLabel1.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.cLinkLabel1.Location = new System.Drawing.Point(296, 16);
            this.cLinkLabel1.Name = "cLinkLabel1";
            this.cLinkLabel1.Size = new System.Drawing.Size(98, 17);
            this.cLinkLabel1.TabIndex = 2;
            this.cLinkLabel1.TabStop = true;
            this.cLinkLabel1.Text = "Reset Changes";
            this.cLinkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.cLinkLabel1_LinkClicked);
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.cButton1);
            this.panelBottom.Controls.Add(this.cLinkLabel1);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(1, 149);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(537, 49);
            this.panelBottom.TabIndex = 6;
            // 
            // toolStripMain
            // 
            this.toolStripMain.AutoSize = false;
            this.toolStripMain.BackColor = System.Drawing.Color.Transparent;
            this.toolStripMain.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.toolStripMain.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.toolStripMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.GoToParentStripButton,
            this.RefreshStripButton,
            this.FullScreenToolStripButton});
            this.toolStripMain.Location = new System.Drawing.Point(1, 9);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Padding = new System.Windows.Forms.Padding(2, 0, 1, 2);
            this.toolStripMain.ShowItemToolTips = false;
            this.toolStripMain.Size = new System.Drawing.Size(537, 30);
            this.toolStripMain.TabIndex = 5;
            this.toolStripMain.Text = "toolStrip1";
            // 
            // GoToParentStripButton
            // 
            this.GoToParentStripButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.GoToParentStripButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.GoToParentStripButton.Name = "GoToParentStripButton";
            this.GoToParentStripButton.Size = new System.Drawing.Size(114, 25);
            this.GoToParentStripButton.Text = "Go to parent";
            this.GoToParentStripButton.Click += new System.EventHandler(this.GoToParentStripButton_Click);
            // 
            // RefreshStripButton
            // 
            this.RefreshStripButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.RefreshStripButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.RefreshStripButton.Name = "RefreshStripButton";
            this.RefreshStripButton.Size = new System.Drawing.Size(114, 25);
            this.RefreshStripButton.Text = "Refresh";
            this.RefreshStripButton.Click += new System.EventHandler(this.Refresh_Click);
            // 
            // FullScreenToolStripButton
            // 
            this.FullScreenToolStripButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.FullScreenToolStripButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.FullScreenToolStripButton.Name = "FullScreenToolStripButton";
            this.FullScreenToolStripButton.Size = new System.Drawing.Size(114, 25);
            this.FullScreenToolStripButton.Text = "Full Screen";
            // 
            // BufferPanel
            // 
            this.BufferPanel.BackColor = System.Drawing.Color.Transparent;
            this.BufferPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.BufferPanel.Location = new System.Drawing.Point(1, 39);
            this.BufferPanel.Name = "BufferPanel";
            this.BufferPanel.Size = new System.Drawing.Size(537, 8);
            this.BufferPanel.TabIndex = 8;
            // 
            // ApplicationWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(227)))), ((int)(((byte)(227)))));
            this.Controls.Add(this.BasePanel);
            this.Controls.Add(this.BufferPanel);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.toolStripMain);
            this.Name = "ApplicationWindow";
            this.Padding = new System.Windows.Forms.Padding(1, 9, 4, 4);
            this.Size = new System.Drawing.Size(542, 202);
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.ResumeLayout(false);

		}

        /// <summary>
        /// Stays null unless designer-created components are added, and Dispose checks it before
        /// disposing.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected System.Windows.Forms.Panel BasePanel;
        private Bramelor.UI.CButton cButton1;
        private Bramelor.UI.CLinkLabel cLinkLabel1;
        private System.Windows.Forms.Panel panelBottom;
        private Bramelor.UI.CToolStripButton RefreshStripButton;
        protected Bramelor.UI.CToolStrip toolStripMain;
        private Bramelor.UI.CToolStripButton GoToParentStripButton;
        private System.Windows.Forms.Panel BufferPanel;
        private Bramelor.UI.CToolStripButton FullScreenToolStripButton;

        #endregion



		#region Fields

        private ApplicationCommandsContainer _commandsContainer;

		/// <summary>
		/// Keys are captions compared case-insensitively with the invariant culture, so "Save" and
		/// "SAVE" collide.
		/// </summary>
		protected Dictionary<string, IApplicationCommand> _commands = new Dictionary<string, IApplicationCommand>(StringComparer.InvariantCultureIgnoreCase);
		/// <summary>
		/// Null until InitializeWindowInfrastructure runs. Until then, painting falls back to the
		/// default background, and Refresh, Submit and Reset clicks do nothing.
		/// </summary>
		IApplicationWindowInfrastructure _infrastructure = null;

		#endregion
	}
}
