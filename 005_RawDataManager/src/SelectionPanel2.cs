/*
 * Hosts six SelectionPanel rows plus a header check box. A change in any row is reported to
 * subscribers as a row index from 1 to 6. The header check box also works as a select-all for the
 * check boxes of five rows (Key, In, Time, Water and Reading). The shared
 * _forceCheckedChangedEvent flag stops the header and row handlers from setting each other off.
 * All handlers are attached in OnLoad, so no events are raised before the control loads.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Bramelor.UI;

#region class SelectionPanel2

public sealed partial class SelectionPanel2 : UserControl
{
    #region public

    public SelectionPanel2()
    {
        this.InitializeComponent();
    }

    #endregion

    #region private

    /// <summary>
    /// True while this class is itself setting check boxes. CheckedChanged handlers that see it set
    /// do nothing, which keeps them from recursing into each other.
    /// </summary>
    private bool _forceCheckedChangedEvent = false;

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);            

        // Each row reports the same index that its GetRowN accessor uses, from Key as 1 to Power
        // as 6.
        this.Key.AddChangedHandler(delegate 
        {
            this.OnCheckChangedEventRaised(1); 
        });

        this.In.AddChangedHandler(delegate 
        {
            this.OnCheckChangedEventRaised(2); 
        });

        this.Time.AddChangedHandler(delegate 
        {
            this.OnCheckChangedEventRaised(3); 
        });

        this.Water.AddChangedHandler(delegate
        {
            this.OnCheckChangedEventRaised(4);
        });

        this.Reading.AddChangedHandler(delegate 
        {
            this.OnCheckChangedEventRaised(5); 
        });

        this.Power.AddChangedHandler(delegate 
        {
            this.OnCheckChangedEventRaised(6); 
        });

        // Cleared before the check box handlers are attached, so the first change a user makes is
        // handled normally.
        this._forceCheckedChangedEvent = false;

        (this.Key.GetCheckBox() as CheckBox).CheckedChanged += new EventHandler(Key_CheckedChanged);
        (this.In.GetCheckBox() as CheckBox).CheckedChanged += new EventHandler(In_CheckedChanged);
        (this.Time.GetCheckBox() as CheckBox).CheckedChanged += new EventHandler(Time_CheckedChanged);
        (this.Water.GetCheckBox() as CheckBox).CheckedChanged += new EventHandler(Water_CheckedChanged);
        (this.Reading.GetCheckBox() as CheckBox).CheckedChanged += new EventHandler(Reading_CheckedChanged);
        // The header box drives the five row boxes, and each of those rows drives the header back
        // through ChangeStateRelations.
        this.CheckBox.CheckedChanged += new EventHandler(CheckBox_CheckedChanged);
    }

    #region overriden

    protected override void OnPaintBackground(PaintEventArgs e)
    {
        base.OnPaintBackground(e);
        // The inset border is drawn after the base background, so it is painted on top of it.
        e.Graphics.DrawBorderInset(this.ClientRectangle);
    }

    #endregion

    #region members

    #region get

    public SelectionPanel GetRow1()
    { return this.Key; }

    public SelectionPanel GetRow2()
    { return this.In; }

    public SelectionPanel GetRow3()
    { return this.Time; }

    public SelectionPanel GetRow4()
    { return this.Water; }

    public SelectionPanel GetRow5()
    { return this.Reading; }

    public SelectionPanel GetRow6()
    { return this.Power; }

    /// <summary>
    /// Synchronized locks on this instance, so concurrent adds and removes are serialized. Combine
    /// builds a new invocation list instead of changing the old one.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    internal void AddSelectionChanged(EventHandler<SelectionChangedEventArgs> value)
    {
        this._checkChangedEventRaised = (EventHandler<SelectionChangedEventArgs>)System.Delegate.Combine(_checkChangedEventRaised, value);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    internal void RemoveSelectionChanged(EventHandler<SelectionChangedEventArgs> value)
    {
        this._checkChangedEventRaised = (EventHandler<SelectionChangedEventArgs>)Delegate.Remove(_checkChangedEventRaised, value);
    }


    /// <summary>
    /// Subscribers get this panel as the sender and the row number in the args. Nothing is raised
    /// when no handler has been added.
    /// </summary>
    private void OnCheckChangedEventRaised(int value)
    {
        if (this._checkChangedEventRaised != null)
        {
            this._checkChangedEventRaised(this, new SelectionChangedEventArgs(value));
        }
    }

    #endregion

    #region variables

    private EventHandler<SelectionChangedEventArgs> _checkChangedEventRaised;

    /// <summary>
    /// The row whose schedule is to be picked: 1 to 6, as GetRow1 to GetRow6.
    /// </summary>
    public sealed class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs(int rowIndex)
        {
            this.RowIndex = rowIndex;
        }

        public int RowIndex { get; private set; }
    }

    #endregion

    #endregion
    
    /// <summary>
    /// The header is checked only when all five row boxes are checked. For example, four checked
    /// and one clear gives false. It is set only when it differs, so no extra CheckedChanged is
    /// raised.
    /// </summary>
    private void ChangeStateRelations(int value)
    {
        if (!(this.Key.GetCheckBox() as CheckBox).Checked
            || !(this.In.GetCheckBox() as CheckBox).Checked
            || !(this.Time.GetCheckBox() as CheckBox).Checked
            || !(this.Water.GetCheckBox() as CheckBox).Checked
            || !(this.Reading.GetCheckBox() as CheckBox).Checked)
        {
            if (this.CheckBox.Checked)
            {
                this.CheckBox.Checked = false;
            }
        }
        else
        {
            if (!this.CheckBox.Checked)
            {
                this.CheckBox.Checked = true;
            }
        }
    }

    /// <summary>
    /// Recomputes the header from the five rows with the guard raised, so CheckBox_CheckedChanged
    /// does not copy the value back onto the rows.
    /// </summary>
    public void RefreshSelectAll()
    {
        this._forceCheckedChangedEvent = true;
        this.CheckBox.Checked = (this.Key.GetCheckBox() as CheckBox).Checked
            && (this.In.GetCheckBox() as CheckBox).Checked
            && (this.Time.GetCheckBox() as CheckBox).Checked
            && (this.Water.GetCheckBox() as CheckBox).Checked
            && (this.Reading.GetCheckBox() as CheckBox).Checked;
        this._forceCheckedChangedEvent = false;
    }

    /// <summary>
    /// The row handlers share this pattern. A change the user makes raises the guard and then
    /// resyncs the header. That header change fires CheckBox_CheckedChanged, which sees the guard
    /// and leaves the rows alone.
    /// </summary>
    private void Key_CheckedChanged(object sender, EventArgs e)
    {
        if (!this._forceCheckedChangedEvent)
        {
            this._forceCheckedChangedEvent = true;
            this.ChangeStateRelations(1);
            this._forceCheckedChangedEvent = false;
        }
    }

    private void In_CheckedChanged(object sender, EventArgs e)
    {
        if (!this._forceCheckedChangedEvent)
        {
            this._forceCheckedChangedEvent = true;
            this.ChangeStateRelations(2);
            this._forceCheckedChangedEvent = false;
        }
    }

    private void Time_CheckedChanged(object sender, EventArgs e)
    {
        if (!this._forceCheckedChangedEvent)
        {
            this._forceCheckedChangedEvent = true;
            this.ChangeStateRelations(3);
            this._forceCheckedChangedEvent = false;
        }
    }

    private void Water_CheckedChanged(object sender, EventArgs e)
    {
        if (!this._forceCheckedChangedEvent)
        {
            this._forceCheckedChangedEvent = true;
            this.ChangeStateRelations(4);
            this._forceCheckedChangedEvent = false;
        }
    }

    private void Reading_CheckedChanged(object sender, EventArgs e)
    {
        if (!this._forceCheckedChangedEvent)
        {
            this._forceCheckedChangedEvent = true;
            this.ChangeStateRelations(5);
            this._forceCheckedChangedEvent = false;
        }
    }

    /// <summary>
    /// The guard is needed here. Take a header change to checked while other rows are clear.
    /// Setting Key to true would run Key_CheckedChanged, which finds unchecked rows and clears the
    /// header again, and that would cascade into clearing every row.
    /// </summary>
    private void CheckBox_CheckedChanged(object sender, EventArgs e)
    {
        if (!this._forceCheckedChangedEvent)
        {
            this._forceCheckedChangedEvent = true;
            (this.Key.GetCheckBox() as CheckBox).Checked = this.CheckBox.Checked;
            (this.In.GetCheckBox() as CheckBox).Checked = this.CheckBox.Checked;
            (this.Time.GetCheckBox() as CheckBox).Checked = this.CheckBox.Checked;
            (this.Water.GetCheckBox() as CheckBox).Checked = this.CheckBox.Checked;
            (this.Reading.GetCheckBox() as CheckBox).Checked = this.CheckBox.Checked;
            this._forceCheckedChangedEvent = false;
        }
    }

    #endregion
}

#endregion
