namespace RawData.Commands
{
    /// <summary>
    /// The names under which the raw-data commands are kept in
    /// ApplicationCommandsContainerExtensions.Commands.
    /// </summary>
    internal static class CommandsConstants
    {
        internal const string LoadFilledJob = "LoadFilledJob";
        internal const string LoadEmptyJob = "LoadEmptyJob";
        internal const string SetSelectedMeterMode = "SetSelectedMeterMode";
        internal const string LoadAnalysisCommand = "LoadAnalysisCommand";
        internal const string HaveNewTempRunCommand = "HaveNewTempRunCommand";
        internal const string UpdateViewModelCommand = "UpdateViewModelCommand";
        internal const string ShowTempRunList = "ShowTempRunList";
        internal const string ChangeMeterCommenCommand = "ChangeMeterCommentCommand";
        internal const string CheckStatusMetersListCommand = "CheckStatusMetersListCommand";
        internal const string RunsTreeContextMenu = "RunsTreeContextMenu";
    }
}
