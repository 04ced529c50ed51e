/*
 * Two modal scopes, Application (0) and Tool (1). Each other member is an alias equal to one of
 * them, so comparisons cannot tell an alias from its target, and Enum.ToString may print either
 * name.
 */
namespace Bramelor.Application
{
    public enum ModalLevel
    {
        Application = 0,
        Tool = 1,

        // The other names the callers use for the same two scopes.
        ApplicationModal = Application,
        AppModal = Application,
        Global = Application,
        Modal = Application,
        AllForms = Application,
        Desktop = Application,
        TopMostModal = Application,
        Local = Tool,
        Panel = Tool,
        Primary = Tool,
        ThisThread = Tool,
        WindowModal = Tool,
        ModalForm = Tool,
        Sheet = Tool,
        TemporaryClosed = Tool
    }
}
