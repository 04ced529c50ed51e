/*
 * Hosts a tree of application windows in one tab page: it swaps which window's control fills the
 * tab's panel and keeps the tab text bound to the selected window's name or the Caption. It also
 * closes the tree through a queue of Closing handlers, any of which may pause the chain and resume
 * it later. Initialize must run before selecting or closing, because it sets the tab page, the
 * owning collection and the text binding those paths use. Selection runs deactivation and
 * BeforeSelect vetoes, shows the new control, raises activation and AfterSelect, then notifies the
 * collection. The tab is removed and disposed only after the handler queue empties without a
 * cancel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using BLToolkit.Data;
using System.ComponentModel;
using Bramelor.UI;

namespace Bramelor.Application
{
    public class ApplicationWindowsTree : IQueryService
    {
        /// <summary>
        /// Shared by every tree; each instance takes the next value when it is constructed, so the
        /// first tree gets Index 0 and the second gets 1.
        /// </summary>
        private static int _indexCounter = 0;

        private ITypedServiceProvider _serviceProvider;
        private ApplicationWindowsTreeCollection _trees;
        
        private IHostInstrumentControl _tabPage;
        public IHostInstrumentControl TabPage { get { return _tabPage; } }

        private int _index = _indexCounter++;
        
        public int Index { get { return _index; } }

        /// <summary>
        /// True from Initialize with a collection until DisposeTree clears the collection.
        /// </summary>
        public bool Registered { get { return _trees != null; } }

        [TypeConverter(typeof(StringConverter))]
        [ReadOnly(true)]
        public IApplicationWindowInfrastructure RootWindow { get; protected set; }

        /// <summary>
        /// The root window as a collection, to search the whole tree: Root.Find(x => ...).
        /// </summary>
        public ApplicationWindowInfrastructureCollection Root
        {
            // A new one-item collection is built on each read, so its search methods start at the
            // root window.
            get { return new ApplicationWindowInfrastructureCollection(null) { RootWindow }; }
        }

        /// <summary>
        /// Takes the tree's windows to a location (LocationEntry).
        /// </summary>
        public ApplicationManager ApplicationManager
        {
            get { return new ApplicationManager(this); }
        }

        public event EventHandler<ApplicationWindowsTreeCancelEventArgs> BeforeSelect;
        public event EventHandler AfterSelect;

        [TypeConverter(typeof(StringConverter))]
        [ReadOnly(true)]
        public IApplicationWindowInfrastructure SelectedWindow 
        {
            get { return _selectedWindow; }
            set
            {
                // Selecting the window that is already selected raises no events.
                if (_selectedWindow != value)
                {
                    if (_selectedWindow != null)
                    {
                        DeactivatingEventArgs args;

                        // The window being left can veto first; its args carry the target window.
                        _selectedWindow.UIWindow.OnDeactivating(args = new DeactivatingEventArgs(value));

                        if (args.Cancel)
                            return;
                    }

                    if (BeforeSelect != null)
                    {
                        // These args carry the window being left, not the target.
                        ApplicationWindowsTreeCancelEventArgs args = new ApplicationWindowsTreeCancelEventArgs(_selectedWindow);

                        BeforeSelect(this, args);

                        if (args.Cancel)
                            return;
                    }

                    // A window is hidden only if its control already sits in this tab's panel.
                    if (_selectedWindow != null && _selectedWindow.UIWindow != null && _tabPage.Panel.Controls.Contains(_selectedWindow.UIWindow))
                    {
                        _selectedWindow.UIWindow.Hide();

                        if (_selectedWindow is IApplicationWindowInfrastructureInternal)
                            ((IApplicationWindowInfrastructureInternal)_selectedWindow).OnDeactivated(EventArgs.Empty);
                    }
                    
                    if (value != null && value.UIWindow != null)
                    {
                        // A window's control is added to the panel and docked on its first
                        // selection; later selections reuse it and bring it to the front over the
                        // other controls.
                        if (!_tabPage.Panel.Controls.Contains(value.UIWindow))
                        {
                            _tabPage.Panel.Controls.Add(value.UIWindow);

                            value.UIWindow.Dock = DockStyle.Fill;
                        }

                        if (!value.UIWindow.Visible)
                            value.UIWindow.Show();

                        value.UIWindow.BringToFront();
                    }

                    // Assigned before the caption refresh, so the Format handler reads the new
                    // window's name.
                    _selectedWindow = value;

                    if (_selectedWindow != null && _selectedWindow is IApplicationWindowInfrastructureInternal)
                        ((IApplicationWindowInfrastructureInternal)_selectedWindow).OnActivated(EventArgs.Empty);

                    InvokeCaptionChanged();

                    // The tab header is not redrawn until the panel has a window handle.
                    if (_tabPage.Panel.IsHandleCreated)
                        InvokeImageChanged();

                    if (AfterSelect != null)
                        AfterSelect(this, EventArgs.Empty);

                    // Requires a registered tree, because the collection is dereferenced here.
                    _trees.OnAfterSelectWindow(EventArgs.Empty);
                }
            }
        }

        private IApplicationWindowInfrastructure _selectedWindow = null;

        public string Caption
        {
            get
            {
                return _caption;
            }
            set
            {
                _caption = value;

                // Re-reading the binding pushes the new value through the Format handler into the
                // tab text, so Initialize must already have run.
                _tabTextBinding.ReadValue();
            }
        }

        string _caption = null;

        private Binding _tabTextBinding = null;

        internal void InvokeCaptionChanged()
        {
            _tabTextBinding.ReadValue();
        }

        internal void InvokeImageChanged()
        {
            // Redrawing the parent tab control refreshes the tab header, including its image.
            if (_tabPage == null)
                return;

            var ctab = _tabPage as Control;

            if (ctab != null)
            {
                if (ctab.Parent is CTabControl)
                    ((CTabControl)ctab.Parent).Redraw();
            }
        }

        public Image Image { get; set; }

        public void Initialize(ITypedServiceProvider serviceProvider, ApplicationWindowsTreeCollection trees, IHostInstrumentControl tabPage)
        {
            _serviceProvider = serviceProvider;

            _trees = trees;
            _tabPage = tabPage;
            _tabPage.Parent.Parent.Update();

            // Formatting is enabled so the Format handler can replace the text shown on the tab.
            _tabTextBinding = new Binding("Text", this, "Caption", true);
            _tabTextBinding.Format += new ConvertEventHandler(ApplicationWindowsTree_Format);

            (_tabPage as Control).DataBindings.Add(_tabTextBinding);
        }

        private void ApplicationWindowsTree_Format(object sender, ConvertEventArgs e)
        {
            // Example: if the selected window is named "Users", the tab shows "Users". With no
            // selection or an unnamed window and a null Caption, it shows "<untitled>". Otherwise
            // the Caption passes through unchanged.
            if (SelectedWindow != null)
            {
                if (SelectedWindow.Name != null)
                {
                    e.Value = SelectedWindow.Name;
                    return;
                }
            }

            if (Caption == null)
            {
                e.Value = "<untitled>";
            }
        }

        public ITypedServiceProvider ServiceProvider { get { return _serviceProvider; } }

        public event EventHandler<AsyncCancelEventsArgs> Closing;
        public event EventHandler<EventArgs> Closed;

        private delegate void CloseDelegate(TreeClosed treeClosed);

        public void Close()
        {
            Close(null);
        }

        public void Close(TreeClosed treeClosed)
        {
            // Close can be called from any thread; the close steps are marshalled onto the UI
            // thread of the selected window, or of the tab page when no window is selected.
            Control invoker = SelectedWindow != null ? SelectedWindow.UIWindow : _tabPage as Control;
            if (invoker.InvokeRequired)
                invoker.Invoke(new CloseDelegate(_Close), treeClosed);
            else
                _Close(treeClosed);
        }

        private void _Close(TreeClosed treeClosed) 
        {
            // An open CustomDialog in the panel blocks closing; the first one found blinks to draw
            // attention.
            if (_tabPage.Panel.Controls.Cast<Control>().Any(x => x is CustomDialog))
            {
                (_tabPage.Panel.Controls.Cast<Control>().First(x => x is CustomDialog) as CustomDialog).Blink();
                return;
            }

            if (!(_tabPage  as Control).CanShowDialog(ModalLevel.Tool))
                return;

            // A non-empty queue means an earlier close was paused and never resumed by Commit.
            if (_closingDelegatesQueue.Count != 0)
                throw new Exception("previous closing not ended. posible in previous asyncronous operation missing invoke commit delegate.");

            // Copies the current Closing handlers in order; each one is removed from the queue
            // just before it runs.
            if (Closing != null)
                _closingDelegatesQueue.AddRange(Closing.GetInvocationList().Cast<EventHandler<AsyncCancelEventsArgs>>());

            AsyncCancelEventsArgs args = null;
            bool treeDisposed = false;

            // Commit callback for a paused handler: the handler must have set locked. Commit
            // clears locked, then runs the queued handlers in order until one cancels, one locks
            // again or the queue is empty.
            args = new AsyncCancelEventsArgs(() =>
            {
                if (!args.locked)
                    throw new ArgumentException("must set locked true for use asyncronous. (delegate commit only for asyncronous operation support)");
                
                args.locked = false;
                EventHandler<AsyncCancelEventsArgs> handler = null;
               
                while (!args.Cancel && (handler = _closingDelegatesQueue.FirstOrDefault()) != null && !args.locked)
                {
                    _closingDelegatesQueue.Remove(handler);    
                    handler(this, args);   
                }
             
                // On a cancel, the remaining handlers are dropped so that a later Close can start
                // fresh.
                if (args.Cancel)
                {
                    _closingDelegatesQueue.Clear();
                    return;
                }
                
              
                if (_closingDelegatesQueue.Count == 0 && !args.locked)
                {
                    // The flag stops the synchronous path below from disposing a second time when
                    // Commit runs inside OnClosing.
                    treeDisposed = true;
                    DisposeTree(treeClosed);
                }
            });

            OnClosing(args);

            if (args.Cancel)
            {
                _closingDelegatesQueue.Clear();
                return;
            }
            
            // Example with two handlers: the first sets locked and returns, so the second stays
            // queued and nothing is disposed. When the first later calls Commit, the second runs,
            // and if it neither cancels nor locks, the tree is disposed.
            if (!treeDisposed && _closingDelegatesQueue.Count == 0 && !args.locked)
            {
                DisposeTree(treeClosed);      
            }
        }

        private void DisposeTree(TreeClosed treeClosed)
        {
            // Removes the tab, unregisters from the collection, raises Closed, calls the callback,
            // redraws the tab control, then disposes the tab page.
            var tabControl = _tabPage.Parent as CTabControl;

            if (tabControl != null)
                tabControl.TabPages.Remove(_tabPage as CTabPage);

            if (_trees != null)
            {
                _trees.Remove(this);
                // With the collection cleared, Registered becomes false and Activate returns
                // false.
                _trees = null;
            }

            OnClosed(EventArgs.Empty);

            if (treeClosed != null)
                treeClosed(this);

            if (tabControl != null)
                tabControl.Redraw();

            _tabPage.Dispose();
        }
        
        private void InvokeEventClosing(AsyncCancelEventsArgs args)
        {
            if (Closing != null)
            {
                // Walks the full invocation list rather than the queue; removing a handler that is
                // no longer queued leaves the list unchanged. Stops after a handler cancels or
                // locks.
                foreach (EventHandler<AsyncCancelEventsArgs> handler in Closing.GetInvocationList())
                {
                    _closingDelegatesQueue.Remove(handler);    
                    handler(this, args);

                    if (args.Cancel || args.locked)
                        break;
                }
            }
        }

        protected virtual void OnClosing(AsyncCancelEventsArgs args)
        {
            InvokeEventClosing(args);
        }

        protected virtual void OnClosed(EventArgs args)
        {
            if (Closed != null)
                Closed(this, args);
        }

        private List<EventHandler<AsyncCancelEventsArgs>> _closingDelegatesQueue = new List<EventHandler<AsyncCancelEventsArgs>>();

        /// <summary>
        /// For OnClosing overrides: when already cancelled, a locked Commit just clears the queue.
        /// Otherwise it runs the handlers, and if none paused, a Commit finishes the close and
        /// disposes through the callback.
        /// </summary>
        protected void OverrideOnClosingHelper(AsyncCancelEventsArgs args)
        {
            if (args.Cancel)
            {
                args.locked = true;
                args.Commit();
            }
            else
            {
                args.locked = false;
                InvokeEventClosing(args);

                if (!args.locked)
                {
                    args.locked = true;
                    args.Commit();
                }
            }
        }
        
        /// <summary>
        /// Asks the collection to make this tree active and returns whether it is active
        /// afterwards; an unregistered tree returns false.
        /// </summary>
        public bool Activate()
        {
            if (_trees != null && _trees.ActiveTree != this)
                _trees.ActiveTree = this;

            return _trees != null && _trees.ActiveTree == this;
        }
    }
}
