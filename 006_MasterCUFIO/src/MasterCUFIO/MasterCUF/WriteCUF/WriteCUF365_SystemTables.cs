/*
 * Copies the Codex365 system tables from the update database into the CUF file context.
 * Application rows are merged: each one is attached as Modified when a row with its
 * CodexApplicationId already exists in the file, and as Added otherwise. The other seven tables
 * (configuration, cryptography, document encoding, document formats, languages, office
 * applications, version information) are only added, with no existence check. Nothing is saved
 * here, so all changes wait in cufdb's change tracker.
 */
using Calnero.CUF365.Domain.Convertors;
using Calnero.CUF365.System;
using Calnero.Database;
using Codex365DbUpdate.System;
using MasterCUF.SQLite;
using Microsoft.EntityFrameworkCore;
using System.Linq;

namespace MasterCUFIO.MasterCUF.WriteCUF
{
    public class WriteCUF365_SystemTables
    {
        public void WriteSystemTables(Codex365DbContext UpdateDB, Codex365MasterCUFContext cufdb)
        {
            foreach (Update_Codex365Application row in UpdateDB._update_codex365Applications)
            {
                // The test runs against the stored table without tracking, so no loaded instance
                // sits in the change tracker next to the converted one attached below. It does not
                // see rows added earlier in this loop, so two source rows with the same
                // CodexApplicationId both take the Added branch.
                if (cufdb._codex365Applications.AsNoTracking().Any(w => w.CodexApplicationId == row.CodexApplicationId))
                {
                    // Setting Modified on a freshly converted entity marks all of its properties
                    // as changed, so the save overwrites every column of the existing row with the
                    // update values.
                    cufdb.Entry(CUF365ConvertorsSystem.UpdateCodex365Application_To_CUF(row)).State = EntityState.Modified;
                }
                else
                {
                    cufdb.Entry(CUF365ConvertorsSystem.UpdateCodex365Application_To_CUF(row)).State = EntityState.Added;
                }
            }

            foreach (Update_Codex365Configuration row in UpdateDB._update_codex365Configuration)
            {
                cufdb._codex365Configuration.Add(CUF365ConvertorsSystem.UpdateCodex365Configuration_To_CUF(row));
            }

            foreach (Update_Codex365Cryptography row in UpdateDB._update_codex365Cryptography)
            {
                cufdb._codex365Cryptography.Add(CUF365ConvertorsSystem.UpdateCodex365Cryptography_To_CUF(row));
            }

            foreach (Update_Codex365DocumentEncoding row in UpdateDB._update_codex365DocumentEncoding)
            {
                cufdb._codex365DocumentEncoding.Add(CUF365ConvertorsSystem.UpdateCodex365DocumentEncoding_To_CUF(row));
            }

            foreach (Update_Codex365DocumentFormat row in UpdateDB._update_codex365DocumentFormats)
            {
                cufdb._codex365DocumentFormats.Add(CUF365ConvertorsSystem.UpdateCodex365DocumentFormat_To_CUF(row));
            }

            foreach (Update_Codex365Language row in UpdateDB._update_codex365Languages)
            {
                cufdb._codex365Languages.Add(CUF365ConvertorsSystem.UpdateCodex365Language_To_CUF(row));
            }

            foreach (Update_OfficeApplications row in UpdateDB._update_officeApplication)
            {
                cufdb._officeApplication.Add(CUF365ConvertorsSystem.UpdateOfficeApplications_To_CUF(row));
            }

            foreach (Update_Codex365DBVersionInformation row in UpdateDB._update_codex365Information)
            {
                cufdb._codex365DbVersionInformation.Add(CUF365ConvertorsSystem.UpdateCodex365DBVersionInformation_To_CUF(row));
            }
        }
    }
}
