/*
 * Exposes a settable array of string arguments for a command.
 */
namespace Bramelor.Application
{
    public interface ICommandArgs
    {
        string[] Args { get; set; }
    }
}
