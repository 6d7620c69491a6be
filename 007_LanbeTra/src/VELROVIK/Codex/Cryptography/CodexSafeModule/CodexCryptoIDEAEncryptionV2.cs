/*
 * Turns text into IDEA-encrypted codex strings and back, using the encryption and decryption
 * routines of the base class. Encrypting converts the input to UTF-8 bytes, encrypts them with the
 * key string, and writes the result as a codex string with the Default code. Decrypting parses a
 * codex string, decrypts its bytes and turns at most GetSize() bytes back into characters. The
 * short form of that string has a four-digit size field, and the extended form has a size field of
 * any length. Each method first builds a 128-bit key from the key string and a key schedule in a
 * local array.
 */
using System;
using System.Text;
using VELROVIK.Codex.Cryptography;

namespace VELROVIK.Codex.Cryptography.CodexSafeModule
{
    public class CodexCryptoIDEAEncryptionV2 : CodexCryptoIDEAEncryption
    {

        /// <summary>
        /// For example, 16 ciphertext bytes give "codex:d::0010:" followed by 32 lowercase hex
        /// digits.
        /// </summary>
        public string IDEAEncryptString(string inputString , string keystr)
        {
            UTkey128 Userkey128 = new UTkey128();
            Userkey128.Item = new ushort[_UTBlock128_Size];
            Userkey128 = StringToKey(keystr);

            // PASSO 2
            UTkeyArray keyarray = new UTkeyArray();
            keyarray.Item = new ushort[_UTkeyArray_Size];
            GenerateKeys(ref keyarray, Userkey128);
            // PASSO 3
            byte[] encriptedStringbytes = IDEAEncrypt(System.Text.Encoding.UTF8.GetBytes(inputString), keystr);
            // Passo 4
            // generate the return string
            string returnString = CodexCryptoString.ByteArrayToCodexString(encriptedStringbytes, CodexEncryptionAlgorithms.Default);
                       return returnString;
        }
        /// <summary>
        /// This hides the base class member of the same name, so it only runs when called through
        /// this type.
        /// </summary>
        public new string IDEDecryptString(string inputCodexString, string keystr)
        {
            UTkey128 Userkey128 = new UTkey128();
            Userkey128.Item = new ushort[_UTBlock128_Size];
            Userkey128 = StringToKey(keystr);

            // PASSO 2
            UTkeyArray keyarray = new UTkeyArray();
            keyarray.Item = new ushort[_UTkeyArray_Size];
            GenerateDeKeys(ref keyarray, Userkey128);
            // PASSO 3
            // create the CodexCryptoString with the stirng
            CodexCryptoString inputstring = new CodexCryptoString(inputCodexString); ;
            byte[] encodedbyteBuffer = inputstring.GetBytes();
            byte[] decodedBuffer = IDEADecrypt(encodedbyteBuffer, keystr);
            // The loop stops at the shorter of this count and the decrypted buffer, and each byte
            // becomes one char of the same value, from 0 to 255.
            int length = inputstring.GetSize(); // get the the number of original raw bytes
            string decodedString = "";
            for(int i = 0; ((i < decodedBuffer.Length) && (i < length)); i++)
            {
                decodedString += System.Convert.ToChar(decodedBuffer[i]);
            }
            return decodedString;
        }
        public string IDEDecryptExtendedString(string inputCodexString, string keystr)
        {
            UTkey128 Userkey128 = new UTkey128();
            Userkey128.Item = new ushort[_UTBlock128_Size];
            Userkey128 = StringToKey(keystr);

            // PASSO 2
            UTkeyArray keyarray = new UTkeyArray();
            keyarray.Item = new ushort[_UTkeyArray_Size];
            GenerateDeKeys(ref keyarray, Userkey128);
            // PASSO 3
            // create the CodexCryptoString with the stirng
            CodexCryptoString inputstring = new CodexCryptoString(inputCodexString, true);
            byte[] encodedbyteBuffer = inputstring.GetBytes();
            byte[] decodedBuffer = IDEADecrypt(encodedbyteBuffer, keystr);
            int length = inputstring.GetSize(); // get the the number of original raw bytes
            string decodedString = "";
            for (int i = 0; ((i < decodedBuffer.Length) && (i < length)); i++)
            {
                decodedString += System.Convert.ToChar(decodedBuffer[i]);
            }
            return decodedString;
        }

    }
}
