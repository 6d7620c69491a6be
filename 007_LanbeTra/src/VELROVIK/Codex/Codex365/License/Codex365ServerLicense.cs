namespace VELROVIK.Codex.Codex365.License
{
    /// <summary>
    /// The Server table. Its real entries are not in the repository: placeholders stand in their
    /// place, so no file validates as Server.
    /// </summary>
    public class Codex365ServerLicense : Codex365LicenseBase
    {
        public Codex365ServerLicense()
        {
            FillPlaceholders("SERVER");
        }
    }
}
