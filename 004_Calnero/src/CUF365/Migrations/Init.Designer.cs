using System;
using Calnero.CUF365.System;
using Codex365DbCUF.History;
using Codex365DbCUF.Main;
using Codex365DbCUF.Update;
using MasterCUF.SQLite;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace CUF365.Migrations
{
    [DbContext(typeof(Codex365MasterCUFContext))]
    [Migration("20220404164021_Init")]
    public partial class Init : Migration
    {
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("ProductVersion", "3.1.16");

            modelBuilder.Entity("Codex365.CUF365.System.CUF_Codex365Application", b =>
                {
                    b.Property<int>("CodexApplicationId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("ApplicationDescription")
                        .HasMaxLength(128)
                        .HasColumnType("TEXT");

                    b.Property<string>("ApplicationFullName")
                        .HasMaxLength(64)
                        .HasColumnType("TEXT");

                    b.Property<string>("ApplicationName")
                        .HasMaxLength(128)
                        .HasColumnType("TEXT");

                    b.Property<string>("ApplicationNameSuffix")
                        .HasMaxLength(32)
                        .HasColumnType("TEXT");

                    b.Property<string>("ApplicationNameSuffixExtended")
                        .HasMaxLength(64)
                        .HasColumnType("TEXT");

                    b.Property<string>("ApplicationSchemaName")
                        .HasColumnType("TEXT");

                    b.Property<int>("ApplicationType")
                        .HasColumnType("INTEGER");

                    b.Property<Guid>("Data_Id")
                        .HasColumnName("data_id")
                        .HasColumnType("TEXT");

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
                        .HasMaxLength(1024)
                        .HasColumnType("TEXT");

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
                        .HasColumnName("update_data_id")
                        .HasColumnType("TEXT");

                    b.HasKey("CodexApplicationId");

                    b.ToTable("sys_codex365_applications");
                });

            modelBuilder.Entity("Codex365.CUF365.System.CUF_Codex365Configuration", b =>
                {
                    b.Property<int>("Id")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Behaviour")
                        .HasColumnType("TEXT");

                    b.Property<string>("Configuration")
                        .HasColumnType("TEXT");

                    b.Property<int?>("Correction")
                        .HasColumnType("INTEGER");

                    b.Property<Guid>("Data_Id")
                        .HasColumnName("data_id")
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
                        .HasColumnName("update_data_id")
                        .HasColumnType("TEXT");

                    b.Property<int>("Version")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("VersionDate")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("sys_codex365_configurations");
                });

            modelBuilder.Entity("Codex365.CUF365.System.CUF_Codex365Cryptography", b =>
                {
                    b.Property<int>("AlgorithmId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("AlgorithmName")
                        .HasMaxLength(128)
                        .HasColumnType("TEXT");

                    b.Property<int>("AlgorithmType")
                        .HasColumnType("INTEGER");

                    b.Property<Guid>("Data_Id")
                        .HasColumnName("data_id")
                        .HasColumnType("TEXT");

                    b.Property<string>("Description")
                        .HasMaxLength(1024)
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

                    b.Property<int>("TODO")
                        .HasColumnType("INTEGER");

                    b.Property<string>("TODODetail")
                        .HasColumnType("TEXT");

                    b.Property<string>("Tag")
                        .HasMaxLength(128)
                        .HasColumnType("TEXT");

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
                        .HasColumnName("update_data_id")
                        .HasColumnType("TEXT");

                    b.HasKey("AlgorithmId");

                    b.ToTable("sys_codex365_cryptography");
                });

            modelBuilder.Entity("Codex365.CUF365.System.CUF_Codex365DBVersionInformation", b =>
                {
                    b.Property<int>("Id")
                        .HasColumnType("INTEGER");

                    b.Property<int>("Build")
                        .HasColumnType("INTEGER");

                    b.Property<Guid>("Data_Id")
                        .HasColumnName("data_id")
                        .HasColumnType("TEXT");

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
                        .HasMaxLength(1024)
                        .HasColumnType("TEXT");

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
                        .HasColumnName("update_data_id")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("sys_database_version_information");
                });

            modelBuilder.Entity("Codex365.CUF365.System.CUF_Codex365DocumentEncoding", b =>
                {
                    b.Property<int>("DocumentEncodingId")
                        .HasColumnType("INTEGER");

                    b.Property<Guid>("Data_Id")
                        .HasColumnName("data_id")
                        .HasColumnType("TEXT");

                    b.Property<string>("Description")
                        .HasMaxLength(128)
                        .HasColumnType("TEXT");

                    b.Property<float>("DisplayOrder")
                        .HasColumnType("REAL");

                    b.Property<string>("EcodingSuffix")
                        .HasMaxLength(32)
                        .HasColumnType("TEXT");

                    b.Property<string>("EncodingName")
                        .IsRequired()
                        .HasMaxLength(128)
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

                    b.Property<int>("TODO")
                        .HasColumnType("INTEGER");

                    b.Property<string>("TODODetail")
                        .HasColumnType("TEXT");

                    b.Property<string>("Tag")
                        .HasMaxLength(64)
                        .HasColumnType("TEXT");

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
                        .HasColumnName("update_data_id")
                        .HasColumnType("TEXT");

                    b.HasKey("DocumentEncodingId");

                    b.ToTable("sys_codex365_document_encodings");
                });

            modelBuilder.Entity("Codex365.CUF365.System.CUF_Codex365DocumentFormat", b =>
                {
                    b.Property<int>("DocumentFormatId")
                        .HasColumnType("INTEGER");

                    b.Property<int>("ContentType")
                        .HasColumnType("INTEGER");

                    b.Property<Guid>("Data_Id")
                        .HasColumnName("data_id")
                        .HasColumnType("TEXT");

                    b.Property<byte[]>("DisplayICON")
                        .HasColumnType("BLOB");

                    b.Property<float>("DisplayOrder")
                        .HasColumnType("REAL");

                    b.Property<string>("FormatExtension")
                        .HasMaxLength(128)
                        .HasColumnType("TEXT");

                    b.Property<string>("FormatName")
                        .HasMaxLength(128)
                        .HasColumnType("TEXT");

                    b.Property<string>("FormatSuffix")
                        .HasMaxLength(32)
                        .HasColumnType("TEXT");

                    b.Property<int>("FormatVersion")
                        .HasColumnType("INTEGER");

                    b.Property<string>("FormatVersionDescription")
                        .HasMaxLength(128)
                        .HasColumnType("TEXT");

                    b.Property<string>("MIME")
                        .HasMaxLength(256)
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

                    b.Property<int>("TODO")
                        .HasColumnType("INTEGER");

                    b.Property<string>("TODODetail")
                        .HasColumnType("TEXT");

                    b.Property<string>("Tag")
                        .HasMaxLength(1024)
                        .HasColumnType("TEXT");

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
                        .HasColumnName("update_data_id")
                        .HasColumnType("TEXT");

                    b.HasKey("DocumentFormatId");

                    b.ToTable("sys_codex365_document_formats");
                });

            modelBuilder.Entity("Codex365.CUF365.System.CUF_Codex365Language", b =>
                {
                    b.Property<int>("LanguageId")
                        .HasColumnType("INTEGER");

                    b.Property<Guid>("Data_Id")
                        .HasColumnName("data_id")
                        .HasColumnType("TEXT");

                    b.Property<float>("DisplayOrder")
                        .HasColumnType("REAL");

                    b.Property<int>("LanguageISO")
                        .HasColumnType("INTEGER");

                    b.Property<string>("LanguageName")
                        .HasMaxLength(128)
                        .HasColumnType("TEXT");

                    b.Property<string>("LanguageSuffix")
                        .HasMaxLength(32)
                        .HasColumnType("TEXT");

                    b.Property<string>("LanguageSuffixExtended")
                        .HasMaxLength(64)
                        .HasColumnType("TEXT");

                    b.Property<string>("LanguageWebSuffix")
                        .HasMaxLength(8)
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

                    b.Property<int>("TODO")
                        .HasColumnType("INTEGER");

                    b.Property<string>("TODODetail")
                        .HasColumnType("TEXT");

                    b.Property<string>("Tag")
                        .HasMaxLength(128)
                        .HasColumnType("TEXT");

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
                        .HasColumnName("update_data_id")
                        .HasColumnType("TEXT");

                    b.HasKey("LanguageId");

                    b.ToTable("sys_codex365_document_languages");
                });

            modelBuilder.Entity("Codex365.CUF365.System.CUF_OfficeApplication", b =>
                {
                    b.Property<int>("OfficeId")
                        .HasColumnType("INTEGER");

                    b.Property<string>("ApplicationName")
                        .HasMaxLength(128)
                        .HasColumnType("TEXT");

                    b.Property<int>("ApplicationPlatform")
                        .HasColumnType("INTEGER");

                    b.Property<int>("ApplicationVersion")
                        .HasColumnType("INTEGER");

                    b.Property<Guid>("Data_Id")
                        .HasColumnName("data_id")
                        .HasColumnType("TEXT");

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
                        .HasMaxLength(1024)
                        .HasColumnType("TEXT");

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
                        .HasColumnName("update_data_id")
                        .HasColumnType("TEXT");

                    b.HasKey("OfficeId");

                    b.ToTable("sys_office_application");
                });

            modelBuilder.Entity("Codex365DbCUF.History.CUF_HistoryDocument", b =>
                {
                    b.Property<int>("Id")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime?>("ActualizationDate")
                        .HasColumnType("TEXT");

                    b.Property<DateTime?>("ApprovalDate")
                        .HasColumnType("TEXT");

                    b.Property<int>("ArchiveAccess")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("ArchiveType")
                        .IsRequired()
                        .HasColumnType("INTEGER");

                    b.Property<string>("AttachementPointer")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("ByUpdaePackage")
                        .HasColumnType("TEXT");

                    b.Property<DateTime?>("CancelationDate")
                        .HasColumnType("TEXT");

                    b.Property<string>("Caption")
                        .IsRequired()
                        .HasMaxLength(2048)
                        .HasColumnType("TEXT");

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

                    b.Property<DateTime?>("DataBaseState")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("Data_Id")
                        .HasColumnName("data_id")
                        .HasColumnType("TEXT");

                    b.Property<float?>("DisplayOrder")
                        .HasColumnType("REAL");

                    b.Property<DateTime?>("DocumentActualState")
                        .HasColumnType("TEXT");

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

                    b.Property<int?>("DocumentNumber")
                        .HasColumnType("INTEGER");

                    b.Property<string>("DocumentNumberStr")
                        .HasMaxLength(64)
                        .HasColumnType("TEXT");

                    b.Property<DateTime?>("DocumentR4State")
                        .HasColumnType("TEXT");

                    b.Property<int?>("DocumentReserveId")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime?>("DocumentState")
                        .HasColumnType("TEXT");

                    b.Property<string>("DocumentStateInfo")
                        .HasMaxLength(1024)
                        .HasColumnType("TEXT");

                    b.Property<int>("DocumentStatus")
                        .HasColumnType("INTEGER");

                    b.Property<int?>("DocumentStatusId")
                        .HasColumnType("INTEGER");

                    b.Property<int>("DocumentStatusInHistory")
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

                    b.Property<string>("HistoryNoSQLAttribute")
                        .HasColumnType("TEXT");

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
                        .HasMaxLength(2048)
                        .HasColumnType("TEXT");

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

                    b.Property<int>("MotherDocumentIdentificator")
                        .HasColumnName("motherdocument_id")
                        .HasColumnType("INTEGER");

                    b.Property<string>("NoSQLAttribute")
                        .HasColumnType("TEXT");

                    b.Property<DateTime?>("NotificationDate")
                        .HasColumnType("TEXT");

                    b.Property<DateTime?>("ObsoletDate")
                        .HasColumnType("TEXT");

                    b.Property<string>("OfficialPublishiedLink")
                        .HasColumnType("TEXT");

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
                        .HasMaxLength(1024)
                        .HasColumnType("TEXT");

                    b.Property<int?>("UpdateAccess")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime?>("UpdateCreationDate")
                        .HasColumnType("TEXT");

                    b.Property<string>("UpdateInformation")
                        .IsRequired()
                        .HasColumnType("TEXT");

                    b.Property<DateTime?>("UpdateLastAccess")
                        .HasColumnType("TEXT");

                    b.Property<DateTime?>("UpdateModificationDate")
                        .HasColumnType("TEXT");

                    b.Property<int?>("UpdatePortion")
                        .HasColumnType("INTEGER");

                    b.Property<int>("UpdateReason")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime?>("UpdateStatusDate")
                        .HasColumnType("TEXT");

                    b.Property<string>("UpdateTag")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("Update_Data_Id")
                        .HasColumnName("update_data_id")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("history_documents");
                });

            modelBuilder.Entity("Codex365DbCUF.Main.CUF_DocumentAttributeAuthor", b =>
                {
                    b.Property<int>("Id")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Caption")
                        .HasMaxLength(512)
                        .HasColumnType("TEXT");

                    b.Property<int?>("Correction")
                        .HasColumnType("INTEGER");

                    b.Property<Guid>("Data_Id")
                        .HasColumnName("data_id")
                        .HasColumnType("TEXT");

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
                        .HasMaxLength(1024)
                        .HasColumnType("TEXT");

                    b.Property<string>("Text")
                        .HasMaxLength(1024)
                        .HasColumnType("TEXT");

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
                        .HasColumnName("update_data_id")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("main_document_attribute_authors");
                });

            modelBuilder.Entity("Codex365DbCUF.Main.CUF_DocumentAttributeCategory", b =>
                {
                    b.Property<int>("Id")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Caption")
                        .HasMaxLength(512)
                        .HasColumnType("TEXT");

                    b.Property<int?>("Correction")
                        .HasColumnType("INTEGER");

                    b.Property<Guid>("Data_Id")
                        .HasColumnName("data_id")
                        .HasColumnType("TEXT");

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
                        .HasMaxLength(1024)
                        .HasColumnType("TEXT");

                    b.Property<string>("Text")
                        .HasMaxLength(1024)
                        .HasColumnType("TEXT");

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
                        .HasColumnName("update_data_id")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("main_document_attribute_category");
                });

            modelBuilder.Entity("Codex365DbCUF.Main.CUF_DocumentAttributeReserved", b =>
                {
                    b.Property<int>("Id")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Caption")
                        .HasMaxLength(512)
                        .HasColumnType("TEXT");

                    b.Property<int?>("Correction")
                        .HasColumnType("INTEGER");

                    b.Property<Guid>("Data_Id")
                        .HasColumnName("data_id")
                        .HasColumnType("TEXT");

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
                        .HasMaxLength(1024)
                        .HasColumnType("TEXT");

                    b.Property<string>("Text")
                        .HasMaxLength(1024)
                        .HasColumnType("TEXT");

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
                        .HasColumnName("update_data_id")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("main_document_attribute_reserved");
                });

            modelBuilder.Entity("Codex365DbCUF.Main.CUF_DocumentAttributeStatus", b =>
                {
                    b.Property<int>("Id")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Caption")
                        .HasMaxLength(512)
                        .HasColumnType("TEXT");

                    b.Property<int?>("Correction")
                        .HasColumnType("INTEGER");

                    b.Property<Guid>("Data_Id")
                        .HasColumnName("data_id")
                        .HasColumnType("TEXT");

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
                        .HasMaxLength(1024)
                        .HasColumnType("TEXT");

                    b.Property<string>("Text")
                        .HasMaxLength(1024)
                        .HasColumnType("TEXT");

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
                        .HasColumnName("update_data_id")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("main_document_attribute_status");
                });

            modelBuilder.Entity("Codex365DbCUF.Main.CUF_DocumentAttributeSubject", b =>
                {
                    b.Property<int>("Id")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Caption")
                        .HasMaxLength(512)
                        .HasColumnType("TEXT");

                    b.Property<int?>("Correction")
                        .HasColumnType("INTEGER");

                    b.Property<Guid>("Data_Id")
                        .HasColumnName("data_id")
                        .HasColumnType("TEXT");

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
                        .HasMaxLength(1024)
                        .HasColumnType("TEXT");

                    b.Property<string>("Text")
                        .HasMaxLength(1024)
                        .HasColumnType("TEXT");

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
                        .HasColumnName("update_data_id")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("main_document_attribute_subjects");
                });

            modelBuilder.Entity("Codex365DbCUF.Main.CUF_DocumentAttributeType", b =>
                {
                    b.Property<int>("Id")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Caption")
                        .HasMaxLength(512)
                        .HasColumnType("TEXT");

                    b.Property<int?>("Correction")
                        .HasColumnType("INTEGER");

                    b.Property<Guid>("Data_Id")
                        .HasColumnName("data_id")
                        .HasColumnType("TEXT");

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
                        .HasMaxLength(1024)
                        .HasColumnType("TEXT");

                    b.Property<string>("Text")
                        .HasMaxLength(1024)
                        .HasColumnType("TEXT");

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
                        .HasColumnName("update_data_id")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("main_document_attribute_types");
                });

            modelBuilder.Entity("Codex365DbCUF.Main.CUF_DocumentAttributeWords", b =>
                {
                    b.Property<int>("Id")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Caption")
                        .HasMaxLength(512)
                        .HasColumnType("TEXT");

                    b.Property<int?>("Correction")
                        .HasColumnType("INTEGER");

                    b.Property<Guid>("Data_Id")
                        .HasColumnName("data_id")
                        .HasColumnType("TEXT");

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
                        .HasMaxLength(1024)
                        .HasColumnType("TEXT");

                    b.Property<string>("Text")
                        .HasMaxLength(1024)
                        .HasColumnType("TEXT");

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
                        .HasColumnName("update_data_id")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("main_document_attribute_words");
                });

            modelBuilder.Entity("Codex365DbCUF.Main.CUF_MainDocument", b =>
                {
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

                    b.Property<string>("Caption")
                        .IsRequired()
                        .HasMaxLength(2048)
                        .HasColumnType("TEXT");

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
                        .HasColumnName("data_id")
                        .HasColumnType("TEXT");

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
                        .HasMaxLength(64)
                        .HasColumnType("TEXT");

                    b.Property<int?>("DocumentReserveId")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime?>("DocumentState")
                        .HasColumnType("TEXT");

                    b.Property<string>("DocumentStateInfo")
                        .HasMaxLength(1024)
                        .HasColumnType("TEXT");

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
                        .HasMaxLength(2048)
                        .HasColumnType("TEXT");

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
                        .HasMaxLength(1024)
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
                        .HasColumnName("update_data_id")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("main_documents");
                });

            modelBuilder.Entity("Codex365DbCUF.Update.CUF_ForApplication", b =>
                {
                    b.Property<int>("Id")
                        .HasColumnType("INTEGER");

                    b.Property<int>("Application")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Tag")
                        .IsRequired()
                        .HasMaxLength(1024)
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("cuf_forapplication");
                });

            modelBuilder.Entity("Codex365DbCUF.Update.CUF_Scripts", b =>
                {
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
                        .HasColumnName("data_id")
                        .HasColumnType("TEXT");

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

                    b.Property<int>("MinimalConfitionforRun")
                        .HasColumnType("INTEGER");

                    b.Property<Guid>("OnCodexUpdateId")
                        .HasColumnType("TEXT");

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

            modelBuilder.Entity("Codex365DbCUF.Update.CUF_UpdateInformation", b =>
                {
                    b.Property<int>("Id")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Behaviour")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("CodexUpdateId")
                        .HasColumnType("TEXT");

                    b.Property<string>("Configuration")
                        .HasColumnType("TEXT");

                    b.Property<Guid>("Data_Id")
                        .HasColumnName("data_id")
                        .HasColumnType("TEXT");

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

                    b.Property<int?>("RunOnDbDocumentQuantity")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.ToTable("update_infrormation");
                });

            modelBuilder.Entity("Codex365DbCUF.Update.CUF_VersionInformation", b =>
                {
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
                        .HasMaxLength(1024)
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("cuf_version_information");
                });
#pragma warning restore 612, 618
        }
    }
}
