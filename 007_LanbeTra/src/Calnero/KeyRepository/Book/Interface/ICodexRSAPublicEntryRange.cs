 /*
  * Exposes a settable list of CodexRSAPublicEntry items as one range.
  */
 using Calnero.KeyRepository.Base;

namespace Calnero.KeyRepository.Book.Interface
{
    interface ICodexRSAPublicEntryRange
    {
         List<CodexRSAPublicEntry> KeyList { get; set; }

    }
}
