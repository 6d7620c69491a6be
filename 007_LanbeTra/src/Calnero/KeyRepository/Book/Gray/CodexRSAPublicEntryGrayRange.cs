/*
 * Partial class that meets ICodexRSAPublicEntryRange by exposing a list of CodexRSAPublicEntry
 * items.
 */
using Calnero.KeyRepository.Book.Interface;
using Calnero.KeyRepository.Base;
using System.Collections.Generic;
using static System.Net.Mime.MediaTypeNames;

namespace Calnero.KeyRepository.Book.Gray
{
    partial class CodexRSAPublicEntryGrayRange : ICodexRSAPublicEntryRange
    {
        /// <summary>
        /// The public setter lets callers replace the whole list, not just edit it.
        /// </summary>
        public List<CodexRSAPublicEntry> KeyList { get; set; }
    }
}
