/*
 * Builds a record-navigation toolbar on a CToolStrip for a BindingSource, and runs one
 * asynchronous command at a time with a cancel button and a status text. The ToolStrip property
 * must be set before AddStandardItems, which adds these items: the first, back, position, count,
 * forward, last, add and delete items; the cancel button and status label; and the edit-filter
 * command. Setting BindingSource subscribes to its change events. Every source change, button
 * click, position edit, and command start or end funnels into RefreshItemsInternal, which
 * recomputes enabled states and texts and then raises ItemsRefreshed. Run needs the standard items
 * to exist, because it drives the cancel button and status label that they create.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Bramelor.UI;
using Bramelor.Starter;
using Bramelor.UI.Editors;
using Bramelor.Application.Tests;
using Bramelor.Properties;

namespace Bramelor.Application
{
    /// <summary>
    /// A Component, so it can sit on a designer surface; the ReferenceConverter attributes on its
    /// properties let the designer pick existing CToolStrip, BindingSource and IFilterNotify
    /// instances.
    /// </summary>
    public class CToolStripBindingNavigator : Component
    {
        private CToolStrip _toolStrip;
        private BindingSource _bindingSource;
        /// <summary>
        /// The command started by Run, kept until its ExecuteCompleted handler clears it; while it
        /// is non-null a second Run throws and the Add button is disabled.
        /// </summary>
        private IAsyncCommand _activeCommand;
        private IFilterNotify _filterNotify;

        public CToolStripBindingNavigator()
        {
        }

        [TypeConverter(typeof(ReferenceConverter))]
        [DefaultValue((string)null)]
        public CToolStrip ToolStrip
        {
            get => _toolStrip;
            // Only stores the reference; items already added by AddStandardItems stay where they
            // were, so set this before calling AddStandardItems.
            set => _toolStrip = value;
        }

        [TypeConverter(typeof(ReferenceConverter))]
        [DefaultValue((string)null)]
        public BindingSource BindingSource
        {
            get => _bindingSource;
            // Routed through WireUpBindingSource, so event handlers move from the old source to
            // the new one and the items refresh at once.
            set => WireUpBindingSource(ref _bindingSource, value);
        }

        [DefaultValue(null)]
        [TypeConverter(typeof(ReferenceConverter))]
        public IFilterNotify FilterNotify
        {
            get => _filterNotify;
            set => _filterNotify = value;
        }

        /// <summary>
        /// True from the moment Run stores the command until the command's completion handler runs.
        /// </summary>
        public bool IsCommandRunning => !(_activeCommand == null);

        #region standart commands

        /// <summary>
        /// Requires ToolStrip to be set, since every item is added to _toolStrip.Items. The
        /// navigation items come first, then a separator and the edit-filter command button. Each
        /// call creates new items and overwrites the item fields with them.
        /// </summary>
        public virtual void AddStandardItems()
        {
            InitializeBindingNavigator();
            AddSeparator();
            // Created only here, so EditFilterCommand stays null until AddStandardItems runs.
            EditFilterCommand = new Bramelor.Application.RawDataManager.EditFilterCommand(this);
            AddCustomCommand(EditFilterCommand);
        }

        public RawDataManager.EditFilterCommand EditFilterCommand
        {
            get => _editFilterCommand;
            private set => _editFilterCommand = value;
        }

        private CToolStripButton _moveFirstItem;
        private CToolStripButton _movePreviousItem;
        private CToolStripComboEdit _positionItem;
        private ToolStripLabel _countItem;
        private CToolStripButton _moveNextItem;
        private CToolStripButton _moveLastItem;
        private CToolStripButton _addNewItem;
        private CToolStripButton _deleteItem;
        private CToolStripButton _cancelCommandExecutingItem;
        private ToolStripLabel _executingCommandTextItem;
        private EventHandler _itemsRefreshed;
        private Bramelor.Application.RawDataManager.EditFilterCommand _editFilterCommand;

        /// <summary>
        /// Creates each built-in item and appends it to _toolStrip in display order: first, back,
        /// separator, position editor, count label, separator, forward, last, separator, add,
        /// delete, separator, cancel button, status label. Each click handler passes this navigator
        /// as sender, not the button. The six navigation and edit buttons share one image resource
        /// and differ only by ImageCustomIndex, 0 to 5 in that order.
        /// </summary>
        private void InitializeBindingNavigator()
        {
            _moveFirstItem = new CToolStripButton();
            _moveFirstItem.Target.Image = Resources.ImportRatesIL;
            _moveFirstItem.Target.ImageCustomIndex = 0;
            _moveFirstItem.Target.Text = string.Empty;
            _moveFirstItem.Target.BalloonText = "First";
            _moveFirstItem.Target.TextImageRelation = TextImageRelation.ImageBeforeText;
            _moveFirstItem.Target.Width = 28;
            _moveFirstItem.Click += (sender, e) => OnMoveFirst(this, EventArgs.Empty);
            _toolStrip.Items.Add(_moveFirstItem);

            _movePreviousItem = new CToolStripButton();
            _movePreviousItem.Target.Image = Resources.ImportRatesIL;
            _movePreviousItem.Target.ImageCustomIndex = 1;
            _movePreviousItem.Target.Text = string.Empty;
            _movePreviousItem.Target.BalloonText = "Back";
            _movePreviousItem.Target.TextImageRelation = TextImageRelation.ImageBeforeText;
            _movePreviousItem.Target.Width = 28;
            _movePreviousItem.Click += (sender, e) => OnMovePrevious(this, EventArgs.Empty);
            _toolStrip.Items.Add(_movePreviousItem);

            AddSeparator();

            // The position editor shows and accepts a 1-based record number as an int; each
            // ValueChanged goes to AcceptNewPosition, which turns it back into the 0-based
            // BindingSource.Position.
            _positionItem = new CToolStripComboEdit();
            _positionItem.PreferedWidth = 60;
            _positionItem.Target.Behavior = new NumericBehavior();
            _positionItem.Target.Behavior.ConvertValueTypeTo(typeof(int));
            _positionItem.Target.Behavior.TextFormat = "# ### ### ##0";
            _positionItem.Target.ValueChanged += (x, y) => AcceptNewPosition();
            _toolStrip.Items.Add(_positionItem);

            // Holds the "of N" text written by RefreshItemsCore.
            _countItem = new ToolStripLabel();
            _toolStrip.Items.Add(_countItem);

            AddSeparator();

            _moveNextItem = new CToolStripButton();
            _moveNextItem.Target.Image = Resources.ImportRatesIL;
            _moveNextItem.Target.ImageCustomIndex = 2;
            _moveNextItem.Target.Text = string.Empty;
            _moveNextItem.Target.BalloonText = "Forward";
            _moveNextItem.Target.TextImageRelation = TextImageRelation.ImageBeforeText;
            _moveNextItem.Target.Width = 28;
            _moveNextItem.Click += (sender, e) => OnMoveNext(this, EventArgs.Empty);
            _toolStrip.Items.Add(_moveNextItem);

            _moveLastItem = new CToolStripButton();
            _moveLastItem.Target.Image = Resources.ImportRatesIL;
            _moveLastItem.Target.ImageCustomIndex = 3;
            _moveLastItem.Target.Text = string.Empty;
            _moveLastItem.Target.BalloonText = "Last";
            _moveLastItem.Target.TextImageRelation = TextImageRelation.ImageBeforeText;
            _moveLastItem.Target.Width = 28;
            _moveLastItem.Click += (sender, e) => OnMoveLast(this, EventArgs.Empty);
            _toolStrip.Items.Add(_moveLastItem);

            AddSeparator();

            _addNewItem = new CToolStripButton();
            _addNewItem.Target.Image = Resources.ImportRatesIL;
            _addNewItem.Target.ImageCustomIndex = 4;
            _addNewItem.Target.Text = string.Empty;
            _addNewItem.Target.BalloonText = "Add";
            _addNewItem.Target.TextImageRelation = TextImageRelation.ImageBeforeText;
            _addNewItem.Target.Width = 28;
            _addNewItem.Click += (sender, e) => OnAddNew(this, EventArgs.Empty);
            _toolStrip.Items.Add(_addNewItem);

            _deleteItem = new CToolStripButton();
            _deleteItem.Target.Image = Resources.ImportRatesIL;
            _deleteItem.Target.ImageCustomIndex = 5;
            _deleteItem.Target.Text = string.Empty;
            _deleteItem.Target.BalloonText = "Delete";
            _deleteItem.Target.TextImageRelation = TextImageRelation.ImageBeforeText;
            _deleteItem.Target.Width = 28;
            _deleteItem.Click += (sender, e) => OnDelete(this, EventArgs.Empty);
            _toolStrip.Items.Add(_deleteItem);

            AddSeparator();

            _cancelCommandExecutingItem = new CToolStripButton();
            // Starts disabled; Run enables it and the completion handler disables it again, so it
            // can only be clicked while a command runs.
            _cancelCommandExecutingItem.Enabled = false;
            // Uses the load-indicator image, which Run animates through StartLoadIndicator.
            _cancelCommandExecutingItem.Target.Image = Resources.LoadIndicator;
            _cancelCommandExecutingItem.Target.Text = string.Empty;
            _cancelCommandExecutingItem.Target.BalloonText = "Cancel";
            _cancelCommandExecutingItem.Target.TextImageRelation = TextImageRelation.ImageBeforeText;
            _cancelCommandExecutingItem.Target.Width = 28;
            _cancelCommandExecutingItem.Click += (sender, e) => OnCancelCommandExecuting(this, EventArgs.Empty);
            _toolStrip.Items.Add(_cancelCommandExecutingItem);

            // Status text for the running command: "Loading ..." at start, then each progress
            // report's UserState string, and cleared on completion.
            _executingCommandTextItem = new ToolStripLabel();
            _toolStrip.Items.Add(_executingCommandTextItem);
        }

        #endregion

        #region extended items
        public void AddSeparator()
        {
            _toolStrip.Items.Add(new CToolStripSeparator());
        }

        /// <summary>
        /// Passes no balloon text, so the command caption becomes the button's BalloonText and Text
        /// stays empty.
        /// </summary>
        public void AddCustomCommand(IApplicationCommand command)
        {
            AddCustomCommand(command, null);
        }

        /// <summary>
        /// Adds a button bound to the command: Image and Enabled follow the command through data
        /// binding, so later changes to the command update the button without further calls. A
        /// click calls command.Execute with the button as sender. Name is copied once from Caption
        /// and does not follow later caption changes.
        /// </summary>
        public void AddCustomCommand(IApplicationCommand command, string balloonText)
        {
            CToolStripButton filterSettings = new CToolStripButton();
            filterSettings.Target.Name = command.Caption;
            filterSettings.Target.Text = string.Empty;
            filterSettings.Target.TextImageRelation = TextImageRelation.ImageBeforeText;
            filterSettings.Target.Width = 28;
            filterSettings.Click += (sender, e) => command.Execute(sender, e);
            filterSettings.Target.DataBindings.Add("Image", command, "Image");
            // With no balloon text, the caption is bound to BalloonText and the button shows only
            // its image; otherwise the caption is bound to Text and the given string becomes a
            // fixed balloon.
            if (string.IsNullOrEmpty(balloonText))
                filterSettings.Target.DataBindings.Add("BalloonText", command, "Caption");
            else
            {
                filterSettings.Target.DataBindings.Add("Text", command, "Caption");
                filterSettings.Target.BalloonText = balloonText;
            }
            filterSettings.Target.DataBindings.Add("Enabled", command, "Enabled");
            _toolStrip.Items.Add(filterSettings);
        }

        /// <summary>
        /// Every navigation and edit handler follows this pattern: pass Validate, skip when no
        /// source is attached, act on the BindingSource, then refresh explicitly as well as through
        /// the source's own events. Since the refresh only recomputes from current source values,
        /// running it twice gives the same result.
        /// </summary>
        void OnMoveFirst(object sender, EventArgs e)
        {
            if (Validate())
            {
                if (_bindingSource != null)
                {
                    // Position change will cause currentchanged event on binding source
                    _bindingSource.MoveFirst();
                    RefreshItemsInternal();
                }
            }
        }

        void OnMovePrevious(object sender, EventArgs e)
        {
            if (Validate())
            {
                if (_bindingSource != null)
                {
                    // Position change will cause currentchanged event on binding source
                    _bindingSource.MovePrevious();
                    RefreshItemsInternal();
                }
            }
        }

        void OnMoveNext(object sender, EventArgs e)
        {
            if (Validate())
            {
                if (_bindingSource != null)
                {
                    // Position change will cause currentchanged event on binding source
                    _bindingSource.MoveNext();
                    RefreshItemsInternal();
                }
            }
        }

        void OnMoveLast(object sender, EventArgs e)
        {
            if (Validate())
            {
                if (_bindingSource != null)
                {
                    // Position change will cause currentchanged event on binding source
                    _bindingSource.MoveLast();
                    RefreshItemsInternal();
                }
            }
        }

        /// <summary>
        /// This button is enabled only when the source allows new items and no command is running,
        /// as decided in RefreshItemsCore.
        /// </summary>
        void OnAddNew(object sender, EventArgs e)
        {
            if (Validate())
            {
                if (_bindingSource != null)
                {
                    // Position change will cause currentchanged event on binding source. In case it is
                    // a list that is empty and does not raise position change we will need to manually force
                    // a refresh of the items
                    _bindingSource.AddNew();
                    RefreshItemsInternal();
                }
            }
        }

        /// <summary>
        /// This button is enabled only when the source allows removal and holds at least one
        /// record.
        /// </summary>
        void OnDelete(object sender, EventArgs e)
        {
            if (Validate())
            {
                if (_bindingSource != null)
                {
                    // Position change will cause currentchanged event on binding source
                    _bindingSource.RemoveCurrent();
                    RefreshItemsInternal();
                }
            }
        }

        #endregion

        #region binding

        /// <summary>
        /// Shared handler for position, current item, current item content, data source and data
        /// member changes; each of these only triggers a recompute of the items.
        /// </summary>
        void OnBindingSourceStateChanged(object sender, EventArgs e)
        {
            RefreshItemsInternal();
        }

        void OnBindingSourceListChanged(object sender, ListChangedEventArgs e)
        {
            RefreshItemsInternal();
        }

        /// <summary>
        /// Takes the field by reference, so one method both unhooks the old source and stores the
        /// new one. Assigning the same instance does nothing, not even a refresh. Otherwise the six
        /// handlers are removed from the old source before being added to the new one, so a
        /// replaced source no longer updates this toolbar; a null on either side is skipped. The
        /// final refresh shows the new source's state, or the empty state when it is null.
        /// </summary>
        void WireUpBindingSource(ref BindingSource oldBindingSource, BindingSource newBindingSource)
        {
            if (oldBindingSource != newBindingSource)
            {
                // Disconnect old binding source
                if (oldBindingSource != null)
                {
                    oldBindingSource.PositionChanged -= OnBindingSourceStateChanged;
                    oldBindingSource.CurrentChanged -= OnBindingSourceStateChanged;
                    oldBindingSource.CurrentItemChanged -= OnBindingSourceStateChanged;
                    oldBindingSource.DataSourceChanged -= OnBindingSourceStateChanged;
                    oldBindingSource.DataMemberChanged -= OnBindingSourceStateChanged;
                    oldBindingSource.ListChanged -= OnBindingSourceListChanged;
                }

                // Connect new binding source
                if (newBindingSource != null)
                {
                    newBindingSource.PositionChanged += OnBindingSourceStateChanged;
                    newBindingSource.CurrentChanged += OnBindingSourceStateChanged;
                    newBindingSource.CurrentItemChanged += OnBindingSourceStateChanged;
                    newBindingSource.DataSourceChanged += OnBindingSourceStateChanged;
                    newBindingSource.DataMemberChanged += OnBindingSourceStateChanged;
                    newBindingSource.ListChanged += OnBindingSourceListChanged;
                }

                oldBindingSource = newBindingSource;
                RefreshItemsInternal();
            }
        }

        /// <summary>
        /// Turns the 1-based number typed into the editor into a 0-based position: typing 5 sets
        /// Position to 4. A null value, or a conversion that throws FormatException or
        /// OverflowException, keeps the current position. Position is written only when it differs.
        /// The refresh afterwards writes the source's actual position back into the editor.
        /// </summary>
        void AcceptNewPosition()
        {
            if (_positionItem != null && _bindingSource != null)
            {
                int value = _bindingSource.Position;

                try
                {
                    if (_positionItem.Target.Value != null)
                        value = (int)_positionItem.Target.Value - 1;
                }
                catch (FormatException) { }
                catch (OverflowException) { }

                if (value != _bindingSource.Position)
                {
                    _bindingSource.Position = value;
                }
                RefreshItemsInternal();
            }
        }

        /// <summary>
        /// Discards an edit by rewriting the editor from the source's current position.
        /// </summary>
        void CancelNewPosition()
        {
            RefreshItemsInternal();
        }

        #endregion

        #region Validation

        // Summary
        //     Validates the items on the System.Windows.Forms.BindingNavigator.
        //
        // Returns:
        //     true if all items are valid; otherwise, false.
        public bool Validate()
        {
            // Returns true unconditionally, so every navigation and edit handler goes on to its
            // BindingSource call.
            return true;
        }
        #endregion

        /// <summary>
        /// Occurs when the <see cref="T:System.Windows.Forms.BindingNavigator"/> enabled states are updated to reflect the state of the user interface components.
        /// </summary>
        public event EventHandler ItemsRefreshed
        {
            // Synchronized locks on this navigator during add and remove, so concurrent
            // subscriptions are combined one at a time.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _itemsRefreshed += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _itemsRefreshed -= value; }
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.BindingNavigator.ItemsRefreshed"/> event.
        /// </summary>
        void RefreshItemsInternal()
        {
            // The items are updated before subscribers run, so ItemsRefreshed handlers see the new
            // enabled states and texts.
            RefreshItemsCore();
            if (_itemsRefreshed != null) _itemsRefreshed(this, EventArgs.Empty);
        }

        /// <summary>
        /// When overridden in a derived class, updates the control.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected virtual void RefreshItemsCore()
        {
            // position is 1-based: an empty BindingSource reports Position -1, which gives 0, and
            // a missing source gives 0 as well.
            int count;
            int position;
            bool addNewEnabled;
            bool deleteEnabled;

            if (_bindingSource == null)
            {
                count = 0;
                position = 0;
                addNewEnabled = false;
                deleteEnabled = false;
            }
            else
            {
                count = _bindingSource.Count;
                position = _bindingSource.Position + 1;
                addNewEnabled = _bindingSource.AllowNew;
                deleteEnabled = _bindingSource.AllowRemove;
            }

            // Enabled states change only at run time; in the designer only the texts below are
            // rewritten. With 10 records at Position 0 the shown position is 1, so first and back
            // are disabled and forward and last are enabled; at Position 9 it is 10, so forward
            // and last are disabled. With 0 records both values are 0, so every move button, the
            // editor, the count label and delete are disabled.
            if (!DesignMode)
            {
                if (_moveFirstItem != null)
                {
                    _moveFirstItem.Enabled = position > 1;
                }
                        
                if (_movePreviousItem != null)
                {                    
                    _movePreviousItem.Enabled = position > 1;
                }

                if (_moveNextItem != null)
                {                
                    _moveNextItem.Enabled = position < count;
                }
                        
                if (_moveLastItem != null)
                {
                    _moveLastItem.Enabled = position < count;
                }
                        
                if (_addNewItem != null)
                {                    
                    // Run and its completion handler both refresh, so Add turns off when a command
                    // starts and back on when it ends.
                    _addNewItem.Enabled = addNewEnabled && _activeCommand == null;
                }
                        
                if (_deleteItem != null)
                {
                    _deleteItem.Enabled = deleteEnabled && count > 0;
                }
                        
                if (_positionItem != null)
                {
                    _positionItem.Enabled = position > 0 && count > 0;
                }
                        
                if (_countItem != null)
                {                
                    _countItem.Enabled = count > 0;
                }
            }
            // Reset text value items
            if (_positionItem != null)
            {
                // Written even when it is 0, so an empty or detached source shows 0 next to "of
                // 0".
                _positionItem.Target.SetValue(position, false);
            }
            if (_countItem != null)
            {
                _countItem.Text = string.Format("of {0}", count);
            }
        }



        void OnCancelCommandExecuting(CToolStripBindingNavigator cToolStripBindingNavigator, EventArgs eventArgs)
        {
            // The cancel button is enabled only between Run and completion, so a click from the UI
            // finds _activeCommand set.
            _activeCommand.CancelAsync();
        }

        /// <summary>
        /// Needs AddStandardItems to have run, because it uses the cancel button and status label,
        /// and a non-null afterCompleted, which is called in every outcome. Throws when a command
        /// is already running. The refresh right after storing the command disables Add. The
        /// progress and completion handlers are attached before ExecuteAsync starts the work.
        /// </summary>
        public void Run(IAsyncCommand asyncCommand, Action afterCompleted)
        {
            if (_activeCommand != null)
            {
                throw new Exception("Other command already running");
            }
            _activeCommand = asyncCommand;
            RefreshItemsInternal();
            _activeCommand.ExecuteProgressChanged += (x, y) =>
            {
                // UserState is shown only when it is a string; any other value clears the label.
                _executingCommandTextItem.Text = y.UserState as string;
            };
            _activeCommand.ExecuteCompleted += (x, y) =>
            {
                _cancelCommandExecutingItem.Target.StopLoadIndicator();
                _cancelCommandExecutingItem.Enabled = false;
                _executingCommandTextItem.Text = string.Empty;
                // Cleared before afterCompleted is called, so IsCommandRunning is false there and
                // afterCompleted may start another Run.
                _activeCommand = null;
                // in all cases refresh record, because curent position may be reset
                RefreshItemsInternal();
                MessageBoxEventArgs mas;
                // Error is checked before Cancelled, so a failed command shows only the error box,
                // and a successful one shows no box at all. Both boxes go through the instrument
                // found from the toolbar, with an empty callback.
                if (y.Error != null)
                {
                    RefreshItemsInternal();
                    mas = new MessageBoxEventArgs(ModalLevel.Tool, MessageBoxIcon.Error, DialogButtons.Close,
                        "Executing operation", "Operation down.", y.Error.GetExceptionExtendedMessage(true), null, y.Error.GetTechnicalInfo());
                    _toolStrip.FindInstrument().MessageBoxShow(mas, z => { });                    
                }
                else if (y.Cancelled)
                {
                    mas = new MessageBoxEventArgs(ModalLevel.Tool, MessageBoxIcon.Error, DialogButtons.Close,
                        "Executing operation", "Operation canceled.", null, null, null);
                    _toolStrip.FindInstrument().MessageBoxShow(mas, z => { });        
                }
                // Runs after any message box call, whether the command failed, was cancelled or
                // succeeded.
                afterCompleted();
            };
            // These UI updates run after the handlers are attached and just before ExecuteAsync.
            _cancelCommandExecutingItem.Enabled = true;
            _cancelCommandExecutingItem.Target.StartLoadIndicator();
            _executingCommandTextItem.Text = "Loading ...";
            _activeCommand.ExecuteAsync();
        }
    }
}
