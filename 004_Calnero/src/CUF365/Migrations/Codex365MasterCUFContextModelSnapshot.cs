/*
 * Describes to Entity Framework Core's migration tooling the full SQLite layout that
 * Codex365MasterCUFContext maps: every entity, its properties with CLR and SQLite storage types,
 * recorded lengths, nullability, primary key and table name. When a migration is added or removed,
 * the tooling builds the model written here and compares it with the context's current model, and
 * each difference becomes a migration operation, so this description has to match the schema the
 * latest migration left behind. Most tables share a block of Row and Update bookkeeping columns
 * and a byte-array concurrency token. No relationships, foreign keys or indexes other than primary
 * keys are recorded for any entity.
 */
using System;
using Calnero.CUF365.System;
using Codex365DbCUF.History;
using Codex365DbCUF.Main;
using Codex365DbCUF.Update;
using MasterCUF.SQLite;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace CUF365.Migrations
{
    /// <summary>
    /// The DbContext attribute binds this snapshot to Codex365MasterCUFContext. The tooling finds
    /// the snapshot for a context through this attribute, so the type named here must be the
    /// context whose migrations sit in the CUF365.Migrations namespace; a second context would need
    /// its own snapshot class.
    /// </summary>
    [DbContext(typeof(Codex365MasterCUFContext))]
    class Codex365MasterCUFContextModelSnapshot : ModelSnapshot
    {
        /// <summary>
        /// BuildModel rebuilds the previous model as a series of fluent calls on modelBuilder.
        /// Queries and SaveChanges use the model the context builds for itself, not this one, so an
        /// edit here changes only what the next migration diff contains, not how data is read or
        /// written today.
        /// </summary>
        protected override void BuildModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("ProductVersion", "3.1.16");

            // Each Entity block names the entity type by string and then lists properties, key and
            // table. The CLR type in Property<T> fixes nullability for value types: int, float,
            // DateTime and Guid give NOT NULL columns, while int?, float?, DateTime?, bool? and
            // Guid? allow NULL, and strings are nullable unless IsRequired is called.
            modelBuilder.Entity("Codex365.CUF365.System.CUF_Codex365Application", b => {
                // CodexApplicationId becomes the key below. A single key column declared exactly
                // as INTEGER is treated by SQLite as an alias of the rowid, so its values must be
                // unique integers and lookups by it use the table's own row order rather than a
                // separate index.
                b.Property<int>("CodexApplicationId")
                    .HasColumnType("INTEGER");

                // HasMaxLength is recorded in the model only; SQLite does not enforce declared
                // lengths on TEXT, so a 200-character ApplicationDescription is stored without
                // error despite the 128 limit. Any limit that matters has to be checked before
                // SaveChanges.
                b.Property<string>("ApplicationDescription")
                    .HasColumnType("TEXT")
                    .HasMaxLength(128);

                // The recorded limits differ between related columns: ApplicationFullName allows
                // 64 characters while ApplicationName allows 128, so a value copied from the name
                // into the full name can exceed the recorded limit even though SQLite still
                // accepts it.
                b.Property<string>("ApplicationFullName")
                    .HasColumnType("TEXT")
                    .HasMaxLength(64);

                b.Property<string>("ApplicationName")
                    .HasColumnType("TEXT")
                    .HasMaxLength(128);

                b.Property<string>("ApplicationNameSuffix")
                    .HasColumnType("TEXT")
                    .HasMaxLength(32);

                b.Property<string>("ApplicationNameSuffixExtended")
                    .HasColumnType("TEXT")
                    .HasMaxLength(64);

                b.Property<string>("ApplicationSchemaName")
                    .HasColumnType("TEXT");

                b.Property<int>("ApplicationType")
                    .HasColumnType("INTEGER");

                // The property Data_Id is stored in a column named data_id; raw SQL, views and
                // triggers must use the column name. The Guid is written in its text form into a
                // TEXT column, so SQL comparisons against it are string comparisons and must use
                // the same text format.
                b.Property<Guid>("Data_Id")
                    .HasColumnType("TEXT")
                    .HasColumnName("data_id");

                // DisplayOrder is a single-precision float in a REAL column. SQLite keeps REAL as
                // an 8-byte double, so the float widens on write and narrows on read; an order of
                // 1.5 placed between 1 and 2 survives this round trip exactly. Here it is
                // required, unlike the nullable DisplayOrder in the document and attribute tables.
                b.Property<float>("DisplayOrder")
                    .HasColumnType("REAL");

                b.Property<int>("RowAccess")
                    .HasColumnType("INTEGER");

                // DateTime values are saved as text in TEXT columns, so ORDER BY and range filters
                // in SQLite compare strings, and the DateTimeKind is not kept, so values read back
                // are unspecified-kind. RowCreationDate is non-nullable, so an entity saved
                // without setting it stores DateTime.MinValue rather than NULL.
                b.Property<DateTime>("RowCreationDate")
                    .HasColumnType("TEXT");

                b.Property<DateTime>("RowModificationDate")
                    .HasColumnType("TEXT");

                // Changing the CLR type, nullability or length of an existing column such as
                // RowStatus makes the next migration alter that column, and SQLite's ALTER TABLE
                // cannot change an existing column in place, so such a change needs the table
                // rebuilt with its data copied across.
                b.Property<int>("RowStatus")
                    .HasColumnType("INTEGER");

                // RowTimeStamp is a concurrency token generated on insert and update: EF sends no
                // value for it, reads the stored bytes back after saving, and adds the original
                // bytes to the WHERE clause of every UPDATE and DELETE. If another writer has
                // changed those bytes, zero rows match and SaveChanges throws
                // DbUpdateConcurrencyException. SQLite has no automatic rowversion type, so the
                // bytes change only when the database itself writes them.
                b.Property<byte[]>("RowTimeStamp")
                    .IsConcurrencyToken()
                    .ValueGeneratedOnAddOrUpdate()
                    .HasColumnType("BLOB");

                // RowAccess, RowStatus and RowVisible are required integers with no check
                // constraint in this model, so any int value is storable and an unset one is saved
                // as 0.
                b.Property<int>("RowVisible")
                    .HasColumnType("INTEGER");

                b.Property<int>("TODO")
                    .HasColumnType("INTEGER");

                b.Property<string>("TODODetail")
                    .HasColumnType("TEXT");

                b.Property<string>("Tag")
                    .HasColumnType("TEXT")
                    .HasMaxLength(1024);

                // All Update* columns are nullable, unlike the Row* columns above, so a row can
                // exist with no update bookkeeping at all. Filters on them must handle NULL: a
                // condition such as UpdateStatus = 0 is not true for a NULL UpdateStatus, so those
                // rows are left out.
                b.Property<int?>("UpdateAccess")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("UpdateCreationDate")
                    .HasColumnType("TEXT");

                b.Property<DateTime?>("UpdateLastAccess")
                    .HasColumnType("TEXT");

                b.Property<DateTime?>("UpdateModificationDate")
                    .HasColumnType("TEXT");

                b.Property<int?>("UpdateStatus")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("UpdateStatusDate")
                    .HasColumnType("TEXT");

                // update_data_id follows the same renaming as data_id. Both Guids are
                // non-nullable, so every insert writes a value for each, and nothing in the model
                // links either of them to another table.
                b.Property<Guid>("Update_Data_Id")
                    .HasColumnType("TEXT")
                    .HasColumnName("update_data_id");

                // HasKey declares a single-column primary key, so inserting a second row with an
                // existing CodexApplicationId fails with a UNIQUE constraint error and SaveChanges
                // throws.
                b.HasKey("CodexApplicationId");

                // The table name is recorded explicitly, so renaming the entity class or its DbSet
                // does not rename sys_codex365_applications; only a different table name in the
                // context's model becomes a table change in the next migration.
                b.ToTable("sys_codex365_applications");
            });

            // Configuration rows keyed by Id hold unbounded Behaviour and Configuration text, a
            // required integer Version and a required VersionDate. Compared with the application
            // table they have no Tag, DisplayOrder or UpdateStatus, and instead carry Correction,
            // StatusInUpdate, UpdatePortion and UpdateTag.
            modelBuilder.Entity("Codex365.CUF365.System.CUF_Codex365Configuration", b => {
                b.Property<int>("Id")
                    .HasColumnType("INTEGER");

                b.Property<string>("Behaviour")
                    .HasColumnType("TEXT");

                b.Property<string>("Configuration")
                    .HasColumnType("TEXT");

                // Correction is nullable, so a row without a correction number stores NULL rather
                // than 0; a filter such as Correction > 0 skips those rows, and so does Correction
                // = 0.
                b.Property<int?>("Correction")
                    .HasColumnType("INTEGER");

                b.Property<Guid>("Data_Id")
                    .HasColumnType("TEXT")
                    .HasColumnName("data_id");

                b.Property<int>("RowAccess")
                    .HasColumnType("INTEGER");

                b.Property<DateTime>("RowCreationDate")
                    .HasColumnType("TEXT");

                b.Property<DateTime>("RowModificationDate")
                    .HasColumnType("TEXT");

                b.Property<int>("RowStatus")
                    .HasColumnType("INTEGER");

                b.Property<byte[]>("RowTimeStamp")
                    .IsConcurrencyToken()
                    .ValueGeneratedOnAddOrUpdate()
                    .HasColumnType("BLOB");

                b.Property<int>("RowVisible")
                    .HasColumnType("INTEGER");

                // StatusInUpdate and UpdatePortion are nullable integers and UpdateTag is
                // unbounded text; this trio also appears on the history, main document and
                // attribute tables, so code that copies update state between those tables can
                // carry it over column for column.
                b.Property<int?>("StatusInUpdate")
                    .HasColumnType("INTEGER");

                b.Property<int>("TODO")
                    .HasColumnType("INTEGER");

                b.Property<string>("TODODetail")
                    .HasColumnType("TEXT");

                b.Property<int?>("UpdateAccess")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("UpdateCreationDate")
                    .HasColumnType("TEXT");

                b.Property<DateTime?>("UpdateLastAccess")
                    .HasColumnType("TEXT");

                b.Property<DateTime?>("UpdateModificationDate")
                    .HasColumnType("TEXT");

                b.Property<int?>("UpdatePortion")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("UpdateStatusDate")
                    .HasColumnType("TEXT");

                b.Property<string>("UpdateTag")
                    .HasColumnType("TEXT");

                b.Property<Guid>("Update_Data_Id")
                    .HasColumnType("TEXT")
                    .HasColumnName("update_data_id");

                // Version and VersionDate are both required; an entity saved without setting them
                // writes 0 and DateTime.MinValue, so at the database level a version never set
                // looks the same as version 0.
                b.Property<int>("Version")
                    .HasColumnType("INTEGER");

                b.Property<DateTime>("VersionDate")
                    .HasColumnType("TEXT");

                b.HasKey("Id");

                b.ToTable("sys_codex365_configurations");
            });

            // Cryptography rows are keyed by AlgorithmId and describe an algorithm through a name
            // of up to 128 characters, an integer AlgorithmType and a description of up to 1024.
            // Tag here is limited to 128 characters, not the 1024 used by most other tables.
            modelBuilder.Entity("Codex365.CUF365.System.CUF_Codex365Cryptography", b => {
                b.Property<int>("AlgorithmId")
                    .HasColumnType("INTEGER");

                b.Property<string>("AlgorithmName")
                    .HasColumnType("TEXT")
                    .HasMaxLength(128);

                b.Property<int>("AlgorithmType")
                    .HasColumnType("INTEGER");

                b.Property<Guid>("Data_Id")
                    .HasColumnType("TEXT")
                    .HasColumnName("data_id");

                b.Property<string>("Description")
                    .HasColumnType("TEXT")
                    .HasMaxLength(1024);

                b.Property<int>("RowAccess")
                    .HasColumnType("INTEGER");

                b.Property<DateTime>("RowCreationDate")
                    .HasColumnType("TEXT");

                b.Property<DateTime>("RowModificationDate")
                    .HasColumnType("TEXT");

                b.Property<int>("RowStatus")
                    .HasColumnType("INTEGER");

                b.Property<byte[]>("RowTimeStamp")
                    .IsConcurrencyToken()
                    .ValueGeneratedOnAddOrUpdate()
                    .HasColumnType("BLOB");

                b.Property<int>("RowVisible")
                    .HasColumnType("INTEGER");

                b.Property<int>("TODO")
                    .HasColumnType("INTEGER");

                b.Property<string>("TODODetail")
                    .HasColumnType("TEXT");

                b.Property<string>("Tag")
                    .HasColumnType("TEXT")
                    .HasMaxLength(128);

                b.Property<int?>("UpdateAccess")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("UpdateCreationDate")
                    .HasColumnType("TEXT");

                b.Property<DateTime?>("UpdateLastAccess")
                    .HasColumnType("TEXT");

                b.Property<DateTime?>("UpdateModificationDate")
                    .HasColumnType("TEXT");

                b.Property<int?>("UpdateStatus")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("UpdateStatusDate")
                    .HasColumnType("TEXT");

                b.Property<Guid>("Update_Data_Id")
                    .HasColumnType("TEXT")
                    .HasColumnName("update_data_id");

                b.HasKey("AlgorithmId");

                // The table is sys_codex365_cryptography in the singular, unlike the plural names
                // of most sys_codex365 tables, so raw SQL must use exactly this name.
                b.ToTable("sys_codex365_cryptography");
            });

            // Stores a four-part version as separate Major, Minor, Build and Revision integers. To
            // find the highest version in SQL, order by Major, Minor, Build and Revision in that
            // order; sorting a joined string instead would place 1.10 before 1.9 because the
            // comparison is character by character.
            modelBuilder.Entity("Codex365.CUF365.System.CUF_Codex365DBVersionInformation", b => {
                b.Property<int>("Id")
                    .HasColumnType("INTEGER");

                b.Property<int>("Build")
                    .HasColumnType("INTEGER");

                b.Property<Guid>("Data_Id")
                    .HasColumnType("TEXT")
                    .HasColumnName("data_id");

                b.Property<int>("Major")
                    .HasColumnType("INTEGER");

                b.Property<int>("Minor")
                    .HasColumnType("INTEGER");

                b.Property<int>("Revision")
                    .HasColumnType("INTEGER");

                b.Property<int>("RowAccess")
                    .HasColumnType("INTEGER");

                b.Property<DateTime>("RowCreationDate")
                    .HasColumnType("TEXT");

                b.Property<DateTime>("RowModificationDate")
                    .HasColumnType("TEXT");

                b.Property<int>("RowStatus")
                    .HasColumnType("INTEGER");

                b.Property<byte[]>("RowTimeStamp")
                    .IsConcurrencyToken()
                    .ValueGeneratedOnAddOrUpdate()
                    .HasColumnType("BLOB");

                b.Property<int>("RowVisible")
                    .HasColumnType("INTEGER");

                b.Property<int>("TODO")
                    .HasColumnType("INTEGER");

                b.Property<string>("TODODetail")
                    .HasColumnType("TEXT");

                b.Property<string>("Tag")
                    .HasColumnType("TEXT")
                    .HasMaxLength(1024);

                b.Property<int?>("UpdateAccess")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("UpdateCreationDate")
                    .HasColumnType("TEXT");

                b.Property<DateTime?>("UpdateLastAccess")
                    .HasColumnType("TEXT");

                b.Property<DateTime?>("UpdateModificationDate")
                    .HasColumnType("TEXT");

                b.Property<int?>("UpdateStatus")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("UpdateStatusDate")
                    .HasColumnType("TEXT");

                b.Property<Guid>("Update_Data_Id")
                    .HasColumnType("TEXT")
                    .HasColumnName("update_data_id");

                b.HasKey("Id");

                // The table name sys_database_version_information does not follow the sys_codex365
                // prefix of its neighbours; queries and scripts must use it as written.
                b.ToTable("sys_database_version_information");
            });

            // Document encodings are keyed by DocumentEncodingId. EncodingName is the only
            // required string, so inserting an encoding without a name fails with a NOT NULL
            // constraint error, while Description, EcodingSuffix and Tag may all be NULL.
            modelBuilder.Entity("Codex365.CUF365.System.CUF_Codex365DocumentEncoding", b => {
                b.Property<int>("DocumentEncodingId")
                    .HasColumnType("INTEGER");

                b.Property<Guid>("Data_Id")
                    .HasColumnType("TEXT")
                    .HasColumnName("data_id");

                b.Property<string>("Description")
                    .HasColumnType("TEXT")
                    .HasMaxLength(128);

                b.Property<float>("DisplayOrder")
                    .HasColumnType("REAL");

                // EcodingSuffix is the exact property and column name; code and raw SQL must use
                // this spelling, because a property with a different name would appear to the
                // tooling as a new column and the old one as dropped.
                b.Property<string>("EcodingSuffix")
                    .HasColumnType("TEXT")
                    .HasMaxLength(32);

                b.Property<string>("EncodingName")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasMaxLength(128);

                b.Property<int>("RowAccess")
                    .HasColumnType("INTEGER");

                b.Property<DateTime>("RowCreationDate")
                    .HasColumnType("TEXT");

                b.Property<DateTime>("RowModificationDate")
                    .HasColumnType("TEXT");

                b.Property<int>("RowStatus")
                    .HasColumnType("INTEGER");

                b.Property<byte[]>("RowTimeStamp")
                    .IsConcurrencyToken()
                    .ValueGeneratedOnAddOrUpdate()
                    .HasColumnType("BLOB");

                b.Property<int>("RowVisible")
                    .HasColumnType("INTEGER");

                b.Property<int>("TODO")
                    .HasColumnType("INTEGER");

                b.Property<string>("TODODetail")
                    .HasColumnType("TEXT");

                // Tag on encodings is limited to 64 characters, shorter than on any other table in
                // this model.
                b.Property<string>("Tag")
                    .HasColumnType("TEXT")
                    .HasMaxLength(64);

                b.Property<int?>("UpdateAccess")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("UpdateCreationDate")
                    .HasColumnType("TEXT");

                b.Property<DateTime?>("UpdateLastAccess")
                    .HasColumnType("TEXT");

                b.Property<DateTime?>("UpdateModificationDate")
                    .HasColumnType("TEXT");

                b.Property<int?>("UpdateStatus")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("UpdateStatusDate")
                    .HasColumnType("TEXT");

                b.Property<Guid>("Update_Data_Id")
                    .HasColumnType("TEXT")
                    .HasColumnName("update_data_id");

                b.HasKey("DocumentEncodingId");

                b.ToTable("sys_codex365_document_encodings");
            });

            // Document formats combine a name, extension and suffix, an integer FormatVersion with
            // a text description, a MIME string of up to 256 characters, an integer ContentType
            // and an optional icon. Nothing here makes FormatExtension, FormatName or MIME unique,
            // so two formats with the same extension are both accepted.
            modelBuilder.Entity("Codex365.CUF365.System.CUF_Codex365DocumentFormat", b => {
                b.Property<int>("DocumentFormatId")
                    .HasColumnType("INTEGER");

                b.Property<int>("ContentType")
                    .HasColumnType("INTEGER");

                b.Property<Guid>("Data_Id")
                    .HasColumnType("TEXT")
                    .HasColumnName("data_id");

                // DisplayICON keeps the icon bytes inside the row, so loading a whole format
                // entity also reads the image; a query that needs only names can project those
                // columns and skip the blob.
                b.Property<byte[]>("DisplayICON")
                    .HasColumnType("BLOB");

                b.Property<float>("DisplayOrder")
                    .HasColumnType("REAL");

                b.Property<string>("FormatExtension")
                    .HasColumnType("TEXT")
                    .HasMaxLength(128);

                b.Property<string>("FormatName")
                    .HasColumnType("TEXT")
                    .HasMaxLength(128);

                b.Property<string>("FormatSuffix")
                    .HasColumnType("TEXT")
                    .HasMaxLength(32);

                // FormatVersion is a required integer, so a format stored without a version reads
                // back as 0; the free-form FormatVersionDescription is kept separately and may be
                // NULL.
                b.Property<int>("FormatVersion")
                    .HasColumnType("INTEGER");

                b.Property<string>("FormatVersionDescription")
                    .HasColumnType("TEXT")
                    .HasMaxLength(128);

                b.Property<string>("MIME")
                    .HasColumnType("TEXT")
                    .HasMaxLength(256);

                b.Property<int>("RowAccess")
                    .HasColumnType("INTEGER");

                b.Property<DateTime>("RowCreationDate")
                    .HasColumnType("TEXT");

                b.Property<DateTime>("RowModificationDate")
                    .HasColumnType("TEXT");

                b.Property<int>("RowStatus")
                    .HasColumnType("INTEGER");

                b.Property<byte[]>("RowTimeStamp")
                    .IsConcurrencyToken()
                    .ValueGeneratedOnAddOrUpdate()
                    .HasColumnType("BLOB");

                b.Property<int>("RowVisible")
                    .HasColumnType("INTEGER");

                b.Property<int>("TODO")
                    .HasColumnType("INTEGER");

                b.Property<string>("TODODetail")
                    .HasColumnType("TEXT");

                b.Property<string>("Tag")
                    .HasColumnType("TEXT")
                    .HasMaxLength(1024);

                b.Property<int?>("UpdateAccess")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("UpdateCreationDate")
                    .HasColumnType("TEXT");

                b.Property<DateTime?>("UpdateLastAccess")
                    .HasColumnType("TEXT");

                b.Property<DateTime?>("UpdateModificationDate")
                    .HasColumnType("TEXT");

                b.Property<int?>("UpdateStatus")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("UpdateStatusDate")
                    .HasColumnType("TEXT");

                b.Property<Guid>("Update_Data_Id")
                    .HasColumnType("TEXT")
                    .HasColumnName("update_data_id");

                b.HasKey("DocumentFormatId");

                b.ToTable("sys_codex365_document_formats");
            });

            // Languages are keyed by LanguageId and carry a required integer LanguageISO plus
            // three optional suffix strings recorded at 32, 64 and 8 characters. The 8-character
            // limit on LanguageWebSuffix exists only in the model, so SQLite still accepts a
            // longer value.
            modelBuilder.Entity("Codex365.CUF365.System.CUF_Codex365Language", b => {
                b.Property<int>("LanguageId")
                    .HasColumnType("INTEGER");

                b.Property<Guid>("Data_Id")
                    .HasColumnType("TEXT")
                    .HasColumnName("data_id");

                b.Property<float>("DisplayOrder")
                    .HasColumnType("REAL");

                b.Property<int>("LanguageISO")
                    .HasColumnType("INTEGER");

                b.Property<string>("LanguageName")
                    .HasColumnType("TEXT")
                    .HasMaxLength(128);

                b.Property<string>("LanguageSuffix")
                    .HasColumnType("TEXT")
                    .HasMaxLength(32);

                b.Property<string>("LanguageSuffixExtended")
                    .HasColumnType("TEXT")
                    .HasMaxLength(64);

                b.Property<string>("LanguageWebSuffix")
                    .HasColumnType("TEXT")
                    .HasMaxLength(8);

                b.Property<int>("RowAccess")
                    .HasColumnType("INTEGER");

                b.Property<DateTime>("RowCreationDate")
                    .HasColumnType("TEXT");

                b.Property<DateTime>("RowModificationDate")
                    .HasColumnType("TEXT");

                b.Property<int>("RowStatus")
                    .HasColumnType("INTEGER");

                b.Property<byte[]>("RowTimeStamp")
                    .IsConcurrencyToken()
                    .ValueGeneratedOnAddOrUpdate()
                    .HasColumnType("BLOB");

                b.Property<int>("RowVisible")
                    .HasColumnType("INTEGER");

                b.Property<int>("TODO")
                    .HasColumnType("INTEGER");

                b.Property<string>("TODODetail")
                    .HasColumnType("TEXT");

                b.Property<string>("Tag")
                    .HasColumnType("TEXT")
                    .HasMaxLength(128);

                b.Property<int?>("UpdateAccess")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("UpdateCreationDate")
                    .HasColumnType("TEXT");

                b.Property<DateTime?>("UpdateLastAccess")
                    .HasColumnType("TEXT");

                b.Property<DateTime?>("UpdateModificationDate")
                    .HasColumnType("TEXT");

                b.Property<int?>("UpdateStatus")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("UpdateStatusDate")
                    .HasColumnType("TEXT");

                b.Property<Guid>("Update_Data_Id")
                    .HasColumnType("TEXT")
                    .HasColumnName("update_data_id");

                b.HasKey("LanguageId");

                // The language entity maps to sys_codex365_document_languages, a name that
                // includes document, so raw SQL must use this name rather than one derived from
                // the entity.
                b.ToTable("sys_codex365_document_languages");
            });

            // Office application rows keyed by OfficeId record an application name, integer
            // ApplicationPlatform and ApplicationVersion, an optional icon and a required display
            // order. ApplicationVersion is one integer, so a dotted version has to be encoded as a
            // single number before it can be stored here.
            modelBuilder.Entity("Codex365.CUF365.System.CUF_OfficeApplication", b => {
                b.Property<int>("OfficeId")
                    .HasColumnType("INTEGER");

                b.Property<string>("ApplicationName")
                    .HasColumnType("TEXT")
                    .HasMaxLength(128);

                b.Property<int>("ApplicationPlatform")
                    .HasColumnType("INTEGER");

                b.Property<int>("ApplicationVersion")
                    .HasColumnType("INTEGER");

                b.Property<Guid>("Data_Id")
                    .HasColumnType("TEXT")
                    .HasColumnName("data_id");

                b.Property<byte[]>("DisplayICON")
                    .HasColumnType("BLOB");

                b.Property<float>("DisplayOrder")
                    .HasColumnType("REAL");

                b.Property<int>("RowAccess")
                    .HasColumnType("INTEGER");

                b.Property<DateTime>("RowCreationDate")
                    .HasColumnType("TEXT");

                b.Property<DateTime>("RowModificationDate")
                    .HasColumnType("TEXT");

                b.Property<int>("RowStatus")
                    .HasColumnType("INTEGER");

                b.Property<byte[]>("RowTimeStamp")
                    .IsConcurrencyToken()
                    .ValueGeneratedOnAddOrUpdate()
                    .HasColumnType("BLOB");

                b.Property<int>("RowVisible")
                    .HasColumnType("INTEGER");

                b.Property<int>("TODO")
                    .HasColumnType("INTEGER");

                b.Property<string>("TODODetail")
                    .HasColumnType("TEXT");

                b.Property<string>("Tag")
                    .HasColumnType("TEXT")
                    .HasMaxLength(1024);

                b.Property<int?>("UpdateAccess")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("UpdateCreationDate")
                    .HasColumnType("TEXT");

                b.Property<DateTime?>("UpdateLastAccess")
                    .HasColumnType("TEXT");

                b.Property<DateTime?>("UpdateModificationDate")
                    .HasColumnType("TEXT");

                b.Property<int?>("UpdateStatus")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("UpdateStatusDate")
                    .HasColumnType("TEXT");

                b.Property<Guid>("Update_Data_Id")
                    .HasColumnType("TEXT")
                    .HasColumnName("update_data_id");

                b.HasKey("OfficeId");

                // sys_office_application is singular and lacks the codex365 part used by the other
                // sys_ tables; scripts must use the name exactly as recorded.
                b.ToTable("sys_office_application");
            });

            // History documents repeat the main document's columns and add ArchiveAccess,
            // ArchiveType, ByUpdaePackage, CodexUpdateIdentificator, CommentOnHistoryDocument,
            // DataBaseState, DocumentActualState, DocumentCreationDate,
            // DocumentLastModificationDate, DocumentR4State, DocumentStatusInHistory,
            // HistoryNoSQLAttribute, motherdocument_id, OnDbState, R4Compability_IsHistory,
            // UpdateInformation and UpdateReason. Code copying a main document into this table
            // must also set the required extras, or the insert fails or stores defaults.
            modelBuilder.Entity("Codex365DbCUF.History.CUF_HistoryDocument", b => {
                b.Property<int>("Id")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("ActualizationDate")
                    .HasColumnType("TEXT");

                b.Property<DateTime?>("ApprovalDate")
                    .HasColumnType("TEXT");

                b.Property<int>("ArchiveAccess")
                    .HasColumnType("INTEGER");

                // ArchiveType is int? on the entity but marked required, so its column is NOT
                // NULL; a history row with a null ArchiveType is rejected by SQLite on insert even
                // though the C# type allows null.
                b.Property<int?>("ArchiveType")
                    .IsRequired()
                    .HasColumnType("INTEGER");

                b.Property<string>("AttachementPointer")
                    .HasColumnType("TEXT");

                // ByUpdaePackage is a required DateTime, so every history row stores a date here,
                // and DateTime.MinValue when it was never set.
                b.Property<DateTime>("ByUpdaePackage")
                    .HasColumnType("TEXT");

                b.Property<DateTime?>("CancelationDate")
                    .HasColumnType("TEXT");

                // Caption is NOT NULL with a recorded limit of 2048 characters; an empty string
                // satisfies the constraint while null does not.
                b.Property<string>("Caption")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasMaxLength(2048);

                // Each stored payload is spread over three columns: the bytes, a _Hash blob and an
                // integer _Size. The model does not tie them together, so code that replaces a
                // payload has to update its hash and size in the same save; the bytes and hash may
                // be NULL, but _Size is required and reads 0 when never set.
                b.Property<byte[]>("Codex365Links")
                    .HasColumnType("BLOB");

                b.Property<byte[]>("Codex365Links_Hash")
                    .HasColumnType("BLOB");

                b.Property<int>("Codex365Links_Size")
                    .HasColumnType("INTEGER");

                b.Property<byte[]>("CodexAttachmentsLinks")
                    .HasColumnType("BLOB");

                b.Property<byte[]>("CodexAttachmentsLinks_Hash")
                    .HasColumnType("BLOB");

                b.Property<int>("CodexAttachmentsLinks_Size")
                    .HasColumnType("INTEGER");

                // CodexCDS has an extra nullable status column, CodexCDSStatus, just as
                // ISODocument has ISODocumentValidationStatus; a NULL status is distinct from
                // every numeric one, including 0.
                b.Property<byte[]>("CodexCDS")
                    .HasColumnType("BLOB");

                b.Property<int?>("CodexCDSStatus")
                    .HasColumnType("INTEGER");

                b.Property<byte[]>("CodexCDS_Hash")
                    .HasColumnType("BLOB");

                b.Property<int>("CodexCDS_Size")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("CodexDocumentCreationeDate")
                    .HasColumnType("TEXT");

                b.Property<DateTime?>("CodexDocumentModificationDate")
                    .HasColumnType("TEXT");

                b.Property<byte[]>("CodexR4Links")
                    .HasColumnType("BLOB");

                b.Property<byte[]>("CodexR4Links_Hash")
                    .HasColumnType("BLOB");

                b.Property<int>("CodexR4Links_Size")
                    .HasColumnType("INTEGER");

                // CodexUpdateIdentificator is a required Guid kept in a column of the same name;
                // it matches CodexUpdateId in update_infrormation only by value, because no
                // foreign key between them is recorded.
                b.Property<Guid>("CodexUpdateIdentificator")
                    .HasColumnType("TEXT");

                b.Property<byte[]>("CodexXMLDocument")
                    .HasColumnType("BLOB");

                b.Property<byte[]>("CodexXMLDocument_Hash")
                    .HasColumnType("BLOB");

                b.Property<int>("CodexXMLDocument_Size")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("CodificationDate")
                    .HasColumnType("TEXT");

                b.Property<string>("CommentOnHistoryDocument")
                    .HasColumnType("TEXT");

                b.Property<int?>("Correction")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("CreationDate")
                    .HasColumnType("TEXT");

                // DataBaseState, DocumentActualState and DocumentR4State are nullable dates, while
                // OnDbState further down is required; code filling a history row from a main
                // document has no source column for these in main_documents.
                b.Property<DateTime?>("DataBaseState")
                    .HasColumnType("TEXT");

                b.Property<Guid>("Data_Id")
                    .HasColumnType("TEXT")
                    .HasColumnName("data_id");

                b.Property<float?>("DisplayOrder")
                    .HasColumnType("REAL");

                b.Property<DateTime?>("DocumentActualState")
                    .HasColumnType("TEXT");

                // DocumentAuthorId, DocumentCategoryId, DocumentReserveId, DocumentStatusId,
                // DocumentSubjectId and DocumentTypeId are nullable integers with no foreign key
                // recorded. SQLite therefore accepts an id with no matching attribute row, and
                // deleting an attribute row leaves documents still holding its id.
                b.Property<int?>("DocumentAuthorId")
                    .HasColumnType("INTEGER");

                b.Property<int?>("DocumentCategoryId")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("DocumentCreationDate")
                    .HasColumnType("TEXT");

                b.Property<DateTime?>("DocumentDate")
                    .HasColumnType("TEXT");

                b.Property<DateTime?>("DocumentLastModificationDate")
                    .HasColumnType("TEXT");

                // DocumentNumber and DocumentNumberStr are independent columns, a nullable integer
                // and text of up to 64 characters; writing one does not update the other, so both
                // must be set when they are meant to agree.
                b.Property<int?>("DocumentNumber")
                    .HasColumnType("INTEGER");

                b.Property<string>("DocumentNumberStr")
                    .HasColumnType("TEXT")
                    .HasMaxLength(64);

                b.Property<DateTime?>("DocumentR4State")
                    .HasColumnType("TEXT");

                b.Property<int?>("DocumentReserveId")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("DocumentState")
                    .HasColumnType("TEXT");

                b.Property<string>("DocumentStateInfo")
                    .HasColumnType("TEXT")
                    .HasMaxLength(1024);

                // DocumentStatus is a required integer while DocumentStatusId is a separate
                // nullable one; the former reads 0 when unset, the latter NULL.
                b.Property<int>("DocumentStatus")
                    .HasColumnType("INTEGER");

                b.Property<int?>("DocumentStatusId")
                    .HasColumnType("INTEGER");

                // DocumentStatusInHistory is a required integer present only in history rows, so
                // an insert that leaves it unset stores 0.
                b.Property<int>("DocumentStatusInHistory")
                    .HasColumnType("INTEGER");

                b.Property<int?>("DocumentSubjectId")
                    .HasColumnType("INTEGER");

                b.Property<int?>("DocumentTypeId")
                    .HasColumnType("INTEGER");

                // EncodingId, LanguageId and HashCryptoInformationId are required integers, yet
                // none is a foreign key to the encoding, language or cryptography tables; the
                // database does not check them against those tables, and an unset value is stored
                // as the int default.
                b.Property<int>("EncodingId")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("ExpirationDate")
                    .HasColumnType("TEXT");

                b.Property<int>("HashCryptoInformationId")
                    .HasColumnType("INTEGER");

                b.Property<string>("HistoryNoSQLAttribute")
                    .HasColumnType("TEXT");

                b.Property<string>("HistoryPointer")
                    .HasColumnType("TEXT");

                // ISODocument and PDFDocument each sit beside nullable ByApplicationId and
                // FormatId integers, so a payload can be stored with either or both of those ids
                // left NULL.
                b.Property<byte[]>("ISODocument")
                    .HasColumnType("BLOB");

                b.Property<int?>("ISODocumentByApplicationId")
                    .HasColumnType("INTEGER");

                b.Property<int?>("ISODocumentFormatId")
                    .HasColumnType("INTEGER");

                b.Property<int?>("ISODocumentValidationStatus")
                    .HasColumnType("INTEGER");

                b.Property<byte[]>("ISODocument_Hash")
                    .HasColumnType("BLOB");

                b.Property<int>("ISODocument_Size")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("IntermidiateDate")
                    .HasColumnType("TEXT");

                // Internals, NoSQLAttribute, HistoryNoSQLAttribute, PlainText, Legacy_RString and
                // OfficialPublishiedLink have no recorded length, so they can hold large text;
                // every full-entity load reads all of them.
                b.Property<string>("Internals")
                    .HasColumnType("TEXT");

                // KeyWords is a single text column limited to 2048 characters in the model; it is
                // separate from the main_document_attribute_words table and no relationship links
                // the two.
                b.Property<string>("KeyWords")
                    .HasColumnType("TEXT")
                    .HasMaxLength(2048);

                b.Property<int>("LanguageId")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("Legacy_RDate1")
                    .HasColumnType("TEXT");

                b.Property<DateTime?>("Legacy_RDate2")
                    .HasColumnType("TEXT");

                b.Property<string>("Legacy_RString")
                    .HasColumnType("TEXT");

                b.Property<DateTime?>("ModificationDate")
                    .HasColumnType("TEXT");

                // MotherDocumentIdentificator is stored in the column motherdocument_id as a
                // required int. No relationship to main_documents is recorded, so the database
                // neither checks that the referenced document exists nor removes history rows when
                // it is deleted.
                b.Property<int>("MotherDocumentIdentificator")
                    .HasColumnType("INTEGER")
                    .HasColumnName("motherdocument_id");

                b.Property<string>("NoSQLAttribute")
                    .HasColumnType("TEXT");

                b.Property<DateTime?>("NotificationDate")
                    .HasColumnType("TEXT");

                b.Property<DateTime?>("ObsoletDate")
                    .HasColumnType("TEXT");

                b.Property<string>("OfficialPublishiedLink")
                    .HasColumnType("TEXT");

                // OnDbState is a required date while the similarly named DataBaseState is
                // nullable; a history row saved without OnDbState stores DateTime.MinValue.
                b.Property<DateTime>("OnDbState")
                    .HasColumnType("TEXT");

                b.Property<byte[]>("PDFDocument")
                    .HasColumnType("BLOB");

                b.Property<int?>("PDFDocumentByApplicationId")
                    .HasColumnType("INTEGER");

                b.Property<int?>("PDFDocumentFormatId")
                    .HasColumnType("INTEGER");

                b.Property<byte[]>("PDFDocument_Hash")
                    .HasColumnType("BLOB");

                b.Property<int>("PDFDocument_Size")
                    .HasColumnType("INTEGER");

                b.Property<string>("PlainText")
                    .HasColumnType("TEXT");

                b.Property<int>("PrimarySource")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("PublicationDate")
                    .HasColumnType("TEXT");

                b.Property<int>("PublicationStatus")
                    .HasColumnType("INTEGER");

                // R4Compability_IsHistory is a required integer rather than a bool, so any int can
                // be stored; it reads 0 when unset.
                b.Property<int>("R4Compability_IsHistory")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("RatificationDate")
                    .HasColumnType("TEXT");

                b.Property<DateTime?>("RegistrationDate")
                    .HasColumnType("TEXT");

                b.Property<int>("RowAccess")
                    .HasColumnType("INTEGER");

                b.Property<DateTime>("RowCreationDate")
                    .HasColumnType("TEXT");

                b.Property<DateTime>("RowModificationDate")
                    .HasColumnType("TEXT");

                b.Property<int>("RowStatus")
                    .HasColumnType("INTEGER");

                b.Property<byte[]>("RowTimeStamp")
                    .IsConcurrencyToken()
                    .ValueGeneratedOnAddOrUpdate()
                    .HasColumnType("BLOB");

                b.Property<int>("RowVisible")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("SigningDate")
                    .HasColumnType("TEXT");

                b.Property<int?>("StatusInUpdate")
                    .HasColumnType("INTEGER");

                b.Property<int>("TODO")
                    .HasColumnType("INTEGER");

                b.Property<string>("TODODetail")
                    .HasColumnType("TEXT");

                b.Property<string>("Tag")
                    .HasColumnType("TEXT")
                    .HasMaxLength(1024);

                b.Property<int?>("UpdateAccess")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("UpdateCreationDate")
                    .HasColumnType("TEXT");

                // UpdateInformation is required unbounded TEXT, so every history row must carry a
                // non-null string here; main_documents has no such column to copy it from.
                b.Property<string>("UpdateInformation")
                    .IsRequired()
                    .HasColumnType("TEXT");

                b.Property<DateTime?>("UpdateLastAccess")
                    .HasColumnType("TEXT");

                b.Property<DateTime?>("UpdateModificationDate")
                    .HasColumnType("TEXT");

                b.Property<int?>("UpdatePortion")
                    .HasColumnType("INTEGER");

                // UpdateReason is a required integer with no recorded range; an unset value is
                // saved as 0.
                b.Property<int>("UpdateReason")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("UpdateStatusDate")
                    .HasColumnType("TEXT");

                b.Property<string>("UpdateTag")
                    .HasColumnType("TEXT");

                b.Property<Guid>("Update_Data_Id")
                    .HasColumnType("TEXT")
                    .HasColumnName("update_data_id");

                b.HasKey("Id");

                // history_documents has only its primary key; no index is recorded on
                // motherdocument_id or CodexUpdateIdentificator, so filtering history by either of
                // them reads the whole table.
                b.ToTable("history_documents");
            });

            // Author entries use the same column set as the other six attribute tables (category,
            // reserved, status, subject, type and words): Caption up to 512 characters, Text up to
            // 1024, required Level, Linked, Parent and Type integers, free-form Links text and an
            // optional Image. The seven differ only in entity and table name, so a column added to
            // one is not added to the others.
            modelBuilder.Entity("Codex365DbCUF.Main.CUF_DocumentAttributeAuthor", b => {
                b.Property<int>("Id")
                    .HasColumnType("INTEGER");

                b.Property<string>("Caption")
                    .HasColumnType("TEXT")
                    .HasMaxLength(512);

                b.Property<int?>("Correction")
                    .HasColumnType("INTEGER");

                b.Property<Guid>("Data_Id")
                    .HasColumnType("TEXT")
                    .HasColumnName("data_id");

                // DisplayOrder is nullable here, unlike in the sys_ tables; ordering by it
                // ascending in SQLite places rows with NULL before every numeric value.
                b.Property<float?>("DisplayOrder")
                    .HasColumnType("REAL");

                // Image keeps the bytes in the attribute row itself, so listing attributes with
                // whole entities also reads every image.
                b.Property<byte[]>("Image")
                    .HasColumnType("BLOB");

                b.Property<int>("Level")
                    .HasColumnType("INTEGER");

                b.Property<int>("Linked")
                    .HasColumnType("INTEGER");

                b.Property<string>("Links")
                    .HasColumnType("TEXT");

                // Parent and Level are required integers with no self-referencing relationship
                // recorded, so SQLite does not check that Parent names an existing row in this
                // table; an unset Parent reads as 0, and cycles are not prevented by the database.
                b.Property<int>("Parent")
                    .HasColumnType("INTEGER");

                b.Property<int>("RowAccess")
                    .HasColumnType("INTEGER");

                b.Property<DateTime>("RowCreationDate")
                    .HasColumnType("TEXT");

                b.Property<DateTime>("RowModificationDate")
                    .HasColumnType("TEXT");

                b.Property<int>("RowStatus")
                    .HasColumnType("INTEGER");

                b.Property<byte[]>("RowTimeStamp")
                    .IsConcurrencyToken()
                    .ValueGeneratedOnAddOrUpdate()
                    .HasColumnType("BLOB");

                b.Property<int>("RowVisible")
                    .HasColumnType("INTEGER");

                b.Property<int?>("StatusInUpdate")
                    .HasColumnType("INTEGER");

                b.Property<int>("TODO")
                    .HasColumnType("INTEGER");

                b.Property<string>("TODODetail")
                    .HasColumnType("TEXT");

                b.Property<string>("Tag")
                    .HasColumnType("TEXT")
                    .HasMaxLength(1024);

                b.Property<string>("Text")
                    .HasColumnType("TEXT")
                    .HasMaxLength(1024);

                b.Property<int>("Type")
                    .HasColumnType("INTEGER");

                b.Property<int?>("UpdateAccess")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("UpdateCreationDate")
                    .HasColumnType("TEXT");

                b.Property<DateTime?>("UpdateLastAccess")
                    .HasColumnType("TEXT");

                b.Property<DateTime?>("UpdateModificationDate")
                    .HasColumnType("TEXT");

                b.Property<int?>("UpdatePortion")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("UpdateStatusDate")
                    .HasColumnType("TEXT");

                b.Property<string>("UpdateTag")
                    .HasColumnType("TEXT");

                b.Property<Guid>("Update_Data_Id")
                    .HasColumnType("TEXT")
                    .HasColumnName("update_data_id");

                // Id is the only constraint on author entries; Caption and Text are not unique, so
                // two authors with the same caption are stored as separate rows.
                b.HasKey("Id");

                b.ToTable("main_document_attribute_authors");
            });

            // Category entries repeat the author column set and map to
            // main_document_attribute_category, singular, while authors, subjects, types and words
            // use plural table names.
            modelBuilder.Entity("Codex365DbCUF.Main.CUF_DocumentAttributeCategory", b => {
                b.Property<int>("Id")
                    .HasColumnType("INTEGER");

                b.Property<string>("Caption")
                    .HasColumnType("TEXT")
                    .HasMaxLength(512);

                b.Property<int?>("Correction")
                    .HasColumnType("INTEGER");

                b.Property<Guid>("Data_Id")
                    .HasColumnType("TEXT")
                    .HasColumnName("data_id");

                b.Property<float?>("DisplayOrder")
                    .HasColumnType("REAL");

                b.Property<byte[]>("Image")
                    .HasColumnType("BLOB");

                b.Property<int>("Level")
                    .HasColumnType("INTEGER");

                b.Property<int>("Linked")
                    .HasColumnType("INTEGER");

                b.Property<string>("Links")
                    .HasColumnType("TEXT");

                b.Property<int>("Parent")
                    .HasColumnType("INTEGER");

                b.Property<int>("RowAccess")
                    .HasColumnType("INTEGER");

                b.Property<DateTime>("RowCreationDate")
                    .HasColumnType("TEXT");

                b.Property<DateTime>("RowModificationDate")
                    .HasColumnType("TEXT");

                b.Property<int>("RowStatus")
                    .HasColumnType("INTEGER");

                b.Property<byte[]>("RowTimeStamp")
                    .IsConcurrencyToken()
                    .ValueGeneratedOnAddOrUpdate()
                    .HasColumnType("BLOB");

                b.Property<int>("RowVisible")
                    .HasColumnType("INTEGER");

                b.Property<int?>("StatusInUpdate")
                    .HasColumnType("INTEGER");

                b.Property<int>("TODO")
                    .HasColumnType("INTEGER");

                b.Property<string>("TODODetail")
                    .HasColumnType("TEXT");

                b.Property<string>("Tag")
                    .HasColumnType("TEXT")
                    .HasMaxLength(1024);

                b.Property<string>("Text")
                    .HasColumnType("TEXT")
                    .HasMaxLength(1024);

                b.Property<int>("Type")
                    .HasColumnType("INTEGER");

                b.Property<int?>("UpdateAccess")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("UpdateCreationDate")
                    .HasColumnType("TEXT");

                b.Property<DateTime?>("UpdateLastAccess")
                    .HasColumnType("TEXT");

                b.Property<DateTime?>("UpdateModificationDate")
                    .HasColumnType("TEXT");

                b.Property<int?>("UpdatePortion")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("UpdateStatusDate")
                    .HasColumnType("TEXT");

                b.Property<string>("UpdateTag")
                    .HasColumnType("TEXT");

                b.Property<Guid>("Update_Data_Id")
                    .HasColumnType("TEXT")
                    .HasColumnName("update_data_id");

                b.HasKey("Id");

                b.ToTable("main_document_attribute_category");
            });

            // Reserved entries repeat the attribute column set; DocumentReserveId on documents is
            // a nullable integer column with no recorded link to this table.
            modelBuilder.Entity("Codex365DbCUF.Main.CUF_DocumentAttributeReserved", b => {
                b.Property<int>("Id")
                    .HasColumnType("INTEGER");

                b.Property<string>("Caption")
                    .HasColumnType("TEXT")
                    .HasMaxLength(512);

                b.Property<int?>("Correction")
                    .HasColumnType("INTEGER");

                b.Property<Guid>("Data_Id")
                    .HasColumnType("TEXT")
                    .HasColumnName("data_id");

                b.Property<float?>("DisplayOrder")
                    .HasColumnType("REAL");

                b.Property<byte[]>("Image")
                    .HasColumnType("BLOB");

                b.Property<int>("Level")
                    .HasColumnType("INTEGER");

                b.Property<int>("Linked")
                    .HasColumnType("INTEGER");

                b.Property<string>("Links")
                    .HasColumnType("TEXT");

                b.Property<int>("Parent")
                    .HasColumnType("INTEGER");

                b.Property<int>("RowAccess")
                    .HasColumnType("INTEGER");

                b.Property<DateTime>("RowCreationDate")
                    .HasColumnType("TEXT");

                b.Property<DateTime>("RowModificationDate")
                    .HasColumnType("TEXT");

                b.Property<int>("RowStatus")
                    .HasColumnType("INTEGER");

                b.Property<byte[]>("RowTimeStamp")
                    .IsConcurrencyToken()
                    .ValueGeneratedOnAddOrUpdate()
                    .HasColumnType("BLOB");

                b.Property<int>("RowVisible")
                    .HasColumnType("INTEGER");

                b.Property<int?>("StatusInUpdate")
                    .HasColumnType("INTEGER");

                b.Property<int>("TODO")
                    .HasColumnType("INTEGER");

                b.Property<string>("TODODetail")
                    .HasColumnType("TEXT");

                b.Property<string>("Tag")
                    .HasColumnType("TEXT")
                    .HasMaxLength(1024);

                b.Property<string>("Text")
                    .HasColumnType("TEXT")
                    .HasMaxLength(1024);

                b.Property<int>("Type")
                    .HasColumnType("INTEGER");

                b.Property<int?>("UpdateAccess")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("UpdateCreationDate")
                    .HasColumnType("TEXT");

                b.Property<DateTime?>("UpdateLastAccess")
                    .HasColumnType("TEXT");

                b.Property<DateTime?>("UpdateModificationDate")
                    .HasColumnType("TEXT");

                b.Property<int?>("UpdatePortion")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("UpdateStatusDate")
                    .HasColumnType("TEXT");

                b.Property<string>("UpdateTag")
                    .HasColumnType("TEXT");

                b.Property<Guid>("Update_Data_Id")
                    .HasColumnType("TEXT")
                    .HasColumnName("update_data_id");

                b.HasKey("Id");

                b.ToTable("main_document_attribute_reserved");
            });

            // Status entries repeat the attribute column set; the required DocumentStatus and
            // nullable DocumentStatusId on documents are plain columns with no recorded link to
            // main_document_attribute_status.
            modelBuilder.Entity("Codex365DbCUF.Main.CUF_DocumentAttributeStatus", b => {
                b.Property<int>("Id")
                    .HasColumnType("INTEGER");

                b.Property<string>("Caption")
                    .HasColumnType("TEXT")
                    .HasMaxLength(512);

                b.Property<int?>("Correction")
                    .HasColumnType("INTEGER");

                b.Property<Guid>("Data_Id")
                    .HasColumnType("TEXT")
                    .HasColumnName("data_id");

                b.Property<float?>("DisplayOrder")
                    .HasColumnType("REAL");

                b.Property<byte[]>("Image")
                    .HasColumnType("BLOB");

                b.Property<int>("Level")
                    .HasColumnType("INTEGER");

                b.Property<int>("Linked")
                    .HasColumnType("INTEGER");

                b.Property<string>("Links")
                    .HasColumnType("TEXT");

                b.Property<int>("Parent")
                    .HasColumnType("INTEGER");

                b.Property<int>("RowAccess")
                    .HasColumnType("INTEGER");

                b.Property<DateTime>("RowCreationDate")
                    .HasColumnType("TEXT");

                b.Property<DateTime>("RowModificationDate")
                    .HasColumnType("TEXT");

                b.Property<int>("RowStatus")
                    .HasColumnType("INTEGER");

                b.Property<byte[]>("RowTimeStamp")
                    .IsConcurrencyToken()
                    .ValueGeneratedOnAddOrUpdate()
                    .HasColumnType("BLOB");

                b.Property<int>("RowVisible")
                    .HasColumnType("INTEGER");

                b.Property<int?>("StatusInUpdate")
                    .HasColumnType("INTEGER");

                b.Property<int>("TODO")
                    .HasColumnType("INTEGER");

                b.Property<string>("TODODetail")
                    .HasColumnType("TEXT");

                b.Property<string>("Tag")
                    .HasColumnType("TEXT")
                    .HasMaxLength(1024);

                b.Property<string>("Text")
                    .HasColumnType("TEXT")
                    .HasMaxLength(1024);

                b.Property<int>("Type")
                    .HasColumnType("INTEGER");

                b.Property<int?>("UpdateAccess")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("UpdateCreationDate")
                    .HasColumnType("TEXT");

                b.Property<DateTime?>("UpdateLastAccess")
                    .HasColumnType("TEXT");

                b.Property<DateTime?>("UpdateModificationDate")
                    .HasColumnType("TEXT");

                b.Property<int?>("UpdatePortion")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("UpdateStatusDate")
                    .HasColumnType("TEXT");

                b.Property<string>("UpdateTag")
                    .HasColumnType("TEXT");

                b.Property<Guid>("Update_Data_Id")
                    .HasColumnType("TEXT")
                    .HasColumnName("update_data_id");

                b.HasKey("Id");

                b.ToTable("main_document_attribute_status");
            });

            // Subject entries repeat the attribute column set and map to
            // main_document_attribute_subjects.
            modelBuilder.Entity("Codex365DbCUF.Main.CUF_DocumentAttributeSubject", b => {
                b.Property<int>("Id")
                    .HasColumnType("INTEGER");

                b.Property<string>("Caption")
                    .HasColumnType("TEXT")
                    .HasMaxLength(512);

                b.Property<int?>("Correction")
                    .HasColumnType("INTEGER");

                b.Property<Guid>("Data_Id")
                    .HasColumnType("TEXT")
                    .HasColumnName("data_id");

                b.Property<float?>("DisplayOrder")
                    .HasColumnType("REAL");

                b.Property<byte[]>("Image")
                    .HasColumnType("BLOB");

                b.Property<int>("Level")
                    .HasColumnType("INTEGER");

                b.Property<int>("Linked")
                    .HasColumnType("INTEGER");

                b.Property<string>("Links")
                    .HasColumnType("TEXT");

                b.Property<int>("Parent")
                    .HasColumnType("INTEGER");

                b.Property<int>("RowAccess")
                    .HasColumnType("INTEGER");

                b.Property<DateTime>("RowCreationDate")
                    .HasColumnType("TEXT");

                b.Property<DateTime>("RowModificationDate")
                    .HasColumnType("TEXT");

                b.Property<int>("RowStatus")
                    .HasColumnType("INTEGER");

                b.Property<byte[]>("RowTimeStamp")
                    .IsConcurrencyToken()
                    .ValueGeneratedOnAddOrUpdate()
                    .HasColumnType("BLOB");

                b.Property<int>("RowVisible")
                    .HasColumnType("INTEGER");

                b.Property<int?>("StatusInUpdate")
                    .HasColumnType("INTEGER");

                b.Property<int>("TODO")
                    .HasColumnType("INTEGER");

                b.Property<string>("TODODetail")
                    .HasColumnType("TEXT");

                b.Property<string>("Tag")
                    .HasColumnType("TEXT")
                    .HasMaxLength(1024);

                b.Property<string>("Text")
                    .HasColumnType("TEXT")
                    .HasMaxLength(1024);

                b.Property<int>("Type")
                    .HasColumnType("INTEGER");

                b.Property<int?>("UpdateAccess")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("UpdateCreationDate")
                    .HasColumnType("TEXT");

                b.Property<DateTime?>("UpdateLastAccess")
                    .HasColumnType("TEXT");

                b.Property<DateTime?>("UpdateModificationDate")
                    .HasColumnType("TEXT");

                b.Property<int?>("UpdatePortion")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("UpdateStatusDate")
                    .HasColumnType("TEXT");

                b.Property<string>("UpdateTag")
                    .HasColumnType("TEXT");

                b.Property<Guid>("Update_Data_Id")
                    .HasColumnType("TEXT")
                    .HasColumnName("update_data_id");

                b.HasKey("Id");

                b.ToTable("main_document_attribute_subjects");
            });

            // Type entries repeat the attribute column set; their own required Type integer is a
            // column of each attribute row, separate from DocumentTypeId on documents.
            modelBuilder.Entity("Codex365DbCUF.Main.CUF_DocumentAttributeType", b => {
                b.Property<int>("Id")
                    .HasColumnType("INTEGER");

                b.Property<string>("Caption")
                    .HasColumnType("TEXT")
                    .HasMaxLength(512);

                b.Property<int?>("Correction")
                    .HasColumnType("INTEGER");

                b.Property<Guid>("Data_Id")
                    .HasColumnType("TEXT")
                    .HasColumnName("data_id");

                b.Property<float?>("DisplayOrder")
                    .HasColumnType("REAL");

                b.Property<byte[]>("Image")
                    .HasColumnType("BLOB");

                b.Property<int>("Level")
                    .HasColumnType("INTEGER");

                b.Property<int>("Linked")
                    .HasColumnType("INTEGER");

                b.Property<string>("Links")
                    .HasColumnType("TEXT");

                b.Property<int>("Parent")
                    .HasColumnType("INTEGER");

                b.Property<int>("RowAccess")
                    .HasColumnType("INTEGER");

                b.Property<DateTime>("RowCreationDate")
                    .HasColumnType("TEXT");

                b.Property<DateTime>("RowModificationDate")
                    .HasColumnType("TEXT");

                b.Property<int>("RowStatus")
                    .HasColumnType("INTEGER");

                b.Property<byte[]>("RowTimeStamp")
                    .IsConcurrencyToken()
                    .ValueGeneratedOnAddOrUpdate()
                    .HasColumnType("BLOB");

                b.Property<int>("RowVisible")
                    .HasColumnType("INTEGER");

                b.Property<int?>("StatusInUpdate")
                    .HasColumnType("INTEGER");

                b.Property<int>("TODO")
                    .HasColumnType("INTEGER");

                b.Property<string>("TODODetail")
                    .HasColumnType("TEXT");

                b.Property<string>("Tag")
                    .HasColumnType("TEXT")
                    .HasMaxLength(1024);

                b.Property<string>("Text")
                    .HasColumnType("TEXT")
                    .HasMaxLength(1024);

                b.Property<int>("Type")
                    .HasColumnType("INTEGER");

                b.Property<int?>("UpdateAccess")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("UpdateCreationDate")
                    .HasColumnType("TEXT");

                b.Property<DateTime?>("UpdateLastAccess")
                    .HasColumnType("TEXT");

                b.Property<DateTime?>("UpdateModificationDate")
                    .HasColumnType("TEXT");

                b.Property<int?>("UpdatePortion")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("UpdateStatusDate")
                    .HasColumnType("TEXT");

                b.Property<string>("UpdateTag")
                    .HasColumnType("TEXT");

                b.Property<Guid>("Update_Data_Id")
                    .HasColumnType("TEXT")
                    .HasColumnName("update_data_id");

                b.HasKey("Id");

                b.ToTable("main_document_attribute_types");
            });

            // Word entries repeat the attribute column set and map to
            // main_document_attribute_words; Caption and Text keep the 512 and 1024 limits used by
            // the other attribute tables.
            modelBuilder.Entity("Codex365DbCUF.Main.CUF_DocumentAttributeWords", b => {
                b.Property<int>("Id")
                    .HasColumnType("INTEGER");

                b.Property<string>("Caption")
                    .HasColumnType("TEXT")
                    .HasMaxLength(512);

                b.Property<int?>("Correction")
                    .HasColumnType("INTEGER");

                b.Property<Guid>("Data_Id")
                    .HasColumnType("TEXT")
                    .HasColumnName("data_id");

                b.Property<float?>("DisplayOrder")
                    .HasColumnType("REAL");

                b.Property<byte[]>("Image")
                    .HasColumnType("BLOB");

                b.Property<int>("Level")
                    .HasColumnType("INTEGER");

                b.Property<int>("Linked")
                    .HasColumnType("INTEGER");

                b.Property<string>("Links")
                    .HasColumnType("TEXT");

                b.Property<int>("Parent")
                    .HasColumnType("INTEGER");

                b.Property<int>("RowAccess")
                    .HasColumnType("INTEGER");

                b.Property<DateTime>("RowCreationDate")
                    .HasColumnType("TEXT");

                b.Property<DateTime>("RowModificationDate")
                    .HasColumnType("TEXT");

                b.Property<int>("RowStatus")
                    .HasColumnType("INTEGER");

                b.Property<byte[]>("RowTimeStamp")
                    .IsConcurrencyToken()
                    .ValueGeneratedOnAddOrUpdate()
                    .HasColumnType("BLOB");

                b.Property<int>("RowVisible")
                    .HasColumnType("INTEGER");

                b.Property<int?>("StatusInUpdate")
                    .HasColumnType("INTEGER");

                b.Property<int>("TODO")
                    .HasColumnType("INTEGER");

                b.Property<string>("TODODetail")
                    .HasColumnType("TEXT");

                b.Property<string>("Tag")
                    .HasColumnType("TEXT")
                    .HasMaxLength(1024);

                b.Property<string>("Text")
                    .HasColumnType("TEXT")
                    .HasMaxLength(1024);

                b.Property<int>("Type")
                    .HasColumnType("INTEGER");

                b.Property<int?>("UpdateAccess")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("UpdateCreationDate")
                    .HasColumnType("TEXT");

                b.Property<DateTime?>("UpdateLastAccess")
                    .HasColumnType("TEXT");

                b.Property<DateTime?>("UpdateModificationDate")
                    .HasColumnType("TEXT");

                b.Property<int?>("UpdatePortion")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("UpdateStatusDate")
                    .HasColumnType("TEXT");

                b.Property<string>("UpdateTag")
                    .HasColumnType("TEXT");

                b.Property<Guid>("Update_Data_Id")
                    .HasColumnType("TEXT")
                    .HasColumnName("update_data_id");

                b.HasKey("Id");

                b.ToTable("main_document_attribute_words");
            });

            // Main documents hold the current record of each document: metadata dates, the
            // Document*Id attribute references, free text and seven payloads (Codex365Links,
            // CodexAttachmentsLinks, CodexCDS, CodexR4Links, CodexXMLDocument, ISODocument and
            // PDFDocument), each stored as bytes, hash and size. Every payload lives in the row,
            // so loading a CUF_MainDocument entity without a projection reads all of them.
            modelBuilder.Entity("Codex365DbCUF.Main.CUF_MainDocument", b => {
                b.Property<int>("Id")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("ActualizationDate")
                    .HasColumnType("TEXT");

                b.Property<DateTime?>("ApprovalDate")
                    .HasColumnType("TEXT");

                b.Property<string>("AttachementPointer")
                    .HasColumnType("TEXT");

                b.Property<DateTime?>("CancelationDate")
                    .HasColumnType("TEXT");

                // As in history_documents, Caption is NOT NULL with a 2048-character limit; it is
                // the only required string on this entity.
                b.Property<string>("Caption")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasMaxLength(2048);

                b.Property<byte[]>("Codex365Links")
                    .HasColumnType("BLOB");

                b.Property<byte[]>("Codex365Links_Hash")
                    .HasColumnType("BLOB");

                b.Property<int>("Codex365Links_Size")
                    .HasColumnType("INTEGER");

                b.Property<byte[]>("CodexAttachmentsLinks")
                    .HasColumnType("BLOB");

                b.Property<byte[]>("CodexAttachmentsLinks_Hash")
                    .HasColumnType("BLOB");

                b.Property<int>("CodexAttachmentsLinks_Size")
                    .HasColumnType("INTEGER");

                b.Property<byte[]>("CodexCDS")
                    .HasColumnType("BLOB");

                b.Property<int?>("CodexCDSStatus")
                    .HasColumnType("INTEGER");

                b.Property<byte[]>("CodexCDS_Hash")
                    .HasColumnType("BLOB");

                b.Property<int>("CodexCDS_Size")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("CodexDocumentCreationeDate")
                    .HasColumnType("TEXT");

                b.Property<DateTime?>("CodexDocumentModificationDate")
                    .HasColumnType("TEXT");

                b.Property<byte[]>("CodexR4Links")
                    .HasColumnType("BLOB");

                b.Property<byte[]>("CodexR4Links_Hash")
                    .HasColumnType("BLOB");

                b.Property<int>("CodexR4Links_Size")
                    .HasColumnType("INTEGER");

                b.Property<byte[]>("CodexXMLDocument")
                    .HasColumnType("BLOB");

                b.Property<byte[]>("CodexXMLDocument_Hash")
                    .HasColumnType("BLOB");

                b.Property<int>("CodexXMLDocument_Size")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("CodificationDate")
                    .HasColumnType("TEXT");

                b.Property<int?>("Correction")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("CreationDate")
                    .HasColumnType("TEXT");

                b.Property<Guid>("Data_Id")
                    .HasColumnType("TEXT")
                    .HasColumnName("data_id");

                b.Property<float?>("DisplayOrder")
                    .HasColumnType("REAL");

                b.Property<int?>("DocumentAuthorId")
                    .HasColumnType("INTEGER");

                b.Property<int?>("DocumentCategoryId")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("DocumentDate")
                    .HasColumnType("TEXT");

                b.Property<int?>("DocumentNumber")
                    .HasColumnType("INTEGER");

                b.Property<string>("DocumentNumberStr")
                    .HasColumnType("TEXT")
                    .HasMaxLength(64);

                b.Property<int?>("DocumentReserveId")
                    .HasColumnType("INTEGER");

                // DocumentState is a nullable date, while the document's status codes are the
                // separate DocumentStatus and DocumentStatusId columns.
                b.Property<DateTime?>("DocumentState")
                    .HasColumnType("TEXT");

                b.Property<string>("DocumentStateInfo")
                    .HasColumnType("TEXT")
                    .HasMaxLength(1024);

                b.Property<int>("DocumentStatus")
                    .HasColumnType("INTEGER");

                b.Property<int?>("DocumentStatusId")
                    .HasColumnType("INTEGER");

                b.Property<int?>("DocumentSubjectId")
                    .HasColumnType("INTEGER");

                b.Property<int?>("DocumentTypeId")
                    .HasColumnType("INTEGER");

                b.Property<int>("EncodingId")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("ExpirationDate")
                    .HasColumnType("TEXT");

                b.Property<int>("HashCryptoInformationId")
                    .HasColumnType("INTEGER");

                // HistoryPointer and AttachementPointer are plain nullable TEXT; the model links
                // neither to history_documents nor to any other table, so their content is checked
                // only by the code that writes them.
                b.Property<string>("HistoryPointer")
                    .HasColumnType("TEXT");

                b.Property<byte[]>("ISODocument")
                    .HasColumnType("BLOB");

                b.Property<int?>("ISODocumentByApplicationId")
                    .HasColumnType("INTEGER");

                b.Property<int?>("ISODocumentFormatId")
                    .HasColumnType("INTEGER");

                b.Property<int?>("ISODocumentValidationStatus")
                    .HasColumnType("INTEGER");

                b.Property<byte[]>("ISODocument_Hash")
                    .HasColumnType("BLOB");

                b.Property<int>("ISODocument_Size")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("IntermidiateDate")
                    .HasColumnType("TEXT");

                b.Property<string>("Internals")
                    .HasColumnType("TEXT");

                b.Property<string>("KeyWords")
                    .HasColumnType("TEXT")
                    .HasMaxLength(2048);

                b.Property<int>("LanguageId")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("Legacy_RDate1")
                    .HasColumnType("TEXT");

                b.Property<DateTime?>("Legacy_RDate2")
                    .HasColumnType("TEXT");

                b.Property<string>("Legacy_RString")
                    .HasColumnType("TEXT");

                b.Property<DateTime?>("ModificationDate")
                    .HasColumnType("TEXT");

                b.Property<string>("NoSQLAttribute")
                    .HasColumnType("TEXT");

                b.Property<DateTime?>("NotificationDate")
                    .HasColumnType("TEXT");

                b.Property<DateTime?>("ObsoletDate")
                    .HasColumnType("TEXT");

                b.Property<string>("OfficialPublishiedLink")
                    .HasColumnType("TEXT");

                b.Property<byte[]>("PDFDocument")
                    .HasColumnType("BLOB");

                b.Property<int?>("PDFDocumentByApplicationId")
                    .HasColumnType("INTEGER");

                b.Property<int?>("PDFDocumentFormatId")
                    .HasColumnType("INTEGER");

                b.Property<byte[]>("PDFDocument_Hash")
                    .HasColumnType("BLOB");

                b.Property<int>("PDFDocument_Size")
                    .HasColumnType("INTEGER");

                b.Property<string>("PlainText")
                    .HasColumnType("TEXT");

                b.Property<int>("PrimarySource")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("PublicationDate")
                    .HasColumnType("TEXT");

                b.Property<int>("PublicationStatus")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("RatificationDate")
                    .HasColumnType("TEXT");

                b.Property<DateTime?>("RegistrationDate")
                    .HasColumnType("TEXT");

                b.Property<int>("RowAccess")
                    .HasColumnType("INTEGER");

                b.Property<DateTime>("RowCreationDate")
                    .HasColumnType("TEXT");

                b.Property<DateTime>("RowModificationDate")
                    .HasColumnType("TEXT");

                b.Property<int>("RowStatus")
                    .HasColumnType("INTEGER");

                b.Property<byte[]>("RowTimeStamp")
                    .IsConcurrencyToken()
                    .ValueGeneratedOnAddOrUpdate()
                    .HasColumnType("BLOB");

                b.Property<int>("RowVisible")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("SigningDate")
                    .HasColumnType("TEXT");

                b.Property<int?>("StatusInUpdate")
                    .HasColumnType("INTEGER");

                b.Property<int>("TODO")
                    .HasColumnType("INTEGER");

                b.Property<string>("TODODetail")
                    .HasColumnType("TEXT");

                b.Property<string>("Tag")
                    .HasColumnType("TEXT")
                    .HasMaxLength(1024);

                b.Property<int?>("UpdateAccess")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("UpdateCreationDate")
                    .HasColumnType("TEXT");

                b.Property<DateTime?>("UpdateLastAccess")
                    .HasColumnType("TEXT");

                b.Property<DateTime?>("UpdateModificationDate")
                    .HasColumnType("TEXT");

                // UpdatePortion and StatusInUpdate are nullable here as on history rows; copying
                // them into a history row keeps NULL as NULL rather than turning it into 0.
                b.Property<int?>("UpdatePortion")
                    .HasColumnType("INTEGER");

                b.Property<DateTime?>("UpdateStatusDate")
                    .HasColumnType("TEXT");

                b.Property<string>("UpdateTag")
                    .HasColumnType("TEXT");

                b.Property<Guid>("Update_Data_Id")
                    .HasColumnType("TEXT")
                    .HasColumnName("update_data_id");

                b.HasKey("Id");

                // main_documents has only its primary key; with no index on the Document*Id
                // columns, filtering documents by author, category or type reads the whole table.
                b.ToTable("main_documents");
            });

            // cuf_forapplication rows pair a required integer Application with a required Tag of
            // up to 1024 characters. This table has no Data_Id, Row bookkeeping or concurrency
            // token, so two updates of the same row both succeed and the later one wins.
            modelBuilder.Entity("Codex365DbCUF.Update.CUF_ForApplication", b => {
                b.Property<int>("Id")
                    .HasColumnType("INTEGER");

                b.Property<int>("Application")
                    .HasColumnType("INTEGER");

                b.Property<string>("Tag")
                    .IsRequired()
                    .HasColumnType("TEXT")
                    .HasMaxLength(1024);

                b.HasKey("Id");

                b.ToTable("cuf_forapplication");
            });

            // Update scripts hold four optional script texts for before and after execution and
            // their checks, each paired with a nullable bool flag, plus an optional
            // SpecialConditionExecution text with its own flag. OnCodexUpdateId is a required Guid
            // and RequreUpdateId an optional one; neither is declared as a foreign key.
            modelBuilder.Entity("Codex365DbCUF.Update.CUF_Scripts", b => {
                b.Property<int>("Id")
                    .HasColumnType("INTEGER");

                b.Property<string>("AfterExecution")
                    .HasColumnType("TEXT");

                b.Property<string>("BeforeExecution")
                    .HasColumnType("TEXT");

                b.Property<string>("ChecksAfterExecution")
                    .HasColumnType("TEXT");

                b.Property<string>("ChecksBeforeExecution")
                    .HasColumnType("TEXT");

                b.Property<Guid>("Data_Id")
                    .HasColumnType("TEXT")
                    .HasColumnName("data_id");

                // bool? values are stored as INTEGER 1 or 0, and NULL when unset; a filter such as
                // IsAfterExecution = 0 therefore does not match rows whose flag was never set.
                b.Property<bool?>("IsAfterExecution")
                    .HasColumnType("INTEGER");

                b.Property<bool?>("IsBeforeExecution")
                    .HasColumnType("INTEGER");

                b.Property<bool?>("IsChecksAfterExecution")
                    .HasColumnType("INTEGER");

                b.Property<bool?>("IsChecksBeforeExecution")
                    .HasColumnType("INTEGER");

                b.Property<bool?>("IsSpecialConditionExecution")
                    .HasColumnType("INTEGER");

                // MinimalConfitionforRun is a required integer with no recorded range; an unset
                // value is saved as 0.
                b.Property<int>("MinimalConfitionforRun")
                    .HasColumnType("INTEGER");

                b.Property<Guid>("OnCodexUpdateId")
                    .HasColumnType("TEXT");

                // RequreUpdateId is the only nullable Guid in this table, so a script without a
                // prerequisite stores NULL here, while OnCodexUpdateId must always hold a value.
                b.Property<Guid?>("RequreUpdateId")
                    .HasColumnType("TEXT");

                b.Property<int>("RowAccess")
                    .HasColumnType("INTEGER");

                b.Property<DateTime>("RowCreationDate")
                    .HasColumnType("TEXT");

                b.Property<DateTime>("RowModificationDate")
                    .HasColumnType("TEXT");

                b.Property<int>("RowStatus")
                    .HasColumnType("INTEGER");

                b.Property<byte[]>("RowTimeStamp")
                    .IsConcurrencyToken()
                    .ValueGeneratedOnAddOrUpdate()
                    .HasColumnType("BLOB");

                b.Property<int>("RowVisible")
                    .HasColumnType("INTEGER");

                b.Property<string>("SpecialConditionExecution")
                    .HasColumnType("TEXT");

                b.HasKey("Id");

                b.ToTable("update_scripts");
            });

            // Update information rows hold a required CodexUpdateId Guid, two required dates
            // DbState and DbState2, free-form Behaviour and Configuration text, and optional
            // RunOnCodexUpdateId and RunOnDbDocumentQuantity values. No unique constraint is
            // recorded on CodexUpdateId, so the same update Guid can appear in several rows.
            modelBuilder.Entity("Codex365DbCUF.Update.CUF_UpdateInformation", b => {
                b.Property<int>("Id")
                    .HasColumnType("INTEGER");

                b.Property<string>("Behaviour")
                    .HasColumnType("TEXT");

                b.Property<Guid>("CodexUpdateId")
                    .HasColumnType("TEXT");

                b.Property<string>("Configuration")
                    .HasColumnType("TEXT");

                b.Property<Guid>("Data_Id")
                    .HasColumnType("TEXT")
                    .HasColumnName("data_id");

                // DbState and DbState2 are both required dates stored as text; a row saved without
                // setting one of them stores DateTime.MinValue there.
                b.Property<DateTime>("DbState")
                    .HasColumnType("TEXT");

                b.Property<DateTime>("DbState2")
                    .HasColumnType("TEXT");

                b.Property<int>("RowAccess")
                    .HasColumnType("INTEGER");

                b.Property<DateTime>("RowCreationDate")
                    .HasColumnType("TEXT");

                b.Property<DateTime>("RowModificationDate")
                    .HasColumnType("TEXT");

                b.Property<int>("RowStatus")
                    .HasColumnType("INTEGER");

                b.Property<byte[]>("RowTimeStamp")
                    .IsConcurrencyToken()
                    .ValueGeneratedOnAddOrUpdate()
                    .HasColumnType("BLOB");

                b.Property<int>("RowVisible")
                    .HasColumnType("INTEGER");

                b.Property<Guid?>("RunOnCodexUpdateId")
                    .HasColumnType("TEXT");

                // RunOnDbDocumentQuantity is a nullable integer, so NULL and 0 are distinct stored
                // values here.
                b.Property<int?>("RunOnDbDocumentQuantity")
                    .HasColumnType("INTEGER");

                b.HasKey("Id");

                // The table name update_infrormation is recorded with exactly this spelling; raw
                // SQL and scripts must use it as written, because a differently spelled name in
                // the context would make the next migration target another table.
                b.ToTable("update_infrormation");
            });

            // cuf_version_information stores the same four version integers as
            // sys_database_version_information plus a Tag of up to 1024 characters, but has no
            // Data_Id, Row bookkeeping or concurrency token; the two tables are separate and
            // nothing in this model keeps their values in step.
            modelBuilder.Entity("Codex365DbCUF.Update.CUF_VersionInformation", b => {
                b.Property<int>("Id")
                    .HasColumnType("INTEGER");

                b.Property<int>("Build")
                    .HasColumnType("INTEGER");

                b.Property<int>("Major")
                    .HasColumnType("INTEGER");

                b.Property<int>("Minor")
                    .HasColumnType("INTEGER");

                b.Property<int>("Revision")
                    .HasColumnType("INTEGER");

                b.Property<string>("Tag")
                    .HasColumnType("TEXT")
                    .HasMaxLength(1024);

                // Id is the only key and no unique constraint covers Major, Minor, Build and
                // Revision, so the same version can be stored in more than one row.
                b.HasKey("Id");

                b.ToTable("cuf_version_information");
            });
#pragma warning restore 612, 618
        }
    }
}
