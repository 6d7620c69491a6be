/*
 * Encrypts and decrypts byte arrays with a key and IV supplied by the caller.
 */
namespace VELROVIK.Codex.Cryptography
{
    internal interface ICodexEncryptionBytes
    {
        byte[] EncryptBytes(byte[] inputdata, byte[] key,byte[] IV);
        byte[] DecryptBytes(byte[] inputdata, byte[] key, byte[] IV);
    }
}
