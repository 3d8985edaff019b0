// Stand-in for the Windows Script Host shortcut object (IWshRuntimeLibrary), used where the COM
// library cannot be imported. Save writes the shortcut file as plain text lines: target, working
// folder, description.
using System.IO;

namespace IWshRuntimeLibrary
{
    public class WshShell
    {
        public object CreateShortcut(string PathLink)
        {
            return new WshShortcut(PathLink);
        }
    }

    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        string WorkingDirectory { get; set; }
        string Description { get; set; }
        void Save();
    }

    class WshShortcut : IWshShortcut
    {
        private readonly string _pfad;

        public WshShortcut(string pfad)
        {
            _pfad = pfad;
        }

        public string TargetPath { get; set; }
        public string WorkingDirectory { get; set; }
        public string Description { get; set; }

        public void Save()
        {
            File.WriteAllLines(_pfad, new[] { TargetPath, WorkingDirectory, Description });
        }
    }
}
