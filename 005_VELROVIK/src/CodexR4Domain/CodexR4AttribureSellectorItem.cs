/*
 * Holds an integer Id with an optional float Order and an optional Caption.
 */
namespace CodexR4Domain
{
    public class CodexR4AttribureSellectorItem
    {
        public int Id { get; set; }
        public float? Order { get; set; }
        public string? Caption { get; set; }
    }
}
