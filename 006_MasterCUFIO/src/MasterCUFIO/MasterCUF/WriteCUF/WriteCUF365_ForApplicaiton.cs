/*
 * Records the application number in the CUF_ForApplication row with Id 0. If the file has no such
 * row, it creates one with an empty Tag. It does not save.
 */
using Codex365DbCUF.Update;
using MasterCUF.SQLite;
using MasterCUFIO.MasterCUF.Interfaces;
using System.Linq;

namespace MasterCUFIO.MasterCUF.WriteCUF
{
    public class WriteCUF365_ForApplicaiton
    {
        public void Write_ForApplicaiton(Codex365MasterCUFContext cufdb, int application)
        {
            CUF_ForApplication c = cufdb._cufForApplication.Where(w => w.Id == 0).FirstOrDefault();
            if (c == null)
            {
                c = new CUF_ForApplication() { Id = 0, Application = application, Tag = "" };
                cufdb._cufForApplication.Add(c);
            }
            else
            {
                // On an existing row only Application is overwritten; its Tag is kept.
                c.Application = application;
            }


        }
    }
}
