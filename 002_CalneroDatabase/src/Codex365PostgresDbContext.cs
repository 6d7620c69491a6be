/*
 * Maps the Codex365 entity model onto a PostgreSQL database through Entity Framework Core and the
 * Npgsql provider. Either constructor stores a connection string, and OnConfiguring later hands it
 * to UseNpgsql unless a provider was already set on the options. OnModelCreating registers several
 * groups of tables: the system tables, the Codex, CGL and DRADEVO document families with their
 * attribute lookup tables, the matching Update_ types and a few internal tables. It also gives the
 * document fields PostgreSQL json or jsonb column types. EF Core runs OnConfiguring before it
 * builds the model, so _connectionString must already be set when the context is first used.
 */
using Codex365Db;
using Codex365Db.BaseEntities.History;
using Codex365Db.CGL.History;
using Codex365Db.CGL.Main;
using Codex365Db.Codex.History;
using Codex365Db.Codex.Main;
using Codex365Db.DRADEVO.History;
using Codex365Db.DRADEVO.Main;
using Codex365Db.System;
using Codex365DbUpdate.System;
using Codex365DbUpdate.Codex.Update;
using Codex365DbUpdate.CGL.Update;
using Codex365DbUpdate.DRADEVO.Update;
using Codex365DbUpdate.DRADEVO.History;
using Codex365DbUpdate.DRADEVO.Main;
using Codex365Domain.Codex365Internal;
using Codex365Domain.Codex365Internals;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Npgsql.EntityFrameworkCore.PostgreSQL.Infrastructure;
using System.Data.SqlTypes;
using System.Linq;

namespace Calnero.Database
{
    /// <summary>
    /// Codex365 DB Context For Initial PostgreSQL DB
    /// </summary>
    /// <seealso cref="Codex365Db.Codex365DbContext" />
    public class Codex365PostgresDbContext : Codex365DbContext
    {

        /// <summary>
        /// Written by both constructors and read only in OnConfiguring. That method runs once per
        /// context instance, so changing this value after the first query would not change the
        /// connection.
        /// </summary>
        private string _connectionString;

        /// <summary>
        /// Initializes a new instance of the <see cref="Codex365PostgresDbContext"/> class.
        /// </summary>
        /// <param name="dBSettings">DB settings</param>
        public Codex365PostgresDbContext(Codex365MainDBSettings dBSettings)
            : base(dBSettings)
        {
            // Only the PostgreSQL connection string from the settings is kept here. The whole
            // settings object still goes to the base constructor.
            _connectionString = dBSettings.PostgreSQLConnectionString;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Codex365PostgresDbContext"/> class.
        /// </summary>
        /// <param name="ConnectionString">The connection string.</param>
        public Codex365PostgresDbContext(string ConnectionString)
            : base(new Codex365MainDBSettings(ConnectionString, CodexDBServers.PostgreSQL, 1200))
        {
            // This overload builds the base settings itself, using the same string,
            // CodexDBServers.PostgreSQL and a fixed 1200. A caller that holds only a connection
            // string therefore reaches UseNpgsql the same way as a caller passing full settings.
            _connectionString = ConnectionString;
        }

        /// <summary>
        /// Configures the database (and other options) to be used for this context.
        /// This method is called for each instance of the context that is created.
        /// The base implementation does nothing.
        /// </summary>
        /// <param name="optionsBuilder">A builder used to create or modify options for this context. Databases (and other extensions)
        /// typically define extension methods on this object that allow you to configure the context.</param>
        /// <remarks>
        /// <para>
        /// In situations where an instance of <see cref="DbContextOptions" /> may or may not have been passed
        /// to the constructor, you can use <see cref="DbContextOptionsBuilder.IsConfigured" /> to determine if
        /// the options have already been set, and skip some or all of the logic in
        /// <see cref="OnConfiguring" />.
        /// </para>
        /// See <see href="https://learn.microsoft.com/ef/core/dbcontext-configuration/">Accessing a database with EF Core infrastructure: DbContext</see> for more information and examples.
        /// </remarks>
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // IsConfigured is true when a database provider was already set on the builder before
            // this override runs. In that case this whole block is skipped, and neither the
            // logging flags nor the snake case naming below apply. Without snake case naming,
            // every table and column name the model expects would differ.
            if (!optionsBuilder.IsConfigured)
            {
                // Keeps entity property values, such as key values and SQL parameter values, out
                // of log messages and exception text.
                optionsBuilder.EnableSensitiveDataLogging(false);
                // Detailed errors make EF Core report which column failed when a value read from
                // the database can't be materialized, for instance a null read into a non-nullable
                // property. This costs some query speed.
                optionsBuilder.EnableDetailedErrors(true);
                // Snake case naming turns each table and column name into lower case words joined
                // by underscores, so the property HistoryPointer maps to the column
                // history_pointer. Any SQL written by hand against this database has to use those
                // converted names.
                optionsBuilder.UseNpgsql(
                    _connectionString).UseSnakeCaseNamingConvention();
            }
        }

