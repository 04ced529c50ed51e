/*
 * File dialog kinds, with explicit values 1 to 4.
 */
namespace Bramelor.Excel.Interop
{
    public enum MsoFileDialogType
    {
        msoFileDialogOpen = 1,
        msoFileDialogSaveAs = 2,
        msoFileDialogFilePicker = 3,
        msoFileDialogFolderPicker = 4,
    }
}
