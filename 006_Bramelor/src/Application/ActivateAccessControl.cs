/*
 * Access-control activation command: gives the task base the access-control tree type to open and
 * its caption.
 */
namespace Bramelor.Application
{
    public class ActivateAccessControl : ActivateTaskBase
    {
        public ActivateAccessControl(ITypedServiceProvider receiver) :
            base(receiver)
        {
            _treeType = typeof(Bramelor.Admin.AccessControlTree);
            Caption = "Access control";
        }
    }
}
