/*
 * Loads one .mel JSON file and turns a caller's key into its decrypted message. GetMessage rereads
 * the file named at construction on every call and builds a lookup hash from the key and the DefId
 * headers. It then decrypts the Message of the first row whose Key equals that hash, using AES-256
 * and two values derived from the lowercased key. ToJsonString and WriteToFile only serialize what
 * _content already holds, so a successful read must come first. A read or decryption failure
 * returns "_", and no matching row returns an empty string.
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

namespace CodexUpdateFilesShared.MelFile
{
    /// <summary>
    /// Base class for MelFileManager
    /// </summary>
    internal class MelFileManagerBase : CodexUpdateFilesShared.BaseElFile.ElFileBase
    {
        /// <summary>
        /// Null until a read succeeds, and every GetMessage call replaces it.
        /// </summary>
        protected MelFileContent _content = null;
        /// <summary>
        /// Stays null with the parameterless constructor; reading then throws inside GetMessage's
        /// try, and GetMessage returns "_".
        /// </summary>
        protected string _fileName = null;

        public MelFileManagerBase() { }
        public MelFileManagerBase(string fileName)
        {
            _fileName = fileName;
        }

        /// <summary>
        /// send out formatted .mel content json 
        /// </summary>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public string ToJsonString()
        {
            if (_content == null)
            {
                throw new Exception(".mel content not aqured yet");
            }

            // The JsonPropertyName attributes override the camel-case policy, so the output keys
            // stay h1, h2, mels, bitf, bitz and bity.
            JsonSerializerOptions options = new JsonSerializerOptions { WriteIndented = true, PropertyNamingPolicy = JsonNamingPolicy.CamelCase };
            return JsonSerializer.Serialize(_content, options);
        }

        /// <summary>
        /// save .mel content content to file
        /// </summary>
        /// <param name="fileName"></param>
        /// <exception cref="Exception"></exception>
        public void WriteToFile(string fileName)
        {
            if (_content == null)
            {
                throw new Exception(".mel content not aqured yet");
            }
            JsonSerializerOptions options = new JsonSerializerOptions { WriteIndented = true, PropertyNamingPolicy = JsonNamingPolicy.CamelCase };
            // File.WriteAllText creates the file or overwrites an existing one.
            string jsonString = JsonSerializer.Serialize(_content, options);

            // Write the JSON to the file
            File.WriteAllText(fileName, jsonString);
        }

        /// <summary>
        /// load .mel content content from file
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public void ReadFromFile(string fileName)
        {
            // WriteIndented only affects writing. Name matching is case-sensitive, so the file
            // must use the attribute names exactly.
            JsonSerializerOptions options = new JsonSerializerOptions { WriteIndented = true };

            // Read the JSON from the file
            string jsonString = File.ReadAllText(fileName);

            _content = JsonSerializer.Deserialize<MelFileContent>(jsonString, options);
        }

        /// <summary>
        /// look up and decrypt the message stored for the given key
        /// </summary>
        /// <param name="Key"></param>
        /// <returns></returns>
        public string GetMessage(string Key)
        {
            try
            {
                // Rereading on each lookup picks up changes on disk but costs a full parse per
                // call.
                ReadFromFile(_fileName);
            }
            catch
            {
                return "_";
            }

            // hashkey = {sha512hash}[{sha512hash}[userid dfid2]dfid3 dfid1]
            string hashkey = VELROVIK.Codex.Cryptography.CodexHashCalculation.ComputeSha512Hash(
                VELROVIK.Codex.Cryptography.CodexHashCalculation.ComputeSha512Hash(
                    Key.Trim().ToLower() + _content.DefId2) +
                _content.DefId3 +
                _content.DefId1).ToLower();

            string plaintxt = "";

            // Each row's Key is compared with hashkey after trimming and lowercasing both, and the
            // first match is decrypted. Example: Key " User1 " becomes "user1", which is joined
            // with DefId2 and hashed; that digest is joined with DefId3 and DefId1 and hashed
            // again. A null header adds nothing to the joined string.
            foreach (MelFileDataRow row in _content.Data)
            {
                if (row.Key.Trim().ToLower() == hashkey.Trim().ToLower())
                {
                    try
                    {
                        ConsoleApp6Test.CodexCrypto.CodexCryptoAESEncryption encr = new ConsoleApp6Test.CodexCrypto.CodexCryptoAESEncryption();

                        // Both derived values use Key lowercased but not trimmed, unlike the
                        // lookup hash. The first applies SHA-256 twice; the second is the first 32
                        // characters of SHA-512 over SHA-256.
                        plaintxt = encr.AESDecryptString(row.Message,
                            VELROVIK.Codex.Cryptography.CodexHashCalculation.ComputeSha256Hash(
                                VELROVIK.Codex.Cryptography.CodexHashCalculation.ComputeSha256Hash(
                                    Key.ToLower())),
                            VELROVIK.Codex.Cryptography.CodexHashCalculation.ComputeSha512Hash(VELROVIK.Codex.Cryptography.CodexHashCalculation.ComputeSha256Hash(Key.ToLower())).Substring(0, 32),
                            VELROVIK.Codex.Cryptography.CodexEncryptionAlgorithms.AES256);

                        return plaintxt;
                    }
                    catch (Exception)
                    {
                        // A decryption failure stops the scan with "_", so later rows with the
                        // same hash are not tried.
                        return "_";
                    }
                }
            }

            // No row matched: an empty string, distinct from the "_" failure marker.
            return "";
        }

    }
}
