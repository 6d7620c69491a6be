/*
 * The string counterpart of ICodexEncryptionBytes, taking the same key and IV byte arrays.
 */
namespace VELROVIK.Codex.Cryptography
{
    internal interface ICodexEncryptionString
    {
        string EncryptString(string inputdata, byte[] key, byte[] IV);
        string DecryptString(string inputdata, byte[] key, byte[] IV);
    }
}
