using System.IO;
using System.IO.Compression;
using Ionic.Zlib;

#pragma warning disable 3003

namespace Ionic.Zip
{
    /// <summary>
    /// A delegate that opens a stream for the named entry.
    /// </summary>
    public delegate System.IO.Stream OpenDelegate(string entryName);

    /// <summary>
    /// A delegate that closes the stream that was opened for the named entry.
    /// </summary>
    public delegate void CloseDelegate(string entryName, System.IO.Stream stream);

    /// <summary>
    /// A delegate that writes the content of the named entry into the given stream.
    /// </summary>
    public delegate void WriteDelegate(string entryName, System.IO.Stream stream);


    public partial class ZipFile
    {
        /// <summary>
        /// Writes every entry to its relative path below the folder, creating sub-folders; folder
        /// entries become folders. An existing file is overwritten for OverwriteSilently (a
        /// read-only one as well), kept for DoNotOverwrite, and any other action throws an
        /// IOException.
        /// </summary>
        public void ExtractAll(string path, ExtractExistingFileAction extractExistingFile)
        {
            foreach (ZipArchiveEntry entry in _archive.Entries)
            {
                string target = Path.Combine(path, entry.FullName);

                if (entry.Name.Length == 0)
                {
                    Directory.CreateDirectory(target);
                    continue;
                }

                Directory.CreateDirectory(Path.GetDirectoryName(target));

                if (File.Exists(target))
                {
                    if (extractExistingFile == ExtractExistingFileAction.DoNotOverwrite) continue;
                    if (extractExistingFile != ExtractExistingFileAction.OverwriteSilently)
                        throw new IOException("The file " + target + " already exists.");
                    File.SetAttributes(target, FileAttributes.Normal);
                }

                entry.ExtractToFile(target, true);
            }
        }
    }


    /// <summary>
    /// Specifies when to use Zip64 extensions when saving zip archives.
    /// </summary>
    public enum Zip64Option
    {
        /// <summary>
        ///   Default.  Never use Zip64 extensions. Items that exceed limits of the zip
        ///   spec cause an exception.
        /// </summary>
        Default = 0,

        /// <summary>
        /// Never use Zip64 extensions.  This might produce an unusable
        /// zipfile, if there are entries in the archive that exceed the limits
        /// of the zip specification.
        /// </summary>
        Never = 0,

        /// <summary>
        /// Use Zip64 extensions only for zip entries or the zip archive itself
        /// that cannot fit within the zip specification limits.
        /// </summary>
        AsNecessary = 1,

        /// <summary>
        /// Always use Zip64 extensions when saving zip archives.
        /// </summary>
        Always = 2
    }

    /// <summary>
    /// A three-way switch for options of the library.
    /// </summary>
    public enum ZipOption
    {
        /// <summary>
        ///   Default.  Never use the option.
        /// </summary>
        Default = 0,

        /// <summary>
        /// Never use the option.
        /// </summary>
        Never = 0,

        /// <summary>
        /// Use the option only where it is needed.
        /// </summary>
        AsNecessary = 1,

        /// <summary>
        /// Always use the option.
        /// </summary>
        Always = 2
    }
}
