/*
 * Selects an encryption algorithm: Default, AES128 or AES256, numbered 0 to 2.
 */
namespace VELROVIK.Codex.Cryptography
{
    public enum CodexEncryptionAlgorithms
    {
        Default,
        AES128,
        AES256,
    }
}
