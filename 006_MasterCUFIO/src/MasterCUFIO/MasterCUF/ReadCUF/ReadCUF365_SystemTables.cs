/*
 * Upserts eight CUF system tables into the matching update sets of the design context. For each
 * source row it asks the database by key whether a target row exists, converts the row through
 * CUF365ConvertorsSystem, and marks the converted entity Added or Modified. Nothing is saved here,
 * so the caller must call SaveChanges on UpdateDB for any of it to reach the database. The
 * existence checks query the database rather than the change tracker, so an entity marked Added
 * earlier in the same pass is not seen by a later check.
 */
using System.Linq;
using Calnero.CUF365.Domain;
using Calnero.CUF365.Domain.Convertors;
using MasterCUFIO.MasterCUF.Interfaces;
using Microsoft.EntityFrameworkCore;

namespace MasterCUFIO.MasterCUF.ReadCUF
{
    /// <summary>
    /// Read system tables from the CUF source and upsert them into the design database using EF Core.
    /// </summary>
    public class ReadCUF365_SystemTables
    {
        /// <summary>
        /// Read system tables from the CUF context and perform upsert into the design DB context.
        /// </summary>
        public void ReadSystemTables(global::MasterCUF.SQLite.Codex365MasterCUFContext cufdb, Calnero.Database.Codex365DbContext UpdateDB)
        {
            // AsNoTracking keeps cufdb from tracking the source rows it reads; the first two loops
            // do this, the later loops read with tracking.
            foreach (Calnero.CUF365.System.CUF_Codex365Application row in cufdb._codex365Applications.AsNoTracking())
            {
                // check if the corresponding update record exists
                bool exists = UpdateDB._update_codex365Applications.AsNoTracking().Any(w => w.CodexApplicationId == row.CodexApplicationId);

                // convert the source row
                Codex365DbUpdate.System.Update_Codex365Application converted = CUF365ConvertorsSystem.CUFCodex365Application_To_DB(row);

                // Two source rows with the same key both find no stored row, and the second Add
                // then throws InvalidOperationException because an instance with that key is
                // already tracked.
                if (!exists)
                {
                    // Add marks the converted entity Added, giving an INSERT at the caller's save.
                    UpdateDB._update_codex365Applications.Add(converted);
                }
                else
                {
                    // Attach then Modified flags every property, so the UPDATE writes all columns
                    // from the converted row, matched on the entity's primary key.
                    var entry = UpdateDB.Attach(converted);
                    entry.State = EntityState.Modified;
                }
            }

            // From here Entry(...).State does the same job as the Add or Attach pair above:
            // setting a detached entity's state starts tracking it in that state.
            foreach (Calnero.CUF365.System.CUF_Codex365Configuration row in cufdb._codex365Configuration.AsNoTracking())
            {
                // Configuration rows are matched on Id.
                bool exists = UpdateDB._update_codex365Configuration.AsNoTracking().Any(w => w.Id == row.Id);
                Codex365DbUpdate.System.Update_Codex365Configuration converted = CUF365ConvertorsSystem.CUFCodex365Configuration_To_DB(row);
                // If a row marked Modified is gone by save time, SaveChanges affects zero rows and
                // throws DbUpdateConcurrencyException.
                if (exists)
                    UpdateDB.Entry(converted).State = EntityState.Modified;
                else
                    UpdateDB.Entry(converted).State = EntityState.Added;
            }

            // Cryptography rows are matched on AlgorithmId.
            foreach (Calnero.CUF365.System.CUF_Codex365Cryptography row in cufdb._codex365Cryptography)
            {
                bool exists = UpdateDB._update_codex365Cryptography.AsNoTracking().Any(w => w.AlgorithmId == row.AlgorithmId);
                Codex365DbUpdate.System.Update_Codex365Cryptography converted = CUF365ConvertorsSystem.CUFCodex365Cryptography_To_DB(row);
                if (exists)
                    UpdateDB.Entry(converted).State = EntityState.Modified;
                else
                    UpdateDB.Entry(converted).State = EntityState.Added;
            }

            // Document encodings are matched on DocumentEncodingId.
            foreach (Calnero.CUF365.System.CUF_Codex365DocumentEncoding row in cufdb._codex365DocumentEncoding)
            {
                bool exists = UpdateDB._update_codex365DocumentEncoding.AsNoTracking().Any(w => w.DocumentEncodingId == row.DocumentEncodingId);
                Codex365DbUpdate.System.Update_Codex365DocumentEncoding converted = CUF365ConvertorsSystem.CUFCodex365DocumentEncoding_To_DB(row);
                if (exists)
                    UpdateDB.Entry(converted).State = EntityState.Modified;
                else
                    UpdateDB.Entry(converted).State = EntityState.Added;
            }

            // Document formats are matched on DocumentFormatId.
            foreach (Calnero.CUF365.System.CUF_Codex365DocumentFormat row in cufdb._codex365DocumentFormats)
            {
                bool exists = UpdateDB._update_codex365DocumentFormats.AsNoTracking().Any(w => w.DocumentFormatId == row.DocumentFormatId);
                Codex365DbUpdate.System.Update_Codex365DocumentFormat converted = CUF365ConvertorsSystem.CUFCodex365DocumentFormat_To_DB(row);
                if (exists)
                    UpdateDB.Entry(converted).State = EntityState.Modified;
                else
                    UpdateDB.Entry(converted).State = EntityState.Added;
            }

            // Languages are matched on LanguageId.
            foreach (Calnero.CUF365.System.CUF_Codex365Language row in cufdb._codex365Languages)
            {
                bool exists = UpdateDB._update_codex365Languages.AsNoTracking().Any(w => w.LanguageId == row.LanguageId);
                Codex365DbUpdate.System.Update_Codex365Language converted = CUF365ConvertorsSystem.CUFCodex365Language_To_DB(row);
                if (exists)
                    UpdateDB.Entry(converted).State = EntityState.Modified;
                else
                    UpdateDB.Entry(converted).State = EntityState.Added;
            }


            // Office applications are matched on OfficeId and go to _update_officeApplication.
            foreach (Calnero.CUF365.System.CUF_OfficeApplication row in cufdb._officeApplication)
            {
                bool exists = UpdateDB._update_officeApplication.AsNoTracking().Any(w => w.OfficeId == row.OfficeId);
                Codex365DbUpdate.System.Update_OfficeApplications converted = CUF365ConvertorsSystem.CUFOfficeApplication_To_DB(row);
                if (exists)
                    UpdateDB.Entry(converted).State = EntityState.Modified;
                else
                    UpdateDB.Entry(converted).State = EntityState.Added;
            }


            // Version information rows are matched on Id and go to _update_codex365Information.
            foreach (Calnero.CUF365.System.CUF_Codex365DBVersionInformation row in cufdb._codex365DbVersionInformation)
            {
                bool exists = UpdateDB._update_codex365Information.AsNoTracking().Any(w => w.Id == row.Id);
                Codex365DbUpdate.System.Update_Codex365DBVersionInformation converted = CUF365ConvertorsSystem.CUFCodex365DBVersionInformation_To_DB(row);
                if (exists)
                    UpdateDB.Entry(converted).State = EntityState.Modified;
                else
                    UpdateDB.Entry(converted).State = EntityState.Added;
            }
        }
    }
}
