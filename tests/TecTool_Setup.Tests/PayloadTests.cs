/*
 * Copies the zip embedded in the setup assembly into a fresh temp folder, unpacks it there with
 * the shared Entpacken helper, and checks that TecTool.exe comes out.
 */
using System.IO;
using Xunit;

namespace TecTool_Setup.Tests
{
    public class PayloadTests
    {
        // Dateien_extrahieren and Entpacken: the zip embedded in the setup holds TecTool.exe.
        [Fact]
        public void Eingebettetes_Zip_enthaelt_TecTool_exe()
        {
            string ordner = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string zipPfad = Path.Combine(ordner, "TecTool.zip");
            try
            {
                Directory.CreateDirectory(ordner);
                // Texte serves only to reach the setup assembly that holds the resource.
                using (Stream resource = typeof(Texte).Assembly.GetManifestResourceStream("TecTool_Setup.Versions.TecTool.zip"))
                using (FileStream datei = new FileStream(zipPfad, FileMode.Create, FileAccess.Write))
                    resource.CopyTo(datei);

                ZipFileTests.Entpacken(zipPfad, ordner);

                Assert.True(File.Exists(Path.Combine(ordner, "TecTool.exe")));
            }
            finally
            {
                // Removes the zip and everything unpacked, even when an assertion failed.
                Directory.Delete(ordner, true);
            }
        }
    }
}