        /// <summary>
        /// Override this method to further configure the model that was discovered by convention from the entity types
        /// exposed in <see cref="T:Microsoft.EntityFrameworkCore.DbSet`1" /> properties on your derived context. The resulting model may be cached
        /// and re-used for subsequent instances of your derived context.
        /// </summary>
        /// <remarks>
        /// If a model is explicitly set on the options for this context (via <see cref="M:Microsoft.EntityFrameworkCore.DbContextOptionsBuilder.UseModel(Microsoft.EntityFrameworkCore.Metadata.IModel)" />)
        /// then this method will not be run.
        /// </remarks>
        /// <param name="modelBuilder">
        /// The builder being used to construct the model for this context. Databases (and other extensions) typically
        /// define extension methods on this object that allow you to configure aspects of the model that are specific
        /// to a given database.
        /// </param>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Entity<T>() adds a type to the model even when no DbSet exposes it, so each type
            // listed here becomes part of the schema. Removing a line only drops the table if
            // nothing else, such as a DbSet or a navigation, still reaches the type.
            modelBuilder.Entity<Codex365Application>();
            modelBuilder.Entity<Codex365Configuration>();
            modelBuilder.Entity<Codex365Cryptography>();
            modelBuilder.Entity<Codex365DocumentEncoding>();
            modelBuilder.Entity<Codex365DBVersionInformation>();
            modelBuilder.Entity<Codex365DocumentFormat>();
            modelBuilder.Entity<Codex365Language>();
            modelBuilder.Entity<OfficeApplications>();

            // Update trace tables, one for each of the Codex, CGL and DRADEVO collections.
            modelBuilder.Entity<CodexUpdateTrace>();
            modelBuilder.Entity<CGLUpdateTrace>();
            // The full name binds this type to Codex365Db.Codex.Main. The short name would also be
            // looked up in the imported Codex365DbUpdate.DRADEVO namespaces.
            modelBuilder.Entity<Codex365Db.Codex.Main.DRADEVOUpdateTrace>();

            modelBuilder.Entity<CodexSummary>();
            // CGLSummary and DRADEVOSummary are spelled out with Codex365Db.Codex.Main, so they
            // bind to that namespace and not to a same-named type among the other imports.
            modelBuilder.Entity<Codex365Db.Codex.Main.CGLSummary>();
            modelBuilder.Entity<Codex365Db.Codex.Main.DRADEVOSummary>();

            // Attribute lookup tables for the Codex collection. The CGL and DRADEVO groups below
            // follow the same pattern so the three collections stay parallel.
            modelBuilder.Entity<CodexDocumentAttributeAuthor>();
            modelBuilder.Entity<CodexDocumentAttributeReserved>();
            modelBuilder.Entity<CodexDocumentAttributeSubject>();
            modelBuilder.Entity<CodexDocumentAttributeType>();
            modelBuilder.Entity<CodexDocumentAttributeWords>();
            modelBuilder.Entity<CodexDocumentAttributeCategory>();
            modelBuilder.Entity<CodexDocumentAttributeStatus>();
            modelBuilder.Entity<AttributeHistory>();

