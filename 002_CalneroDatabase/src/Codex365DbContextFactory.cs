namespace Calnero.Database
{
    // ReSharper disable once ClassCanBeSealed.Global
    /// <summary>
    /// Represents a factory class for create instances of <see cref="Codex365DbContext"/>
    /// </summary>
    public class Codex365DbContextFactory
    {
        /// <summary>
        /// Gets an <see cref="Codex365DbContext"/>
        /// </summary>
        /// <returns>The instance of <see cref="Codex365DbContext"/></returns>
        public static Codex365DbContext GetCodex365DbContext()
        {
            // Every overload returns a Codex365PostgresDbContext typed as the base
            // Codex365DbContext, so callers always get the PostgreSQL-backed context. This one
            // uses a fresh Codex365MainDBSettings built by its parameterless constructor.
            return new Codex365PostgresDbContext(new Codex365MainDBSettings());
        }

        /// <summary>
        /// Gets an <see cref="Codex365DbContext"/>
        /// </summary>
        /// <param name="dBSettings">The settings for db connection</param>
        /// <returns>The instance of <see cref="Codex365DbContext"/></returns>
        public static Codex365DbContext GetCodex365DbContext(Codex365MainDBSettings dBSettings)
        {
            // The given settings pass through to the context unchanged.
            return new Codex365PostgresDbContext(dBSettings);
        }

        /// <summary>
        ///  Gets an <see cref="Codex365DbContext"/>
        /// </summary>
        /// <param name="dBConnectionString">The DB connection string</param>
        /// <returns>The instance of <see cref="Codex365DbContext"/></returns>
        public static Codex365DbContext GetCodex365DbContext(string dBConnectionString)
        {
            // The raw connection string goes straight to the context, with no
            // Codex365MainDBSettings built here.
            return new Codex365PostgresDbContext(dBConnectionString);
        }
    }
}
