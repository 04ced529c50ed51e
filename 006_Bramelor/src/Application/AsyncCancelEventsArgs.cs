/*
 * Cancelable event arguments carrying a commit object plus a public locked flag that handlers can
 * set; the flag starts false.
 */
using System.ComponentModel;

namespace Bramelor.Application
{
    public class AsyncCancelEventsArgs : CancelEventArgs
    {
        public readonly AsyncEventsArgsCommit Commit;
        public bool locked = false;

        public AsyncCancelEventsArgs(AsyncEventsArgsCommit commit)
        {
            Commit = commit;
        }
    }
}