            modelBuilder.Entity<CGLDocumentAttributeAuthor>();
            modelBuilder.Entity<CGLDocumentAttributeReserved>();
            modelBuilder.Entity<CGLDocumentAttributeSubject>();
            modelBuilder.Entity<CGLDocumentAttributeType>();
            modelBuilder.Entity<CGLDocumentAttributeWords>();
            modelBuilder.Entity<CGLDocumentAttributeCategory>();
            modelBuilder.Entity<CGLDocumentAttributeStatus>();

            modelBuilder.Entity<DRADEVODocumentAttributeAuthor>();
            modelBuilder.Entity<DRADEVODocumentAttributeReserved>();
            modelBuilder.Entity<DRADEVODocumentAttributeSubject>();
            modelBuilder.Entity<DRADEVODocumentAttributeType>();
            modelBuilder.Entity<DRADEVODocumentAttributeWords>();
            modelBuilder.Entity<DRADEVODocumentAttributeCategory>();
            modelBuilder.Entity<DRADEVODocumentAttributeStatus>();

            // jsonb stores the parsed value in binary form, so PostgreSQL can index it with GIN
            // and query inside it with operators such as @> and ->>. It drops whitespace and
            // duplicate keys and does not keep key order. NoSQLAttribute and Internals get this
            // type in every document family below.
            modelBuilder.Entity<CodexMainDocument>().Property(t => t.NoSQLAttribute).HasColumnType("jsonb");
            modelBuilder.Entity<CodexMainDocument>().Property(t => t.Internals).HasColumnType("jsonb");
            // json keeps the exact input text, including key order and duplicate keys, and
            // reparses it on each read. The two pointer fields therefore come back exactly as they
            // were written.
            modelBuilder.Entity<CodexMainDocument>().Property(th => th.HistoryPointer).HasColumnType("json");
            // PostgreSQL checks that values written to both json and jsonb columns are valid JSON.
            // A malformed value makes the write fail rather than being stored.
            modelBuilder.Entity<CodexMainDocument>().Property(ta => ta.AttachementPointer).HasColumnType("json");

            // History documents keep an extra jsonb field, HistoryNoSQLAttribute, next to the
            // fields of the main document. The same pattern repeats for CGL and DRADEVO.
            modelBuilder.Entity<CodexHistoryDocument>().Property(t => t.NoSQLAttribute).HasColumnType("jsonb");
            modelBuilder.Entity<CodexHistoryDocument>().Property(t => t.HistoryNoSQLAttribute).HasColumnType("jsonb");
            modelBuilder.Entity<CodexHistoryDocument>().Property(t => t.Internals).HasColumnType("jsonb");
            modelBuilder.Entity<CodexHistoryDocument>().Property(th => th.HistoryPointer).HasColumnType("json");
            modelBuilder.Entity<CodexHistoryDocument>().Property(ta => ta.AttachementPointer).HasColumnType("json");

            // The CGL and DRADEVO main and history documents repeat the Codex column types field
            // for field. A column type changed in one family needs the same change in the other
            // two for the collections to stay parallel.
            modelBuilder.Entity<CGLMainDocument>().Property(t => t.NoSQLAttribute).HasColumnType("jsonb");
            modelBuilder.Entity<CGLMainDocument>().Property(t => t.Internals).HasColumnType("jsonb");
            modelBuilder.Entity<CGLMainDocument>().Property(th => th.HistoryPointer).HasColumnType("json");
            modelBuilder.Entity<CGLMainDocument>().Property(ta => ta.AttachementPointer).HasColumnType("json");

            modelBuilder.Entity<CGLHistoryDocument>().Property(t => t.NoSQLAttribute).HasColumnType("jsonb");
            modelBuilder.Entity<CGLHistoryDocument>().Property(t => t.HistoryNoSQLAttribute).HasColumnType("jsonb");
            modelBuilder.Entity<CGLHistoryDocument>().Property(t => t.Internals).HasColumnType("jsonb");
            modelBuilder.Entity<CGLHistoryDocument>().Property(th => th.HistoryPointer).HasColumnType("json");
            modelBuilder.Entity<CGLHistoryDocument>().Property(ta => ta.AttachementPointer).HasColumnType("json");

