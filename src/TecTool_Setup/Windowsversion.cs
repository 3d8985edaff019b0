using System;
using System.Linq;
using System.Management;

namespace TecTool_Setup
{
    public static class Windowsversion
    {
        // Private Felder für OS-Informationen
        private static string caption;
        private static Version version;

        // Öffentliche Methode zur Initialisierung
        public static void init()
        {
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT Caption, Version FROM Win32_OperatingSystem"))
            {
                // Only the first row of the WMI result is read; both fields are taken from that
                // same row. The result collection and the row are disposed afterwards.
                using (ManagementObjectCollection results = searcher.Get())
                using (ManagementObject zeile = results.OfType<ManagementObject>().FirstOrDefault())
                {
                    caption = zeile.GetPropertyValue("Caption").ToString() ?? "Unknown";
                    version = new Version((zeile.GetPropertyValue("Version") ?? "0.0.0.0").ToString());
                }

            }
        }

        // Eigenschaften für den Zugriff auf OS-Informationen
        public static string Caption
        {
            get
            {
                // Reading either property runs the WMI query once, and that query fills both
                // fields.
                if (caption == null) init(); // Initialisiert, falls nötig
                return caption;
            }
        }

        public static Version Version
        {
            get
            {
                if (version == null) init(); // Initialisiert, falls nötig
                return version;
            }
        }

        // Gibt Windows-Version zurück
        public static string getOSInfo()
        {
            string windowsName = "";

            switch (Version.Major)
            {
                case 5:
                    if (Version.Minor == 0) windowsName = "2000";
                    else windowsName = "XP";
                    break;

                case 6:
                    // 6.0 is Vista, 6.1 is 7 and 6.2 is 8; every higher minor number is treated as
                    // 8.1.
                    if (Version.Minor == 0) windowsName = "Vista";
                    else if (Version.Minor == 1) windowsName = "7";
                    else if (Version.Minor == 2) windowsName = "8";
                    else windowsName = "8.1";
                    break;

                // Windows 11 also reports major version 10, so the two cannot be told apart here.
                // Only the caption picks out Enterprise editions.
                case 10:
                    if (Caption.Contains("Enterprise")) windowsName = "10 | 11 Enterprise";
                    else windowsName = "10 | 11";
                    break;
            }

            // Any major version not listed above, such as 4 or 11, returns an empty string.
            return windowsName;
        }
    }
}
