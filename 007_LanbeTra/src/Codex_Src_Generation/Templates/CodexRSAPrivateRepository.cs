/*
 * Holds a named, in-memory list of CodexRSAPrivateEntry items. The one-argument constructor
 * assigns a fresh random Guid, and the two-argument one keeps the id it is given. Both
 * constructors start with an empty list. The add methods append without any duplicate or null
 * checks, and AddCodexRSAPrivateRange throws if it is passed a null list.
 */
using Calnero.KeyRepository.Base;
using System.Runtime.CompilerServices;


//  Codex_Src_Generation.Templates.CodexRSAPrivateRepository


namespace Codex_Src_Generation.Templates
{
    class CodexRSAPrivateRepository
    {
        public Guid ReposotiryId { get; set; }
        public string ReposotiryName { get; set; }
        public List<CodexRSAPrivateEntry> KeyList { get; set; }

        public CodexRSAPrivateRepository(string repositoryName)
        {
            ReposotiryId = Guid.NewGuid();
            ReposotiryName = repositoryName;
            KeyList = new List<CodexRSAPrivateEntry>();
        }

         public CodexRSAPrivateRepository(Guid repositoryId, string repositoryName)
        {
            ReposotiryId = repositoryId;
            ReposotiryName = repositoryName;
            KeyList = new List<CodexRSAPrivateEntry>();
        }

        public void AddCodexRSAPrivateEntry(CodexRSAPrivateEntry entry)
        {
            KeyList.Add(entry);
        }

        public void AddCodexRSAPrivateRange(List<CodexRSAPrivateEntry> entry)
        {
            KeyList.AddRange(entry);
        }
    }
}
