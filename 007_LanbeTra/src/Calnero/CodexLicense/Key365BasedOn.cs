/*
 * Four key-basis options, each tagged with a fixed GUID string through StringValue.
 */
namespace Calnero.CodexLicense
{
    public enum Key365BasedOn
    {
        [StringValue(@"{07AAF73F-D887-43EF-8A83-2D4899962473}")] UUID = 0,
        [StringValue(@"{9338C511-248F-4B85-ADD2-ACBD19034030}")] APIID = 1,
        [StringValue(@"{62BCD336-3001-4B2D-929F-4AC5B183B60D}")] MACHINEGUID = 2,
        /// <summary>
        /// This member's value is set to 4, and no member has the value 3.
        /// </summary>
        [StringValue(@"{2B01D13A-AF19-4C27-8D3D-093A06FA0A02}")] METHOD2021 = 4,
    }
}
