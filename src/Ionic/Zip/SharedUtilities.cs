namespace Ionic.Zip
{
    /// <summary>
    /// Indicates the method of compression to use for a particular ZipEntry.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This enum implements the "compression method" as described in the
    /// PKWARE Zip specification. Only the None and Deflate methods are
    /// represented here.
    /// </para>
    /// </remarks>
    public enum CompressionMethod
    {
        /// <summary>
        /// No compression at all. The value is 0 (zero).
        /// </summary>
        None = 0,

        /// <summary>
        /// DEFLATE compression, as described in <see
        /// href="http://www.ietf.org/rfc/rfc1951.txt">RFC 1951</see>. The
        /// value is 8.
        /// </summary>
        Deflate = 0x08,
    }

    /// <summary>
    /// Specifies whether to Encrypt or Decrypt.
    /// </summary>
    internal enum CryptoMode
    {
        /// <summary>
        /// Encrypt is declared first, so it is 0 and the default of an unset CryptoMode. Reordering
        /// the members would swap the meaning of any value stored as a number.
        /// </summary>
        Encrypt,
        Decrypt
    }

    /// <summary>
    /// The <c>EncryptionAlgorithm</c> enum specifies the particular
    /// encryption algorithm to use when encrypting or decrypting. You can
    /// choose from none (store without encryption) or the PKZIP 2.0
    /// encryption.
    /// </summary>
    public enum EncryptionAlgorithm
    {
        /// <summary>
        /// No encryption at all. 
        /// The value is 0.
        /// </summary>
        None = 0,

        /// <summary>
        /// PKZIP 2.0 encryption, which is known to be weak. The value is 1.
        /// </summary>
        PkzipWeak = 1,

        /// <summary>
        /// An placeholder for an encryption algorithm that is not supported by
        /// the library.
        /// </summary>
        Unsupported = 4
    }

    /// <summary>
    /// The kind of application a self-extracting archive runs as.
    /// </summary>
    public enum SelfExtractorFlavor
    {
        /// <summary>
        /// A console application.
        /// </summary>
        ConsoleApplication,

        /// <summary>
        /// A Windows Forms application.
        /// </summary>
        WinFormsApplication
    }
}