            modelBuilder.Entity<DRADEVOMainDocument>().Property(t => t.NoSQLAttribute).HasColumnType("jsonb");
            modelBuilder.Entity<DRADEVOMainDocument>().Property(t => t.Internals).HasColumnType("jsonb");
            modelBuilder.Entity<DRADEVOMainDocument>().Property(th => th.HistoryPointer).HasColumnType("json");
            modelBuilder.Entity<DRADEVOMainDocument>().Property(ta => ta.AttachementPointer).HasColumnType("json");

            modelBuilder.Entity<DRADEVOHistoryDocument>().Property(t => t.NoSQLAttribute).HasColumnType("jsonb");
            modelBuilder.Entity<DRADEVOHistoryDocument>().Property(t => t.HistoryNoSQLAttribute).HasColumnType("jsonb");
            modelBuilder.Entity<DRADEVOHistoryDocument>().Property(t => t.Internals).HasColumnType("jsonb");
            modelBuilder.Entity<DRADEVOHistoryDocument>().Property(th => th.HistoryPointer).HasColumnType("json");
            modelBuilder.Entity<DRADEVOHistoryDocument>().Property(ta => ta.AttachementPointer).HasColumnType("json");

            // The Update_ system types mirror the eight system entities registered at the top, in
            // the same order.
            modelBuilder.Entity<Codex365DbUpdate.System.Update_Codex365Application>();
            modelBuilder.Entity<Update_Codex365Configuration>();
            modelBuilder.Entity<Update_Codex365Cryptography>();
            modelBuilder.Entity<Update_Codex365DocumentEncoding>();
            modelBuilder.Entity<Update_Codex365DBVersionInformation>();
            modelBuilder.Entity<Update_Codex365DocumentFormat>();
            modelBuilder.Entity<Update_Codex365Language>();
            modelBuilder.Entity<Codex365DbUpdate.System.Update_OfficeApplications>();

            // One Info table and one Scripts table for each of the three collections.
            modelBuilder.Entity<Update_CodexInfo>();
            modelBuilder.Entity<Update_CodexScripts>();

            modelBuilder.Entity<Update_CGLInfo>();
            modelBuilder.Entity<Update_CGLScripts>();

            modelBuilder.Entity<Update_DRADEVOInfo>();
            modelBuilder.Entity<Update_DRADEVOScripts>();

            // Codex365DbUpdate.Codex.Main is not imported, so these Update_ attribute types need
            // their full names. The list matches the Codex attribute tables above, type for type.
            modelBuilder.Entity<Codex365DbUpdate.Codex.Main.Update_CodexDocumentAttributeAuthor>();
            modelBuilder.Entity<Codex365DbUpdate.Codex.Main.Update_CodexDocumentAttributeReserved>();
            modelBuilder.Entity<Codex365DbUpdate.Codex.Main.Update_CodexDocumentAttributeSubject>();
            modelBuilder.Entity<Codex365DbUpdate.Codex.Main.Update_CodexDocumentAttributeType>();
            modelBuilder.Entity<Codex365DbUpdate.Codex.Main.Update_CodexDocumentAttributeWords>();
            modelBuilder.Entity<Codex365DbUpdate.Codex.Main.Update_CodexDocumentAttributeCategory>();
            modelBuilder.Entity<Codex365DbUpdate.Codex.Main.Update_CodexDocumentAttributeStatus>();
            modelBuilder.Entity<Codex365DbUpdate.Codex.Main.Update_CodexDocumentAttributeReserved>();

