/*
 * Stamps the CUF file with format version 8.0 in the CUF_VersionInformation row with Id 0. It adds
 * the row when it is missing and otherwise overwrites Major and Minor; no save happens here.
 */
using Codex365DbCUF.Update;
using MasterCUF.SQLite;
using MasterCUFIO.MasterCUF.Interfaces;
using System.Linq;

namespace MasterCUFIO.MasterCUF.WriteCUF
{
    public class WriteCUF365_VersionFormatInformation
    {
        public void Write_VersionInformation(Codex365MasterCUFContext cufdb)
        {
            CUF_VersionInformation c = cufdb._cufVersionInformation.Where(w => w.Id == 0).FirstOrDefault();
            if (c == null)
            {
                c = new CUF_VersionInformation() { Id = 0, Major = 8, Minor = 0 };
                cufdb._cufVersionInformation.Add(c);
            }
            else
            {
                // For example, a stored 7.3 becomes 8.0, whatever it held before.
                c.Major = 8;
                c.Minor = 0;
            }
        }
    }
}
