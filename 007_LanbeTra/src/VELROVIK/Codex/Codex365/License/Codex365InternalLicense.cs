namespace VELROVIK.Codex.Codex365.License
{
    /// <summary>
    /// The Internal table. Its real entries are not in the repository: placeholders stand in their
    /// place, so no file validates as Internal.
    /// </summary>
    public class Codex365InternalLicense : Codex365LicenseBase
    {
        public Codex365InternalLicense()
        {
            FillPlaceholders("INTERNAL");
        }
    }
}
