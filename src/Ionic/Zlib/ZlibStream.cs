namespace Ionic.Zlib
{
    /// <summary>
    /// Outcome of one deflate step on a block. NeedMore is 0, so an unset value reads as NeedMore.
    /// </summary>
    internal enum BlockState
    {
        NeedMore = 0,         // block not completed, need more input or more output
        BlockDone,            // block flush performed
        FinishStarted,        // finish started, need only more output at next deflate
        FinishDone,           // finish done, accept no more input or output
    }

    /// <summary>
    /// Members are numbered 0 to 2 in declaration order, so Store is the default value.
    /// </summary>
    internal enum DeflateFlavor
    {
        Store,
        Fast,
        Slow
    }

    /// <summary>
    /// Describes how to flush the current deflate operation.
    /// </summary>
    public enum FlushType
    {
        /// <summary>
        /// Members are numbered 0 to 4 in declaration order, with None as the default. Reordering
        /// them changes the numeric value of every member after the change.
        /// </summary>
        None,
        Partial,
        Sync,
        Full,
        Finish,
    }

    /// <summary>
    /// The compression level to be used when using a DeflateStream or ZlibStream with CompressionMode.Compress.
    /// </summary>
    public enum CompressionLevel
    {
        /// <summary>
        /// None means that the data will be simply stored, with no change at all.
        /// If you are producing ZIPs for archival purposes, and you never ever want to use DEFLATE compression, then 
        /// set the compression level to None. 
        /// </summary>
        None = 0,
        /// <summary>
        /// Same as None. 
        /// </summary>
        Level0 = 0,

        /// <summary>
        /// The fastest but least effective compression. 
        /// </summary>
        /// <remarks>
        /// A synonym for BestSpeed.
        /// </remarks>
        BestSpeed = 1,

        /// <summary>
        /// A synonym for BestSpeed.
        /// </summary>
        Level1 = 1,

        /// <summary>
        /// Pretty good compression!
        /// </summary>
        Level2 = 2,

        /// <summary>
        /// Better compression than Level2!
        /// </summary>
        Level3 = 3,

        /// <summary>
        /// Good compression!
        /// </summary>
        Level4 = 4,

        /// <summary>
        /// Better compression than Level4!
        /// </summary>
        Level5 = 5,

        /// <summary>
        /// The default compression level, with a good balance of speed and compression efficiency.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Performs the default level of compression.
        /// </para>
        /// </remarks>
        Default = 6,

        /// <summary>
        /// A synonym for Default.
        /// </summary>
        Level6 = 6,

        /// <summary>
        /// Pretty good and fairly fast.
        /// </summary>
        Level7 = 7,

        /// <summary>
        /// Better compression and not so fast.
        /// </summary>
        Level8 = 8,

        /// <summary>
        ///  The "best" compression, where best means greatest reduction in size of the input data stream. 
        ///  This is also the slowest compression.
        /// </summary>
        BestCompression = 9,

        /// <summary>
        /// A synonym for BestCompression.
        /// </summary>
        Level9 = 9
    }

    /// <summary>
    /// Constants used by the Zlib implementation.
    /// </summary>
    public static class ZlibConstants
    {
        /// <summary>
        /// The maximum number of window bits for the Deflate algorithm.
        /// </summary>
        public const int WindowBitsMax = 15;

        /// <summary>
        /// The default number of window bits for the Deflate algorithm.
        /// </summary>
        public const int WindowBitsDefault = 15;

        /// <summary>
        /// Status codes: zero is success, positive values are non-error states and negative values
        /// are errors. Only the codes listed here are defined, so -1 and -4 have no name.
        /// </summary>
        public const int Z_OK = 0;
        public const int Z_STREAM_END = 1;
        public const int Z_NEED_DICT = 2;
        public const int Z_STREAM_ERROR = -2;
        public const int Z_DATA_ERROR = -3;
        public const int Z_BUF_ERROR = -5;

        /// <summary>
        /// The default working buffer is 16384 bytes (16 KiB), and the smallest allowed is 1024
        /// bytes (1 KiB), a ratio of 16 to 1.
        /// </summary>
        public const int WorkingBufferSizeDefault = 16384;
        public const int WorkingBufferSizeMin = 1024;
    }

    /// <summary>
    /// None of the members is 0, so default(ZlibStreamFlavor) is not a defined flavor and must
    /// never be relied on as one.
    /// </summary>
    internal enum ZlibStreamFlavor
    {
        ZLIB = 1950,
        DEFLATE = 1951,
        GZIP = 1952
    }

    /// <summary>
    /// Designates whether the stream is a Compressor or a Decompressor.
    /// </summary>
    public enum CompressionMode
    {
        /// <summary>
        /// Used to indicate that the stream will be used for compression.
        /// </summary>
        Compress,

        /// <summary>
        /// Used to indicate that the stream will be used for decompression.
        /// </summary>
        Decompress
    }

    /// <summary>
    /// A specification for the deflate algorithm.
    /// </summary>
    public enum CompressionStrategy
    {
        /// <summary>
        /// The default strategy is probably the best for normal data.
        /// </summary>
        Default = 0,

        /// <summary>
        /// The <c>Filtered</c> strategy is intended to be used for data produced by a filter (or
        /// predictor). Filtered data consists mostly of small values with a somewhat random
        /// distribution. In this case, the compression algorithm is tuned to compress them better.
        /// </summary>
        Filtered = 1,

        /// <summary>
        /// Using <c>HuffmanOnly</c> will force the compressor to do Huffman encoding only, with no
        /// string matching.
        /// </summary>
        HuffmanOnly = 2
    }
}
