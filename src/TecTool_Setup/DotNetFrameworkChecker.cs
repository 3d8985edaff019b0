using Microsoft.Win32;

namespace TecTool_Setup
{
    public static class DotNetFrameworkChecker
    {
        /// <summary>
        /// .NET Framework 4.8 writes a Release value of at least 528040 under NDP\v4\Full. A
        /// missing key or value counts as not installed.
        /// </summary>
        public static bool IsNet48OrHigherInstalled()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full"))
            {
                object release = key?.GetValue("Release");
                return release is int wert && wert >= 528040;
            }
        }
    }
}
