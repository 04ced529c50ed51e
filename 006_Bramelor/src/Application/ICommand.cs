namespace Bramelor.Application
{
    /// <summary>
    /// Runs something on demand. Callers that only run a command (the grid's custom commands, the
    /// cancel dialog) hold it as this.
    /// </summary>
    public interface ICommandExecutor
    {
        void Execute();
    }

    /// <summary>
    /// A command created by type name (the remote entry, the Excel adapter's commands). It runs
    /// through the executor's Execute, so a type that is both has one Execute.
    /// </summary>
    public interface ICommand : ICommandExecutor
    {
    }
}
