/*
 * Partial class that implements ICodexRSAPublicEntryRange by exposing a settable list of entries.
 */
using Calnero.KeyRepository.Base;
using Calnero.KeyRepository.Book.Interface;
using System.Collections.Generic;

namespace Calnero.KeyRepository.Book.Blue
{
    partial class CodexRSAPublicEntryBlueRange : ICodexRSAPublicEntryRange
    {
        /// <summary>
        /// Nothing here initializes the list, so it stays null until a caller assigns it.
        /// </summary>
        public List<CodexRSAPublicEntry> KeyList { get; set; }
    }
}
