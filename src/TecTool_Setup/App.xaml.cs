/*
 * At startup, command-line arguments are joined with spaces and passed to a newly shown main
 * window.
 */
using System.Windows;

namespace TecTool_Setup
{
    public partial class App : Application
    {
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            MainWindow mainWindow = new MainWindow(string.Join(" ", e.Args));
            mainWindow.Show();
        }
    }
}
