/*
 * Partial class that implements ICodexRSAPublicEntryRange by exposing a settable list of
 * CodexRSAPublicEntry objects.
 */
namespace Calnero.KeyRepository.Book.Green
{
    using System.Collections.Generic;
    using Calnero.KeyRepository.Base;
    using Calnero.KeyRepository.Book.Interface;

    internal partial class CodexRSAPublicEntryGreenRange : ICodexRSAPublicEntryRange
    {
        /// <summary>
        /// Null until something assigns it, and any caller can replace the whole list.
        /// </summary>
        public List<CodexRSAPublicEntry> KeyList { get; set; }
    }
}
