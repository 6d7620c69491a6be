/*
 * Adds two ZipArchiveEntry helpers and two data classes. The first helper extracts one entry under
 * a destination directory and refuses any path that resolves outside it. The second copies a file
 * into an archive as a new entry, optionally with a compression level, and keeps a ZIP-compatible
 * timestamp. Codex365ZipInformaiton holds a count and a size. Codex365ZipProcessEventArgs carries
 * progress counters, a file name, a status and a message.
 */
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.IO;



namespace VELROVIK.Codex.Codex365.ZipExpanded
{
    internal static class Codex365ZipArchiveEntryExtentsion
    {

        internal static void ExtractRelativeToDirectory(this ZipArchiveEntry source, string destinationDirectoryName, bool overwrite)
        {
            if (source == null)
                throw new ArgumentNullException(nameof(source));

            if (destinationDirectoryName == null)
                throw new ArgumentNullException(nameof(destinationDirectoryName));

            // Rely on Directory.CreateDirectory for validation of destinationDirectoryName.
            //
            // Note that this will give us a good DirectoryInfo even if destinationDirectoryName exists:
            DirectoryInfo di = Directory.CreateDirectory(destinationDirectoryName);
            // FullName is absolute, so the prefix check below compares like with like.
            string destinationDirectoryFullPath = di.FullName;

            // The trailing separator stops a sibling such as "C:\out2" from passing a prefix check
            // against "C:\out".
            if (!destinationDirectoryFullPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                destinationDirectoryFullPath += Path.DirectorySeparatorChar;

            // GetFullPath resolves segments such as "..", so an entry named "..\x" lands outside
            // the destination and is caught by the next check.
            string fileDestinationPath = Path.GetFullPath(Path.Combine(destinationDirectoryFullPath, ArchivingUtils.SanitizeEntryFilePath(source.FullName)));

            // The comparison ignores case, matching case-insensitive Windows paths.
            if (!fileDestinationPath.StartsWith(destinationDirectoryFullPath, StringComparison.OrdinalIgnoreCase))
                throw new IOException("Extracting Zip entry would have resulted in a file outside the specified destination directory.");

            // An empty file name means the entry name ended in a separator and denotes a
            // directory, which must carry no data.
            if (Path.GetFileName(fileDestinationPath).Length == 0)
            {
                // If it is a directory:

                if (source.Length != 0)
                    throw new IOException("Zip entry name ends in directory separator character but contains data.");

                Directory.CreateDirectory(fileDestinationPath);
            }
            else
            {
                // If it is a file:
                // Create containing directory:
                Directory.CreateDirectory(Path.GetDirectoryName(fileDestinationPath));
                // With overwrite false, ExtractToFile throws IOException if the file already
                // exists.
                source.ExtractToFile(fileDestinationPath, overwrite: overwrite);
            }
        }

        internal static ZipArchiveEntry DoCreateEntryFromFile(this ZipArchive destination, string sourceFileName, string entryName, CompressionLevel? compressionLevel)
        {
            if (destination == null) throw new ArgumentNullException(nameof(destination));
            if (sourceFileName == null) throw new ArgumentNullException(nameof(sourceFileName));
            if (entryName == null) throw new ArgumentNullException(nameof(entryName));

            // FileShare.Read lets other readers keep the file open while it is copied; 0x1000 is a
            // 4096-byte buffer.
            using (FileStream fs = new FileStream(sourceFileName, FileMode.Open, FileAccess.Read, FileShare.Read, 0x1000, useAsync: false))
            {
                // A null level leaves the archive's default compression.
                ZipArchiveEntry entry = compressionLevel != null ?
                    destination.CreateEntry(entryName, compressionLevel.Value) :
                    destination.CreateEntry(entryName);

                // Attempt to preserve the LastWriteTime of the original file, but we
                // don't want to worry or fail due to an invalid timestamp.
                DateTime lastWrite = File.GetLastWriteTime(sourceFileName);
                // ZIP stores DOS dates, which cover only years 1980 to 2107. Out-of-range times
                // become 1 January 1980 instead of failing.
                if (lastWrite.Year < 1980 || lastWrite.Year > 2107) lastWrite = new DateTime(1980, 1, 1, 0, 0, 0);
                entry.LastWriteTime = lastWrite;

                // The entry stream is disposed before returning, so the entry's data is written
                // before the caller sees it.
                using (var es = entry.Open())
                    fs.CopyTo(es);
                return entry;
            }

        }
    }

    /// <summary>
    /// Quantity and TotalSize are plain int properties that start at zero.
    /// </summary>
    public class Codex365ZipInformaiton
    {

        public int Quantity { get; set; }

        public int TotalSize { get; set; }


    }

    /// <summary>
    /// Properties are settable, so one instance can be filled in after construction.
    /// </summary>
    public class Codex365ZipProcessEventArgs : EventArgs
    {

        public int Quantity { get; set; }

        public long TotalSize { get; set; }
        public int Proccesed { get; set; }

        public long TotalSizeProccesed { get; set; }

        public string FileName { get; set; }
        public int Status { get; set; }

        public string Message { get; set; }

        /// <summary>
        /// Fills all counters and sets Status to 1 and Message to empty by default; FileName
        /// defaults to empty.
        /// </summary>
        public Codex365ZipProcessEventArgs(int quantity, long totalSize, int proccesed, long totalSizeProccesed, string fileName = "")
        {
            this.Quantity = quantity;
            this.TotalSize = totalSize;
            this.Proccesed = proccesed;
            this.TotalSizeProccesed = totalSizeProccesed;
            this.Status = 1;
            this.Message = "";
            this.FileName = fileName;
        }


        /// <summary>
        /// Same as the constructor above but with Status and Message given explicitly.
        /// </summary>
        public Codex365ZipProcessEventArgs(int quantity, long totalSize, int proccesed, long totalSizeProccesed, string fileName, int status, string message)
        {
            this.Quantity = quantity;
            this.TotalSize = totalSize;
            this.Proccesed = proccesed;
            this.TotalSizeProccesed = totalSizeProccesed;
            this.Status = status;
            this.Message = message;
            this.FileName = fileName;
        }

        /// <summary>
        /// Sets only Status and Message. The counters stay zero and FileName stays null.
        /// </summary>
        public Codex365ZipProcessEventArgs(int status, string message)
        {
            this.Status = status;
            this.Message = message;
        }

     

        public Codex365ZipProcessEventArgs()
        {

        }
    }
}
