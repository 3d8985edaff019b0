/*
 * Tests the ZipFile wrapper. Extracting a one-file archive twice into the same folder must restore
 * the edited file, and a plain text file must not count as a zip. Entpacken holds the
 * check-then-read order that the payload test reuses.
 */
using System.IO;
using Ionic.Zip;
using Xunit;

namespace TecTool_Setup.Tests
{
    public class ZipFileTests
    {
        [Fact]
        public void ExtractAll_entpackt_und_ueberschreibt_beim_zweiten_Mal()
        {
            string ordner = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string quelle = Path.Combine(ordner, "quelle");
            string zipPfad = Path.Combine(ordner, "test.zip");
            string ziel = Path.Combine(ordner, "ziel");
            try
            {
                Directory.CreateDirectory(Path.Combine(quelle, "Sounds"));
                File.WriteAllText(Path.Combine(quelle, "Sounds", "ton.txt"), "neu");
                // The archive holds the entry Sounds/ton.txt, because the quelle folder itself is
                // not included.
                System.IO.Compression.ZipFile.CreateFromDirectory(quelle, zipPfad);

                Entpacken(zipPfad, ziel);
                string datei = Path.Combine(ziel, "Sounds", "ton.txt");
                Assert.Equal("neu", File.ReadAllText(datei));

                // Changing the content shows that the second extraction overwrites the file
                // instead of skipping it.
                File.WriteAllText(datei, "alt");
                Entpacken(zipPfad, ziel);
                Assert.Equal("neu", File.ReadAllText(datei));

                // IsZipFile catches the failure to open a text file and returns false.
                Assert.False(ZipFile.IsZipFile(datei));
            }
            finally
            {
                Directory.Delete(ordner, true);
            }
        }

        // As MainWindow.Entpacken calls it.
        internal static void Entpacken(string zipPfad, string ziel)
        {
            // Read throws on a non-zip file, so this check comes first and turns that case into a
            // plain test failure.
            Assert.True(ZipFile.IsZipFile(zipPfad));
            using (ZipFile zip = ZipFile.Read(zipPfad))
            {
                zip.ExtractAll(ziel, ExtractExistingFileAction.OverwriteSilently);
            }
        }
    }
}
