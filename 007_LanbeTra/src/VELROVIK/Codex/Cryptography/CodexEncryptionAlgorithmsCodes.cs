/*
 * Maps the CodexEncryptionAlgorithms values to and from the one-letter codes written in a codex
 * string. Get turns a value into "d", "w" or "s". Check tests, ignoring case, whether a letter is
 * one of those three. Parse turns a letter back into a value, or null. CodexCryptoString uses
 * Check and Parse when it reads a string and Get when it writes one, so all three methods must
 * keep the same letters.
 */
using System;

#region General Defines

namespace VELROVIK.Codex.Cryptography
{
#region class CodexEncryptionAlgorithmsCodes
    public class CodexEncryptionAlgorithmsCodes
    {
        public static string Get(CodexEncryptionAlgorithms algorithms)
        {
            // Any enum value not named in the switch keeps this start value, so it is written out
            // as the Default code "d".
            string returnvalue = "d";
            switch (algorithms)
            {
                case CodexEncryptionAlgorithms.Default:
                    returnvalue = "d";
                    break;
                case CodexEncryptionAlgorithms.AES128:
                    returnvalue = "w";
                    break;
                case CodexEncryptionAlgorithms.AES256:
                    returnvalue = "s";
                    break;
            }
            return returnvalue;
        }
        public static bool Check(string s)
        {
            if ((s.ToLower() == "d") ||
                 (s.ToLower() == "w") ||
                      (s.ToLower() == "s"))
            {
                return true;
            }
            return false;
        }
/// <summary>
/// Based on a code return a Enum for Codex codes algorithms
/// Codes:
///    d = default
///    w = Aes128
///    s = Aes256
/// </summary>
/// <param name="code">The string with the code</param>
/// <returns>The expected algorithm</returns>
        public static CodexEncryptionAlgorithms? Parse (string code)
        {
            // An unknown letter leaves null, so Parse("x") returns null, while Parse("W") returns
            // AES128 because the code is lowered first.
            CodexEncryptionAlgorithms? algorithm = null;
            switch (code.ToLower())
            {
                case "d":
                    algorithm = CodexEncryptionAlgorithms.Default;
                    break;
                case "w":
                    algorithm = CodexEncryptionAlgorithms.AES128;
                    break;
                case "s":
                    algorithm = CodexEncryptionAlgorithms.AES256;
                    break;
            }
            return algorithm;
        }
    }
    #endregion
}

#endregion
