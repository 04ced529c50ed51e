/*
 * A test command that runs on a BackgroundWorker. ExecuteAsync starts the worker, whose DoWork
 * handler sleeps in ten half-second steps and reports progress after each step. It stops early
 * once cancellation is requested. The IAsyncCommand events forward to the worker's own events, and
 * CancelAsync comes from BackgroundWorker itself.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Bramelor.Application.Tests
{
    public class AsyncTestCommand : BackgroundWorker, IAsyncCommand
    {
        private string _name;

        public AsyncTestCommand(string name)
        {
            _name = name;
            // Execute can serve as the DoWork handler because DoWorkEventArgs derives from
            // EventArgs.
            DoWork += new DoWorkEventHandler(Execute);

            WorkerReportsProgress = true;
            WorkerSupportsCancellation = true;

            WorkerReportsProgress = true;
            WorkerSupportsCancellation = true;
        }

        #region IAsyncCommand Members

        public event AsyncCompletedEventHandler ExecuteCompleted
        {
            add
            {
                // The handler is wrapped because RunWorkerCompleted expects its own delegate type,
                // whose arguments derive from AsyncCompletedEventArgs.
                RunWorkerCompleted += new RunWorkerCompletedEventHandler(value);
            }
            remove
            {
                RunWorkerCompleted -= new RunWorkerCompletedEventHandler(value);
            }
        }

        public event ProgressChangedEventHandler ExecuteProgressChanged
        {
            add
            {
                ProgressChanged += value;
            }
            remove
            {
                ProgressChanged -= value;
            }
        }

        public void ExecuteAsync()
        {
            RunWorkerAsync();
        }

        #endregion

        #region ICommand Members

        public void Execute()
        {
            Execute(this, new EventArgs());
        }

        public string Name
        {
            get { return _name; }
        }

        #endregion

        #region ICommandExecutor Members

        /// <summary>
        /// The loop takes about five seconds in all, and progress goes from 0 through 9. A cancel
        /// seen after a sleep ends the loop before that step is reported.
        /// </summary>
        public void Execute(object sender, System.EventArgs args)
        {
            for (int i = 0; i < 10; i++)
            {
                System.Threading.Thread.Sleep(500);
                if (CancellationPending)
                {
                    break;
                }
                ReportProgress(i, new BackgroundTaskArgs(this.Name));
            }
        }

        #endregion
    }
}
