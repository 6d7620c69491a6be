using Codex365Db.BaseEntities.History;
using Codex365Db.Codex.History;
using Codex365Db.Codex.Main;
using Codex365Db.CGL.History;
using Codex365Db.CGL.Main;
using Codex365Db.System;
using Codex365Db.DRADEVO.History;
using Codex365Db.DRADEVO.Main;
using Codex365Domain.Codex365Internal;
using Codex365Domain.Codex365Internals;
using Codex365DbUpdate.Codex.History;
using Codex365DbUpdate.Codex.Update;
using Codex365DbUpdate.Codex.Main;
using Codex365DbUpdate.CGL.History;
using Codex365DbUpdate.CGL.Update;
using Codex365DbUpdate.CGL.Main.Main;
using Codex365DbUpdate.CGL.Main;
using Codex365DbUpdate.DRADEVO.History;
using Codex365DbUpdate.DRADEVO.Main;
using Codex365DbUpdate.DRADEVO.Update;
using Codex365DbUpdate.System;
using Microsoft.EntityFrameworkCore;

namespace Calnero.Database
{
    /// <summary>
    /// EF Core context for the master database: the system, document, update-copy and internal
    /// tables all map here, and the connection string comes in through the constructor instead of
    /// through DbContextOptions.
    /// </summary>
    public class Codex365MasterDbContext : DbContext
    {
        private string? _connectionString;

        #region OnModelCreating
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            #region System
            // Entity<T>() with no further calls registers the type by convention, so its keys and
            // column types come from the class and its annotations.
            modelBuilder.Entity<Codex365Application>();
            modelBuilder.Entity<Codex365Configuration>();
            modelBuilder.Entity<Codex365Cryptography>();
            modelBuilder.Entity<Codex365DocumentEncoding>();
            modelBuilder.Entity<Codex365DBVersionInformation>();
            modelBuilder.Entity<Codex365DocumentFormat>();
            modelBuilder.Entity<Codex365Language>();
            modelBuilder.Entity<OfficeApplications>();
            #endregion

            #region Codex
            // Trace and summary tables of the three collections, mapped by convention.
            modelBuilder.Entity<CodexUpdateTrace>();
            modelBuilder.Entity<CGLUpdateTrace>();
            modelBuilder.Entity<DRADEVOUpdateTrace>();
            modelBuilder.Entity<CodexSummary>();
            modelBuilder.Entity<CGLSummary>();
            modelBuilder.Entity<DRADEVOSummary>();

            #region Main
            modelBuilder.Entity<CodexDocumentAttributeAuthor>();
            modelBuilder.Entity<CodexDocumentAttributeReserved>();
            modelBuilder.Entity<CodexDocumentAttributeSubject>();
            modelBuilder.Entity<CodexDocumentAttributeType>();
            modelBuilder.Entity<CodexDocumentAttributeWords>();
            modelBuilder.Entity<CodexDocumentAttributeCategory>();
            modelBuilder.Entity<CodexDocumentAttributeStatus>();

            // AttributeHistory comes from the shared base-entity history namespace, not from one
            // collection. It is listed here among the CGL attributes.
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

            // Mixed JSON types on each document: the attribute and internals fields use jsonb,
            // which is stored parsed and can be indexed and queried by key, and the pointer fields
            // use json, which keeps the text exactly as written. Changing a type here alters the
            // column and needs a migration.
            modelBuilder.Entity<CodexMainDocument>()
                .Property(t => t.NoSQLAttribute)
                .HasColumnType("jsonb");

            modelBuilder.Entity<CodexMainDocument>()
                .Property(t => t.Internals)
                .HasColumnType("jsonb");

            modelBuilder.Entity<CodexMainDocument>()
                .Property(th => th.HistoryPointer)
                .HasColumnType("json");

            modelBuilder.Entity<CodexMainDocument>()
                .Property(ta => ta.AttachementPointer)
                .HasColumnType("json");
            #endregion

            #region History
            // History documents carry a second jsonb field, HistoryNoSQLAttribute, next to
            // NoSQLAttribute. Every history type in each collection and its update copy maps the
            // same five fields.
            modelBuilder.Entity<CodexHistoryDocument>()
                   .Property(t => t.NoSQLAttribute)
                   .HasColumnType("jsonb");

            modelBuilder.Entity<CodexHistoryDocument>()
                .Property(t => t.HistoryNoSQLAttribute)
                .HasColumnType("jsonb");

            modelBuilder.Entity<CodexHistoryDocument>()
                .Property(t => t.Internals)
                .HasColumnType("jsonb");

            modelBuilder.Entity<CodexHistoryDocument>()
                .Property(th => th.HistoryPointer)
                .HasColumnType("json");