            // These types live in a nested Main.Main namespace, unlike the Codex and DRADEVO update
            // types.
            modelBuilder.Entity<Codex365DbUpdate.CGL.Main.Main.Update_CGLDocumentAttributeAuthor>();
            modelBuilder.Entity<Codex365DbUpdate.CGL.Main.Main.Update_CGLDocumentAttributeReserved>();
            modelBuilder.Entity<Codex365DbUpdate.CGL.Main.Main.Update_CGLDocumentAttributeSubject>();
            modelBuilder.Entity<Codex365DbUpdate.CGL.Main.Main.Update_CGLDocumentAttributeType>();
            modelBuilder.Entity<Codex365DbUpdate.CGL.Main.Main.Update_CGLDocumentAttributeWords>();
            modelBuilder.Entity<Codex365DbUpdate.CGL.Main.Main.Update_CGLDocumentAttributeCategory>();
            modelBuilder.Entity<Codex365DbUpdate.CGL.Main.Main.Update_CGLDocumentAttributeStatus>();
            modelBuilder.Entity<Codex365DbUpdate.CGL.Main.Main.Update_CGLDocumentAttributeReserved>();

            // Codex365DbUpdate.DRADEVO.Main is imported, so these full names are not required.
            // They match the form of the two blocks above.
            modelBuilder.Entity<Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeAuthor>();
            modelBuilder.Entity<Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeReserved>();
            modelBuilder.Entity<Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeSubject>();
            modelBuilder.Entity<Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeType>();
            modelBuilder.Entity<Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeWords>();
            modelBuilder.Entity<Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeCategory>();
            modelBuilder.Entity<Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeStatus>();
            modelBuilder.Entity<Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeReserved>();

            modelBuilder.Entity<Codex365DbUpdate.Codex.Main.Update_CodexMainDocument>().Property(t => t.NoSQLAttribute).HasColumnType("jsonb");
            modelBuilder.Entity<Codex365DbUpdate.Codex.Main.Update_CodexMainDocument>().Property(t => t.Internals).HasColumnType("jsonb");
            modelBuilder.Entity<Codex365DbUpdate.Codex.Main.Update_CodexMainDocument>().Property(th => th.HistoryPointer).HasColumnType("json");
            modelBuilder.Entity<Codex365DbUpdate.Codex.Main.Update_CodexMainDocument>().Property(ta => ta.AttachementPointer).HasColumnType("json");
            modelBuilder.Entity<Codex365DbUpdate.Codex.Main.Update_CodexMainDocument>().Property(td => td.TODODetail).HasColumnType("json");

            // Codex365DbUpdate.Codex.History is not imported, so the update history type is
            // spelled out in full on each line.
            modelBuilder.Entity<Codex365DbUpdate.Codex.History.Update_CodexHistoryDocument>().Property(t => t.NoSQLAttribute).HasColumnType("jsonb");
            modelBuilder.Entity<Codex365DbUpdate.Codex.History.Update_CodexHistoryDocument>().Property(t => t.HistoryNoSQLAttribute).HasColumnType("jsonb");
            modelBuilder.Entity<Codex365DbUpdate.Codex.History.Update_CodexHistoryDocument>().Property(t => t.Internals).HasColumnType("jsonb");
            modelBuilder.Entity<Codex365DbUpdate.Codex.History.Update_CodexHistoryDocument>().Property(th => th.HistoryPointer).HasColumnType("json");
            modelBuilder.Entity<Codex365DbUpdate.Codex.History.Update_CodexHistoryDocument>().Property(ta => ta.AttachementPointer).HasColumnType("json");
            modelBuilder.Entity<Codex365DbUpdate.Codex.History.Update_CodexHistoryDocument>().Property(td => td.TODODetail).HasColumnType("json");

            modelBuilder.Entity<Codex365DbUpdate.CGL.Main.Update_CGLMainDocument>().Property(t => t.NoSQLAttribute).HasColumnType("jsonb");
            modelBuilder.Entity<Codex365DbUpdate.CGL.Main.Update_CGLMainDocument>().Property(t => t.Internals).HasColumnType("jsonb");
            modelBuilder.Entity<Codex365DbUpdate.CGL.Main.Update_CGLMainDocument>().Property(th => th.HistoryPointer).HasColumnType("json");
            modelBuilder.Entity<Codex365DbUpdate.CGL.Main.Update_CGLMainDocument>().Property(ta => ta.AttachementPointer).HasColumnType("json");
            modelBuilder.Entity<Codex365DbUpdate.CGL.Main.Update_CGLMainDocument>().Property(td => td.TODODetail).HasColumnType("json");

