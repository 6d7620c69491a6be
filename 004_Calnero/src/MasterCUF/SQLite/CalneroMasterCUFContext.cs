/*
 * Maps the CUF update, system, document-attribute, history and main-document entities onto a
 * SQLite database through Entity Framework Core. The connection string comes either from a
 * caller's CUFSqlLiteDbSettings or, through the internal parameterless constructor, from a newly
 * built default settings object. It is kept in a field and only used when EF Core calls
 * OnConfiguring. OnModelCreating registers each DbSet's entity type, giving the system and
 * document-attribute types fixed table names and leaving the rest to EF Core's naming conventions.
 */
using Codex365DbCUF.Update;
using Calnero.Database;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Codex365DbCUF.History;
using Codex365DbCUF.Main;
using Calnero.CUF365.System;

namespace MasterCUF.SQLite
{
    public class Codex365MasterCUFContext : DbContext
    {
        /// <summary>
        /// Set only by the constructors and read only in OnConfiguring, so it must be populated
        /// before the context first touches the database.
        /// </summary>
        private string _connectionString;

        /// <summary>
        /// For entities that OnModelCreating gives no ToTable name, EF Core's convention can take
        /// the table name from these property names, so renaming one may change the table it maps
        /// to.
        /// </summary>
        public DbSet<CUF_ForApplication> _cufForApplication { get; set; }
        public DbSet<CUF_VersionInformation> _cufVersionInformation { get; set; }
        public DbSet<CUF_UpdateInformation> _updateInformation { get; set; }
        public DbSet<CUF_Codex365Application> _codex365Applications { get; set; }
        public DbSet<CUF_Codex365Configuration> _codex365Configuration { get; set; }
        public DbSet<CUF_Codex365DBVersionInformation> _codex365DbVersionInformation { get; set; }
        public DbSet<CUF_Codex365Cryptography> _codex365Cryptography { get; set; }
        public DbSet<CUF_Codex365DocumentEncoding> _codex365DocumentEncoding { get; set; }
        public DbSet<CUF_Codex365DocumentFormat> _codex365DocumentFormats { get; set; }
        public DbSet<CUF_Codex365Language> _codex365Languages { get; set; }
        public DbSet<CUF_OfficeApplication> _officeApplication { get; set; }
        public DbSet<CUF_DocumentAttributeAuthor> _documentAttributeAuthors { get; set; }
        public DbSet<CUF_DocumentAttributeType> _documentAttributeTypes { get; set; }
        public DbSet<CUF_DocumentAttributeSubject> _documentAttributeSubjects { get; set; }
        public DbSet<CUF_DocumentAttributeWords> _documentAttributeWords { get; set; }
        public DbSet<CUF_DocumentAttributeReserved> _documentAttributeReserved { get; set; }
        public DbSet<CUF_DocumentAttributeStatus> _documentAttributeStatus { get; set; }
        public DbSet<CUF_DocumentAttributeCategory> _documentAttributeCategory { get; set; }
        public DbSet<CUF_Scripts> _updateScripts { get; set; }
        public DbSet<CUF_HistoryDocument> _historydocuments { get; set; }
        public DbSet<CUF_MainDocument> _mainDocuments { get; set; }


        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // Leaves any provider already configured on the builder in place; SQLite with the
            // stored string is applied only when nothing else configured the options.
            if (!optionsBuilder.IsConfigured)
            {
                optionsBuilder.UseSqlite(_connectionString);
                // Keeps the pending-model-changes warning from being raised when migrations are
                // applied while the model differs from the latest migration snapshot.
                optionsBuilder.ConfigureWarnings(w => w.Ignore(RelationalEventId.PendingModelChangesWarning));
            }
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            base.OnModelCreating(modelBuilder);

            // Registered without ToTable, so these keep convention-based table names, unlike the
            // system and attribute entities below.
            modelBuilder.Entity<CUF_ForApplication>();
            modelBuilder.Entity<CUF_VersionInformation>();

            // Fixed table names keep these entities bound to the sys_ tables whatever the class or
            // property names are.
            modelBuilder.Entity<CUF_Codex365Application>().ToTable("sys_codex365_applications");
            modelBuilder.Entity<CUF_Codex365Configuration>().ToTable("sys_codex365_configurations");
            modelBuilder.Entity<CUF_Codex365DBVersionInformation>().ToTable("sys_database_version_information");
            modelBuilder.Entity<CUF_Codex365Cryptography>().ToTable("sys_codex365_cryptography");
            modelBuilder.Entity<CUF_Codex365DocumentEncoding>().ToTable("sys_codex365_document_encodings");
            modelBuilder.Entity<CUF_Codex365DocumentFormat>().ToTable("sys_codex365_document_formats");
            modelBuilder.Entity<CUF_Codex365Language>().ToTable("sys_codex365_document_languages");
            modelBuilder.Entity<CUF_OfficeApplication>().ToTable("sys_office_application");

            // The document-attribute lookups share the main_document_attribute_ prefix.
            modelBuilder.Entity<CUF_DocumentAttributeAuthor>().ToTable("main_document_attribute_authors");
            modelBuilder.Entity<CUF_DocumentAttributeType>().ToTable("main_document_attribute_types");
            modelBuilder.Entity<CUF_DocumentAttributeSubject>().ToTable("main_document_attribute_subjects");
            modelBuilder.Entity<CUF_DocumentAttributeWords>().ToTable("main_document_attribute_words");
            modelBuilder.Entity<CUF_DocumentAttributeReserved>().ToTable("main_document_attribute_reserved");
            modelBuilder.Entity<CUF_DocumentAttributeStatus>().ToTable("main_document_attribute_status");
            modelBuilder.Entity<CUF_DocumentAttributeCategory>().ToTable("main_document_attribute_category");
            modelBuilder.Entity<CUF_Scripts>();
            modelBuilder.Entity<CUF_UpdateInformation>();
            modelBuilder.Entity<CUF_HistoryDocument>();
            modelBuilder.Entity<CUF_MainDocument>();
        }

        /// <summary>
        /// Used by the design-time factory; the default settings object supplies the connection
        /// string.
        /// </summary>
        internal Codex365MasterCUFContext() : base()
        {
            CUFSqlLiteDbSettings settings = new CUFSqlLiteDbSettings();
            _connectionString = settings.ConnectionString;
        }

        /// <summary>
        /// Copies the string once, so later changes to dBSettings do not reach this context.
        /// </summary>
        public Codex365MasterCUFContext(CUFSqlLiteDbSettings dBSettings) : base()
        {
            _connectionString = dBSettings.ConnectionString;
        }
    }
}
