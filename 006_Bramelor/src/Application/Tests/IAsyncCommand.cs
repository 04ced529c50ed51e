/*
 * A command that runs in the background, with start, cancel, progress and completion events.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Bramelor.Application.Tests
{
    public interface IAsyncCommand : ICommand, ICommandExecutor
    {
        event AsyncCompletedEventHandler ExecuteCompleted;
        event ProgressChangedEventHandler ExecuteProgressChanged;
        void ExecuteAsync();
        void CancelAsync();
    }
}
