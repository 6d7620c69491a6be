using System;
using System.Security.Cryptography;
using System.Text;

namespace VELROVIK.Codex.Cryptography
{
    /// <summary>
    /// AES-256-CBC for the JSON records of the licence file and the activation envelopes. The key
    /// is the SHA-256 digest of the key given; the result is the hex string of IV and cipher text.
    /// </summary>
    public class CodexCryptoAESJsonKey
    {
        public string EncryptString(string plainText, string key) => EncryptString(plainText, Encoding.UTF8.GetBytes(key));

        public string DecryptString(string cipherText, string key) => DecryptString(cipherText, Encoding.UTF8.GetBytes(key));

        public string EncryptString(string plainText, byte[] key)
        {
            using Aes aes = Aes.Create();
            aes.Key = SHA256.HashData(key);
            byte[] cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(plainText), aes.IV);
            byte[] result = new byte[aes.IV.Length + cipher.Length];
            aes.IV.CopyTo(result, 0);
            cipher.CopyTo(result, aes.IV.Length);
            return CodexHashCalculation.ByteArrayToHexString(result);
        }

        public string DecryptString(string cipherText, byte[] key)
        {
            byte[] data = CodexHashCalculation.HexStringToByteArray(cipherText);
            using Aes aes = Aes.Create();
            aes.Key = SHA256.HashData(key);
            return Encoding.UTF8.GetString(aes.DecryptCbc(data.AsSpan(16), data.AsSpan(0, 16)));
        }
    }
}
