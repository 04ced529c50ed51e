/*
 * Shows a progress dialog for one asynchronous command. RunCommand stores the command, subscribes
 * to its completion and starts it, and either completion or the cancel button hides the dialog.
 * The embedded cancel control gets its start time and an enabled timer at construction, and
 * GetCancelControl hands it out so callers can update its progress. Handlers added through
 * AddClosedHandler are raised when the dialog is shown, not when it closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

public sealed class CancelProgressDialog : Bramelor.CustomDialog
{
    private Bramelor.Application.CancelOperationUserControl cancelOperation;
    private Bramelor.Application.Tests.IAsyncCommand m_execute;
    private EventHandler m_executeComplete;
    private IContainer components = null;

    public CancelProgressDialog()
    {
        InitializeComponent();
        Text = ResourceStrings.ResolveString(-1196777905);
        
        cancelOperation.Start = DateTime.Now;
        cancelOperation.Timer.Enabled = true;
        cancelOperation.CancelButton.Click += OnCancel;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        cancelOperation = new Bramelor.Application.CancelOperationUserControl();
        panelGeneral.SuspendLayout();
        SuspendLayout();
        // 
        // panelGeneral
        // 
        panelGeneral.Controls.Add(cancelOperation);
        panelGeneral.Size = new Size(506, 98);
        // 
        // cancelOperation
        // 
        cancelOperation.Location = new Point(0, 0);
        cancelOperation.Name = ResourceStrings.ResolveString(-1196774034);
        cancelOperation.ProgressMessage = string.Empty;
        cancelOperation.ProgressText = string.Empty;
        cancelOperation.ProgressTime = string.Empty;
        cancelOperation.ProgressValue = 0;
        cancelOperation.Size = new Size(504, 97);
        cancelOperation.Start = new DateTime(0L);
        cancelOperation.TabIndex = 0;
        // 
        // CancelProgressDialog
        // 
        AutoScaleDimensions = new SizeF(6F, 13F);
        Name = ResourceStrings.ResolveString(-1196777902);
        Size = new Size(530, 143);
        panelGeneral.ResumeLayout(false);
        ResumeLayout(false);
    }

    public Bramelor.Application.CancelOperationUserControl GetCancelControl()
    {
        return cancelOperation;
    }

    /// <summary>
    /// Synchronized locks on the dialog instance, so concurrent add and remove calls cannot lose a
    /// delegate during the read-combine-write step.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddClosedHandler(EventHandler handler)
    {
        m_executeComplete = (EventHandler) Delegate.Combine(m_executeComplete, handler);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveClosedHandler(EventHandler handler)
    {
        m_executeComplete = (EventHandler) Delegate.Remove(m_executeComplete, handler);
    }

	protected override void OnShown(System.EventArgs e)
	{
		base.OnShown(e);
		
		Height = Height + 16;
		Invalidate(false);
		
		if (m_executeComplete != null) {
			m_executeComplete(this, EventArgs.Empty);
		}
	}

    public void RunCommand(Bramelor.Application.Tests.IAsyncCommand command)
    {
        // Only one command may run at a time: m_execute is cleared only in OnExecuteCompleted, so
        // a second call before completion throws.
        if (m_execute != null) {
            throw new Exception(ResourceStrings.ResolveString(-1196774145));
        }

        m_execute = command;
        m_execute.ExecuteCompleted += OnExecuteCompleted;
        m_execute.ExecuteAsync();
    }

    private void OnCancel(object sender, EventArgs e)
    {
        HideDialog();
    }

    private void OnExecuteCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
    {
        m_execute = null;
        HideDialog();
    }
}
