/*
 * Contacts activation command; it sets only a caption and leaves the tree type unset.
 */
namespace Bramelor.Application
{
    public class ActivateContacts : ActivateTaskBase
    {
        public ActivateContacts(ITypedServiceProvider receiver) :
            base(receiver)
        {
            Caption = "Contacts";
        }
    }
}
