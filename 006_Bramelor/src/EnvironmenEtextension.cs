/*
 * Reads three on/off switches (DeveloperEnvironment, ETSEnvironment and AdminEnvironment) from
 * HKLM\SOFTWARE\BrameLor. Each is read at most once successfully and then cached in an int. In
 * that int, -1 means not read yet, 1 means the value was exactly On, and 0 means anything else,
 * including an absent BrameLor key.
 */
using Microsoft.Win32;

namespace Bramelor
{
    public static class EnvironmenEtextension
    {
        static int _isDeveloperEnvironment = -1;
        public static bool IsDeveloperEnvironment
        {
            get
            {
                if (_isDeveloperEnvironment == -1)
                {
                    // Any exception, such as a value missing under an existing key (GetValue
                    // returns null, so ToString throws), leaves the cache at -1. The property then
                    // returns false and reads the registry again on the next access.
                    try
                    {
                        string val = "Off";
                        RegistryKey registryKey = Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey("BrameLor");
                        if (registryKey != null)
                            val = registryKey.GetValue("DeveloperEnvironment").ToString();

                        // The comparison is exact and case-sensitive: only On gives 1, while on,
                        // ON, 1 or true all give 0.
                        if (val == "On")
                            _isDeveloperEnvironment = 1;
                        else
                            _isDeveloperEnvironment = 0;
                    }
                    catch { }
                }

                return _isDeveloperEnvironment == 1;
            }
        }

        static int _isETSEnvironment = -1;
        public static bool IsETSEnvironment
        {
            get
            {
                if (_isETSEnvironment == -1)
                {
                    // Same read-and-cache scheme as IsDeveloperEnvironment, for the ETSEnvironment
                    // value.
                    try
                    {
                        string val = "Off";
                        RegistryKey registryKey = Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey("BrameLor");
                        if (registryKey != null)
                            val = registryKey.GetValue("ETSEnvironment").ToString();

                        if (val == "On")
                            _isETSEnvironment = 1;
                        else
                            _isETSEnvironment = 0;
                    }
                    catch { }
                }

                return _isETSEnvironment == 1;
            }
        }

        static int _isAdminEnvironment = -1;
        public static bool IsAdminEnvironment
        {
            get
            {
                if (_isAdminEnvironment == -1)
                {
                    // Same read-and-cache scheme as IsDeveloperEnvironment, for the
                    // AdminEnvironment value.
                    try
                    {
                        string val = "Off";
                        RegistryKey registryKey = Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey("BrameLor");
                        if (registryKey != null)
                            val = registryKey.GetValue("AdminEnvironment").ToString();

                        if (val == "On")
                            _isAdminEnvironment = 1;
                        else
                            _isAdminEnvironment = 0;
                    }
                    catch { }
                }

                return _isAdminEnvironment == 1;
            }
        }
    }
}
