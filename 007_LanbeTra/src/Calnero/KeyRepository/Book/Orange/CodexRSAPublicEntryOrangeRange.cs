/*
 * Part of a partial class that gives ICodexRSAPublicEntryRange a settable list of
 * CodexRSAPublicEntry items.
 */
using Calnero.KeyRepository.Base;
using Calnero.KeyRepository.Book.Interface;
using System.Collections.Generic;

namespace Calnero.KeyRepository.Book.Orange
{
    partial class CodexRSAPublicEntryOrangeRange : ICodexRSAPublicEntryRange
    { 
        /// <summary>
        /// Starts empty rather than null, though the setter can replace it with any list, null
        /// included.
        /// </summary>
        public List<CodexRSAPublicEntry> KeyList { get; set; } = new List<CodexRSAPublicEntry>();
    }
}
