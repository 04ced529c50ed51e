/*
 * Dialog-panels activation command that gives the task base the dialog panels tree type and its
 * caption.
 */
using Bramelor.Application.Tests;

namespace Bramelor.Application
{
    public class ActivateDialogPanelsConnect : ActivateTaskBase
    {
        public ActivateDialogPanelsConnect(ITypedServiceProvider receiver) :
            base(receiver)
        {
            _treeType = typeof(DialogPanelsTree);
            Caption = "Dialog Contstructor";
        }
    }
}
