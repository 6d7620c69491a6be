using System;
using System.Buffers;
using System.IO;
using System.Linq;

namespace VELROVIK.Codex.Codex365.ZipExpanded
{
    /// <summary>
    /// Entry-name helpers for packing a folder into a zip archive and unpacking it again.
    /// </summary>
    internal static class ArchivingUtils
    {
        private const char PathSeparator = '/';

        /// <summary>
        /// Turns path[offset..offset+length) into an entry name: separators become '/', leading
        /// separators are dropped, and a '/' is appended for a directory entry. The buffer is
        /// rented anew when the name does not fit.
        /// </summary>
        public static string EntryFromPath(string entry, int offset, int length, ref char[] buffer, bool appendPathSeparator = false)
        {
            while (length > 0 && (entry[offset] == Path.DirectorySeparatorChar || entry[offset] == Path.AltDirectorySeparatorChar))
            {
                offset++;
                length--;
            }
            if (length == 0)
                return appendPathSeparator ? PathSeparator.ToString() : string.Empty;

            int resultLength = appendPathSeparator ? length + 1 : length;
            if (buffer.Length < resultLength)
            {
                ArrayPool<char>.Shared.Return(buffer);
                buffer = ArrayPool<char>.Shared.Rent(resultLength);
            }
            entry.CopyTo(offset, buffer, 0, length);
            for (int i = 0; i < length; i++)
            {
                if (buffer[i] == Path.DirectorySeparatorChar || buffer[i] == Path.AltDirectorySeparatorChar)
                    buffer[i] = PathSeparator;
            }
            if (appendPathSeparator)
                buffer[length] = PathSeparator;
            return new string(buffer, 0, resultLength);
        }

        public static bool IsDirEmpty(DirectoryInfo possiblyEmptyDir)
        {
            return !possiblyEmptyDir.EnumerateFileSystemInfos("*", SearchOption.AllDirectories).Any();
        }

        /// <summary>
        /// Replaces the characters the file system refuses in a file name with '_'.
        /// </summary>
        public static string SanitizeEntryFilePath(string entryPath)
        {
            char[] invalid = Path.GetInvalidPathChars();
            char[] chars = entryPath.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                if (chars[i] == '\0' || Array.IndexOf(invalid, chars[i]) >= 0)
                    chars[i] = '_';
            }
            return new string(chars);
        }
    }
}
