using System.Linq;

namespace VELROVIK.Codex.Codex365.CodexLicense
{
    /// <summary>
    /// The static key table of the licence file. Its real entries are not in the repository:
    /// placeholders stand in their place, so no licence file made elsewhere opens with them.
    /// </summary>
    public class Codex365ConfigStaticKeys
    {
        public static readonly string[] Keys = Enumerable.Range(0, 128).Select(i => $"KEY_{i:000}_PLACEHOLDER").ToArray();
    }
}
