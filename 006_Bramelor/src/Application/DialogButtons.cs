/*
 * Defines which button set a dialog shows, which button the user pressed, and the callback that
 * receives the pressed one.
 */
namespace Bramelor.Application
{
    public enum DialogButtons
    {
        CancelSaveDontSave = 0,
        CancelDelete = 1,
        Close = 2,
        ContinueClose = 3,
        ContinueExit = 4,
        YesNo = 5,
        OK = 6,
        /// <summary>
        /// Alias of OK: both are 6, so either spelling selects the same set.
        /// </summary>
        Ok = OK,
        OKCancel = 7,
        None = 8,
        Exit = 9
    }

    public enum DialogPushedButton
    {
        Cancel = 0,
        Save = 1,
        DontSave = 2,
        Close = 3,
        Continue = 4,
        Exit = 5,
        Yes = 6,
        No = 7,
        OK = 8,
        Custom5 = 9
    }

    public delegate void ResultFunc(DialogPushedButton result);

    internal delegate void CallBackMessageBox(MessageBoxParams MessageBoxParams);
}
