// ZipFile reads archives through System.IO.Compression (ZipArchive).
using System;
using System.IO.Compression;

namespace Ionic.Zip
{
    /// <summary>
    /// A zip archive opened for reading.
    /// </summary>
    public partial class ZipFile : IDisposable
    {
        private ZipArchive _archive;

        /// <summary>
        /// True for a file that opens as a zip archive, false for any other file or a missing one.
        /// </summary>
        public static bool IsZipFile(string fileName)
        {
            try
            {
                using (System.IO.Compression.ZipFile.OpenRead(fileName))
                {
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Opens the archive; a file that is not a zip archive throws.
        /// </summary>
        public static ZipFile Read(string fileName)
        {
            return new ZipFile { _archive = System.IO.Compression.ZipFile.OpenRead(fileName) };
        }

        /// <summary>
        /// Closes the archive.
        /// </summary>
        public void Dispose()
        {
            _archive.Dispose();
        }
    }
}
