/*
 * Packs a directory tree into a stored, uncompressed zip archive, and unpacks an archive into a
 * directory. Progress is reported through two events that carry Codex365ZipProcessEventArgs. Both
 * public methods send a start event, one event per entry and a final event. On an exception inside
 * the loop they instead send an event with -1 and the message and return -1 rather than throwing;
 * 0 means success. Open turns each ZipArchiveMode into matching FileStream settings and serves
 * both methods.
 */
using System;
using System.Buffers;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace VELROVIK.Codex.Codex365.ZipExpanded
{
    public class Codex365DBPackageManager
    {
        /// <summary>
        /// Read opens an existing file shared for reading, Create requires that the file does not
        /// exist yet, and Update opens or creates it exclusively. Any other mode throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private ZipArchive Open(string archiveFileName, ZipArchiveMode mode, Encoding? entryNameEncoding)
        {
            FileMode fileMode;
            FileAccess access;
            FileShare fileShare;

            switch (mode)
            {
                case ZipArchiveMode.Read:
                    fileMode = FileMode.Open;
                    access = FileAccess.Read;
                    fileShare = FileShare.Read;
                    break;
                case ZipArchiveMode.Create:
                    fileMode = FileMode.CreateNew;
                    access = FileAccess.Write;
                    fileShare = FileShare.None;
                    break;
                case ZipArchiveMode.Update:
                    fileMode = FileMode.OpenOrCreate;
                    access = FileAccess.ReadWrite;
                    fileShare = FileShare.None;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("mode");
            }

            var fs = new FileStream(archiveFileName, fileMode, access, fileShare, bufferSize: 0x1000, useAsync: false);
            // If ZipArchive rejects the stream, for example a file that is not a valid zip in Read
            // mode, the stream is disposed before rethrowing so the file is not left open.
            try
            {
                return new ZipArchive(fs, mode, leaveOpen: false, entryNameEncoding);
            }
            catch
            {
                fs.Dispose();
                throw;
            }
        }




        public event Codex365ZipProcessEventHandler ExtratingProcessHanlder;
        public event Codex365ZipProcessEventHandler CompresionProcessHanlder;

        protected virtual void OnUpdateExtractingProcess(Codex365ZipProcessEventArgs e)
        {
            ExtratingProcessHanlder?.Invoke(this, e);
        }
        protected virtual void OnUpdatePackagingProcess(Codex365ZipProcessEventArgs e)
        {
            CompresionProcessHanlder?.Invoke(this, e);
        }

        public int CreateFromDirectory(string sourceDirectoryName, string destinationArchiveFileName)
        {
            bool includeBaseDirectory = false; 
            Encoding? entryNameEncoding = null ;
            DirectoryInfo dir = new DirectoryInfo(sourceDirectoryName);
            // Counts files and folders at every depth, including the .bkp files skipped below, so
            // filesProcesed can finish lower than count.
            var count = dir.EnumerateFileSystemInfos("*", System.IO.SearchOption.AllDirectories).Count();

            sourceDirectoryName = System.IO.Path.GetFullPath(sourceDirectoryName);
            destinationArchiveFileName = System.IO.Path.GetFullPath(destinationArchiveFileName);

            int  filesProcesed = 0;

            OnUpdatePackagingProcess( new Codex365ZipProcessEventArgs(count, -1, 0, 1, ""));
            // Open runs outside the try below, so an existing destination file throws to the
            // caller instead of returning -1. A missing source directory already throws at the
            // count above.
            using (ZipArchive archive = Open(destinationArchiveFileName, ZipArchiveMode.Create, entryNameEncoding))
            {
                bool directoryIsEmpty = true;
                DirectoryInfo di = new DirectoryInfo(sourceDirectoryName);
                string basePath = di.FullName;
                // includeBaseDirectory is fixed at false, so entry names are relative to the
                // source directory itself.
                if (includeBaseDirectory && di.Parent != null)
                    basePath = di.Parent.FullName;

                // The rented buffer is passed by ref to EntryFromPath and returned to the pool in
                // finally.
                char[] entryNameBuffer = ArrayPool<char>.Shared.Rent(260);
                try
                {
                    foreach (FileSystemInfo entry in di.EnumerateFileSystemInfos(
                        "*", System.IO.SearchOption.AllDirectories))
                    {
                       
                        directoryIsEmpty = false;

                        // This is the length of the path part after the base. For example, base
                        // C:\pg (5 characters) and file C:\pg\base\1 (12) leave 7.
                        int entryNameLength = entry.FullName.Length - basePath.Length;
                        if (entry is FileInfo fileInfo)
                        {
                            // postmaster.opts.bkp and postgresql.bkp are left out wherever they
                            // sit, compared ignoring case and surrounding spaces.
                            if (System.IO.Path.GetFileName(entry.FullName).ToLower().Trim() != "postmaster.opts.bkp"
                                && System.IO.Path.GetFileName(entry.FullName).ToLower().Trim() != "postgresql.bkp")
                            {
                                // Entry is a file.
                                filesProcesed++;

                                string entryName = ArchivingUtils.EntryFromPath(
                                    entry.FullName, basePath.Length, entryNameLength, ref entryNameBuffer);
                                Codex365ZipArchiveEntryExtentsion.DoCreateEntryFromFile(archive, entry.FullName, entryName, CompressionLevel.NoCompression);
                                OnUpdatePackagingProcess(new Codex365ZipProcessEventArgs(count, 0, filesProcesed, 0, entryName));
                            }
                        }
                        else
                        {
                            // Entry is a sub-directory.
                          
                            filesProcesed++;
                           
                            // Explicitly, an entry too for empty directories, which requires an eding DirSep.
                            if (entry is DirectoryInfo possiblyEmptyDir && ArchivingUtils.IsDirEmpty(possiblyEmptyDir))
                            {
                                // Folders count toward progress even when nothing is written for
                                // them. Only empty folders get their own entry, since other
                                // folders appear in the paths of their files.
                                string entryName = ArchivingUtils.EntryFromPath(
                                    entry.FullName, basePath.Length, entryNameLength, ref entryNameBuffer, appendPathSeparator: true);
                                archive.CreateEntry(entryName);
                            }
                            OnUpdatePackagingProcess(new Codex365ZipProcessEventArgs(count, 0, filesProcesed, 0, ""));
                        }
                    }

                    // If no entries create an empty root directory entry.
                    if (includeBaseDirectory && directoryIsEmpty)
                    {
                        string entryName = ArchivingUtils.EntryFromPath(
                            di.Name, 0, di.Name.Length, ref entryNameBuffer, appendPathSeparator: true);
                        archive.CreateEntry(entryName);
                    }
                }
                catch (Exception ex)
                {
                    // The archive is still disposed by the using block, so a partly written zip is
                    // left at the destination.
                    OnUpdatePackagingProcess(new Codex365ZipProcessEventArgs( -1, ex.Message));
                    return -1;
                }
                finally
                {
                    ArrayPool<char>.Shared.Return(entryNameBuffer);
                }
                // The Done event is sent only when the loop finished without an exception.
                OnUpdatePackagingProcess(new Codex365ZipProcessEventArgs(count, 0, filesProcesed, 0, "",0, "Done"));
            }
            return 0;
        }
        public int ExtractToDirectory(string ArchiveFileName, String destinationDirectoryName, bool overwriteFiles) 
        {
            var result = -1;
                // Open sits outside the try, so a missing or invalid archive throws to the caller.
                using (ZipArchive archive = Open( ArchiveFileName, ZipArchiveMode.Read, null))
                {
                var totalProcess = archive.Entries.Count;
                // ZipArchiveEntry.Length is the uncompressed size, so this total tracks bytes
                // written out rather than the archive file's size.
                var totalLengtOfArchiveFile = archive.Entries.Sum((c) => { return c.Length; });
                OnUpdateExtractingProcess(new Codex365ZipProcessEventArgs(totalProcess, totalLengtOfArchiveFile, 0, 1, ""));
                int filesProcesed = 0;
                long totalEntryLengthProcesed = 0;

                try
                {
                    foreach (ZipArchiveEntry entry in archive.Entries)
                    {
                        // Entries are handled in archive order. An exception stops the loop and
                        // leaves the entries already extracted on disk.
                        entry.ExtractRelativeToDirectory(destinationDirectoryName, overwriteFiles);
                        filesProcesed ++;
                        totalEntryLengthProcesed += entry.Length;  
                        // For a directory entry, entry.Name is empty, so the event carries an
                        // empty name.
                        OnUpdateExtractingProcess(new Codex365ZipProcessEventArgs(totalProcess, totalLengtOfArchiveFile, filesProcesed, totalEntryLengthProcesed, entry.Name));
                    }
                    OnUpdateExtractingProcess(new Codex365ZipProcessEventArgs(totalProcess, totalLengtOfArchiveFile, filesProcesed, totalEntryLengthProcesed, "Copying done"));
                    result = 0;
                    }
                catch (Exception ex)
                {
                    // Reports the counts reached before the failure together with the exception
                    // message.
                    OnUpdateExtractingProcess(new Codex365ZipProcessEventArgs(totalProcess, totalLengtOfArchiveFile, filesProcesed, totalEntryLengthProcesed, "", -1, ex.Message));
                    result = -1;
                }
            }
            return result;
        }

    }
}