            modelBuilder.Entity<CodexHistoryDocument>()
                .Property(ta => ta.AttachementPointer)
                .HasColumnType("json");
            #endregion
            #endregion

            #region CGL
            modelBuilder.Entity<CGLMainDocument>()
                .Property(t => t.NoSQLAttribute)
                .HasColumnType("jsonb");

            modelBuilder.Entity<CGLMainDocument>()
                .Property(t => t.Internals)
                .HasColumnType("jsonb");

            modelBuilder.Entity<CGLMainDocument>()
                .Property(th => th.HistoryPointer)
                .HasColumnType("json");

            modelBuilder.Entity<CGLMainDocument>()
                .Property(ta => ta.AttachementPointer)
                .HasColumnType("json");

            modelBuilder.Entity<CGLHistoryDocument>()
                .Property(t => t.NoSQLAttribute)
                .HasColumnType("jsonb");

            modelBuilder.Entity<CGLHistoryDocument>()
                .Property(t => t.HistoryNoSQLAttribute)
                .HasColumnType("jsonb");

            modelBuilder.Entity<CGLHistoryDocument>()
                .Property(t => t.Internals)
                .HasColumnType("jsonb");

            modelBuilder.Entity<CGLHistoryDocument>()
                .Property(th => th.HistoryPointer)
                .HasColumnType("json");

            modelBuilder.Entity<CGLHistoryDocument>()
                .Property(ta => ta.AttachementPointer)
                .HasColumnType("json");

            // Only the two history documents of this collection and DRADEVO set Id generation by hand.
            // ValueGeneratedOnAdd lets the Npgsql provider choose how to generate it, while DRADEVO
            // below asks for an identity column explicitly.
            modelBuilder.Entity<CGLHistoryDocument>()
                    .Property(b => b.Id)
                    .ValueGeneratedOnAdd();
            #endregion

            #region DRADEVO
            modelBuilder.Entity<DRADEVOMainDocument>()
                .Property(t => t.NoSQLAttribute)
                .HasColumnType("jsonb");

            modelBuilder.Entity<DRADEVOMainDocument>()
                .Property(t => t.Internals)
                .HasColumnType("jsonb");

            modelBuilder.Entity<DRADEVOMainDocument>()
                .Property(th => th.HistoryPointer)
                .HasColumnType("json");

            modelBuilder.Entity<DRADEVOMainDocument>()
                .Property(ta => ta.AttachementPointer)
                .HasColumnType("json");

            modelBuilder.Entity<DRADEVOHistoryDocument>()
                .Property(t => t.NoSQLAttribute)
                .HasColumnType("jsonb");

            modelBuilder.Entity<DRADEVOHistoryDocument>()
                .Property(t => t.HistoryNoSQLAttribute)
                .HasColumnType("jsonb");

            modelBuilder.Entity<DRADEVOHistoryDocument>()
                .Property(t => t.Internals)
                .HasColumnType("jsonb");

            modelBuilder.Entity<DRADEVOHistoryDocument>()
                .Property(th => th.HistoryPointer)
                .HasColumnType("json");

            modelBuilder.Entity<DRADEVOHistoryDocument>()
                .Property(ta => ta.AttachementPointer)
                .HasColumnType("json");

            // UseIdentityColumn makes PostgreSQL generate the Id on insert, so new DRADEVO history
            // rows should leave Id at its default.
            modelBuilder.Entity<DRADEVOHistoryDocument>()
                .Property(b => b.Id)
                .UseIdentityColumn();
            #endregion

            #region Update | History
            #region System
            // System tables repeated as update copies, one for each system entity registered
            // above.
            modelBuilder.Entity<Update_Codex365Application>();
            modelBuilder.Entity<Update_Codex365Configuration>();
            modelBuilder.Entity<Update_Codex365Cryptography>();
            modelBuilder.Entity<Update_Codex365DocumentEncoding>();
            modelBuilder.Entity<Update_Codex365DBVersionInformation>();
            modelBuilder.Entity<Update_Codex365DocumentFormat>();
            modelBuilder.Entity<Update_Codex365Language>();
            modelBuilder.Entity<Update_OfficeApplications>();
            #endregion

            #region Codex
            modelBuilder.Entity<Update_CodexInfo>();
            modelBuilder.Entity<Update_CodexScripts>();
            modelBuilder.Entity<Update_CGLInfo>();
            modelBuilder.Entity<Update_CGLScripts>();
            modelBuilder.Entity<Update_DRADEVOInfo>();
            modelBuilder.Entity<Update_DRADEVOScripts>();

