using System.Security.Principal;

namespace TecTool_Setup
{
    class WindowsZustand
    {
        /// <summary>
        /// The function checks whether the current process is run as administrator.
        /// In other words, it dictates whether the primary access token of the
        /// process belongs to user account that is a member of the local
        /// Administrators group and it is elevated.
        /// </summary>
        /// <returns>
        /// Returns true if the primary access token of the process belongs to user
        /// account that is a member of the local Administrators group and it is
        /// elevated. Returns false if the token does not.
        /// </returns>
        public static bool IsAnAdministrator()
        {
            var identity = WindowsIdentity.GetCurrent();
            var principal = new WindowsPrincipal(identity);
            // Under UAC, the unelevated token of an administrator account has the Administrators
            // group disabled. So this returns false until the process runs elevated.
            return principal.IsInRole(WindowsBuiltInRole.Administrator);
        }
    }
}
