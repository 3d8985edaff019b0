// Stand-in for TecTool Professional, the program that the setup installs: it shows the arguments
// it was started with (-Setupinstall or -Setupupdate) and ends.
using System;
using System.Windows.Forms;

namespace TecTool
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            MessageBox.Show(string.Join(" ", args), "TecTool Professional");
        }
    }
}
