/*
 * Shows progress for one IAsyncCommand at a time and lets the user cancel it. The constructor
 * stamps the start time, enables the progress timer and wires the cancel button to the running
 * command. Run stores the command and subscribes to its completion, which clears the field and
 * hides the dialog. It then pumps pending window messages and starts the command either
 * asynchronously or synchronously through ICommandExecutor. The stored command is the only shared
 * state, and a second Run before the first command completes throws.
 */
using System;
using System.Windows.Forms;
using Bramelor.Application;
using Bramelor.UI;
using Bramelor.Application.Tests;

namespace Bramelor.Interconnect.App
{
        public partial class CancelDialog : CustomDialog
        {
                private IAsyncCommand _activeCommand = null;

                public CancelDialog()
                {
                        InitializeComponent();

                        cancelOperationUserControl1.Start = DateTime.Now;
                        cancelOperationUserControl1.Timer.Enabled = true;
                        // The button is disabled after the first click, so one run asks for
                        // cancellation once; Run enables it again for the next command.
                        cancelOperationUserControl1.CancelButton.Click += (x, y) =>
                        {
                                _activeCommand.CancelAsync();
                                cancelOperationUserControl1.CancelButton.Enabled = false;
                        };
                }

                public static int DefaultDelay
                {
                        get 
                        {
                                return 35;
                        }
                }
                public CancelOperationUserControl CancelOperationUserControl
                {
                        get
                        {
                                return cancelOperationUserControl1;
                        }
                }
                public void Run(IAsyncCommand command)
                {
                        Run(command, true);
                }
                public void Run(IAsyncCommand command, bool async)
                {
                        // Only one command may be tracked. The field is cleared only in the
                        // completion handler, so calling Run again before the previous command
                        // finishes throws here.
                        if (_activeCommand != null)
                        {
                                throw new Exception("Other command already running");
                        }

                        _activeCommand = command;
                        cancelOperationUserControl1.CancelButton.Enabled = true;

                        // The field is cleared before HideDialog so a later Run is accepted. The
                        // handler is added to each new command that passes through Run.
                        _activeCommand.ExecuteCompleted += (x, y) =>
                        {
                                _activeCommand = null;
                                HideDialog();
                        };

                        // Pending window messages are processed before starting, so the dialog can
                        // paint. The synchronous branch below runs on this thread until the
                        // command returns.
                        System.Windows.Forms.Application.DoEvents();
                        
                        // The one-argument overload passes true. The synchronous branch needs the
                        // command to also implement ICommandExecutor, or the cast throws
                        // InvalidCastException.
                        if (async)
                                _activeCommand.ExecuteAsync();
                        else
                                ((Bramelor.Application.ICommandExecutor)_activeCommand).Execute();
                }
                    
        }

}
