/*
 * Holds the state of one application window in a window tree: parent and child links, caption,
 * image, editing and command-bar flags, and pending changes. It creates its UI control of type T
 * on demand. Lifecycle notifications (activate, deactivate, help, refresh, submit, reject) go
 * first to this object's event subscribers and then to the UI control. Activation goes through the
 * tree's selection, and caption and image changes are reported to the tree only while this window
 * is the selected one.
 */
using System;
using Bramelor.UI;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Bramelor.Application
{
    public class ApplicationWindowInfrastructure<T> : IApplicationWindowInfrastructure, IApplicationWindowInfrastructureInternal where T : ApplicationWindow
    {


        /// <summary>
        /// Tree is set here and never reassigned, and the Name and Image setters dereference it, so
        /// a null tree makes those setters throw.
        /// </summary>
        public ApplicationWindowInfrastructure(ApplicationWindowsTree applicationWindowsTree)
        {
            Childs = new ApplicationWindowInfrastructureCollection(this);
            Tree = applicationWindowsTree;
        }

        /// <summary>
        /// Parent has a private setter; from outside it can only be assigned through the explicit
        /// IApplicationWindowInfrastructureInternal.SetParent.
        /// </summary>
        IApplicationWindowInfrastructure _parent = null;
        [ReadOnly(true)]
        [TypeConverter(typeof(StringConverter))]
        public IApplicationWindowInfrastructure Parent
        {
            get { return _parent; }
            private set { _parent = value; }
        }

        ApplicationWindowInfrastructureCollection _childs = null;
        public ApplicationWindowInfrastructureCollection Childs
        {
            get { return _childs; }
            private set { _childs = value; }
        }

        string _name = null;
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                // The comparison is by reference, so renaming a window that is not selected raises
                // nothing on the tree.
                if (Tree.SelectedWindow == this)
                    Tree.InvokeCaptionChanged();
            }
        }

        Image _image = null;
        public Image Image
        {
            get { return _image; }
            set
            {
                _image = value;
                if (Tree.SelectedWindow == this)
                    Tree.InvokeImageChanged();
            }
        }

        ApplicationWindowsTree _tree = null;
        public ApplicationWindowsTree Tree
        {
            get { return _tree; }
            private set { _tree = value; }
        }

        bool _editing = false;
        EventHandler _editingModeChanged;
        public event EventHandler EditingModeChanged
        {
            add { _editingModeChanged += value; }
            remove { _editingModeChanged -= value; }
        }
        public bool Editing
        {
            get { return _editing; }
            set
            {
                // The equality guard means EditingModeChanged fires only on a real transition, and
                // setting the same value twice is silent.
                if (_editing == value)
                    return;
                _editing = value;
                if (_editingModeChanged != null) _editingModeChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// HasChanges is raised only by NotifyChanges and is reset by SubmitChanges and
        /// RejectChanges according to whether they were cancelled.
        /// </summary>
        bool _hasChanges = false;
        public bool HasChanges
        {
            get { return _hasChanges; }
            private set { _hasChanges = value; }
        }

        bool _commandBarVisible = false;
        EventHandler _commandBarVisibleChanged;
        public event EventHandler CommandBarVisibleChanged
        {
            add { _commandBarVisibleChanged += value; }
            remove { _commandBarVisibleChanged -= value; }
        }
        public bool CommandBarVisible
        {
            get { return _commandBarVisible; }
            set
            {
                if (_commandBarVisible == value)
                    return;
                _commandBarVisible = value;
                if (_commandBarVisibleChanged != null) _commandBarVisibleChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The array is stored and returned as given; this class never reads it.
        /// </summary>
        object[] _initParams;
        public object[] InitParams
        {
            get { return _initParams; }
            set { _initParams = value; }
        }

        #region Events

        EventHandler _activated = null;
        public event EventHandler Activated
        {
            add { _activated += value; }
            remove { _activated -= value; }
        }
        EventHandler _deactivated = null;
        public event EventHandler Deactivated
        {
            add { _deactivated += value; }
            remove { _deactivated -= value; }
        }

        EventHandler _helpClicked = null;
        public event EventHandler HelpClicked
        {
            add { _helpClicked += value; }
            remove { _helpClicked -= value; }
        }

        protected internal virtual void OnHelpClicked(EventArgs e)
        {
            if (_helpClicked != null)
                _helpClicked(this, e);
        }

        protected internal virtual void OnActivated(EventArgs e)
        {
            if (_activated != null)
                _activated(this, e);

            // UIWindow creates the control if it does not exist yet, so activation and
            // deactivation always instantiate the UI.
            if (UIWindow != null)
                UIWindow.OnActivated(EventArgs.Empty);
        }
        protected internal virtual void OnDeactivated(EventArgs e)
        {
            if (_deactivated != null)
                _deactivated(this, e);

            if (UIWindow != null)
                UIWindow.OnDeactivated(EventArgs.Empty);
        }


        EventHandler _refreshWindow = null;
        public event EventHandler RefreshWindow
        {
            add { _refreshWindow += value; }
            remove { _refreshWindow -= value; }
        }

        protected internal virtual void OnRefreshWindow(EventArgs e)
        {
            if (_refreshWindow != null)
                _refreshWindow(this, EventArgs.Empty);

            // Unlike activation, this uses the stored field and does not create the control, so
            // refreshing a window whose UI was never built reaches only the event subscribers.
            if (GetApplicationControlBase() != null)
                GetApplicationControlBase().OnRefresh(EventArgs.Empty);
        }

        public void Refresh()
        {
            OnRefreshWindow(EventArgs.Empty);
        }

        CancelEventHandler _submitChangesWindow = null;
        public event CancelEventHandler SubmitChangesWindow
        {
            add { _submitChangesWindow += value; }
            remove { _submitChangesWindow -= value; }
        }

        protected internal virtual void OnSubmitChangesWindow(CancelEventArgs e)
        {
            if (_submitChangesWindow != null)
                _submitChangesWindow(this, e);

            // Subscribers run first and then the UI control, and both see the same
            // CancelEventArgs, so either can set Cancel.
            if (GetApplicationControlBase() != null)
                GetApplicationControlBase().OnSubmitChanges(e);
        }

        public void NotifyChanges()
        {
            HasChanges = true;
        }

        public void SubmitChanges()
        {
            CancelEventArgs e = new CancelEventArgs(false);
            OnSubmitChangesWindow(e);
            // HasChanges ends up equal to Cancel. If no handler cancels, it becomes false; if any
            // handler sets Cancel, it becomes true.
            HasChanges = e.Cancel;
        }

        CancelEventHandler _rejectChangesWindow = null;
        public event CancelEventHandler RejectChangesWindow
        {
            add { _rejectChangesWindow += value; }
            remove { _rejectChangesWindow -= value; }
        }

        protected internal virtual void OnRejectChangesWindow(CancelEventArgs e)
        {
            if (_rejectChangesWindow != null)
                _rejectChangesWindow(this, e);

            if (GetApplicationControlBase() != null)
                GetApplicationControlBase().OnRejectChanges(e);
        }

        public void RejectChanges()
        {
            CancelEventArgs e = new CancelEventArgs(false);
            OnRejectChangesWindow(e);
            // This follows the same rule as SubmitChanges: a cancelled reject leaves HasChanges
            // true.
            HasChanges = e.Cancel;
        }


        #endregion

        #region UI

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ApplicationWindow UIWindow
        {
            get
            {
                // T is constrained to a class, so default(T) is null and the control is built only
                // on first access. Activator.CreateInstance requires T to have a public
                // parameterless constructor. The new control is then bound back to this
                // infrastructure.
                if (_uIWindowControl == default(T))
                {
                    _uIWindowControl = Activator.CreateInstance<T>();
                    _uIWindowControl.InitializeWindowInfrastructure(this);
                }
                return _uIWindowControl;
            }
        }

        [Browsable(false)]
        public T TypedUIWindow
        {
            get { return (T)UIWindow; }
        }

        T _uIWindowControl = default(T);
        /// <summary>
        /// Returns null until UIWindow or TypedUIWindow has been read at least once.
        /// </summary>
        protected ApplicationWindow GetApplicationControlBase()
        {
            return _uIWindowControl;
        }

        #endregion

        #region TreeInfo

        void IApplicationWindowInfrastructureInternal.SetParent(IApplicationWindowInfrastructure parent)
        {
            this.Parent = parent;
        }

        void IApplicationWindowInfrastructureInternal.OnActivated(EventArgs e)
        {
            OnActivated(e);
        }

        void IApplicationWindowInfrastructureInternal.OnDeactivated(EventArgs e)
        {
            OnDeactivated(e);
        }

        #endregion

        public void Activate()
        {
            // Selection is handed to the tree rather than raising Activated here.
            this.Tree.SelectedWindow = this;
        }

        public override string ToString()
        {
            // A null Name leaves only the prefix.
            return "ApplicationWindowInfrastructure - " + Name;
        }

    }

}
