using System;
using System.Security.Cryptography;
using System.Text;
using VELROVIK.Codex.Cryptography;

namespace ConsoleApp6Test.CodexCrypto
{
    /// <summary>
    /// AES-CBC for the messages and passwords of the update package files (.mel, .rel). The key is
    /// the SHA-256 digest of the key given (its first 16 bytes for AES128), the IV is the hex string
    /// given, and the cipher text is a hex string.
    /// </summary>
    public class CodexCryptoAESEncryption
    {
        public string AESDecryptString(string cipherText, string key, string iv, CodexEncryptionAlgorithms algorithm)
        {
            byte[] keyBytes = SHA256.HashData(Encoding.UTF8.GetBytes(key));
            if (algorithm == CodexEncryptionAlgorithms.AES128)
            {
                keyBytes = keyBytes.AsSpan(0, 16).ToArray();
            }
            using Aes aes = Aes.Create();
            aes.Key = keyBytes;
            return Encoding.UTF8.GetString(aes.DecryptCbc(CodexHashCalculation.HexStringToByteArray(cipherText), CodexHashCalculation.HexStringToByteArray(iv)));
        }
    }
}
