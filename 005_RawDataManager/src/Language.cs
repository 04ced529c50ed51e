using System.Resources;

/// <summary>
/// The texts of the program's language file, looked up by their IOText name (Language.resx). The
/// file is not in the sources: each text holds its own name as a placeholder, and the one the
/// column list reads as a display member names the DataColumn property it shows.
/// </summary>
internal static class Language
{
    internal static class IO
    {
        private static readonly ResourceManager resources = new ResourceManager("Language", typeof(Language).Assembly);

        public static string GetString(IOText text)
        {
            return resources.GetString(text.ToString());
        }
    }
}

internal enum IOText
{
    All__Database_logged_data,
    Class_RawDataManager,
    EXCEPTION_UI_DialogAlreadyOpened,
    Task_WorkProgress,
    Test_Info,
    Test_NoMessageMaked,
    Typ_DataDescription_Name
}
