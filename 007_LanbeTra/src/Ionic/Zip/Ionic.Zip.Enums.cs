namespace Ionic.Zip
{
    /// <summary>
    /// An enum to specify whether an item may only be added to a zip archive,
    /// or may also update an existing entry of the same name.
    /// </summary>
    internal enum AddOrUpdateAction
    {
        /// <summary>
        /// Only add the item; an entry that is already in the archive is kept.
        /// </summary>
        AddOnly,

        /// <summary>
        /// Add the item, or update the existing entry with the new item.
        /// </summary>
        AddOrUpdate
    }
    /// <summary>
    /// Specifies whether data is being encrypted or decrypted.
    /// </summary>
    internal enum CryptoMode
    {
        /// <summary>
        /// Encrypt the data.
        /// </summary>
        Encrypt = 0,

        /// <summary>
        /// Decrypt the data.
        /// </summary>
        Decrypt = 1
    }
    /// <summary>
    ///   An enum that provides the various encryption algorithms supported by this library.
    /// </summary>
    /// 
    /// <remarks>
    /// <para>
    ///   <see cref="Ionic.Zip.EncryptionAlgorithm.PkzipWeak"/>
    ///   is the "traditional" PKZIP encryption algorithm, which is known to be
    ///   weak.
    /// </para>
    /// </remarks>
    public enum EncryptionAlgorithm
    {
        /// <summary>
        /// No encryption at all.
        /// </summary>
        None = 0,

        /// <summary>
        /// Traditional or Classic pkzip encryption. 
        /// </summary>
        PkzipWeak,

        /// <summary>
        /// An encryption algorithm that is not supported by this library.
        /// </summary>
        Unsupported = 4
    }
    /// <summary>
    /// An enum that specifies what the zip engine should do when an extracted
    /// entry would overwrite an existing file.
    /// </summary>
    public enum ExtractExistingFileAction
    {
        /// <summary>
        /// An exception is thrown when an extracted file would overwrite an existing file.
        /// </summary>
        Throw = 0,
        /// <summary>
        /// Existing files will be overwritten silently.
        /// </summary>
        OverwriteSilently,
        /// <summary>
        /// Existing files will not be overwritten upon extraction, and
        /// no exception is thrown.
        /// </summary>
        DoNotOverwrite,
        /// <summary>
        /// The extract progress event decides whether or not a file should be extracted.
        /// </summary>
        InvokeExtractProgressEvent
    }
    /// <summary>
    /// An enum that specifies the compression methods supported by this library:
    /// None, which implies storage without compression; and Deflate.
    /// </summary>
    public enum CompressionMethod
    {
        /// <summary>
        /// No compression at all.
        /// </summary>
        None = 0,
        /// <summary>
        /// DEFLATE compression, as described in <see
        /// href="http://www.ietf.org/rfc/rfc1951.txt">IETF RFC
        /// 1951</see>.  This is the "normal" compression used in
        /// zip archives, and the compression most commonly used by
        /// zlib streams and gzip streams.
        /// </summary>
        Deflate = 0x08,
    }
    /// <summary>
    /// Describes when an optional zip feature is applied.
    /// </summary>
    public enum ZipOption
    {
        /// <summary>
        /// The default; the same as <see cref="Never"/>.
        /// </summary>
        Default = 0,

        /// <summary>
        /// The feature is never used.
        /// </summary>
        Never = 0,

        /// <summary>
        /// The feature is used where required, and only when required.
        /// </summary>
        AsNecessary = 1,

        /// <summary>
        /// The feature is always used.
        /// </summary>
        Always = 2
    }
}
namespace Ionic.Zip
{
    /// <summary>
    ///   This enum describes the actions that the zip library can take when an
    ///   Exception occurs during opening, reading, writing, or saving a
    ///   <c>ZipEntry</c>.
    /// </summary>
    public enum ZipErrorAction
    {
        /// <summary>
        /// Throw an exception when an error occurs.
        /// </summary>
        Throw = 0,

        /// <summary>
        /// Skip the file or directory that triggered the error, and
        /// continue processing.
        /// </summary>
        Skip,

        /// <summary>
        /// When an error occurs, retry the operation.
        /// </summary>
        Retry,

        /// <summary>
        /// When an error occurs, invoke the error event,
        /// which can be caught by the application.
        /// </summary>
        InvokeErrorEvent
    };
    /// <summary>
    ///   Options for using ZIP64 extensions when saving zip archives.
    /// </summary>
    ///
    /// <remarks>
    /// <para>
    ///   The original .zip specification supports zip archives up to 2^32 bytes
    ///   (4294967295) in length. ZIP64 extensions allow zip archives as large as
    ///   2^64 bytes, but archives that use them may not be readable by
    ///   tools that do not support them.
    /// </para>
    /// </remarks>
    public enum Zip64Option
    {
        /// <summary>
        /// Default. The same as <see cref="Never"/>.
        /// </summary>
        Default = 0,

