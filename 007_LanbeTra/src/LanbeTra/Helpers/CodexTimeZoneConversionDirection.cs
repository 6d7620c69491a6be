/*
 * Marks a time-zone conversion direction: none, fromPG or toPG, numbered 0 to 2.
 */
namespace LanbeTra.Helpers
{
    public enum CodexTimeZoneConversionDirection
    {
        none = 0,
        fromPG = 1,
        toPG = 2,
    }
}
