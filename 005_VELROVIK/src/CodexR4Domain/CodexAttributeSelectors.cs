/*
 * Groups four lists of the same selector item type. The constructor sets each one to an empty
 * list, so a new instance can be added to without null checks.
 */
namespace CodexR4Domain
{
    public class CodexAttributeSelectors
    {
        public List<CodexR4AttribureSellectorItem> Autors { get; set; }
        public List<CodexR4AttribureSellectorItem> Types { get; set; }
        public List<CodexR4AttribureSellectorItem> Subjects { get; set; }
        public List<CodexR4AttribureSellectorItem> Words { get; set; }

        public CodexAttributeSelectors()
        {
            Autors = [];
            Types = [];
            Subjects = [];
            Words = [];
        }
    }
}
