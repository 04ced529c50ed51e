namespace Bramelor.Application
{
    /// <summary>
    /// The names of the shell's commands, as messages about them title them.
    /// </summary>
    public static class BramelorShellCommands
    {
        public static class Save
        {
            public const string Text = "Save";
        }
    }
}