            #region Main
            modelBuilder.Entity<Update_CodexDocumentAttributeAuthor>();
            modelBuilder.Entity<Update_CodexDocumentAttributeReserved>();
            modelBuilder.Entity<Update_CodexDocumentAttributeSubject>();
            modelBuilder.Entity<Update_CodexDocumentAttributeType>();
            modelBuilder.Entity<Update_CodexDocumentAttributeWords>();
            modelBuilder.Entity<Update_CodexDocumentAttributeCategory>();
            modelBuilder.Entity<Update_CodexDocumentAttributeStatus>();
            // Registering the same entity type a second time is allowed. ModelBuilder.Entity
            // returns the existing configuration, so this line has no further effect.
            modelBuilder.Entity<Update_CodexDocumentAttributeReserved>();

            modelBuilder.Entity<Update_CGLDocumentAttributeAuthor>();
            modelBuilder.Entity<Update_CGLDocumentAttributeReserved>();
            modelBuilder.Entity<Update_CGLDocumentAttributeSubject>();
            modelBuilder.Entity<Update_CGLDocumentAttributeType>();
            modelBuilder.Entity<Update_CGLDocumentAttributeWords>();
            modelBuilder.Entity<Update_CGLDocumentAttributeCategory>();
            modelBuilder.Entity<Update_CGLDocumentAttributeStatus>();
            // Repeats the registration made a few lines above, so it adds nothing to the model.
            modelBuilder.Entity<Update_CGLDocumentAttributeReserved>();

            modelBuilder.Entity<Update_DRADEVODocumentAttributeAuthor>();
            modelBuilder.Entity<Update_DRADEVODocumentAttributeReserved>();
            modelBuilder.Entity<Update_DRADEVODocumentAttributeSubject>();
            modelBuilder.Entity<Update_DRADEVODocumentAttributeType>();
            modelBuilder.Entity<Update_DRADEVODocumentAttributeWords>();
            modelBuilder.Entity<Update_DRADEVODocumentAttributeCategory>();
            modelBuilder.Entity<Update_DRADEVODocumentAttributeStatus>();
            // Repeats the registration made a few lines above, so it adds nothing to the model.
            modelBuilder.Entity<Update_DRADEVODocumentAttributeReserved>();

            modelBuilder.Entity<Update_CodexMainDocument>()
                .Property(t => t.NoSQLAttribute)
                .HasColumnType("jsonb");

            modelBuilder.Entity<Update_CodexMainDocument>()
                .Property(t => t.Internals)
                .HasColumnType("jsonb");

            modelBuilder.Entity<Update_CodexMainDocument>()
                .Property(th => th.HistoryPointer)
                .HasColumnType("json");

            modelBuilder.Entity<Update_CodexMainDocument>()
                .Property(ta => ta.AttachementPointer)
                .HasColumnType("json");

            modelBuilder.Entity<Update_CodexMainDocument>()
                .Property(td => td.TODODetail)
                .HasColumnType("json");
            #endregion

            #region History

            modelBuilder.Entity<Update_CodexHistoryDocument>()
                   .Property(t => t.NoSQLAttribute)
                   .HasColumnType("jsonb");

            modelBuilder.Entity<Update_CodexHistoryDocument>()
                .Property(t => t.HistoryNoSQLAttribute)
                .HasColumnType("jsonb");

            modelBuilder.Entity<Update_CodexHistoryDocument>()
                .Property(t => t.Internals)
                .HasColumnType("jsonb");

            modelBuilder.Entity<Update_CodexHistoryDocument>()
                .Property(th => th.HistoryPointer)
                .HasColumnType("json");

            modelBuilder.Entity<Update_CodexHistoryDocument>()
                .Property(ta => ta.AttachementPointer)
                .HasColumnType("json");

            modelBuilder.Entity<Update_CodexHistoryDocument>()
                .Property(td => td.TODODetail)
                .HasColumnType("json");
            #endregion
            #endregion

            #region CGL
            modelBuilder.Entity<Update_CGLMainDocument>()
                .Property(t => t.NoSQLAttribute)
                .HasColumnType("jsonb");

            modelBuilder.Entity<Update_CGLMainDocument>()
                .Property(t => t.Internals)
                .HasColumnType("jsonb");

            modelBuilder.Entity<Update_CGLMainDocument>()
                .Property(th => th.HistoryPointer)
                .HasColumnType("json");

            modelBuilder.Entity<Update_CGLMainDocument>()
                .Property(ta => ta.AttachementPointer)
                .HasColumnType("json");

            modelBuilder.Entity<Update_CGLMainDocument>()
                .Property(td => td.TODODetail)
                .HasColumnType("json");

            modelBuilder.Entity<Update_CGLHistoryDocument>()
                .Property(t => t.NoSQLAttribute)
                .HasColumnType("jsonb");

            modelBuilder.Entity<Update_CGLHistoryDocument>()
                .Property(t => t.HistoryNoSQLAttribute)
                .HasColumnType("jsonb");