            modelBuilder.Entity<Codex365DbUpdate.CGL.History.Update_CGLHistoryDocument>().Property(t => t.NoSQLAttribute).HasColumnType("jsonb");
            modelBuilder.Entity<Codex365DbUpdate.CGL.History.Update_CGLHistoryDocument>().Property(t => t.HistoryNoSQLAttribute).HasColumnType("jsonb");
            modelBuilder.Entity<Codex365DbUpdate.CGL.History.Update_CGLHistoryDocument>().Property(t => t.Internals).HasColumnType("jsonb");
            modelBuilder.Entity<Codex365DbUpdate.CGL.History.Update_CGLHistoryDocument>().Property(th => th.HistoryPointer).HasColumnType("json");
            modelBuilder.Entity<Codex365DbUpdate.CGL.History.Update_CGLHistoryDocument>().Property(ta => ta.AttachementPointer).HasColumnType("json");
            modelBuilder.Entity<Codex365DbUpdate.CGL.History.Update_CGLHistoryDocument>().Property(td => td.TODODetail).HasColumnType("json");

            modelBuilder.Entity<Codex365DbUpdate.DRADEVO.Main.Update_DRADEVOMainDocument>().Property(t => t.NoSQLAttribute).HasColumnType("jsonb");
            modelBuilder.Entity<Codex365DbUpdate.DRADEVO.Main.Update_DRADEVOMainDocument>().Property(t => t.Internals).HasColumnType("jsonb");
            modelBuilder.Entity<Codex365DbUpdate.DRADEVO.Main.Update_DRADEVOMainDocument>().Property(th => th.HistoryPointer).HasColumnType("json");
            modelBuilder.Entity<Codex365DbUpdate.DRADEVO.Main.Update_DRADEVOMainDocument>().Property(ta => ta.AttachementPointer).HasColumnType("json");
            modelBuilder.Entity<Codex365DbUpdate.DRADEVO.Main.Update_DRADEVOMainDocument>().Property(td => td.TODODetail).HasColumnType("json");

            modelBuilder.Entity<Update_DRADEVOHistoryDocument>().Property(t => t.NoSQLAttribute).HasColumnType("jsonb");
            modelBuilder.Entity<Update_DRADEVOHistoryDocument>().Property(t => t.HistoryNoSQLAttribute).HasColumnType("jsonb");
            modelBuilder.Entity<Update_DRADEVOHistoryDocument>().Property(t => t.Internals).HasColumnType("jsonb");
            modelBuilder.Entity<Update_DRADEVOHistoryDocument>().Property(th => th.HistoryPointer).HasColumnType("json");
            modelBuilder.Entity<Update_DRADEVOHistoryDocument>().Property(ta => ta.AttachementPointer).HasColumnType("json");
            modelBuilder.Entity<Update_DRADEVOHistoryDocument>().Property(td => td.TODODetail).HasColumnType("json");

            // The internal types store their string payloads as jsonb, and the configuration type
            // stores its Behaviour and Configuration values the same way. These fields can then be
            // searched inside with the same operators as the document attributes.
            modelBuilder.Entity<CodexInternal>().Property(t => t.NoSQLString).HasColumnType("jsonb");
            modelBuilder.Entity<CodexInternal>().Property(t => t.NoSQLStringInternal).HasColumnType("jsonb");
            modelBuilder.Entity<CodexInternalConfiguration>().Property(t => t.Behaviour).HasColumnType("jsonb");
            modelBuilder.Entity<CodexInternalConfiguration>().Property(t => t.Configuration).HasColumnType("jsonb");
            modelBuilder.Entity<CodexInternal>().Property(t => t.NoSQLString).HasColumnType("jsonb");

            // UpdateLog is registered with conventions only. Its columns take the default types
            // Npgsql picks for each property, with snake case names.
            modelBuilder.Entity<UpdateLog>();
        }

    }

}
