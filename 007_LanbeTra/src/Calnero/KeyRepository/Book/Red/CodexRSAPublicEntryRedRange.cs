/*
 * Partial class implementing ICodexRSAPublicEntryRange that holds a list of CodexRSAPublicEntry
 * items.
 */
using Calnero.KeyRepository.Base;
using Calnero.KeyRepository.Book.Interface;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Security.Cryptography;

namespace Calnero.KeyRepository.Book.Red
{
    internal partial class CodexRSAPublicEntryRedRange:ICodexRSAPublicEntryRange
    {
        /// <summary>
        /// The setter is public, so callers can swap the whole list as well as edit its items.
        /// </summary>
        public List<CodexRSAPublicEntry> KeyList { get; set; }
    }
}
