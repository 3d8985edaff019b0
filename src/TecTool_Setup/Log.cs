using System;
using System.IO;

namespace TecTool_Setup
{
    /// <summary>
    /// Every message goes with date and time to TecTool_Setup.log in the temp folder, so the
    /// details can be read after the setup has closed. Messages for the user (anzeigen) are also
    /// appended to the output box of the window, which MainWindow.Instance holds.
    /// </summary>
    public static class Log
    {
        public static void schreiben(string text, bool anzeigen)
        {
            File.AppendAllText(Path.Combine(Path.GetTempPath(), "TecTool_Setup.log"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + text + Environment.NewLine);

            if (anzeigen)
            {
                MainWindow.Instance.TxtAusgabe.AppendText(text + "\r\n");
                MainWindow.Instance.TxtAusgabe.ScrollToEnd();
            }
        }
    }
}
