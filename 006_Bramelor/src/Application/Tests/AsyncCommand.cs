using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

namespace Bramelor.Application.Tests
{
    /// <summary>
    /// 
    /// An abstract base for a command suitable for
    /// asynchronous execution.
    ///
    /// </summary>
    public abstract class AsyncCommand : IAsyncCommand
    {
        #region Protected Properties

        /// <summary>
        /// AsyncOperation is created in ExecuteAsync()
        /// method and is passed to asynchronous copy or 
        /// other process. Reset in ExecuteCompleteCallBack()
        /// method and in PostComplete() if it is called after
        /// reset of this property. If this property is not null
        /// executing some method is now in progress.
        /// </summary>
        protected AsyncOperation _asyncOperation;

        /// <summary>
        /// This delegate is used for
        /// calling our ExecuteCompleteCallback() method
        /// asynchronously on the UI thread.
        /// </summary>
        protected SendOrPostCallback _completedCallback;

        /// <summary>
        /// This delegate is used for
        /// calling our ExecuteProgressChangedCallback()
        /// method asynchronously on the UI thread.
        /// </summary>
        protected SendOrPostCallback _progressChangedCallback;

        /// <summary>
        /// The method to actually do the work
        /// </summary>
        public abstract void Execute();

        /// <summary>
        /// Cancel an asynchronous operation previously initiated
        /// </summary>
        public virtual void CancelAsync()
        {
            // Nothing is interrupted here. The running work sees the flag at its next check and
            // reports a cancelled completion itself.
            _cancel = true;
        }

        /// <summary>
        /// Executes asynchronously and automatically invokes
        /// the <see cref="ExecuteCompleted"/> event at the termination
        /// of the operation. If the operation terminates with an unhandled
        /// exception, the exception will be automatically caught and placed
        /// within the Error property of the associated <see cref="AsyncCompletedEventArgs"/>.
        /// </summary>
        public void ExecuteAsync()
        {
            // The operation captures the caller's SynchronizationContext. Call this from the
            // thread that should receive the events, such as the UI thread.
            _asyncOperation = AsyncOperationManager.CreateOperation(null);
            // The callbacks are created on the first run and reused by later runs of the same
            // command.
            if (_completedCallback == null)
            {
                _completedCallback =
                    (arg => OnExecuteCompleted((AsyncCompletedEventArgs)arg));
                _progressChangedCallback =
                    (arg => OnExecuteProgressChanged((ProgressChangedEventArgs)arg));
            }
            // Clear the flag before starting, or a CancelAsync from an earlier run would cancel
            // this one.
            _cancel = false;
            // Execute is expected to start the work and return. It reports the end through
            // PostCompleted.
            Execute();
        }

        /// <summary>
        /// Raises the completed event to indicate that an asynchronous
        /// operation has completed.
        /// </summary>
        /// <param name="error"></param>
        /// <param name="cancelled"></param>
        protected void PostCompleted(Exception error,
            bool cancelled)
        {
            // The field is cleared before posting. A second PostCompleted then takes the direct
            // branch instead of posting to an operation that has already completed, which
            // AsyncOperation rejects.
            AsyncOperation asyncOp = _asyncOperation;
            _asyncOperation = null;
            if (asyncOp != null)
            {
                asyncOp.PostOperationCompleted(_completedCallback,
                        new AsyncCompletedEventArgs(error, cancelled, null));
            }
            else
            {
                // With no operation, the event is raised at once on the calling thread, which may
                // be a worker thread.
                OnExecuteCompleted(new AsyncCompletedEventArgs(error,
                        cancelled, null));
            }
        } // PostCompleted()

        /// <summary>
        /// Raises the progress event to indicate the progress. 
        /// </summary>
        /// <param name="progressPercentage"></param>
        /// <param name="userState"></param>
        protected void PostProgressChanged(int progressPercentage, object userState)
        {
            AsyncOperation asyncOp = _asyncOperation;
            if (asyncOp != null)
            {
                // Post queues the call, so the handler may run after this method has returned.
                asyncOp.Post(_progressChangedCallback,
                    new ProgressChangedEventArgs(progressPercentage, userState));
            }
            else
            {
                // With no operation, the handler runs synchronously on the calling thread.
                OnExecuteProgressChanged(new ProgressChangedEventArgs(progressPercentage, userState));
            }
        } // PostProgressChanged()

        /// <summary>
        /// Represents the method that will handle the <see cref="ExecuteCompleted"/> event
        /// of an <see cref="AsyncCommand"/>
        /// </summary>
        /// <param name="e"><see cref="AsyncCompletedEventArgs"/> containing event data</param>
        protected virtual void OnExecuteCompleted(AsyncCompletedEventArgs e)
        {
            if (ExecuteCompleted != null)
                ExecuteCompleted(this, e);
        } // OnExecuteCompleted()

        /// <summary>
        /// Represents the method that will report progress percentage
        /// </summary>
        /// <param name="e"><see cref="ProgressChangedEventArgs"/> containing event data</param>
        protected virtual void OnExecuteProgressChanged(ProgressChangedEventArgs e)
        {
            if (ExecuteProgressChanged != null)
                ExecuteProgressChanged(this, e);
        } // OnExecuteProgressChanged()

        #endregion

        #region Events

        /// <summary>
        /// Invoked automatically when an asynchronous operation completes.
        /// Comes in a thread-safe manner.
        /// </summary>
        public event AsyncCompletedEventHandler ExecuteCompleted;

        /// <summary>
        /// Reports progress percentage.
        /// Comes in a thread-safe manner.
        /// </summary>
        public event ProgressChangedEventHandler ExecuteProgressChanged;

        #endregion
        #region Private Properties

        /// <summary>
        /// Used for providing a way to cancel the asynchronous file copy
        /// </summary>
        protected bool _cancel = false;

        #endregion
    } // class AsyncCommand
}
