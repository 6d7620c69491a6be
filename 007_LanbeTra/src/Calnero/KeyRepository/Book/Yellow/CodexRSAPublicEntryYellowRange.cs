/*
 * Holds a settable list of CodexRSAPublicEntry items to satisfy ICodexRSAPublicEntryRange.
 */
using Calnero.KeyRepository.Base;
using Calnero.KeyRepository.Book.Interface;
using System.Collections.Generic;

namespace Calnero.KeyRepository.Book.Yellow
{
    internal partial class CodexRSAPublicEntryYellowRange : ICodexRSAPublicEntryRange
    {
        /// <summary>
        /// Starts empty rather than null, so entries can be added without assigning a list first.
        /// </summary>
        public List<CodexRSAPublicEntry> KeyList { get; set; } = new List<CodexRSAPublicEntry>();
    }
}
