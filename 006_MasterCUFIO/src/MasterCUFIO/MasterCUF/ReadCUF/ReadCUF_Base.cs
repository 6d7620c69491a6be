using System.Linq;
using Microsoft.EntityFrameworkCore;

namespace MasterCUFIO.MasterCUF.ReadCUF
{
    /// <summary>
    /// Shared base for the loaders that save as they go; the summary loaders do not derive from it
    /// and never save.
    /// </summary>
    public class ReadCUF_Base
    {
        /// <summary>
        /// Helper to detect pending changes and call SaveChanges only when needed.
        /// </summary>
        protected void SaveIfNeeded(Calnero.Database.Codex365DbContext db)
        {
            // SaveChanges runs only when some entry is Added, Modified or Deleted; scanning every
            // tracked entry makes each call slower as the context grows.
            if (db.ChangeTracker.Entries().Any(e => e.State == EntityState.Added || e.State == EntityState.Modified || e.State == EntityState.Deleted))
                db.SaveChanges();
        }
    }
}
