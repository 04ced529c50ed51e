/*
 * Reads connection string, user and application name from the starter object and forwards progress
 * text and errors to it, all by reflection on member names. The starter therefore needs no type
 * shared with this assembly, only members with these names. Each call looks the member up again.
 */
using System;
using System.Reflection;

namespace Bramelor.Application
{
    public class StarterUINotifierWrapper
    {
        private readonly object _starterUINotifier;

        public StarterUINotifierWrapper(object starterUINotifier)
        {
            _starterUINotifier = starterUINotifier;
        }

        public string ConnectionString
        {
            get 
            {
                PropertyInfo propInfo = _starterUINotifier.GetType().GetProperty("ConnectionString");
                // The as cast yields null when the property holds a value that is not a string.
                return propInfo.GetValue(_starterUINotifier, null) as string;
            }
        }

        public string User
        {
            get
            {
                PropertyInfo propInfo = _starterUINotifier.GetType().GetProperty("User");
                return propInfo.GetValue(_starterUINotifier, null) as string;
            }
        }

        public string ApplicationName
        {
            get
            {
                PropertyInfo propInfo = _starterUINotifier.GetType().GetProperty("ApplicationName");
                return propInfo.GetValue(_starterUINotifier, null) as string;
            }
        }

        public void SetProgressText(string text)
        {
            MethodInfo methodInfo = _starterUINotifier.GetType().GetMethod("SetProgressText");
            // Exceptions thrown by the starter's method arrive wrapped in
            // TargetInvocationException, which ExceptionExtension unwraps for display.
            methodInfo.Invoke(_starterUINotifier, new object[] { text });
        }

        public void ProcessError(Exception ex)
        {
            MethodInfo methodInfo = _starterUINotifier.GetType().GetMethod("ProcessError");
            methodInfo.Invoke(_starterUINotifier, new object[] { ex });
        }
    }
}
