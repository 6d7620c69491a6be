using MasterCUF.SQLite;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

#nullable disable

namespace CUF365.Migrations
{
    public partial class Init : Migration
    {
        /// <summary>
        /// Creates the 21 tables of the update file, as BuildTargetModel in Init.Designer.cs describes them.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Every table in this migration is created without foreign keys or secondary indexes;
            // the only index on each table is its primary key. Editing this method does not change
            // databases already built from it: EF records Init as applied in __EFMigrationsHistory
            // and never runs it again. Schema changes therefore go in a new migration, with
            // Init.Designer.cs left matching this code. cuf_forapplication has no data_id, Row* or
            // Update* columns. Its Tag is the only Tag column here declared NOT NULL, so an insert
            // without one fails. The 1024 length is kept in the model only: SQLite's TEXT does not
            // check length, and a longer string is stored whole.
            migrationBuilder.CreateTable(
                name: "cuf_forapplication",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    Application = table.Column<int>(type: "INTEGER", nullable: false),
                    Tag = table.Column<string>(type: "TEXT", maxLength: 1024, nullable: false)
                },
                constraints: table =>
                {
                    // There is no Sqlite:Autoincrement annotation, so EF does not expect the store
                    // to generate the key. Every insert supplies its own Id, and a repeated Id
                    // fails with a UNIQUE constraint error. The same holds for every primary key
                    // in this migration. Declared as INTEGER PRIMARY KEY, the column is SQLite's
                    // rowid alias, so rows are kept in key order and need no separate index.
                    table.PrimaryKey("PK_cuf_forapplication", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "cuf_version_information",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    Build = table.Column<int>(type: "INTEGER", nullable: false),
                    Major = table.Column<int>(type: "INTEGER", nullable: false),
                    Minor = table.Column<int>(type: "INTEGER", nullable: false),
                    Revision = table.Column<int>(type: "INTEGER", nullable: false),
                    Tag = table.Column<string>(type: "TEXT", maxLength: 1024, nullable: true)
                },
                constraints: table =>
                {
                    // Nothing here limits the row count or makes any version unique.
                    table.PrimaryKey("PK_cuf_version_information", x => x.Id);
                });

            // Carries every column of main_documents, with the same types, lengths and
            // nullability, plus seventeen history-only columns: ArchiveAccess, ArchiveType,
            // ByUpdaePackage, CodexUpdateIdentificator, CommentOnHistoryDocument, DataBaseState,
            // DocumentActualState, DocumentCreationDate, DocumentLastModificationDate,
            // DocumentR4State, DocumentStatusInHistory, HistoryNoSQLAttribute, motherdocument_id,
            // OnDbState, R4Compability_IsHistory, UpdateInformation and UpdateReason. Ten of them
            // are NOT NULL, so an SQL insert built from a main_documents row fails until they are
            // filled. Through EF, unset value-type properties are written as their type's default,
            // so only a null UpdateInformation string fails. Adding a column to main_documents
            // does not add it here; the two tables match only while both are changed together.
            migrationBuilder.CreateTable(
                name: "history_documents",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    ActualizationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    ApprovalDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    ArchiveAccess = table.Column<int>(type: "INTEGER", nullable: false),
                    ArchiveType = table.Column<int>(type: "INTEGER", nullable: false),
                    AttachementPointer = table.Column<string>(type: "TEXT", nullable: true),
                    ByUpdaePackage = table.Column<DateTime>(type: "TEXT", nullable: false),
                    CancelationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    Caption = table.Column<string>(type: "TEXT", maxLength: 2048, nullable: false),
                    Codex365Links = table.Column<byte[]>(type: "BLOB", nullable: true),
                    Codex365Links_Hash = table.Column<byte[]>(type: "BLOB", nullable: true),
                    Codex365Links_Size = table.Column<int>(type: "INTEGER", nullable: false),
                    CodexAttachmentsLinks = table.Column<byte[]>(type: "BLOB", nullable: true),
                    CodexAttachmentsLinks_Hash = table.Column<byte[]>(type: "BLOB", nullable: true),
                    CodexAttachmentsLinks_Size = table.Column<int>(type: "INTEGER", nullable: false),
                    CodexCDS = table.Column<byte[]>(type: "BLOB", nullable: true),
                    CodexCDSStatus = table.Column<int>(type: "INTEGER", nullable: true),
                    CodexCDS_Hash = table.Column<byte[]>(type: "BLOB", nullable: true),
                    CodexCDS_Size = table.Column<int>(type: "INTEGER", nullable: false),
                    CodexDocumentCreationeDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    CodexDocumentModificationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    CodexR4Links = table.Column<byte[]>(type: "BLOB", nullable: true),
                    CodexR4Links_Hash = table.Column<byte[]>(type: "BLOB", nullable: true),
                    CodexR4Links_Size = table.Column<int>(type: "INTEGER", nullable: false),
                    CodexUpdateIdentificator = table.Column<Guid>(type: "TEXT", nullable: false),
                    CodexXMLDocument = table.Column<byte[]>(type: "BLOB", nullable: true),
                    CodexXMLDocument_Hash = table.Column<byte[]>(type: "BLOB", nullable: true),
                    CodexXMLDocument_Size = table.Column<int>(type: "INTEGER", nullable: false),
                    CodificationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    CommentOnHistoryDocument = table.Column<string>(type: "TEXT", nullable: true),
                    Correction = table.Column<int>(type: "INTEGER", nullable: true),
                    CreationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    DataBaseState = table.Column<DateTime>(type: "TEXT", nullable: true),
                    data_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    DisplayOrder = table.Column<float>(type: "REAL", nullable: true),
                    DocumentActualState = table.Column<DateTime>(type: "TEXT", nullable: true),
                    DocumentAuthorId = table.Column<int>(type: "INTEGER", nullable: true),
                    DocumentCategoryId = table.Column<int>(type: "INTEGER", nullable: true),
                    DocumentCreationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    DocumentDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    DocumentLastModificationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    DocumentNumber = table.Column<int>(type: "INTEGER", nullable: true),
                    DocumentNumberStr = table.Column<string>(type: "TEXT", maxLength: 64, nullable: true),
                    DocumentR4State = table.Column<DateTime>(type: "TEXT", nullable: true),
                    DocumentReserveId = table.Column<int>(type: "INTEGER", nullable: true),
                    DocumentState = table.Column<DateTime>(type: "TEXT", nullable: true),
                    DocumentStateInfo = table.Column<string>(type: "TEXT", maxLength: 1024, nullable: true),
                    DocumentStatus = table.Column<int>(type: "INTEGER", nullable: false),
                    DocumentStatusId = table.Column<int>(type: "INTEGER", nullable: true),
                    DocumentStatusInHistory = table.Column<int>(type: "INTEGER", nullable: false),
                    DocumentSubjectId = table.Column<int>(type: "INTEGER", nullable: true),
                    DocumentTypeId = table.Column<int>(type: "INTEGER", nullable: true),
                    EncodingId = table.Column<int>(type: "INTEGER", nullable: false),
                    ExpirationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    HashCryptoInformationId = table.Column<int>(type: "INTEGER", nullable: false),
                    HistoryNoSQLAttribute = table.Column<string>(type: "TEXT", nullable: true),
                    HistoryPointer = table.Column<string>(type: "TEXT", nullable: true),
                    ISODocument = table.Column<byte[]>(type: "BLOB", nullable: true),
                    ISODocumentByApplicationId = table.Column<int>(type: "INTEGER", nullable: true),
                    ISODocumentFormatId = table.Column<int>(type: "INTEGER", nullable: true),
                    ISODocumentValidationStatus = table.Column<int>(type: "INTEGER", nullable: true),
                    ISODocument_Hash = table.Column<byte[]>(type: "BLOB", nullable: true),
                    ISODocument_Size = table.Column<int>(type: "INTEGER", nullable: false),
                    IntermidiateDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    Internals = table.Column<string>(type: "TEXT", nullable: true),
                    KeyWords = table.Column<string>(type: "TEXT", maxLength: 2048, nullable: true),
                    LanguageId = table.Column<int>(type: "INTEGER", nullable: false),
                    Legacy_RDate1 = table.Column<DateTime>(type: "TEXT", nullable: true),
                    Legacy_RDate2 = table.Column<DateTime>(type: "TEXT", nullable: true),
                    Legacy_RString = table.Column<string>(type: "TEXT", nullable: true),
                    ModificationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    motherdocument_id = table.Column<int>(type: "INTEGER", nullable: false),
                    NoSQLAttribute = table.Column<string>(type: "TEXT", nullable: true),
                    NotificationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    ObsoletDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    OfficialPublishiedLink = table.Column<string>(type: "TEXT", nullable: true),
                    OnDbState = table.Column<DateTime>(type: "TEXT", nullable: false),
                    PDFDocument = table.Column<byte[]>(type: "BLOB", nullable: true),
                    PDFDocumentByApplicationId = table.Column<int>(type: "INTEGER", nullable: true),
                    PDFDocumentFormatId = table.Column<int>(type: "INTEGER", nullable: true),
                    PDFDocument_Hash = table.Column<byte[]>(type: "BLOB", nullable: true),
                    PDFDocument_Size = table.Column<int>(type: "INTEGER", nullable: false),
                    PlainText = table.Column<string>(type: "TEXT", nullable: true),
                    PrimarySource = table.Column<int>(type: "INTEGER", nullable: false),
                    PublicationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    PublicationStatus = table.Column<int>(type: "INTEGER", nullable: false),
                    R4Compability_IsHistory = table.Column<int>(type: "INTEGER", nullable: false),
                    RatificationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    RegistrationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    RowAccess = table.Column<int>(type: "INTEGER", nullable: false),
                    RowCreationDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    RowModificationDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    RowStatus = table.Column<int>(type: "INTEGER", nullable: false),
                    RowTimeStamp = table.Column<byte[]>(type: "BLOB", rowVersion: true, nullable: true),
                    RowVisible = table.Column<int>(type: "INTEGER", nullable: false),
                    SigningDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    StatusInUpdate = table.Column<int>(type: "INTEGER", nullable: true),
                    TODO = table.Column<int>(type: "INTEGER", nullable: false),
                    TODODetail = table.Column<string>(type: "TEXT", nullable: true),
                    Tag = table.Column<string>(type: "TEXT", maxLength: 1024, nullable: true),
                    UpdateAccess = table.Column<int>(type: "INTEGER", nullable: true),
                    UpdateCreationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateInformation = table.Column<string>(type: "TEXT", nullable: false),
                    UpdateLastAccess = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateModificationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdatePortion = table.Column<int>(type: "INTEGER", nullable: true),
                    UpdateReason = table.Column<int>(type: "INTEGER", nullable: false),
                    UpdateStatusDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateTag = table.Column<string>(type: "TEXT", nullable: true),
                    update_data_id = table.Column<Guid>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    // motherdocument_id, data_id, update_data_id and CodexUpdateIdentificator are
                    // plain columns with no index and no foreign key. SQLite accepts any value in
                    // them, and a query filtering on them reads the whole table.
                    table.PrimaryKey("PK_history_documents", x => x.Id);
                });

