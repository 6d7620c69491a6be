/*
 * Three key-basis options with the same values, 0 to 2, and the same GUID strings as the first
 * three members of Key365BasedOn.
 */
using Calnero.CodexLicense;

namespace VELROVIK.Codex.Codex365.CodexLicense
{
    public enum KeyBasedOn
    {
        [StringValue(@"{07AAF73F-D887-43EF-8A83-2D4899962473}")] UUID,
        [StringValue(@"{9338C511-248F-4B85-ADD2-ACBD19034030}")] APIID,
        [StringValue(@"{62BCD336-3001-4B2D-929F-4AC5B183B60D}")] MACHINEGUID,
    }
}
