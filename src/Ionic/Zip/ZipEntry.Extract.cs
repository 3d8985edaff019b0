using System;
using System.IO;
using System.Runtime.InteropServices;
using Ionic.Zlib;

#pragma warning disable 3003

namespace Ionic.Zip
{
    /// <summary>
    /// Specifies what to do when an error occurs during zip operations.
    /// </summary>
    public enum ZipErrorAction
    {
        /// <summary>
        /// Throw an exception when an error occurs during zip operations (the default action).
        /// </summary>
        Throw,

        /// <summary>
        /// When an error occurs during zip operations, skip the entry and continue.
        /// </summary>
        Skip,

        /// <summary>
        /// When an error occurs during zip operations, reset the stream, and try the read again.
        /// This can be useful when reading from network streams. In some cases the retry might
        /// be successful.
        /// </summary>
        Retry,

        /// <summary>
        /// When an error occurs during zip operations, invoke the error callback
        /// to determine how to handle the error.
        /// </summary>
        InvokeErrorEvent
    }

    /// <summary>
    /// Specifies what to do when an update is requested and no entry with the given
    /// filename exists in the current ZipFile.
    /// </summary>
    internal enum AddOrUpdateAction
    {
        /// <summary>
        /// When no entry with the given name exists in the ZipFile, do nothing.
        /// </summary>
        AddOnly,

        /// <summary>
        /// When no entry with the given name exists in the ZipFile, add a file
        /// or directory (depending on the name) to the ZipFile.
        /// </summary>
        AddOrUpdate
    }


    /// <summary>
    /// Specifies what to do when extracting an entry would overwrite an existing file.
    /// </summary>
    public enum ExtractExistingFileAction
    {
        /// <summary>
        /// Throw an exception when extracting an entry would overwrite an existing file. 
        /// </summary>
        Throw = 0,

        /// <summary>
        /// When extracting an entry would overwrite an existing file, overwrite the file silently.
        /// <para>
        /// The overwrite behavior is as follows:
        /// </para>
        ///
        /// <list type="list">
        /// 
        /// <item>
        ///   <description>If the existing file is a read-only file, this action will overwrite the file.
        ///   </description>
        /// </item>
        /// 
        /// <item>
        ///   <description>
        ///     If an access permissions error occurs while overwriting, such as <see
        ///     cref="System.UnauthorizedAccessException"/>, the extract operation
        ///     will throw the exception. As always, when the extraction operation
        ///     encounters an exception, the extraction is incomplete and some
        ///     files might remain in their original state, deleted, or
        ///     overwritten. Therefore, Check your source zip file carefully before
        ///     you overwrite any directories.
        ///   </description>
        /// </item>
        /// </list>
        /// </summary>
        OverwriteSilently = 1,

        /// <summary>
        /// When extracting an entry would overwrite an existing file, don't
        /// overwrite the file, silently continue extracting the entry.
        /// </summary>
        DoNotOverwrite = 2,

        /// <summary>
        /// When extracting an entry would overwrite an existing file, invoke
        /// the extract progress event so the application can decide.
        /// </summary>
        InvokeExtractProgressEvent = 3,
    }

    /// <summary>
    /// Returns the compression level for one entry, given its path on disk and its name inside the
    /// archive. CompressionLevel.None and Level0 are both 0, and per the enum's own documentation
    /// they store the entry unchanged.
    /// </summary>
    public delegate Ionic.Zlib.CompressionLevel SetCompressionCallback(string localFileName, string fileNameInArchive);


    /// <summary>
    /// keeps track of the source of a ZipEntry. 
    /// </summary>
    public enum ZipEntrySource
    {
        /// <summary>
        /// No source is set. Should never use a ZipEntry with
        /// ZipEntrySource set this way.
        /// </summary>
        None,

        /// <summary>
        /// Default value of ZipEntrySource. Set when the source is a file on disk. 
        /// </summary>
        FileSystem,

        /// <summary>
        /// Set when the source is a stream, typically in ZipOutputStream.
        /// </summary>
        Stream,

        /// <summary>
        /// Set when the source is a ZipFile, typically in ZipFile.AddEntry(), AddItem(), or UpdateXxx().
        /// </summary>
        ZipFile,

        /// <summary>
        /// Set when the source is an externally provided WriteDelegate, typically in ZipFile.AddEntry().
        /// </summary>
        WriteDelegate,

        /// <summary>
        /// Set when the source is an externally provided OpenDelegate and
        /// CloseDelegate, typically in ZipFile.AddEntry().
        /// </summary>
        JitStream,

        /// <summary>
        /// Set when the source is a ZipOutputStream. 
        /// </summary>
        ZipOutputStream
    }

    /// <summary>
    /// The type of timestamp attached to the ZipEntry.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This enum describes the type of timestamp contained in the metadata
    /// for a ZipEntry. ZIP archives potentially carry 3 different timestamps 
    /// for each entry: last modified, last accessed, and created times.
    /// </para>
    /// </remarks>
    [Flags]
    public enum ZipEntryTimestamp
    {
        /// <summary>
        /// No timestamps or timestamp type unknown. 
        /// </summary>
        None = 0,

        /// <summary>
        /// A DOS (FAT) timestamp. 
        /// </summary>
        DOS = 1,

        /// <summary>
        /// A Windows ticks timestamp. This corresponds to the tick resolution on
        /// NTFS filesystems.
        /// </summary>
        Windows = 2,

        /// <summary>
        /// A Unix timestamp has 1-second resolution. Must be converted to/from Unix time.
        /// </summary>
        Unix = 4,

        /// <summary>
        /// InfoZIP's Unix timestamp with 1-second resolution, stored in the "extra field".
        /// </summary>
        InfoZip1 = 8
    }


}
