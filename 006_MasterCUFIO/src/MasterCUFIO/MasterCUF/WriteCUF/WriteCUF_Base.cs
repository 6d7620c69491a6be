/*
 * Provides the save helper for the document writers, which commits the CUF context only when
 * entries are added, modified or deleted.
 */
using MasterCUF.SQLite;
using Microsoft.EntityFrameworkCore;
using System.Linq;

namespace MasterCUFIO.MasterCUF.WriteCUF
{
    public class WriteCUF_Base
    {
        protected void SaveIfNeeded(Codex365MasterCUFContext UpdateDB)
        {
            // Entries() runs change detection by default, so property edits on tracked entities
            // also count.
            var added = UpdateDB.ChangeTracker.Entries()
                .Where(e => e.State == EntityState.Added || e.State == EntityState.Modified || e.State == EntityState.Deleted);

            if (added.Any())
                UpdateDB.SaveChanges();
        }
    }
}
