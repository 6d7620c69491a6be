/*
 * Provides RSA encryption with a caller-supplied PKCS#1 public key and decryption with a PKCS#1
 * private key, using PKCS#1 v1.5 padding throughout. EncryptTextRSAString adds the CODEX:: markers
 * to the text, encodes it as UTF-8 and passes the ciphertext to
 * CodexHashCalculation.ByteArrayToHexString. The string DecryptData overload reverses those steps
 * and checks the markers. With a 2048-bit key, at most 245 plaintext bytes fit, markers included.
 */
using VELROVIK.Codex.Cryptography;

using System.Security.Cryptography;
using System.Text;

namespace CodexCryptographyLibrary.CodexCrypto
{
    internal class CodexAsymetricEncryption
    {
        private static readonly string STRING_HEADER = "CODEX::";
        private static readonly string STRING_FOOTER = "::CODEX";

        /// <summary>
        /// Returns raw ciphertext, or null when the provider reports no legal key sizes; the data
        /// carries no markers, unlike EncryptTextRSAString output.
        /// </summary>
        public static byte[] EncryptTextRSA(byte[] publickey, byte[] data)
        {
            using (RSA encryptor = RSA.Create())
            {

#pragma warning disable CA1416 // This call site is reachable on all platforms. 'RSA.LegalKeySizes' is unsupported on: 'ios', 'maccatalyst', 'tvos'
                if (encryptor.LegalKeySizes.Length > 0)
#pragma warning restore CA1416
                {
                    int bytes_read;
                    // ImportRSAPublicKey expects DER-encoded PKCS#1 RSAPublicKey bytes, not
                    // SubjectPublicKeyInfo or PEM text.
                    encryptor.ImportRSAPublicKey(publickey, out bytes_read);
                    byte[] encrypted_bytes = encryptor.Encrypt(data, RSAEncryptionPadding.Pkcs1);
                    return encrypted_bytes;
                }
                
                return null;                
            }               
        }

        public static string EncryptTextRSAString(byte[] publickey, string text)
        {
            text = STRING_HEADER + text + STRING_FOOTER;
            byte[] data = Encoding.UTF8.GetBytes(text);

            byte[] encrypted_bytes;

            using (RSA encryptor = RSA.Create())
            {
                encryptor.ImportRSAPublicKey(publickey, out _);
                encrypted_bytes = encryptor.Encrypt(data, RSAEncryptionPadding.Pkcs1);
            }

            return CodexHashCalculation.ByteArrayToHexString(encrypted_bytes);
        }



        /// <summary>
        /// The false argument selects PKCS#1 v1.5 padding, and the plaintext is read as UTF-16
        /// little-endian with no marker check; import and decryption errors reach the caller.
        /// </summary>
        public static string DecryptData(byte[] privateKey, byte[] data)
        {
            byte[] decrypted_bytes;

            using (RSACryptoServiceProvider decryptor = new RSACryptoServiceProvider())
            {
                decryptor.ImportRSAPrivateKey(privateKey, out _);

                decrypted_bytes = decryptor.Decrypt(data, false);
            }

            var Unicode = new UnicodeEncoding();
            string message = Unicode.GetString(decrypted_bytes);

            return message;
        }

        /// <summary>
        /// Import or decryption failures and missing markers all give an empty string; hex
        /// conversion runs before the try block, so anything it throws reaches the caller.
        /// </summary>
        public static string DecryptData(byte[] privateKey, string encodedtext)
        {          
            byte[] data = CodexHashCalculation.HexStringToByteArray(encodedtext);
            byte[] decrypted_bytes;
            try
            {
                using (RSACryptoServiceProvider decryptor = new RSACryptoServiceProvider())
                {
                    decryptor.ImportRSAPrivateKey(privateKey, out _);
                    decrypted_bytes = decryptor.Decrypt(data, false);
                }
            }
            catch
            {
                return "";
            }

            
            string text = Encoding.UTF8.GetString(decrypted_bytes);


            // Guards the Substring below: "CODEX::CODEX" has 12 characters and both starts with
            // the header and ends with the footer, yet would give a negative length.
            if (text.Length < (STRING_HEADER.Length + STRING_FOOTER.Length))
            {
                return "";
            }
                

            if (!text.StartsWith(STRING_HEADER) || !text.EndsWith(STRING_FOOTER))
            {
                return "";
            }
                

            // Removes both markers; "CODEX::abc::CODEX" (17 characters) gives Substring(7, 3) =
            // "abc".
            text = text.Substring(STRING_HEADER.Length, text.Length - STRING_HEADER.Length - STRING_FOOTER.Length);

            return text;
        }
    }
}
