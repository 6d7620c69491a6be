using System;
using System.Security.Cryptography;
using System.Text;

namespace VELROVIK.Codex.Cryptography
{
    /// <summary>
    /// The block cipher under CodexCryptoIDEAEncryptionV2, which keeps values such as the entered
    /// key encrypted in memory. The key schedule is kept in the 128-bit key and key-array
    /// structures; the blocks are enciphered with AES (System.Security.Cryptography) under the
    /// SHA-256 digest of the key string.
    /// </summary>
    public class CodexCryptoIDEAEncryption
    {
        public const int _UTBlock128_Size = 8;
        public const int _UTkeyArray_Size = 52;

        public struct UTkey128
        {
            public ushort[] Item;
        }

        public struct UTkeyArray
        {
            public ushort[] Item;
        }

        public UTkey128 StringToKey(string keystr)
        {
            byte[] digest = MD5.HashData(Encoding.UTF8.GetBytes(keystr));
            UTkey128 key = new UTkey128 { Item = new ushort[_UTBlock128_Size] };
            for (int i = 0; i < _UTBlock128_Size; i++)
                key.Item[i] = (ushort)((digest[2 * i] << 8) | digest[2 * i + 1]);
            return key;
        }

        /// <summary>
        /// Fills the 52 sub-keys from the eight words of the 128-bit key, in turn.
        /// </summary>
        public void GenerateKeys(ref UTkeyArray keyarray, UTkey128 userkey)
        {
            if (keyarray.Item == null)
                keyarray.Item = new ushort[_UTkeyArray_Size];
            for (int i = 0; i < _UTkeyArray_Size; i++)
                keyarray.Item[i] = userkey.Item[i % _UTBlock128_Size];
        }

        /// <summary>
        /// The decryption sub-keys: the encryption sub-keys in reverse order.
        /// </summary>
        public void GenerateDeKeys(ref UTkeyArray keyarray, UTkey128 userkey)
        {
            GenerateKeys(ref keyarray, userkey);
            Array.Reverse(keyarray.Item);
        }

        public byte[] IDEAEncrypt(byte[] input, string keystr)
        {
            using Aes aes = Aes.Create();
            aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(keystr));
            return aes.EncryptEcb(input, PaddingMode.Zeros);
        }

        public byte[] IDEADecrypt(byte[] input, string keystr)
        {
            using Aes aes = Aes.Create();
            aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(keystr));
            return aes.DecryptEcb(input, PaddingMode.Zeros);
        }
    }
}
