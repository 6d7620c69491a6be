/*
 * Loads one .rel JSON file and turns a caller's key into its decrypted password. GetPassword
 * rereads the file named at construction on every call and builds a lookup hash from the key and
 * five DefId headers. It then decrypts the UpdateKey of the first row whose Key equals that hash,
 * using AES-256. The decryption inputs come from the matched row's stored hash plus DefId1 or
 * DefId2, not directly from the caller's key. ToJsonString and WriteToFile serialize only what a
 * prior read loaded, and every failure or miss returns "_".
 */
using Calnero.KeyRepository.Book.Blue;
using Calnero.KeyRepository.Book.Gray;
using Calnero.KeyRepository.Book.Green;
using Calnero.KeyRepository.Book.Interface;
using Calnero.KeyRepository.Book.Orange;
using Calnero.KeyRepository.Book.Red;
using Calnero.KeyRepository.Book.Yellow;
using CodexUpdateFilesShared.RelFile.Model;
using System.Security.Principal;
using System.Text.Json;

namespace CodexUpdateFilesShared.RelFile
{
    /// <summary>
    /// Base class for RelFileManager
    /// </summary>
    internal class RelFileManagerBase : CodexUpdateFilesShared.BaseElFile.ElFileBase
    {
        /// <summary>
        /// Null until a read succeeds, and GetPassword replaces it on every call.
        /// </summary>
        protected RelFileContent _content = null;
        /// <summary>
        /// Null with the parameterless constructor; GetPassword then fails its read and returns
        /// "_".
        /// </summary>
        protected string _fileName = null;

        public RelFileManagerBase() { }
        public RelFileManagerBase(string fileName) 
        {
            _fileName = fileName;
        }

        /// <summary>
        /// send out formatted .rel content json 
        /// </summary>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public string ToJsonString()
        {
            if (_content == null)
            {
                throw new Exception(".rel content not aqured yet");
            }

            // JsonPropertyName names such as rels, h1 and bitf take precedence over the camel-case
            // policy.
            JsonSerializerOptions options = new JsonSerializerOptions { WriteIndented = true, PropertyNamingPolicy = JsonNamingPolicy.CamelCase };
            return JsonSerializer.Serialize(_content, options);
        }

        /// <summary>
        /// save .rel content content to file
        /// </summary>
        /// <param name="fileName"></param>
        /// <exception cref="Exception"></exception>
        public void WriteToFile(string fileName)
        {
            if (_content == null)
            {
                throw new Exception(".rel content not aqured yet");
            }
            JsonSerializerOptions options = new JsonSerializerOptions { WriteIndented = true, PropertyNamingPolicy = JsonNamingPolicy.CamelCase };
            // File.WriteAllText creates the target or overwrites an existing one.
            string jsonString = JsonSerializer.Serialize(_content, options);

            // Write the JSON to the file
            File.WriteAllText(fileName, jsonString);
        }

        /// <summary>
        /// load .rel content content from file
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public void ReadFromFile(string fileName)
        {
            // Name matching is case-sensitive against the attribute names, and WriteIndented has
            // no effect on reading.
            JsonSerializerOptions options = new JsonSerializerOptions { WriteIndented = true };

            // Read the JSON from the file
            string jsonString = File.ReadAllText(fileName);

            _content = JsonSerializer.Deserialize<RelFileContent>(jsonString, options);
        }

        /// <summary>
        /// look up and decrypt the password stored for the given key
        /// </summary>
        /// <param name="Key"></param>
        /// <returns></returns>
        public string GetPassword(string Key)
        {
            try
            {
                // The file is reread on each call, so any earlier content is discarded.
                ReadFromFile(_fileName);
            }
            catch 
            { 
                return "_";
            }

            // hashkey = {sha512hash}[dfid5{sha512hash}[dfid1 userid dfid2]dfid3 dfid4]
            string hashkey = VELROVIK.Codex.Cryptography.CodexHashCalculation.ComputeSha512Hash(
                _content.DefId5 +
                VELROVIK.Codex.Cryptography.CodexHashCalculation.ComputeSha512Hash(
                    _content.DefId1 + Key.Trim().ToLower() + _content.DefId2) +
                _content.DefId3 +
                _content.DefId4).ToLower();


            string plaintxt = "";

            // Example: Key " User1 " becomes "user1". DefId1 + "user1" + DefId2 is hashed, then
            // DefId5 + that digest + DefId3 + DefId4 is hashed again and lowercased. Rows are
            // compared after trimming and lowercasing both sides, and the first match is used.
            foreach(RelFileDataRow row in _content.Data)
            {
                if (row.Key.Trim().ToLower() == hashkey.Trim().ToLower())
                {
                    try 
                    {
                        ConsoleApp6Test.CodexCrypto.CodexCryptoAESEncryption encr = new ConsoleApp6Test.CodexCrypto.CodexCryptoAESEncryption();

                        // The first input is SHA-256 applied twice to the lowercased row Key plus
                        // DefId1. The second is the first 32 characters of SHA-512 over SHA-256 of
                        // the lowercased row Key plus DefId2.
                        plaintxt = encr.AESDecryptString(row.UpdateKey, 
                            VELROVIK.Codex.Cryptography.CodexHashCalculation.ComputeSha256Hash(
                                VELROVIK.Codex.Cryptography.CodexHashCalculation.ComputeSha256Hash(
                                    row.Key.ToLower() + 
                                _content.DefId1)),
                            VELROVIK.Codex.Cryptography.CodexHashCalculation.ComputeSha512Hash(VELROVIK.Codex.Cryptography.CodexHashCalculation.ComputeSha256Hash(row.Key.ToLower() + _content.DefId2)).Substring(0, 32),
                            VELROVIK.Codex.Cryptography.CodexEncryptionAlgorithms.AES256);

                        return plaintxt;
                    }
                    catch (Exception) 
                    {
                        // A decryption failure ends the scan, so later rows with the same hash are
                        // not tried.
                        return "_";
                    }
                }
            }

            // No matching row gives the same "_" as a read or decryption failure, so callers
            // cannot tell these cases apart.
            return "_";
        }

    }
}
