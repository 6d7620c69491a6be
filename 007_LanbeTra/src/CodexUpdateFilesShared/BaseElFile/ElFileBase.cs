/*
 * Resolves a key-book id to one of six key-book range objects and finds a public key by footprint
 * inside that book. GetPublicKey first calls GetKeyBook and then scans the returned book's
 * KeyList. Both comparisons trim and lowercase the values on each side, so case and outer
 * whitespace do not matter. Either step returns null when nothing matches, and no state is kept
 * between calls.
 */
using Calnero.KeyRepository.Book.Blue;
using Calnero.KeyRepository.Book.Gray;
using Calnero.KeyRepository.Book.Green;
using Calnero.KeyRepository.Book.Interface;
using Calnero.KeyRepository.Book.Orange;
using Calnero.KeyRepository.Book.Red;
using Calnero.KeyRepository.Book.Yellow;
using CodexUpdateFilesShared.RelFile.Model;
using System.Security.Principal;
using System.Text.Json;

namespace CodexUpdateFilesShared.BaseElFile
{
    /// <summary>
    /// Base class for the .rel and .mel file managers
    /// </summary>
    internal class ElFileBase
    {
        public ElFileBase() { }

        /// <summary>
        /// retrieve book entry object by its id
        /// </summary>
        /// <param name="keybookid"></param>
        /// <returns></returns>
        protected ICodexRSAPublicEntryRange GetKeyBook(string keybookid)
        {
            // The first literal that equals the normalized id picks the book, and a new book
            // object is built on every call.
            if (keybookid.ToLower().Trim() == "{79CE6C2A-5AC7-45F9-9AE4-06EC9F2AFFB3}".ToLower().Trim())
            {
                return new CodexRSAPublicEntryGreenRange();
            }
            if (keybookid.ToLower().Trim() == "{B32B1C83-C7AF-462B-BA62-CDEC6272ABBD}".ToLower().Trim())
            {
                return new CodexRSAPublicEntryBlueRange();
            }
            if (keybookid.ToLower().Trim() == "{FD002BB2-ACEA-4EEA-B0F9-FC382CF0B768}".ToLower().Trim())
            {
                return new CodexRSAPublicEntryRedRange();
            }
            if (keybookid.ToLower().Trim() == "{33D02F1E-27D7-431D-9985-2C0BADB7A473}".ToLower().Trim())
            {
                return new CodexRSAPublicEntryYellowRange();
            }
            if (keybookid.ToLower().Trim() == "{51B36829-0049-4FE8-B8A1-35FE013D8206}".ToLower().Trim())
            {
                return new CodexRSAPublicEntryOrangeRange();
            }
            if (keybookid.ToLower().Trim() == "{1338A37C-74D3-4C5F-9322-368F2280960A}".ToLower().Trim())
            {
                return new CodexRSAPublicEntryGrayRange();
            }

            // An id that matches none of the six literals yields null.
            return null;
        }

        /// <summary>
        /// retrieve public rsa key byte array from book object
        /// </summary>
        /// <param name="footprintId"></param>
        /// <param name="bookid"></param>
        /// <returns></returns>
        protected byte[] GetPublicKey(string footprintId, string bookid)
        {
            ICodexRSAPublicEntryRange keybook = GetKeyBook(bookid);

            // An unknown book id returns here, before the loop would dereference a null book.
            if (keybook == null) return null;

            // Linear scan in KeyList order: the first matching footprint wins, so later duplicates
            // are never reached.
            foreach (Calnero.KeyRepository.Base.CodexRSAPublicEntry key in keybook.KeyList)
            {
                if (footprintId.Trim().ToLower() == key.FootPrint.Trim().ToLower())
                {
                    return key.PublicKey;
                }
            }
            // Null is also returned here, so a caller cannot tell an unknown footprint from an
            // unknown book.
            return null;
        }
    }
}
