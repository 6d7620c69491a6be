/*
 * Describes one update file in a package chain: its application, its order and database id, and
 * the document-quantity range from RunsOnDocumentQuantity to EndDocumentQuantity. Chain checks
 * link one row's end to the next row's start.
 */
using System;

namespace Codex365UpdateFileInternal.UpdateFile
{
    public class CodexUpdateChangeItemStrucureRow
    {

        public int application { get; set; }
        public string updateId { get; set; }
        public string RunsOnDbId { get; set; }
        public int Order { get; set; }
        public int RunsOnDocumentQuantity { get; set; }
        public int EndDocumentQuantity { get; set; }
        public string UpdateFilename { get; set; }
        public DateTime updateDate { get; set; }

        public long CUF365UpdateFileSize { get; set; }

    }
}
