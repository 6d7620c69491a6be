namespace Codex365UpdateFile.Models
{
    /// <summary>
    /// The "package.id" entry of an update package.
    /// </summary>
    public class Codex365UpdatePackageId
    {
        public string id { get; set; }
    }
}
