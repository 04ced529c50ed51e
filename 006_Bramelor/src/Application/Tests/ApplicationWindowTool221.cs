/*
 * On activation, runs the base handler, then requests three close-only error message boxes (one at
 * application modal level, two at tool modal level) with empty result callbacks, and finally
 * throws. Window infrastructure setup waits ten seconds before the base setup runs.
 */
using System;
using System.Windows.Forms;


using Bramelor.UI;

namespace Bramelor.Application.Tests
{
    public class ApplicationWindowTool221 : ApplicationControlBaseForTool
    {
        protected internal override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);

            MessageBoxEventArgs args = new MessageBoxEventArgs(ModalLevel.Application, MessageBoxIcon.Hand, DialogButtons.Close, "Error", "Error in activation", null, null, null);
            this.MessageBoxShow(args, new ResultFunc((DialogPushedButton result) =>
                {

                }));

            args = new MessageBoxEventArgs(ModalLevel.Tool, MessageBoxIcon.Hand, DialogButtons.Close, "Error", "Error in activation1", null, null, null);
            this.MessageBoxShow(args, new ResultFunc((DialogPushedButton result) =>
            {

            }));

            args = new MessageBoxEventArgs(ModalLevel.Tool, MessageBoxIcon.Hand, DialogButtons.Close, "Error", "Error in activation2", null, null, null);
            this.MessageBoxShow(args, new ResultFunc((DialogPushedButton result) =>
            {

            }));

            // Thrown after all three message box requests, so the exception leaves OnActivated and
            // reaches its caller.
            throw new Exception("Error in activation unhandled");
        }

        protected internal override void InitializeWindowInfrastructure(IApplicationWindowInfrastructure infrastructure)
        {
            // Blocks the calling thread for 10000 ms before the base initialization.
            System.Threading.Thread.Sleep(10000);
            base.InitializeWindowInfrastructure(infrastructure);
        }
    }
}
