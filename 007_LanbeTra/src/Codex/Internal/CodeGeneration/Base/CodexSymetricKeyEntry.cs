/*
 * Holds a symmetric key, its IV, an integer algorithm code and a footprint string. Both filling
 * constructors clone the arrays, so later changes to the source arrays do not reach this entry.
 */
namespace Codex.Internal.CodeGeneration.Base
{
    public class CodexSymetricKeyEntry
    {
        public string FootPrint { get; set; }
        public int Algorithm { get; set; }
        public byte[] SecretKey { get; set; }
        public byte[] IV { get; set; }


        public CodexSymetricKeyEntry(string footprint, byte[] secretKey, byte[] iv, int algorithm)
        {
            FootPrint = footprint;
            // A null key or IV throws on Clone.
            SecretKey = (byte[])secretKey.Clone();
            IV = (byte[])iv.Clone();
            Algorithm = algorithm;
        }
        public CodexSymetricKeyEntry(CodexSymetricKeyEntry newentry)
        {
            FootPrint = newentry.FootPrint;
            SecretKey = (byte[])newentry.SecretKey.Clone();
            IV = (byte[])newentry.IV.Clone();
            Algorithm = newentry.Algorithm;
        }

        public CodexSymetricKeyEntry()
        {
        }
    }

}
