using System;
using System.Linq;
using System.Text;

namespace VELROVIK.Codex.Cryptography
{
#region class CodexHashCalculation
    /// <summary>
    /// Static helpers only. Each call creates and disposes its own hash object, so calls share no
    /// state.
    /// </summary>
    public class CodexHashCalculation
    {
        /// <summary>
        /// Convert a byte array to an Hex string
        /// </summary>
        public static string ByteArrayToHexString(byte[] bytes) {
            // Two lowercase digits per byte, e.g. {0x0A, 0xFF} gives "0aff". SHA-256 yields 64
            // chars and SHA-512 yields 128.
            StringBuilder sb = new StringBuilder();
            for(int n = 0; n < bytes.Length; n++) {
                sb.Append(bytes[n].ToString("x2"));
            }
            return sb.ToString();
        }
        /// <summary>
        /// Convert a Hex String to Byte array
        /// </summary>
        public static byte[] HexStringToByteArray(string hex)
        {
            // There is no "0x" prefix handling. With an odd length the final Substring(i, 2)
            // throws, and a non-hex pair throws FormatException.
            int NumberChars = hex.Length;
            byte[] bytes = new byte[NumberChars / 2];
            for (int i = 0; i < NumberChars; i += 2)
                    bytes[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);
            return bytes;
        }
        /// <summary>
        /// Compute SHA256  hash - returns a Hexstring - All defauls (encoding Unicode si UTF8) 
        /// Buffer is a String
        /// </summary>
        public static string ComputeSha256Hash(string rawData)
        {
            // Create a SHA256   
            using (System.Security.Cryptography.SHA256 sha256Hash = System.Security.Cryptography.SHA256.Create())
            {
                // ComputeHash - returns byte array  
                byte[] bytes = sha256Hash.ComputeHash(System.Text.Encoding.UTF8.GetBytes(rawData));
                // The string is hashed as UTF-8, so this agrees with the byte[] overload only when
                // given that string's UTF-8 bytes.
                return ByteArrayToHexString(bytes);
            }
        }
        /// <summary>
        /// Compute SHA256  hash - returns a Hexstring - All defauls (encoding Unicode si UTF8) 
        /// Buffer is a byte array
        /// </summary>
        public static string ComputeSha256Hash(byte[] rawData)
        {
            // Create a SHA256   
            using (System.Security.Cryptography.SHA256 sha256Hash = System.Security.Cryptography.SHA256.Create())
            {
                // ComputeHash - returns byte array  
                byte[] bytes = sha256Hash.ComputeHash(rawData);
                return ByteArrayToHexString(bytes);
            }
        }

        /// <summary>
        /// Compute SHA256 hash - returns a byte array - a default encode being applied if a string 
        /// </summary>
        public static byte[] ComputeSha256HashArray(string rawData)
        {
            // Create a SHA256   
            using (System.Security.Cryptography.SHA256 sha256Hash = System.Security.Cryptography.SHA256.Create())
            {
                // ComputeHash - returns byte array  
                byte[] bytes = sha256Hash.ComputeHash(System.Text.Encoding.UTF8.GetBytes(rawData));
                // Raw 32-byte digest of the UTF-8 bytes. ComputeSha256Hash returns the same digest
                // as hex.
                return bytes;
            }
        }
        /// <summary>
        ///  Compute SHA256 hash - returns a byte array
        /// </summary>
        public static byte[] ComputeSha256HashArray(byte[] rawData)
        {
            // Create a SHA256   
            using (System.Security.Cryptography.SHA256 sha256Hash = System.Security.Cryptography.SHA256.Create())
            {
                return sha256Hash.ComputeHash(rawData);
            }
        }
        /// <summary>
        ///   Compute SHA512  hash - returns a Hexstring - All defauls (encoding Unicode si UTF8) 
        /// Buffer is a String
        /// </summary>
        public static string ComputeSha512Hash(string rawData)
        {
            // Create a SHA512   
            using (System.Security.Cryptography.SHA512 sha512Hash = System.Security.Cryptography.SHA512.Create())
            {
                // ComputeHash - returns byte array  
                byte[] bytes = sha512Hash.ComputeHash(System.Text.Encoding.UTF8.GetBytes(rawData));
                // The string is hashed as UTF-8; the result is 128 hex chars.
                return ByteArrayToHexString(bytes);
            }
        }
        /// <summary>
        /// Compute SHA512  hash - returns a Hexstring - All defauls (encoding Unicode si UTF8) 
        /// Buffer is a byte array
        /// </summary>
        public static string ComputeSha512Hash(byte[] rawData)
        {
            // Create a SHA512   
            using (System.Security.Cryptography.SHA512 sha512Hash = System.Security.Cryptography.SHA512.Create())
            {
                // ComputeHash - returns byte array  
                byte[] bytes = sha512Hash.ComputeHash(rawData);
                return ByteArrayToHexString(bytes);
            }
        }

        /// <summary>
        /// Compute SHA512 hash - returns a byte array - a default encode being applied if a string 
        /// </summary>
        public static byte[] ComputeSha512HashArray(string rawData)
        {
            // Create a SHA512   
            using (System.Security.Cryptography.SHA512 sha512Hash = System.Security.Cryptography.SHA512.Create())
            {
                // ComputeHash - returns byte array  
                byte[] bytes = sha512Hash.ComputeHash(System.Text.Encoding.UTF8.GetBytes(rawData));
                // Raw 64-byte digest of the UTF-8 bytes. ComputeSha512Hash returns the same digest
                // as hex.
                return bytes;
            }
        }
        /// <summary>
        ///  Compute SHA512 hash - returns a byte array
        /// </summary>
        public static byte[] ComputeSha512HashArray(byte[] rawData)
        {
            // Create a SHA512   
            using (System.Security.Cryptography.SHA512 sha512Hash = System.Security.Cryptography.SHA512.Create())
            {
                return sha512Hash.ComputeHash(rawData);
            }
        }

    }
    #endregion
}