        /// <summary>  
        /// Do not use ZIP64 extensions when writing zip archives.
        /// </summary>
        Never = 0,

        /// <summary>
        /// Use ZIP64 extensions when writing zip archives, as necessary.  For
        /// example, when a single entry exceeds 2^32 bytes in size, or when the
        /// archive as a whole exceeds 2^32 bytes in size, or when there are more
        /// than 65534 entries in an archive.  Zip archives created this way
        /// may not be readable by tools and libraries that do not support ZIP64
        /// extensions.
        /// </summary>
        AsNecessary = 1,

        /// <summary>
        /// Always use ZIP64 extensions when writing zip archives. 
        /// </summary>
        Always = 2
    }
    /// <summary>
    /// A delegate used to specify an open action for a ZipFile or a
    /// ZipEntry  This allows the application to set up streams or other
    /// state before the streaming occurs.
    /// </summary>
    /// <param name="entryName">the name of the ZipEntry to be opened.</param>
    /// <returns>a pointer to an open stream for reading, or writing, as requested..</returns>
    public delegate System.IO.Stream OpenDelegate(string entryName);
    /// <summary>
    /// A delegate used to specify a Close action for a ZipEntry or ZipFile.
    /// Create a compatible method to be used when opening streams for reading 
    /// or writing.
    /// </summary>
    /// <remarks>
    /// This allows the application to close or dispose of the readstream
    /// or writestream it had previously opened.
    /// </remarks>
    /// <param name="entryName">the name of the entry to be closed</param>
    /// <param name="stream">the stream that had been opened previously.</param>
    public delegate void CloseDelegate(string entryName, System.IO.Stream stream);
    /// <summary>
    /// A delegate called before writing bytes into the ZipFile or ZipEntry.
    /// Use this method when writing bytes to the stream returned by the
    /// OpenDelegate callback.
    /// </summary>
    /// <param name="entryName">the name of the entry to be written.</param>
    /// <param name="stream">the stream to which stream content is to be written.</param>
    public delegate void WriteDelegate(string entryName, System.IO.Stream stream);
    /// <summary>
    /// A delegate that is called to determine whether to apply compression, and the level to
    /// apply, when adding a file to an archive.
    /// </summary>
    /// <param name="localFileName">the path to the file on disk we will eventually compress.</param>
    /// <param name="fileNameInArchive">the name that will be inserted into the ZipEntry for this
    /// file, or which will be matched to an incoming ZipEntry.</param>
    /// <returns>the <see cref="Ionic.Zlib.CompressionLevel"/> to use in compressing the data for this file, 
    /// or <c>CompressionLevel.None</c>.
    /// </returns>
    public delegate Ionic.Zlib.CompressionLevel SetCompressionCallback(string localFileName, string fileNameInArchive);
    /// <summary>
    /// Describes the source of a zip entry.
    /// </summary>
    public enum ZipEntrySource
    {
        /// <summary>
        /// The entry type is unknown.
        /// </summary>
        None = 0,

        /// <summary>
        /// Entries read from an existing zip file use this entry type.
        /// </summary>
        ZipFile = 3,

        /// <summary>
        /// Entries for which the file content is stored in the filesystem at the time
        /// of creation of the entry in the zip file use this entry type.
        /// </summary>
        FileSystem = 1,

        /// <summary>
        /// Entries for which the file content is read from a stream will use this
        /// pseudo-file type.
        /// </summary>
        Stream = 2,

        /// <summary>
        /// Entries whose content is written by a write delegate.
        /// </summary>
        WriteDelegate = 4,

        /// <summary>
        /// Entries added by calling <c>AddEntry(string, OpenDelegate, CloseDelegate)</c>.
        /// </summary>
        JitStream = 5,

        /// <summary>
        /// Entries written through a zip output stream.
        /// </summary>
        ZipOutputStream = 6
    }
    /// <summary>
    /// Describes which timestamps should be emitted into the zip
    /// entries when writing a zip archive.
    /// </summary>
    [System.Flags]
    public enum ZipEntryTimestamp
    {
        /// <summary>
        /// No timestamp information is recorded in the zipfile.
        /// </summary>
        None = 0x0,

        /// <summary>
        /// DOS-format times, with 2-second resolution.
        /// </summary>
        DOS = 0x01,

        /// <summary>
        /// Windows NTFS-format times, with 100ns resolution.
        /// </summary>
        Windows = 0x02,

        /// <summary>
        /// Unix time_t format times, with 1-second resolution.
        /// </summary>
        Unix = 0x04,

        /// <summary>
        /// Info-ZIP extended timestamp format.
        /// </summary>
        InfoZip1 = 0x08,
    }
}
