using System;
using System.Windows.Forms;

using NI.Actions;
using NI.Data;
using NI.Data.Currency;
using NI.Data.CustomerApplication;
using NI.Data.Performance.Performance_Overall;
using NI.Data.TariffEngine.TariffGroup;
using NI.Data.TariffEngine2.TariffGroup;
using NI.Data.Trunks.Trunk;
using NI.ServiceApi.CBilling;
using NI.ServiceApi.CDoc;
using NI.ServiceApi.CInventoryScheme;
using NI.ServiceApi.CLocation;
using NI.Vega.Common;
using NI.Vega.Common.Parameters;
using NI.Vega.Constants;
using NI.Vega.GUI.Base.Interfaces;
using NI.Vega.GUI.Common;
using NI.Vega.GUI.Common.Exceptions;
using NI.Vega.GUI.Common.Resourses;
using NI.Vega.GUI.Kernel.DataBase;
using NI.Vega.Security;

using Bramelor.UI;

namespace Bramelor.Application.Tests
{
    /// <summary>
    /// Test window that shows three stacked error dialogs on activation and then throws, so error
    /// handling can be checked.
    /// </summary>
    public class ApplicationWindowTool221 : ApplicationControlBaseForTool
    {
        protected internal override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);

            // The first dialog is application-modal and the next two are tool-modal, so the
            // stacking of different modal levels can be seen together.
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

            // Thrown after the dialogs are queued, so the unhandled-exception path runs while they
            // are still pending.
            throw new Exception("Error in activation unhandled");
        }

        protected internal override void InitializeWindowInfrastructure(IApplicationWindowInfrastructure infrastructure)
        {
            // Blocks the calling thread for ten seconds before the base setup, to simulate a slow
            // window initialization.
            System.Threading.Thread.Sleep(10000);
            base.InitializeWindowInfrastructure(infrastructure);
        }
    }
}
