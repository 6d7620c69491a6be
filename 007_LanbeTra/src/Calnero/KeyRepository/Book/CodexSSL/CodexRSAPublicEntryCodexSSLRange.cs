/*
 * Holds a list of CodexRSAPublicEntry items that callers can read or replace.
 */
using Calnero.KeyRepository.Base;
using System.Collections.Generic;

namespace Calnero.KeyRepository.Book.CodexSSL
{
    internal partial class CodexRSAPublicEntryCodexSSLRange
    {
        /// <summary>
        /// The public setter lets callers swap in a whole new list.
        /// </summary>
        public List<CodexRSAPublicEntry> KeyList {  get; set; }
    }
}
