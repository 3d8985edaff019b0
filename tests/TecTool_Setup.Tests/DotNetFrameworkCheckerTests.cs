/*
 * Checks the .NET 4.8 detection against real registry values. It writes a Release value at the
 * threshold, then one below it, and finally deletes the key so that the same call sees it missing.
 */
using Microsoft.Win32;
using Xunit;

namespace TecTool_Setup.Tests
{
    public class DotNetFrameworkCheckerTests
    {
        private const string Pfad = @"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full";

        // Mono keeps HKLM in a file, writable as root. The test removes the key it wrote.
        [Fact]
        public void IsNet48OrHigherInstalled_liest_Release_Wert()
        {
            try
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Pfad))
                    key.SetValue("Release", 528040, RegistryValueKind.DWord);
                Assert.True(DotNetFrameworkChecker.IsNet48OrHigherInstalled());

                // Overwriting the value in the same key flips the expected answer, since 461808 is
                // below 528040.
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Pfad))
                    key.SetValue("Release", 461808, RegistryValueKind.DWord);
                Assert.False(DotNetFrameworkChecker.IsNet48OrHigherInstalled());
            }
            finally
            {
                // Passing false means no exception is thrown when the key does not exist.
                Registry.LocalMachine.DeleteSubKeyTree(Pfad, false);
            }

            Assert.False(DotNetFrameworkChecker.IsNet48OrHigherInstalled());
        }
    }
}
