/*
 * Carries one document's R4 and 365 link payloads, each with its own hash and size, keyed by
 * DocumentID.
 */
namespace Codex365Models;

public class Codex365DocumentLinksModel
{
    public int DocumentID { get; set; }
    public byte[]? LinksR4 { get; set; }
    public byte[]? LinksR4Hash { get; set; }
    public int LinksR4Size { get; set; }
    public byte[]? Links365 { get; set; }
    public byte[]? Links365Hash { get; set; }
    public int Links365Size { get; set; }
}