            // This is the first of the seven main_document_attribute_* tables (authors, category,
            // reserved, status, subjects, types, words). All seven are created with the same 30
            // columns, types, lengths and nullability; only the table and key names differ. Parent
            // and Level are NOT NULL integers with no foreign key or check, so SQLite stores any
            // pair of values. Caption is limited to 512 in the model, Text and Tag to 1024, and
            // Links has no limit; SQLite checks none of these.
            migrationBuilder.CreateTable(
                name: "main_document_attribute_authors",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    Caption = table.Column<string>(type: "TEXT", maxLength: 512, nullable: true),
                    Correction = table.Column<int>(type: "INTEGER", nullable: true),
                    data_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    DisplayOrder = table.Column<float>(type: "REAL", nullable: true),
                    Image = table.Column<byte[]>(type: "BLOB", nullable: true),
                    Level = table.Column<int>(type: "INTEGER", nullable: false),
                    Linked = table.Column<int>(type: "INTEGER", nullable: false),
                    Links = table.Column<string>(type: "TEXT", nullable: true),
                    Parent = table.Column<int>(type: "INTEGER", nullable: false),
                    RowAccess = table.Column<int>(type: "INTEGER", nullable: false),
                    RowCreationDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    RowModificationDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    RowStatus = table.Column<int>(type: "INTEGER", nullable: false),
                    RowTimeStamp = table.Column<byte[]>(type: "BLOB", rowVersion: true, nullable: true),
                    RowVisible = table.Column<int>(type: "INTEGER", nullable: false),
                    StatusInUpdate = table.Column<int>(type: "INTEGER", nullable: true),
                    TODO = table.Column<int>(type: "INTEGER", nullable: false),
                    TODODetail = table.Column<string>(type: "TEXT", nullable: true),
                    Tag = table.Column<string>(type: "TEXT", maxLength: 1024, nullable: true),
                    Text = table.Column<string>(type: "TEXT", maxLength: 1024, nullable: true),
                    Type = table.Column<int>(type: "INTEGER", nullable: false),
                    UpdateAccess = table.Column<int>(type: "INTEGER", nullable: true),
                    UpdateCreationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateLastAccess = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateModificationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdatePortion = table.Column<int>(type: "INTEGER", nullable: true),
                    UpdateStatusDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateTag = table.Column<string>(type: "TEXT", nullable: true),
                    update_data_id = table.Column<Guid>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    // As in the other six attribute tables, the key is Id alone. Rows in different
                    // attribute tables may carry the same Id.
                    table.PrimaryKey("PK_main_document_attribute_authors", x => x.Id);
                });

            // RowTimeStamp is declared with rowVersion, which makes it a concurrency token in EF.
            // An update or delete through EF puts the old value in its WHERE clause and throws
            // DbUpdateConcurrencyException when no row matches. SQLite has no rowversion type and
            // this migration adds no trigger, so the value changes only when code writes a new
            // one. Two writers that both leave it unchanged are therefore not told apart.
            migrationBuilder.CreateTable(
                name: "main_document_attribute_category",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    Caption = table.Column<string>(type: "TEXT", maxLength: 512, nullable: true),
                    Correction = table.Column<int>(type: "INTEGER", nullable: true),
                    data_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    DisplayOrder = table.Column<float>(type: "REAL", nullable: true),
                    Image = table.Column<byte[]>(type: "BLOB", nullable: true),
                    Level = table.Column<int>(type: "INTEGER", nullable: false),
                    Linked = table.Column<int>(type: "INTEGER", nullable: false),
                    Links = table.Column<string>(type: "TEXT", nullable: true),
                    Parent = table.Column<int>(type: "INTEGER", nullable: false),
                    RowAccess = table.Column<int>(type: "INTEGER", nullable: false),
                    RowCreationDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    RowModificationDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    RowStatus = table.Column<int>(type: "INTEGER", nullable: false),
                    RowTimeStamp = table.Column<byte[]>(type: "BLOB", rowVersion: true, nullable: true),
                    RowVisible = table.Column<int>(type: "INTEGER", nullable: false),
                    StatusInUpdate = table.Column<int>(type: "INTEGER", nullable: true),
                    TODO = table.Column<int>(type: "INTEGER", nullable: false),
                    TODODetail = table.Column<string>(type: "TEXT", nullable: true),
                    Tag = table.Column<string>(type: "TEXT", maxLength: 1024, nullable: true),
                    Text = table.Column<string>(type: "TEXT", maxLength: 1024, nullable: true),
                    Type = table.Column<int>(type: "INTEGER", nullable: false),
                    UpdateAccess = table.Column<int>(type: "INTEGER", nullable: true),
                    UpdateCreationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateLastAccess = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateModificationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdatePortion = table.Column<int>(type: "INTEGER", nullable: true),
                    UpdateStatusDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateTag = table.Column<string>(type: "TEXT", nullable: true),
                    update_data_id = table.Column<Guid>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    // The same rowVersion behaviour applies to every RowTimeStamp column in this
                    // migration.
                    table.PrimaryKey("PK_main_document_attribute_category", x => x.Id);
                });

            // DisplayOrder is a nullable float stored as REAL, an 8-byte floating value in SQLite;
            // EF converts it back to float when reading. In an ascending ORDER BY, SQLite puts
            // NULL before every number, so rows without a DisplayOrder come first unless the query
            // says otherwise. Equal DisplayOrder values are allowed, and their relative order is
            // whatever SQLite returns.
            migrationBuilder.CreateTable(
                name: "main_document_attribute_reserved",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    Caption = table.Column<string>(type: "TEXT", maxLength: 512, nullable: true),
                    Correction = table.Column<int>(type: "INTEGER", nullable: true),
                    data_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    DisplayOrder = table.Column<float>(type: "REAL", nullable: true),
                    Image = table.Column<byte[]>(type: "BLOB", nullable: true),
                    Level = table.Column<int>(type: "INTEGER", nullable: false),
                    Linked = table.Column<int>(type: "INTEGER", nullable: false),
                    Links = table.Column<string>(type: "TEXT", nullable: true),
                    Parent = table.Column<int>(type: "INTEGER", nullable: false),
                    RowAccess = table.Column<int>(type: "INTEGER", nullable: false),
                    RowCreationDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    RowModificationDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    RowStatus = table.Column<int>(type: "INTEGER", nullable: false),
                    RowTimeStamp = table.Column<byte[]>(type: "BLOB", rowVersion: true, nullable: true),
                    RowVisible = table.Column<int>(type: "INTEGER", nullable: false),
                    StatusInUpdate = table.Column<int>(type: "INTEGER", nullable: true),
                    TODO = table.Column<int>(type: "INTEGER", nullable: false),
                    TODODetail = table.Column<string>(type: "TEXT", nullable: true),
                    Tag = table.Column<string>(type: "TEXT", maxLength: 1024, nullable: true),
                    Text = table.Column<string>(type: "TEXT", maxLength: 1024, nullable: true),
                    Type = table.Column<int>(type: "INTEGER", nullable: false),
                    UpdateAccess = table.Column<int>(type: "INTEGER", nullable: true),
                    UpdateCreationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateLastAccess = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateModificationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdatePortion = table.Column<int>(type: "INTEGER", nullable: true),
                    UpdateStatusDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateTag = table.Column<string>(type: "TEXT", nullable: true),
                    update_data_id = table.Column<Guid>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    // No column besides Id is unique in this table.
                    table.PrimaryKey("PK_main_document_attribute_reserved", x => x.Id);
                });

            // data_id and update_data_id are NOT NULL Guids stored as TEXT with no unique
            // constraint, so several rows may share a value. EF Core's SQLite provider writes
            // Guids as upper-case text. A value written elsewhere in lower case compares unequal
            // in SQL even when it is the same Guid.
            migrationBuilder.CreateTable(
                name: "main_document_attribute_status",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    Caption = table.Column<string>(type: "TEXT", maxLength: 512, nullable: true),
                    Correction = table.Column<int>(type: "INTEGER", nullable: true),
                    data_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    DisplayOrder = table.Column<float>(type: "REAL", nullable: true),
                    Image = table.Column<byte[]>(type: "BLOB", nullable: true),
                    Level = table.Column<int>(type: "INTEGER", nullable: false),
                    Linked = table.Column<int>(type: "INTEGER", nullable: false),
                    Links = table.Column<string>(type: "TEXT", nullable: true),
                    Parent = table.Column<int>(type: "INTEGER", nullable: false),
                    RowAccess = table.Column<int>(type: "INTEGER", nullable: false),
                    RowCreationDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    RowModificationDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    RowStatus = table.Column<int>(type: "INTEGER", nullable: false),
                    RowTimeStamp = table.Column<byte[]>(type: "BLOB", rowVersion: true, nullable: true),
                    RowVisible = table.Column<int>(type: "INTEGER", nullable: false),
                    StatusInUpdate = table.Column<int>(type: "INTEGER", nullable: true),
                    TODO = table.Column<int>(type: "INTEGER", nullable: false),
                    TODODetail = table.Column<string>(type: "TEXT", nullable: true),
                    Tag = table.Column<string>(type: "TEXT", maxLength: 1024, nullable: true),
                    Text = table.Column<string>(type: "TEXT", maxLength: 1024, nullable: true),
                    Type = table.Column<int>(type: "INTEGER", nullable: false),
                    UpdateAccess = table.Column<int>(type: "INTEGER", nullable: true),
                    UpdateCreationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateLastAccess = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateModificationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdatePortion = table.Column<int>(type: "INTEGER", nullable: true),
                    UpdateStatusDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateTag = table.Column<string>(type: "TEXT", nullable: true),
                    update_data_id = table.Column<Guid>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    // Id is the only key; the Guid columns are not part of it.
                    table.PrimaryKey("PK_main_document_attribute_status", x => x.Id);
                });

            // DateTime columns are stored as TEXT, so comparisons and ORDER BY on them in SQL
            // compare strings. That gives date order only while every value is written in the same
            // format, as EF does. DateTimeKind is not stored, so a value read back does not record
            // whether it was UTC or local. RowCreationDate and RowModificationDate are NOT NULL;
            // the Update* dates may be null.
            migrationBuilder.CreateTable(
                name: "main_document_attribute_subjects",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    Caption = table.Column<string>(type: "TEXT", maxLength: 512, nullable: true),
                    Correction = table.Column<int>(type: "INTEGER", nullable: true),
                    data_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    DisplayOrder = table.Column<float>(type: "REAL", nullable: true),
                    Image = table.Column<byte[]>(type: "BLOB", nullable: true),
                    Level = table.Column<int>(type: "INTEGER", nullable: false),
                    Linked = table.Column<int>(type: "INTEGER", nullable: false),
                    Links = table.Column<string>(type: "TEXT", nullable: true),
                    Parent = table.Column<int>(type: "INTEGER", nullable: false),
                    RowAccess = table.Column<int>(type: "INTEGER", nullable: false),
                    RowCreationDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    RowModificationDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    RowStatus = table.Column<int>(type: "INTEGER", nullable: false),
                    RowTimeStamp = table.Column<byte[]>(type: "BLOB", rowVersion: true, nullable: true),
                    RowVisible = table.Column<int>(type: "INTEGER", nullable: false),
                    StatusInUpdate = table.Column<int>(type: "INTEGER", nullable: true),
                    TODO = table.Column<int>(type: "INTEGER", nullable: false),
                    TODODetail = table.Column<string>(type: "TEXT", nullable: true),
                    Tag = table.Column<string>(type: "TEXT", maxLength: 1024, nullable: true),
                    Text = table.Column<string>(type: "TEXT", maxLength: 1024, nullable: true),
                    Type = table.Column<int>(type: "INTEGER", nullable: false),
                    UpdateAccess = table.Column<int>(type: "INTEGER", nullable: true),
                    UpdateCreationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateLastAccess = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateModificationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdatePortion = table.Column<int>(type: "INTEGER", nullable: true),
                    UpdateStatusDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateTag = table.Column<string>(type: "TEXT", nullable: true),
                    update_data_id = table.Column<Guid>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    // Two rows may be identical apart from Id.
                    table.PrimaryKey("PK_main_document_attribute_subjects", x => x.Id);
                });

            // The document and attribute tables keep update bookkeeping in StatusInUpdate,
            // UpdatePortion and UpdateTag. The sys_* lookup tables further down use UpdateStatus
            // instead and have no UpdatePortion or UpdateTag. sys_codex365_configurations is the
            // exception and follows the document-table set. Code reading both groups cannot assume
            // one column name.
            migrationBuilder.CreateTable(
                name: "main_document_attribute_types",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    Caption = table.Column<string>(type: "TEXT", maxLength: 512, nullable: true),
                    Correction = table.Column<int>(type: "INTEGER", nullable: true),
                    data_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    DisplayOrder = table.Column<float>(type: "REAL", nullable: true),
                    Image = table.Column<byte[]>(type: "BLOB", nullable: true),
                    Level = table.Column<int>(type: "INTEGER", nullable: false),
                    Linked = table.Column<int>(type: "INTEGER", nullable: false),
                    Links = table.Column<string>(type: "TEXT", nullable: true),
                    Parent = table.Column<int>(type: "INTEGER", nullable: false),
                    RowAccess = table.Column<int>(type: "INTEGER", nullable: false),
                    RowCreationDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    RowModificationDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    RowStatus = table.Column<int>(type: "INTEGER", nullable: false),
                    RowTimeStamp = table.Column<byte[]>(type: "BLOB", rowVersion: true, nullable: true),
                    RowVisible = table.Column<int>(type: "INTEGER", nullable: false),
                    StatusInUpdate = table.Column<int>(type: "INTEGER", nullable: true),
                    TODO = table.Column<int>(type: "INTEGER", nullable: false),
                    TODODetail = table.Column<string>(type: "TEXT", nullable: true),
                    Tag = table.Column<string>(type: "TEXT", maxLength: 1024, nullable: true),
                    Text = table.Column<string>(type: "TEXT", maxLength: 1024, nullable: true),
                    Type = table.Column<int>(type: "INTEGER", nullable: false),
                    UpdateAccess = table.Column<int>(type: "INTEGER", nullable: true),
                    UpdateCreationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateLastAccess = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateModificationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdatePortion = table.Column<int>(type: "INTEGER", nullable: true),
                    UpdateStatusDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateTag = table.Column<string>(type: "TEXT", nullable: true),
                    update_data_id = table.Column<Guid>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    // The key name follows the PK_<table> pattern used throughout. EF refers to it
                    // by this name when a later migration drops or changes the key.
                    table.PrimaryKey("PK_main_document_attribute_types", x => x.Id);
                });

            // Type and Linked are NOT NULL integers, so EF writes them as 0 when they are not set;
            // only a direct SQL insert can leave them out and fail. Image is an optional blob
            // limited only by SQLite's own maximum value size.
            migrationBuilder.CreateTable(
                name: "main_document_attribute_words",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    Caption = table.Column<string>(type: "TEXT", maxLength: 512, nullable: true),
                    Correction = table.Column<int>(type: "INTEGER", nullable: true),
                    data_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    DisplayOrder = table.Column<float>(type: "REAL", nullable: true),
                    Image = table.Column<byte[]>(type: "BLOB", nullable: true),
                    Level = table.Column<int>(type: "INTEGER", nullable: false),
                    Linked = table.Column<int>(type: "INTEGER", nullable: false),
                    Links = table.Column<string>(type: "TEXT", nullable: true),
                    Parent = table.Column<int>(type: "INTEGER", nullable: false),
                    RowAccess = table.Column<int>(type: "INTEGER", nullable: false),
                    RowCreationDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    RowModificationDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    RowStatus = table.Column<int>(type: "INTEGER", nullable: false),
                    RowTimeStamp = table.Column<byte[]>(type: "BLOB", rowVersion: true, nullable: true),
                    RowVisible = table.Column<int>(type: "INTEGER", nullable: false),
                    StatusInUpdate = table.Column<int>(type: "INTEGER", nullable: true),
                    TODO = table.Column<int>(type: "INTEGER", nullable: false),
                    TODODetail = table.Column<string>(type: "TEXT", nullable: true),
                    Tag = table.Column<string>(type: "TEXT", maxLength: 1024, nullable: true),
                    Text = table.Column<string>(type: "TEXT", maxLength: 1024, nullable: true),
                    Type = table.Column<int>(type: "INTEGER", nullable: false),
                    UpdateAccess = table.Column<int>(type: "INTEGER", nullable: true),
                    UpdateCreationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateLastAccess = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateModificationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdatePortion = table.Column<int>(type: "INTEGER", nullable: true),
                    UpdateStatusDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateTag = table.Column<string>(type: "TEXT", nullable: true),
                    update_data_id = table.Column<Guid>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    // This is the last of the seven attribute tables. A change to its columns
                    // leaves the other six different unless they change too.
                    table.PrimaryKey("PK_main_document_attribute_words", x => x.Id);
                });

            // Each content blob (Codex365Links, CodexAttachmentsLinks, CodexCDS, CodexR4Links,
            // CodexXMLDocument, ISODocument, PDFDocument) is nullable. Each has a nullable _Hash
            // blob and a NOT NULL _Size integer beside it. A row without the content still needs a
            // Size, which EF writes as 0 when the property is unset. The schema does not tie Size
            // or Hash to the blob: SQLite stores whatever is given, so a Size that differs from
            // the blob's length is accepted. Caption is the only NOT NULL text column.
            // DocumentNumberStr is limited to 64 and KeyWords to 2048, in the model only.
            migrationBuilder.CreateTable(
                name: "main_documents",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    ActualizationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    ApprovalDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    AttachementPointer = table.Column<string>(type: "TEXT", nullable: true),
                    CancelationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    Caption = table.Column<string>(type: "TEXT", maxLength: 2048, nullable: false),
                    Codex365Links = table.Column<byte[]>(type: "BLOB", nullable: true),
                    Codex365Links_Hash = table.Column<byte[]>(type: "BLOB", nullable: true),
                    Codex365Links_Size = table.Column<int>(type: "INTEGER", nullable: false),
                    CodexAttachmentsLinks = table.Column<byte[]>(type: "BLOB", nullable: true),
                    CodexAttachmentsLinks_Hash = table.Column<byte[]>(type: "BLOB", nullable: true),
                    CodexAttachmentsLinks_Size = table.Column<int>(type: "INTEGER", nullable: false),
                    CodexCDS = table.Column<byte[]>(type: "BLOB", nullable: true),
                    CodexCDSStatus = table.Column<int>(type: "INTEGER", nullable: true),
                    CodexCDS_Hash = table.Column<byte[]>(type: "BLOB", nullable: true),
                    CodexCDS_Size = table.Column<int>(type: "INTEGER", nullable: false),
                    CodexDocumentCreationeDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    CodexDocumentModificationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    CodexR4Links = table.Column<byte[]>(type: "BLOB", nullable: true),
                    CodexR4Links_Hash = table.Column<byte[]>(type: "BLOB", nullable: true),
                    CodexR4Links_Size = table.Column<int>(type: "INTEGER", nullable: false),
                    CodexXMLDocument = table.Column<byte[]>(type: "BLOB", nullable: true),
                    CodexXMLDocument_Hash = table.Column<byte[]>(type: "BLOB", nullable: true),
                    CodexXMLDocument_Size = table.Column<int>(type: "INTEGER", nullable: false),
                    CodificationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    Correction = table.Column<int>(type: "INTEGER", nullable: true),
                    CreationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    data_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    DisplayOrder = table.Column<float>(type: "REAL", nullable: true),
                    DocumentAuthorId = table.Column<int>(type: "INTEGER", nullable: true),
                    DocumentCategoryId = table.Column<int>(type: "INTEGER", nullable: true),
                    DocumentDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    DocumentNumber = table.Column<int>(type: "INTEGER", nullable: true),
                    DocumentNumberStr = table.Column<string>(type: "TEXT", maxLength: 64, nullable: true),
                    DocumentReserveId = table.Column<int>(type: "INTEGER", nullable: true),
                    DocumentState = table.Column<DateTime>(type: "TEXT", nullable: true),
                    DocumentStateInfo = table.Column<string>(type: "TEXT", maxLength: 1024, nullable: true),
                    DocumentStatus = table.Column<int>(type: "INTEGER", nullable: false),
                    DocumentStatusId = table.Column<int>(type: "INTEGER", nullable: true),
                    DocumentSubjectId = table.Column<int>(type: "INTEGER", nullable: true),
                    DocumentTypeId = table.Column<int>(type: "INTEGER", nullable: true),
                    EncodingId = table.Column<int>(type: "INTEGER", nullable: false),
                    ExpirationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    HashCryptoInformationId = table.Column<int>(type: "INTEGER", nullable: false),
                    HistoryPointer = table.Column<string>(type: "TEXT", nullable: true),
                    ISODocument = table.Column<byte[]>(type: "BLOB", nullable: true),
                    ISODocumentByApplicationId = table.Column<int>(type: "INTEGER", nullable: true),
                    ISODocumentFormatId = table.Column<int>(type: "INTEGER", nullable: true),
                    ISODocumentValidationStatus = table.Column<int>(type: "INTEGER", nullable: true),
                    ISODocument_Hash = table.Column<byte[]>(type: "BLOB", nullable: true),
                    ISODocument_Size = table.Column<int>(type: "INTEGER", nullable: false),
                    IntermidiateDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    Internals = table.Column<string>(type: "TEXT", nullable: true),
                    KeyWords = table.Column<string>(type: "TEXT", maxLength: 2048, nullable: true),
                    LanguageId = table.Column<int>(type: "INTEGER", nullable: false),
                    Legacy_RDate1 = table.Column<DateTime>(type: "TEXT", nullable: true),
                    Legacy_RDate2 = table.Column<DateTime>(type: "TEXT", nullable: true),
                    Legacy_RString = table.Column<string>(type: "TEXT", nullable: true),
                    ModificationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    NoSQLAttribute = table.Column<string>(type: "TEXT", nullable: true),
                    NotificationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    ObsoletDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    OfficialPublishiedLink = table.Column<string>(type: "TEXT", nullable: true),
                    PDFDocument = table.Column<byte[]>(type: "BLOB", nullable: true),
                    PDFDocumentByApplicationId = table.Column<int>(type: "INTEGER", nullable: true),
                    PDFDocumentFormatId = table.Column<int>(type: "INTEGER", nullable: true),
                    PDFDocument_Hash = table.Column<byte[]>(type: "BLOB", nullable: true),
                    PDFDocument_Size = table.Column<int>(type: "INTEGER", nullable: false),
                    PlainText = table.Column<string>(type: "TEXT", nullable: true),
                    PrimarySource = table.Column<int>(type: "INTEGER", nullable: false),
                    PublicationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    PublicationStatus = table.Column<int>(type: "INTEGER", nullable: false),
                    RatificationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    RegistrationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    RowAccess = table.Column<int>(type: "INTEGER", nullable: false),
                    RowCreationDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    RowModificationDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    RowStatus = table.Column<int>(type: "INTEGER", nullable: false),
                    RowTimeStamp = table.Column<byte[]>(type: "BLOB", rowVersion: true, nullable: true),
                    RowVisible = table.Column<int>(type: "INTEGER", nullable: false),
                    SigningDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    StatusInUpdate = table.Column<int>(type: "INTEGER", nullable: true),
                    TODO = table.Column<int>(type: "INTEGER", nullable: false),
                    TODODetail = table.Column<string>(type: "TEXT", nullable: true),
                    Tag = table.Column<string>(type: "TEXT", maxLength: 1024, nullable: true),
                    UpdateAccess = table.Column<int>(type: "INTEGER", nullable: true),
                    UpdateCreationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateLastAccess = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateModificationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdatePortion = table.Column<int>(type: "INTEGER", nullable: true),
                    UpdateStatusDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateTag = table.Column<string>(type: "TEXT", nullable: true),
                    update_data_id = table.Column<Guid>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    // DocumentAuthorId, DocumentCategoryId, DocumentReserveId, DocumentStatusId,
                    // DocumentSubjectId, DocumentTypeId, EncodingId, LanguageId,
                    // HashCryptoInformationId and the ISODocument and PDFDocument ...Id columns
                    // have no foreign key and no index. SQLite accepts any integer in them, and
                    // deleting a row elsewhere leaves them unchanged. Filtering on them reads the
                    // whole table.
                    table.PrimaryKey("PK_main_documents", x => x.Id);
                });

            // Keyed by CodexApplicationId, not Id, so code that assumes an Id column does not work
            // here. DisplayOrder is NOT NULL in every sys_* table that has one, unlike the
            // nullable DisplayOrder of the document and attribute tables; through EF an unset
            // value is written as 0. ApplicationFullName is limited to 64, while ApplicationName
            // and ApplicationDescription allow 128; ApplicationSchemaName has no limit.
            migrationBuilder.CreateTable(
                name: "sys_codex365_applications",
                columns: table => new
                {
                    CodexApplicationId = table.Column<int>(type: "INTEGER", nullable: false),
                    ApplicationDescription = table.Column<string>(type: "TEXT", maxLength: 128, nullable: true),
                    ApplicationFullName = table.Column<string>(type: "TEXT", maxLength: 64, nullable: true),
                    ApplicationName = table.Column<string>(type: "TEXT", maxLength: 128, nullable: true),
                    ApplicationNameSuffix = table.Column<string>(type: "TEXT", maxLength: 32, nullable: true),
                    ApplicationNameSuffixExtended = table.Column<string>(type: "TEXT", maxLength: 64, nullable: true),
                    ApplicationSchemaName = table.Column<string>(type: "TEXT", nullable: true),
                    ApplicationType = table.Column<int>(type: "INTEGER", nullable: false),
                    data_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    DisplayOrder = table.Column<float>(type: "REAL", nullable: false),
                    RowAccess = table.Column<int>(type: "INTEGER", nullable: false),
                    RowCreationDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    RowModificationDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    RowStatus = table.Column<int>(type: "INTEGER", nullable: false),
                    RowTimeStamp = table.Column<byte[]>(type: "BLOB", rowVersion: true, nullable: true),
                    RowVisible = table.Column<int>(type: "INTEGER", nullable: false),
                    TODO = table.Column<int>(type: "INTEGER", nullable: false),
                    TODODetail = table.Column<string>(type: "TEXT", nullable: true),
                    Tag = table.Column<string>(type: "TEXT", maxLength: 1024, nullable: true),
                    UpdateAccess = table.Column<int>(type: "INTEGER", nullable: true),
                    UpdateCreationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateLastAccess = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateModificationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateStatus = table.Column<int>(type: "INTEGER", nullable: true),
                    UpdateStatusDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    update_data_id = table.Column<Guid>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    // CodexApplicationId values come from the caller, like every key here.
                    table.PrimaryKey("PK_sys_codex365_applications", x => x.CodexApplicationId);
                });

            // Follows the document-table bookkeeping (StatusInUpdate, UpdatePortion, UpdateTag)
            // rather than the sys_* set, and has no Tag or DisplayOrder. Version and VersionDate
            // are NOT NULL but not unique, so several rows may share a Version; picking one needs
            // an ORDER BY in the query. Behaviour and Configuration are unlimited TEXT and may be
            // null.
            migrationBuilder.CreateTable(
                name: "sys_codex365_configurations",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    Behaviour = table.Column<string>(type: "TEXT", nullable: true),
                    Configuration = table.Column<string>(type: "TEXT", nullable: true),
                    Correction = table.Column<int>(type: "INTEGER", nullable: true),
                    data_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    RowAccess = table.Column<int>(type: "INTEGER", nullable: false),
                    RowCreationDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    RowModificationDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    RowStatus = table.Column<int>(type: "INTEGER", nullable: false),
                    RowTimeStamp = table.Column<byte[]>(type: "BLOB", rowVersion: true, nullable: true),
                    RowVisible = table.Column<int>(type: "INTEGER", nullable: false),
                    StatusInUpdate = table.Column<int>(type: "INTEGER", nullable: true),
                    TODO = table.Column<int>(type: "INTEGER", nullable: false),
                    TODODetail = table.Column<string>(type: "TEXT", nullable: true),
                    UpdateAccess = table.Column<int>(type: "INTEGER", nullable: true),
                    UpdateCreationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateLastAccess = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateModificationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdatePortion = table.Column<int>(type: "INTEGER", nullable: true),
                    UpdateStatusDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateTag = table.Column<string>(type: "TEXT", nullable: true),
                    update_data_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Version = table.Column<int>(type: "INTEGER", nullable: false),
                    VersionDate = table.Column<DateTime>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    // Id is the key; Version is not part of it.
                    table.PrimaryKey("PK_sys_codex365_configurations", x => x.Id);
                });

            // Keyed by AlgorithmId, and the table has no DisplayOrder. Tag is limited to 128 here,
            // against 1024 in most other tables. AlgorithmType is NOT NULL; AlgorithmName and
            // Description are optional.
            migrationBuilder.CreateTable(
                name: "sys_codex365_cryptography",
                columns: table => new
                {
                    AlgorithmId = table.Column<int>(type: "INTEGER", nullable: false),
                    AlgorithmName = table.Column<string>(type: "TEXT", maxLength: 128, nullable: true),
                    AlgorithmType = table.Column<int>(type: "INTEGER", nullable: false),
                    data_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Description = table.Column<string>(type: "TEXT", maxLength: 1024, nullable: true),
                    RowAccess = table.Column<int>(type: "INTEGER", nullable: false),
                    RowCreationDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    RowModificationDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    RowStatus = table.Column<int>(type: "INTEGER", nullable: false),
                    RowTimeStamp = table.Column<byte[]>(type: "BLOB", rowVersion: true, nullable: true),
                    RowVisible = table.Column<int>(type: "INTEGER", nullable: false),
                    TODO = table.Column<int>(type: "INTEGER", nullable: false),
                    TODODetail = table.Column<string>(type: "TEXT", nullable: true),
                    Tag = table.Column<string>(type: "TEXT", maxLength: 128, nullable: true),
                    UpdateAccess = table.Column<int>(type: "INTEGER", nullable: true),
                    UpdateCreationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateLastAccess = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateModificationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateStatus = table.Column<int>(type: "INTEGER", nullable: true),
                    UpdateStatusDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    update_data_id = table.Column<Guid>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    // AlgorithmId values come from the caller, and a repeated value fails the
                    // insert.
                    table.PrimaryKey("PK_sys_codex365_cryptography", x => x.AlgorithmId);
                });

            // Keyed by DocumentEncodingId. EncodingName is NOT NULL, one of only five non-nullable
            // text columns in this migration, but nothing makes it unique. Tag is limited to 64
            // and EcodingSuffix to 32 in the model; SQLite checks neither.
            migrationBuilder.CreateTable(
                name: "sys_codex365_document_encodings",
                columns: table => new
                {
                    DocumentEncodingId = table.Column<int>(type: "INTEGER", nullable: false),
                    data_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Description = table.Column<string>(type: "TEXT", maxLength: 128, nullable: true),
                    DisplayOrder = table.Column<float>(type: "REAL", nullable: false),
                    EcodingSuffix = table.Column<string>(type: "TEXT", maxLength: 32, nullable: true),
                    EncodingName = table.Column<string>(type: "TEXT", maxLength: 128, nullable: false),
                    RowAccess = table.Column<int>(type: "INTEGER", nullable: false),
                    RowCreationDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    RowModificationDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    RowStatus = table.Column<int>(type: "INTEGER", nullable: false),
                    RowTimeStamp = table.Column<byte[]>(type: "BLOB", rowVersion: true, nullable: true),
                    RowVisible = table.Column<int>(type: "INTEGER", nullable: false),
                    TODO = table.Column<int>(type: "INTEGER", nullable: false),
                    TODODetail = table.Column<string>(type: "TEXT", nullable: true),
                    Tag = table.Column<string>(type: "TEXT", maxLength: 64, nullable: true),
                    UpdateAccess = table.Column<int>(type: "INTEGER", nullable: true),
                    UpdateCreationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateLastAccess = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateModificationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateStatus = table.Column<int>(type: "INTEGER", nullable: true),
                    UpdateStatusDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    update_data_id = table.Column<Guid>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    // Only DocumentEncodingId is unique; two rows may share an EncodingName.
                    table.PrimaryKey("PK_sys_codex365_document_encodings", x => x.DocumentEncodingId);
                });

            // Keyed by DocumentFormatId. ContentType and FormatVersion are NOT NULL integers. In
            // the model, MIME may hold up to 256 characters, FormatExtension and FormatName 128,
            // and FormatSuffix 32. DisplayICON is an optional blob.
            migrationBuilder.CreateTable(
                name: "sys_codex365_document_formats",
                columns: table => new
                {
                    DocumentFormatId = table.Column<int>(type: "INTEGER", nullable: false),
                    ContentType = table.Column<int>(type: "INTEGER", nullable: false),
                    data_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    DisplayICON = table.Column<byte[]>(type: "BLOB", nullable: true),
                    DisplayOrder = table.Column<float>(type: "REAL", nullable: false),
                    FormatExtension = table.Column<string>(type: "TEXT", maxLength: 128, nullable: true),
                    FormatName = table.Column<string>(type: "TEXT", maxLength: 128, nullable: true),
                    FormatSuffix = table.Column<string>(type: "TEXT", maxLength: 32, nullable: true),
                    FormatVersion = table.Column<int>(type: "INTEGER", nullable: false),
                    FormatVersionDescription = table.Column<string>(type: "TEXT", maxLength: 128, nullable: true),
                    MIME = table.Column<string>(type: "TEXT", maxLength: 256, nullable: true),
                    RowAccess = table.Column<int>(type: "INTEGER", nullable: false),
                    RowCreationDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    RowModificationDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    RowStatus = table.Column<int>(type: "INTEGER", nullable: false),
                    RowTimeStamp = table.Column<byte[]>(type: "BLOB", rowVersion: true, nullable: true),
                    RowVisible = table.Column<int>(type: "INTEGER", nullable: false),
                    TODO = table.Column<int>(type: "INTEGER", nullable: false),
                    TODODetail = table.Column<string>(type: "TEXT", nullable: true),
                    Tag = table.Column<string>(type: "TEXT", maxLength: 1024, nullable: true),
                    UpdateAccess = table.Column<int>(type: "INTEGER", nullable: true),
                    UpdateCreationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateLastAccess = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateModificationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateStatus = table.Column<int>(type: "INTEGER", nullable: true),
                    UpdateStatusDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    update_data_id = table.Column<Guid>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    // The key is DocumentFormatId alone; FormatName and FormatVersion together are
                    // not unique.
                    table.PrimaryKey("PK_sys_codex365_document_formats", x => x.DocumentFormatId);
                });

            // Keyed by LanguageId. LanguageISO is a NOT NULL integer, not a text code.
            // LanguageWebSuffix is limited to 8 characters, LanguageSuffix to 32 and
            // LanguageSuffixExtended to 64, all in the model only. Tag is limited to 128.
            migrationBuilder.CreateTable(
                name: "sys_codex365_document_languages",
                columns: table => new
                {
                    LanguageId = table.Column<int>(type: "INTEGER", nullable: false),
                    data_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    DisplayOrder = table.Column<float>(type: "REAL", nullable: false),
                    LanguageISO = table.Column<int>(type: "INTEGER", nullable: false),
                    LanguageName = table.Column<string>(type: "TEXT", maxLength: 128, nullable: true),
                    LanguageSuffix = table.Column<string>(type: "TEXT", maxLength: 32, nullable: true),
                    LanguageSuffixExtended = table.Column<string>(type: "TEXT", maxLength: 64, nullable: true),
                    LanguageWebSuffix = table.Column<string>(type: "TEXT", maxLength: 8, nullable: true),
                    RowAccess = table.Column<int>(type: "INTEGER", nullable: false),
                    RowCreationDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    RowModificationDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    RowStatus = table.Column<int>(type: "INTEGER", nullable: false),
                    RowTimeStamp = table.Column<byte[]>(type: "BLOB", rowVersion: true, nullable: true),
                    RowVisible = table.Column<int>(type: "INTEGER", nullable: false),
                    TODO = table.Column<int>(type: "INTEGER", nullable: false),
                    TODODetail = table.Column<string>(type: "TEXT", nullable: true),
                    Tag = table.Column<string>(type: "TEXT", maxLength: 128, nullable: true),
                    UpdateAccess = table.Column<int>(type: "INTEGER", nullable: true),
                    UpdateCreationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateLastAccess = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateModificationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateStatus = table.Column<int>(type: "INTEGER", nullable: true),
                    UpdateStatusDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    update_data_id = table.Column<Guid>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    // LanguageISO is not unique; only LanguageId is.
                    table.PrimaryKey("PK_sys_codex365_document_languages", x => x.LanguageId);
                });

            // Has the same four NOT NULL version integers as cuf_version_information, here with
            // data_id, the Row* columns and the sys_* UpdateStatus bookkeeping. Nothing limits the
            // table to one row.
            migrationBuilder.CreateTable(
                name: "sys_database_version_information",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    Build = table.Column<int>(type: "INTEGER", nullable: false),
                    data_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    Major = table.Column<int>(type: "INTEGER", nullable: false),
                    Minor = table.Column<int>(type: "INTEGER", nullable: false),
                    Revision = table.Column<int>(type: "INTEGER", nullable: false),
                    RowAccess = table.Column<int>(type: "INTEGER", nullable: false),
                    RowCreationDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    RowModificationDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    RowStatus = table.Column<int>(type: "INTEGER", nullable: false),
                    RowTimeStamp = table.Column<byte[]>(type: "BLOB", rowVersion: true, nullable: true),
                    RowVisible = table.Column<int>(type: "INTEGER", nullable: false),
                    TODO = table.Column<int>(type: "INTEGER", nullable: false),
                    TODODetail = table.Column<string>(type: "TEXT", nullable: true),
                    Tag = table.Column<string>(type: "TEXT", maxLength: 1024, nullable: true),
                    UpdateAccess = table.Column<int>(type: "INTEGER", nullable: true),
                    UpdateCreationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateLastAccess = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateModificationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateStatus = table.Column<int>(type: "INTEGER", nullable: true),
                    UpdateStatusDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    update_data_id = table.Column<Guid>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    // Several rows may hold the same version; Id alone is unique.
                    table.PrimaryKey("PK_sys_database_version_information", x => x.Id);
                });

            // Keyed by OfficeId. ApplicationPlatform and ApplicationVersion are NOT NULL integers,
            // written as 0 by EF when unset. DisplayICON is an optional blob, and ApplicationName
            // is limited to 128 in the model.
            migrationBuilder.CreateTable(
                name: "sys_office_application",
                columns: table => new
                {
                    OfficeId = table.Column<int>(type: "INTEGER", nullable: false),
                    ApplicationName = table.Column<string>(type: "TEXT", maxLength: 128, nullable: true),
                    ApplicationPlatform = table.Column<int>(type: "INTEGER", nullable: false),
                    ApplicationVersion = table.Column<int>(type: "INTEGER", nullable: false),
                    data_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    DisplayICON = table.Column<byte[]>(type: "BLOB", nullable: true),
                    DisplayOrder = table.Column<float>(type: "REAL", nullable: false),
                    RowAccess = table.Column<int>(type: "INTEGER", nullable: false),
                    RowCreationDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    RowModificationDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    RowStatus = table.Column<int>(type: "INTEGER", nullable: false),
                    RowTimeStamp = table.Column<byte[]>(type: "BLOB", rowVersion: true, nullable: true),
                    RowVisible = table.Column<int>(type: "INTEGER", nullable: false),
                    TODO = table.Column<int>(type: "INTEGER", nullable: false),
                    TODODetail = table.Column<string>(type: "TEXT", nullable: true),
                    Tag = table.Column<string>(type: "TEXT", maxLength: 1024, nullable: true),
                    UpdateAccess = table.Column<int>(type: "INTEGER", nullable: true),
                    UpdateCreationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateLastAccess = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateModificationDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    UpdateStatus = table.Column<int>(type: "INTEGER", nullable: true),
                    UpdateStatusDate = table.Column<DateTime>(type: "TEXT", nullable: true),
                    update_data_id = table.Column<Guid>(type: "TEXT", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_sys_office_application", x => x.OfficeId);
                });

            migrationBuilder.CreateTable(
                name: "update_infrormation",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    Behaviour = table.Column<string>(type: "TEXT", nullable: true),
                    CodexUpdateId = table.Column<Guid>(type: "TEXT", nullable: false),
                    Configuration = table.Column<string>(type: "TEXT", nullable: true),
                    data_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    DbState = table.Column<DateTime>(type: "TEXT", nullable: false),
                    DbState2 = table.Column<DateTime>(type: "TEXT", nullable: false),
                    RowAccess = table.Column<int>(type: "INTEGER", nullable: false),
                    RowCreationDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    RowModificationDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    RowStatus = table.Column<int>(type: "INTEGER", nullable: false),
                    RowTimeStamp = table.Column<byte[]>(type: "BLOB", rowVersion: true, nullable: true),
                    RowVisible = table.Column<int>(type: "INTEGER", nullable: false),
                    RunOnCodexUpdateId = table.Column<Guid>(type: "TEXT", nullable: true),
                    RunOnDbDocumentQuantity = table.Column<int>(type: "INTEGER", nullable: true)
                },
                constraints: table =>
                {
                    // Id is the only key; the Guid columns have no index.
                    table.PrimaryKey("PK_update_infrormation", x => x.Id);
                });

            // The five Is* flags are nullable bools stored as INTEGER. EF writes 1 for true and 0
            // for false, and null stays NULL, so each flag has three states and a SQL test such as
            // IsAfterExecution = 0 does not match the null rows. The script bodies
            // (BeforeExecution, AfterExecution, the two Checks* columns and
            // SpecialConditionExecution) are unlimited TEXT. OnCodexUpdateId and
            // MinimalConfitionforRun are NOT NULL; RequreUpdateId is optional. No foreign key is
            // declared on OnCodexUpdateId or RequreUpdateId, so SQLite accepts any Guid in them.
            migrationBuilder.CreateTable(
                name: "update_scripts",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false),
                    AfterExecution = table.Column<string>(type: "TEXT", nullable: true),
                    BeforeExecution = table.Column<string>(type: "TEXT", nullable: true),
                    ChecksAfterExecution = table.Column<string>(type: "TEXT", nullable: true),
                    ChecksBeforeExecution = table.Column<string>(type: "TEXT", nullable: true),
                    data_id = table.Column<Guid>(type: "TEXT", nullable: false),
                    IsAfterExecution = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsBeforeExecution = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsChecksAfterExecution = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsChecksBeforeExecution = table.Column<bool>(type: "INTEGER", nullable: true),
                    IsSpecialConditionExecution = table.Column<bool>(type: "INTEGER", nullable: true),
                    MinimalConfitionforRun = table.Column<int>(type: "INTEGER", nullable: false),
                    OnCodexUpdateId = table.Column<Guid>(type: "TEXT", nullable: false),
                    RequreUpdateId = table.Column<Guid>(type: "TEXT", nullable: true),
                    RowAccess = table.Column<int>(type: "INTEGER", nullable: false),
                    RowCreationDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    RowModificationDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    RowStatus = table.Column<int>(type: "INTEGER", nullable: false),
                    RowTimeStamp = table.Column<byte[]>(type: "BLOB", rowVersion: true, nullable: true),
                    RowVisible = table.Column<int>(type: "INTEGER", nullable: false),
                    SpecialConditionExecution = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    // Id alone is unique; several scripts may share an OnCodexUpdateId.
                    table.PrimaryKey("PK_update_scripts", x => x.Id);
                });
        }
    }
}
