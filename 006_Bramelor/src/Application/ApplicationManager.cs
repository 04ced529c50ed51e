using System;
using System.Collections.Generic;

namespace Bramelor.Application
{
    /// <summary>
    /// Takes a tree's windows to a location: each level of a LocationEntry names a window type of
    /// the tree; the window is handed its tag (as InitParams) and, when the level says so,
    /// activated. The callback runs once the location is reached.
    /// </summary>
    public class ApplicationManager
    {
        private readonly ApplicationWindowsTree _tree;

        public ApplicationManager(ApplicationWindowsTree tree)
        {
            _tree = tree;
        }

        public void GoToExecuteAndWaitForCallBack(LocationEntry entry, Action<LocationEntry> callBack)
        {
            foreach (LocationLevel level in entry.Levels)
            {
                IApplicationWindowInfrastructure window = _tree.Root.Find(x => WindowTypeName(x) == level.WindowType);
                if (window == null)
                    throw new InvalidOperationException(string.Format("No window {0} in {1}", level.WindowType, _tree.Caption));
                window.InitParams = new object[] { level.Tag };
                if (level.Activate)
                    window.Activate();
            }
            if (callBack != null)
                callBack(entry);
        }

        /// <summary>
        /// The full name of the window type an infrastructure (ApplicationWindowInfrastructure of
        /// that type) shows.
        /// </summary>
        private static string WindowTypeName(IApplicationWindowInfrastructure infrastructure)
        {
            for (Type type = infrastructure.GetType(); type != null; type = type.BaseType)
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(ApplicationWindowInfrastructure<>))
                    return type.GetGenericArguments()[0].FullName;
            return null;
        }
    }

    /// <summary>
    /// A place in the program: the application, its window and the levels (window types) down to
    /// the one wanted, each with the tag it is given.
    /// </summary>
    public class LocationEntry
    {
        private readonly List<LocationLevel> _levels = new List<LocationLevel>();

        public LocationEntry(string application)
        {
            Application = application;
        }

        public string Application { get; private set; }

        public string Window { get; private set; }

        public IList<LocationLevel> Levels
        {
            get { return _levels; }
        }

        public LocationEntry AddWindow(string window)
        {
            Window = window;
            return this;
        }

        public LocationEntry AddLevel(string windowType, WindowTag tag, bool activate)
        {
            _levels.Add(new LocationLevel(windowType, tag, activate));
            return this;
        }
    }

    public class LocationLevel
    {
        public LocationLevel(string windowType, WindowTag tag, bool activate)
        {
            WindowType = windowType;
            Tag = tag;
            Activate = activate;
        }

        public string WindowType { get; private set; }

        public WindowTag Tag { get; private set; }

        public bool Activate { get; private set; }
    }

    /// <summary>
    /// Named values a window is opened with.
    /// </summary>
    public class WindowTag : Dictionary<string, object>
    {
    }
}
