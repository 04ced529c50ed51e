/*
 * Callback types for a no-argument commit and for a closed window tree.
 */
namespace Bramelor.Application
{
    public delegate void AsyncEventsArgsCommit();

    public delegate void TreeClosed(ApplicationWindowsTree windowsTree);
}
