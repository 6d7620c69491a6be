/*
 * Holds a public key with its footprint; both filled constructors clone the key array so the entry
 * owns its own copy and throw on a null array.
 */
namespace Calnero.KeyRepository.Base;

internal class CodexRSAPublicEntry
{
    public string FootPrint { get; set; }

    public byte[] PublicKey { get; set; }

    public CodexRSAPublicEntry(string footprint, byte[] publickey)
    {
        FootPrint = footprint;
        PublicKey = (byte[])publickey.Clone();
    }

    public CodexRSAPublicEntry(CodexRSAPublicEntry newentry)
    {
        FootPrint = newentry.FootPrint;
        PublicKey = (byte[])newentry.PublicKey.Clone();
    }

    public CodexRSAPublicEntry()
    {
    }
}
