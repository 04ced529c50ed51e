/*
 * Dialog that copies a user-chosen file by running a FileCopyCommand in the background, with
 * progress shown on a bar. The first button both starts a copy and cancels it, depending on
 * whether _activeCommand is set. The completion handler reports the outcome and puts the label,
 * bar, button and _activeCommand back to their idle state. The Close button requests cancellation
 * of any running copy and hides the dialog.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace Bramelor.Application.Tests
{
    /// <summary>
    /// Implements <see cref="CustomDialog"/>
    /// </summary>
    public partial class FileCopyDialog : CustomDialog
    {
        /// <summary>
        /// The asynchronous file copy command
        /// </summary>
        private IAsyncCommand _activeCommand;
        
        /// <summary>
        /// Constructor
        /// </summary>
        public FileCopyDialog() : base() 
        {
            InitializeComponent();
        }

        /// <summary>
        /// Executes copy file command, or cancels it
        /// while async operation is not complete.
        /// </summary>
        /// <param name="sender">ignored</param>
        /// <param name="e">ignored</param>
        private void cButton1_Click
            (object sender, EventArgs e)
        {
            // A non-null command means a copy is still running, so this button acts as Cancel;
            // only the completed handler clears it.
            if (_activeCommand != null)
            {
                // CancelAsync just sets a flag; the copy sees it at its next read callback and
                // then raises ExecuteCompleted with Cancelled set.
                _activeCommand.CancelAsync();
            }
            else
            {
                using (var openFileDlg = new OpenFileDialog())
                {
                    if (openFileDlg.ShowDialog()
                        == DialogResult.OK)
                    {
                        using (var saveFileDlg = new SaveFileDialog())
                        {
                            if (saveFileDlg.ShowDialog()
                                == DialogResult.OK)
                            {
                                // Handlers are attached before ExecuteAsync, since a failure
                                // opening either file reports completion from within that call.
                                _activeCommand =
                                    new FileCopyCommand(openFileDlg.FileName, saveFileDlg.FileName);
                                cLabel1.Text = "Running...";
                                _activeCommand.ExecuteProgressChanged +=
                                    (sender2, e2) =>
                                    {
                                        // Checking first skips redundant repaints when several
                                        // reads round to the same percentage, e.g. 320 KB chunks
                                        // of a 10 MB file advance about 3 each.
                                        if (cProgressBar1.Value != e2.ProgressPercentage)
                                            cProgressBar1.Value = e2.ProgressPercentage;
                                    };
                                _activeCommand.ExecuteCompleted += 
                                    (sender3, e3) =>
                                    {
                                        if (e3.Error != null)
                                            MessageBoxDialog.ShowModal("Asynchronous exception\n" + e3.Error.ToString());
                                        else if (e3.Cancelled)
                                            MessageBoxDialog.ShowModal("Canceled.");
                                        else
                                            MessageBoxDialog.ShowModal("Complete.");
                                        // Clearing the command here switches the first button back
                                        // from Cancel to starting a new copy.
                                        _activeCommand = null;
                                        cLabel1.Text = "Ready.";
                                        cProgressBar1.Value = 0;
                                        cButton1.Text = "Copy File";

                                    };
                                cButton1.Text = "Cancel";
                                _activeCommand.ExecuteAsync();
                            }
                        }
                    }
                }
            }
        } // cButton1_Click()

        /// <summary>
        /// Cancels active command and hides dialog
        /// </summary>
        /// <param name="sender">Ignored</param>
        /// <param name="e">Ignored</param>
        private void cButton2_Click
            (object sender, EventArgs e)
        {
            // The dialog hides at once; the cancelled completion still arrives later and resets
            // the controls.
            if (_activeCommand != null)
                _activeCommand.CancelAsync();
            HideDialog();
        } // cButton2_Click()
    }// class FileCopyDialog
}
