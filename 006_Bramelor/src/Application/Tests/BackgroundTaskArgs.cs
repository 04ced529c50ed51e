namespace Bramelor.Application.Tests
{
    /// <summary>
    /// What a background task reports with its progress: the name of the task.
    /// </summary>
    public class BackgroundTaskArgs
    {
        public BackgroundTaskArgs(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
