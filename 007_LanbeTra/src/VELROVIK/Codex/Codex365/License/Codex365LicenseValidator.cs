using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace VELROVIK.Codex.Codex365.License
{
    /// <summary>
    /// Accepts a licence file when the SHA-256 digest of its bytes (64 upper-case hex characters)
    /// is one of the table's VarList_1..VarList_4 entries.
    /// </summary>
    public class Codex365LicenseValidator
    {
        public bool ValidateLicense(string licenseFile, Codex365LicenseBase table)
        {
            string digest;
            try
            {
                using (var sha = SHA256.Create())
                    digest = BitConverter.ToString(sha.ComputeHash(File.ReadAllBytes(licenseFile))).Replace("-", "");
            }
            catch (Exception)
            {
                return false;
            }
            return new[] { table.VarList_1, table.VarList_2, table.VarList_3, table.VarList_4 }
                .Where(list => list != null)
                .Any(list => list.Contains(digest, StringComparer.Ordinal));
        }
    }
}