            modelBuilder.Entity<Update_CGLHistoryDocument>()
                .Property(t => t.Internals)
                .HasColumnType("jsonb");

            modelBuilder.Entity<Update_CGLHistoryDocument>()
                .Property(th => th.HistoryPointer)
                .HasColumnType("json");

            modelBuilder.Entity<Update_CGLHistoryDocument>()
                .Property(ta => ta.AttachementPointer)
                .HasColumnType("json");

            modelBuilder.Entity<Update_CGLHistoryDocument>()
                .Property(td => td.TODODetail)
                .HasColumnType("json");
            #endregion

            #region DRADEVO
            modelBuilder.Entity<Update_DRADEVOMainDocument>()
                .Property(t => t.NoSQLAttribute)
                .HasColumnType("jsonb");

            modelBuilder.Entity<Update_DRADEVOMainDocument>()
                .Property(t => t.Internals)
                .HasColumnType("jsonb");

            modelBuilder.Entity<Update_DRADEVOMainDocument>()
                .Property(th => th.HistoryPointer)
                .HasColumnType("json");

            modelBuilder.Entity<Update_DRADEVOMainDocument>()
                .Property(ta => ta.AttachementPointer)
                .HasColumnType("json");

            modelBuilder.Entity<Update_DRADEVOMainDocument>()
                .Property(td => td.TODODetail)
                .HasColumnType("json");

            modelBuilder.Entity<Update_DRADEVOHistoryDocument>()
                .Property(t => t.NoSQLAttribute)
                .HasColumnType("jsonb");

            modelBuilder.Entity<Update_DRADEVOHistoryDocument>()
                .Property(t => t.HistoryNoSQLAttribute)
                .HasColumnType("jsonb");

            modelBuilder.Entity<Update_DRADEVOHistoryDocument>()
                .Property(t => t.Internals)
                .HasColumnType("jsonb");

            modelBuilder.Entity<Update_DRADEVOHistoryDocument>()
                .Property(th => th.HistoryPointer)
                .HasColumnType("json");

            modelBuilder.Entity<Update_DRADEVOHistoryDocument>()
                .Property(ta => ta.AttachementPointer)
                .HasColumnType("json");

            modelBuilder.Entity<Update_DRADEVOHistoryDocument>()
                .Property(td => td.TODODetail)
                .HasColumnType("json");
            #endregion
            #endregion

            #region Codex365Internal

            modelBuilder.Entity<CodexInternal>()
                .Property(t1 => t1.NoSQLString)
                .HasColumnType("jsonb");

            modelBuilder.Entity<CodexInternal>()
                .Property(t2 => t2.NoSQLStringInternal)
                .HasColumnType("jsonb");

            // Behaviour and Configuration are stored as jsonb, so their contents can be queried by
            // key inside PostgreSQL.
            modelBuilder.Entity<CodexInternalConfiguration>()
                .Property(t1 => t1.Behaviour)
                .HasColumnType("jsonb");

            modelBuilder.Entity<CodexInternalConfiguration>()
                .Property(t1 => t1.Configuration)
                .HasColumnType("jsonb");

            // Configures NoSQLString a second time with the same column type, so the mapping stays
            // unchanged.
            modelBuilder.Entity<CodexInternal>()
                .Property(t1 => t1.NoSQLString)
                .HasColumnType("jsonb");

            #endregion

            // UpdateLog is registered outside every region and is not split by collection.
            modelBuilder.Entity<UpdateLog>();
        }
        #endregion

        #region OnConfiguring
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            #region Logger
            // OnConfiguring runs on every instance. This guard lets a caller who has already
            // supplied options keep them, so the Npgsql and snake-case settings below apply only
            // when nothing else configured the context.
            if (!optionsBuilder.IsConfigured)
            {
                // Sensitive data logging puts parameter values, including document contents, into
                // logs and exception messages.
#if DEBUG
                optionsBuilder.EnableSensitiveDataLogging();
#endif

                // The snake-case convention renames every table, column and key, so
                // CodexMainDocument.NoSQLAttribute becomes codex_main_document.no_sql_attribute.
                // Dropping or changing this call after tables exist changes every mapped name the
                // model expects.
                optionsBuilder
                    .UseNpgsql(_connectionString)
                    .UseSnakeCaseNamingConvention();
            }
            #endregion
        }
        #endregion

        #region Constructor
        public Codex365MasterDbContext(Codex365MainDBSettings dBSettings)
        {
            // Stored here and read only in OnConfiguring. If it is null when the guard above
            // passes, the failure comes on first database use, not at construction.
            this._connectionString = dBSettings.PostgreSQLConnectionString;
        }
        #endregion
    }
}
