namespace Ionic.Zlib
{
    /// <summary>
    /// State returned after compressing one block. NeedMore is 0, so an unset state means the block
    /// is not complete.
    /// </summary>
    internal enum BlockState
    {
        NeedMore = 0,   // block not completed, need more input or more output
        BlockDone,      // block flush performed
        FinishStarted,  // finish started, need only more output at next deflate
        FinishDone      // finish done, accept no more input or output
    }
}
namespace Ionic.Zlib
{
    /// <summary>
    /// Describes how to flush the current deflate operation.
    /// </summary>
    /// <remarks>
    /// The different FlushType values are useful when using a Deflate in a streaming application.
    /// </remarks>
    public enum FlushType
    {
        /// <summary>No flush at all.</summary>
        None,

        /// <summary>Closes the current block, but doesn't flush it to
        /// the output.
        /// </summary>
        Partial,

        /// <summary>
        /// Use this during compression to specify that all pending output should be
        /// flushed to the output buffer and the output is aligned on a byte boundary, so that the
        /// decompressor can get all input data available so far. (In particular avail_in is zero
        /// after the call if enough output space has been provided before the call.)  Flushing may
        /// degrade compression for some compression algorithms and so it should be used only
        /// when necessary.
        /// </summary>
        /// <remarks>
        /// This completes the current
        /// deflate block and follows it with an empty stored block that is three bits plus
        /// filler bits to the next byte, followed by four bytes (00 00 ff ff).
        /// </remarks>
        Sync,

        /// <summary>
        /// Use this during compression to specify that all output should be flushed, as with
        /// <c>FlushType.Sync</c>, but also, the compression state should be reset so that decompression can restart
        /// from this point if previous compressed data has been damaged or if random access is
        /// desired.  Using <c>FlushType.Full</c> too often can seriously degrade the compression.
        /// </summary>
        Full,

        /// <summary>Signals the end of the compression/decompression stream.</summary>
        Finish,
    }
    /// <summary>
    /// The compression mode used in a DeflateStream.
    /// </summary>
    public enum CompressionMode
    {
        /// <summary>
        /// Used to specify that the stream should compress the data.
        /// </summary>
        Compress,

        /// <summary>
        /// Used to specify that the stream should decompress the data.
        /// </summary>
        Decompress
    }
}
namespace Ionic.Zlib
{
    // Compression function used by a deflate configuration
    internal enum DeflateFlavor
    {
        /// <summary>
        /// Follows zlib's stored, fast and slow deflate functions. Store copies input without
        /// compressing it, Fast favours speed, and Slow uses lazy matching for a better ratio.
        /// </summary>
        Store,
        Fast,
        Slow
    }
}
namespace Ionic.Zlib
{
    /// <summary>
    /// The values are not 0, 1 and 2. Code must compare against the named members instead of
    /// assuming small consecutive values or using them as indexes.
    /// </summary>
    internal enum ZlibStreamFlavor
    {
        /// <summary>
        /// The three formats differ only in the header and trailer around the same deflate data, so
        /// one engine can serve all of them.
        /// </summary>
        ZLIB = 1950, DEFLATE = 1951, GZIP = 1952
    }
    /// <summary>
    /// The compression strategies used by the deflate engine.
    /// </summary>
    public enum CompressionStrategy
    {
        /// <summary>
        /// The default strategy, suitable for most data.
        /// </summary>
        Default,

        /// <summary>
        /// A strategy for data produced by a filter, with small values of somewhat random distribution.
        /// </summary>
        Filtered,

        /// <summary>
        /// A strategy that uses Huffman coding only, with no string matching.
        /// </summary>
        HuffmanOnly
    }
}
