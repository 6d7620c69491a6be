/*
 * Copies column values from update-package objects onto local database entities, so an existing
 * row can be overwritten in place with incoming data. Each public extension method takes a target
 * entity and an update object and reads the source through a shared base type. It optionally
 * copies the key, then assigns each listed column. The main and history document methods share one
 * private copier for their common columns. Payloads such as images, icons and document bodies go
 * through a cloning helper, so the target never holds the source's array. Every method stamps the
 * row-modification column with the local clock at copy time, while the creation column is carried
 * over from the source.
 */
using System;

using Calnero.Structures.BaseSystem;
using Codex365Db.BaseEntities.History;
using Codex365Db.BaseEntities.Main;
using Codex365Db.System;
using Codex365DbUpdate.System;
using Codex365Domain.Codex365BaseEntities.Update._BaseEntities;
using Codex365Update.BaseEntities.Main;

namespace CodexLocalUpdateServices.DataAccess.Updater
{
    /// <summary>
    /// Extension methods that mutate their receiver and return nothing. The caller keeps using the
    /// object it already holds, and any saving happens elsewhere.
    /// </summary>
    public static class UpdaterExtensions
    {
        /// <summary>
        /// Returns a new array with the same bytes, or null for null, so a later write into either
        /// array leaves the other unchanged. For example, a 3-byte image [1,2,3] becomes a separate
        /// 3-byte array [1,2,3]. An empty array yields another empty array, not null.
        /// </summary>
        private static byte[] CopyBytes(byte[] value)
        {
            return value != null ? (byte[])value.Clone() : null;
        }

        /// <summary>
        /// Overwrites a document attribute with the update's values. The key is copied only when
        /// withId is true. With the default false, the target keeps whatever Id it already has,
        /// even if the source's Id differs.
        /// </summary>
        public static void AssignUpdateDataMainDocumentAttributeBase(this MainDocumentAttributeBase mainDocumentAttributeBase, Update_DocumentAttributeBaseForUpdate data, bool withId = false)
        {
            // Reads the update object through the attribute base members. If data is null, source
            // is null and the first member read below throws NullReferenceException before
            // anything is assigned.
            var source = (MainDocumentAttributeBase)data;

            if (withId)
            {
                mainDocumentAttributeBase.Id = source.Id;
            }
            mainDocumentAttributeBase.Caption = source.Caption;
            mainDocumentAttributeBase.Data_Id = source.Data_Id;
            mainDocumentAttributeBase.DisplayOrder = source.DisplayOrder;
            mainDocumentAttributeBase.Image = CopyBytes(source.Image);
            mainDocumentAttributeBase.Level = source.Level;
            mainDocumentAttributeBase.Linked = source.Linked;
            // Links is assigned as it is, without CopyBytes, so whatever reference it holds is
            // shared between source and target.
            mainDocumentAttributeBase.Links = source.Links;
            mainDocumentAttributeBase.Parent = source.Parent;
            // The creation date comes from the source row, but the modification date on the next
            // line is the local time of this call. The source's own modification time is therefore
            // never copied.
            mainDocumentAttributeBase.RowCreationDate = source.RowCreationDate;
            mainDocumentAttributeBase.RowModificationDate = DateTime.Now;
            mainDocumentAttributeBase.RowStatus = source.RowStatus;
            mainDocumentAttributeBase.RowVisible = source.RowVisible;
            mainDocumentAttributeBase.Tag = source.Tag;
            mainDocumentAttributeBase.Text = source.Text;
            mainDocumentAttributeBase.Type = source.Type;
        }

        /// <summary>
        /// Fills a history record from a live attribute. The attribute's Id goes into aId rather
        /// than the record's own key, which this method never touches. There is no withId switch
        /// here.
        /// </summary>
        public static void AssingUpdate(this AttributeHistory historyrecord, MainDocumentAttributeBase data)
        {
            historyrecord.aId = data.Id;
            historyrecord.Caption = data.Caption;
            historyrecord.Data_Id = data.Data_Id;
            historyrecord.DisplayOrder = data.DisplayOrder;
            historyrecord.Image = CopyBytes(data.Image);
            historyrecord.Level = data.Level;
            historyrecord.Linked = data.Linked;
            historyrecord.Links = data.Links;
            historyrecord.Parent = data.Parent;
            historyrecord.RowCreationDate = data.RowCreationDate;
            // The history record gets the time the snapshot was taken, not the attribute's last
            // modification time.
            historyrecord.RowModificationDate = DateTime.Now;
            historyrecord.RowStatus = data.RowStatus;
            historyrecord.RowVisible = data.RowVisible;
            historyrecord.Tag = data.Tag;
            historyrecord.Text = data.Text;
            historyrecord.Type = data.Type;
        }

        /// <summary>
        /// Overwrites an application row from an update object. When withId is true, the key column
        /// CodexApplicationId is taken from the source as well.
        /// </summary>
        public static void AssignUpdateCodex365Application(this Codex365Application original, Update_Codex365Application data, bool withId = false)
        {
            // Assigning to a base-typed local does not create a new object. Every write below
            // lands on original, restricted to the columns the base type declares.
            Codex365ApplicationBase target = original;
            var source = (Codex365ApplicationBase)data;

            // With withId false the existing CodexApplicationId stays. This lets a row matched by
            // some other means keep its local key while its other columns are refreshed.
            if (withId)
            {
                target.CodexApplicationId = source.CodexApplicationId;
            }
            target.ApplicationDescription = source.ApplicationDescription;
            target.Data_Id = source.Data_Id;
            target.DisplayOrder = source.DisplayOrder;
            target.ApplicationType = source.ApplicationType;
            target.ApplicationSchemaName = source.ApplicationSchemaName;
            target.ApplicationNameSuffixExtended = source.ApplicationNameSuffixExtended;
            target.ApplicationNameSuffix = source.ApplicationNameSuffix;
            target.ApplicationDescription = source.ApplicationDescription;
            target.ApplicationFullName = source.ApplicationFullName;
            target.ApplicationName = source.ApplicationName;
            target.Tag = source.Tag;
            target.RowCreationDate = source.RowCreationDate;
            // Local time at the moment of copying. Two calls a second apart on the same data give
            // different modification stamps.
            target.RowModificationDate = DateTime.Now;
            target.RowStatus = source.RowStatus;
            target.RowVisible = source.RowVisible;
            target.RowAccess = source.RowAccess;
        }

        /// <summary>
        /// Same pattern as the other lookup-table methods: an optional key copy, then plain column
        /// assignments. Version and VersionDate are copied exactly as the update supplies them,
        /// with no comparison against the values already present.
        /// </summary>
        public static void AssignUpdateCodex365Configuration(this Codex365Configuration original, Update_Codex365Configuration data, bool withId = false)
        {
            Codex365ConfigurationBase target = original;
            var source = (Codex365ConfigurationBase)data;

            if (withId)
            {
                target.Id = source.Id;
            }
            target.Behaviour = source.Behaviour;
            target.Data_Id = source.Data_Id;
            target.Configuration = source.Configuration;
            target.Version = source.Version;
            target.VersionDate = source.VersionDate;
            target.RowCreationDate = source.RowCreationDate;
            target.RowModificationDate = DateTime.Now;
            target.RowStatus = source.RowStatus;
            target.RowVisible = source.RowVisible;
            target.RowAccess = source.RowAccess;
        }

        /// <summary>
        /// Overwrites a cryptography algorithm row. AlgorithmId is the key and is replaced only
        /// when withId is true.
        /// </summary>
        public static void AssignUpdateCodex365Cryptography(this Codex365Cryptography original, Update_Codex365Cryptography data, bool withId = false)
        {
            Codex365CryptographyBase target = original;
            var source = (Codex365CryptographyBase)data;

            if (withId)
            {
                target.AlgorithmId = source.AlgorithmId;
            }
            target.AlgorithmName = source.AlgorithmName;
            target.AlgorithmType = source.AlgorithmType;
            target.Description = source.Description;
            target.Data_Id = source.Data_Id;
            target.Tag = source.Tag;
            target.RowCreationDate = source.RowCreationDate;
            target.RowModificationDate = DateTime.Now;
            target.RowStatus = source.RowStatus;
            target.RowVisible = source.RowVisible;
            target.RowAccess = source.RowAccess;
        }

        /// <summary>
        /// Overwrites a document-encoding row. DocumentEncodingId is the key and is replaced only
        /// when withId is true. EcodingSuffix is the member name as declared on the base type.
        /// </summary>
        public static void AssignUpdateCodex365DocumentEncoding(this Codex365DocumentEncoding original, Update_Codex365DocumentEncoding data, bool withId = false)
        {
            Codex365DocumentEncodingBase target = original;
            var source = (Codex365DocumentEncodingBase)data;

            if (withId)
            {
                target.DocumentEncodingId = source.DocumentEncodingId;
            }
            target.EncodingName = source.EncodingName;
            target.EcodingSuffix = source.EcodingSuffix;
            target.DisplayOrder = source.DisplayOrder;
            target.Description = source.Description;
            target.Data_Id = source.Data_Id;
            target.Tag = source.Tag;
            target.RowCreationDate = source.RowCreationDate;
            target.RowModificationDate = DateTime.Now;
            target.RowStatus = source.RowStatus;
            target.RowVisible = source.RowVisible;
            target.RowAccess = source.RowAccess;
        }

        /// <summary>
        /// Overwrites a document-format row, including its MIME type, extension and version text.
        /// DocumentFormatId changes only when withId is true.
        /// </summary>
        public static void AssignUpdateCodex365DocumentFormat(this Codex365DocumentFormat original, Update_Codex365DocumentFormat data, bool withId = false)
        {
            Codex365DocumentFormatBase target = original;
            var source = (Codex365DocumentFormatBase)data;

            if (withId)
            {
                target.DocumentFormatId = source.DocumentFormatId;
            }
            target.FormatName = source.FormatName;
            target.FormatSuffix = source.FormatSuffix;
            target.FormatExtension = source.FormatExtension;
            target.MIME = source.MIME;
            target.FormatVersion = source.FormatVersion;
            target.FormatVersionDescription = source.FormatVersionDescription;
            // The icon bytes are cloned, so editing the target's icon buffer cannot alter the
            // update object's icon.
            target.DisplayICON = CopyBytes(source.DisplayICON);
            target.DisplayOrder = source.DisplayOrder;
            target.ContentType = source.ContentType;
            target.Data_Id = source.Data_Id;
            target.Tag = source.Tag;
            target.RowCreationDate = source.RowCreationDate;
            target.RowModificationDate = DateTime.Now;
            target.RowStatus = source.RowStatus;
            target.RowVisible = source.RowVisible;
            target.RowAccess = source.RowAccess;
        }

        public static void AssignUpdateCodex365Language(this Codex365Language original, Update_Codex365Language data, bool withId = false)
        {
            Codex365LanguageBase target = original;
            var source = (Codex365LanguageBase)data;

            if (withId)
            {
                target.LanguageId = source.LanguageId;
            }
            target.LanguageISO = source.LanguageISO;
            target.LanguageName = source.LanguageName;
            target.LanguageSuffix = source.LanguageSuffix;
            target.LanguageSuffixExtended = source.LanguageSuffixExtended;
            target.LanguageWebSuffix = source.LanguageWebSuffix;
            target.DisplayOrder = source.DisplayOrder;
            target.Data_Id = source.Data_Id;
            target.Tag = source.Tag;
            target.RowCreationDate = source.RowCreationDate;
            target.RowModificationDate = DateTime.Now;
            target.RowStatus = source.RowStatus;
            target.RowVisible = source.RowVisible;
            target.RowAccess = source.RowAccess;
        }

        /// <summary>
        /// Overwrites an office-application row. OfficeId is the key and is replaced only when
        /// withId is true. The icon is cloned like the one in the format method.
        /// </summary>
        public static void AssignUpdateOfficeApplication(this OfficeApplications original, Update_OfficeApplications data, bool withId = false)
        {
            OfficeApplicationsBase target = original;
            var source = (OfficeApplicationsBase)data;

            if (withId)
            {
                target.OfficeId = source.OfficeId;
            }
            target.ApplicationName = source.ApplicationName;
            target.ApplicationPlatform = source.ApplicationPlatform;
            target.ApplicationVersion = source.ApplicationVersion;
            target.DisplayICON = CopyBytes(source.DisplayICON);
            target.DisplayOrder = source.DisplayOrder;
            target.Data_Id = source.Data_Id;
            target.Tag = source.Tag;
            target.RowCreationDate = source.RowCreationDate;
            target.RowModificationDate = DateTime.Now;
            target.RowStatus = source.RowStatus;
            target.RowVisible = source.RowVisible;
            target.RowAccess = source.RowAccess;
        }

        /// <summary>
        /// Overwrites the database version row. Major, Minor, Revision and Build are copied as four
        /// separate values, so the stored version equals the update's, whether that is higher or
        /// lower than the current one.
        /// </summary>
        public static void AssignUpdateCodex365DBVersionInformation(this Codex365DBVersionInformation original, Update_Codex365DBVersionInformation data, bool withId = false)
        {
            Codex365DBVersionInformationBase target = original;
            var source = (Codex365DBVersionInformationBase)data;

            if (withId)
            {
                target.Id = source.Id;
            }
            target.Major = source.Major;
            target.Minor = source.Minor;
            target.Revision = source.Revision;
            target.Build = source.Build;
            target.Data_Id = source.Data_Id;
            target.Tag = source.Tag;
            target.RowCreationDate = source.RowCreationDate;
            target.RowModificationDate = DateTime.Now;
            target.RowStatus = source.RowStatus;
            target.RowVisible = source.RowVisible;
            target.RowAccess = source.RowAccess;
        }

        /// <summary>
        /// Overwrites a main document. The key is handled here, and every other column is delegated
        /// to CopyMainDocumentValues, the same copier the history method uses.
        /// </summary>
        public static void AssignUpdateMainDocument(this MainDocumentBase original, Update_MainDocumentBase data, bool withId = false)
        {
            // A null data leaves source null. With withId false the failure surfaces inside
            // CopyMainDocumentValues, at its first read of source.
            var source = (MainDocumentBase)data;

            if (withId)
            {
                original.Id = source.Id;
            }
            CopyMainDocumentValues(original, source);
        }

        /// <summary>
        /// Overwrites a history document. It first copies the columns shared with main documents,
        /// then the history-only columns. The later assignments cannot be undone by the shared
        /// copier, because it does not touch these members.
        /// </summary>
        public static void AssignUpdateHistoryDocument(this HistoryDocumentBase original, Update_HistoryDocumentBase data, bool withId = false)
        {
            // The same update object is viewed as a HistoryDocumentBase to reach the history-only
            // members. The shared copier receives data directly as a MainDocumentBase.
            var history = (HistoryDocumentBase)data;

            if (withId)
            {
                original.Id = history.Id;
            }

            // Upcast so the shared copier can write the common columns straight into original.
            MainDocumentBase mainTarget = original;
            CopyMainDocumentValues(mainTarget, data);

            original.MotherDocumentIdentificator = history.MotherDocumentIdentificator;
            original.UpdateReason = history.UpdateReason;
            original.ArchiveAccess = history.ArchiveAccess;
            // A missing archive type is stored as 0 rather than null. For example, a source value
            // of null yields 0, and a source value of 2 stays 2.
            original.ArchiveType = history.ArchiveType ?? 0;
            original.ByUpdaePackage = history.ByUpdaePackage;
            original.OnDbState = history.OnDbState;
            // Null text becomes an empty string here and on the next line. Null is therefore never
            // written to these two columns, while the other history columns pass nulls through
            // unchanged.
            original.UpdateInformation = history.UpdateInformation ?? "";
            original.CommentOnHistoryDocument = history.CommentOnHistoryDocument ?? "";
            original.DocumentActualState = history.DocumentActualState;
            original.DocumentStatusInHistory = history.DocumentStatusInHistory;
            original.DocumentLastModificationDate = history.DocumentLastModificationDate;
            original.DocumentCreationDate = history.DocumentCreationDate;
            original.DataBaseState = history.DataBaseState;
            original.DocumentR4State = history.DocumentR4State;
            original.R4Compability_IsHistory = history.R4Compability_IsHistory;
        }

        /// <summary>
        /// Copies every column common to main and history documents from source to target, leaving
        /// the key alone; each caller handles the key itself. Both callers depend on this method
        /// never assigning Id.
        /// </summary>
        private static void CopyMainDocumentValues(MainDocumentBase target, MainDocumentBase source)
        {
            target.Data_Id = source.Data_Id;
            target.Tag = source.Tag;
            target.RowCreationDate = source.RowCreationDate;
            // The copy time replaces the source's modification stamp. All document-specific dates
            // below, such as ModificationDate and CodexDocumentModificationDate, are still taken
            // from the source unchanged.
            target.RowModificationDate = DateTime.Now;
            target.RowStatus = source.RowStatus;
            target.RowVisible = source.RowVisible;
            target.RowAccess = source.RowAccess;
            target.Caption = source.Caption;
            target.KeyWords = source.KeyWords;
            target.DocumentNumber = source.DocumentNumber;
            target.DocumentNumberStr = source.DocumentNumberStr;
            target.DocumentDate = source.DocumentDate;
            target.PublicationDate = source.PublicationDate;
            target.ActualizationDate = source.ActualizationDate;
            target.ApprovalDate = source.ApprovalDate;
            target.CreationDate = source.CreationDate;
            target.ModificationDate = source.ModificationDate;
            target.CancelationDate = source.CancelationDate;
            target.SigningDate = source.SigningDate;
            target.RatificationDate = source.RatificationDate;
            target.RegistrationDate = source.RegistrationDate;
            target.ObsoletDate = source.ObsoletDate;
            target.IntermidiateDate = source.IntermidiateDate;
            target.CodificationDate = source.CodificationDate;
            target.ExpirationDate = source.ExpirationDate;
            target.NotificationDate = source.NotificationDate;
            target.DocumentState = source.DocumentState;
            target.DocumentStateInfo = source.DocumentStateInfo;
            target.CodexDocumentCreationeDate = source.CodexDocumentCreationeDate;
            target.CodexDocumentModificationDate = source.CodexDocumentModificationDate;
            target.DocumentStatus = source.DocumentStatus;
            target.PublicationStatus = source.PublicationStatus;
            target.Tag = source.Tag;
            target.LanguageId = source.LanguageId;
            target.HashCryptoInformationId = source.HashCryptoInformationId;
            target.EncodingId = source.EncodingId;
            target.DisplayOrder = source.DisplayOrder;
            target.PlainText = source.PlainText;
            target.CodexCDSStatus = source.CodexCDSStatus;
            target.PrimarySource = source.PrimarySource;
            // Each stored payload is copied with a fresh array and its companion _Size value is
            // taken from the same source. Size and content therefore stay consistent only as far
            // as they were consistent in the source; nothing is recomputed from the bytes.
            target.CodexCDS = CopyBytes(source.CodexCDS);
            target.CodexCDS_Size = source.CodexCDS_Size;
            target.CodexCDS_Hash = CopyBytes(source.CodexCDS_Hash);
            target.CodexR4Links = CopyBytes(source.CodexR4Links);
            target.CodexR4Links_Size = source.CodexR4Links_Size;
            // This hash, and those of Codex365Links, CodexXMLDocument and CodexAttachmentsLinks
            // below, are assigned directly rather than through CopyBytes. Whatever they reference
            // is shared with the source.
            target.CodexR4Links_Hash = source.CodexR4Links_Hash;
            target.ISODocumentByApplicationId = source.ISODocumentByApplicationId;
            target.ISODocumentValidationStatus = source.ISODocumentValidationStatus;
            target.ISODocumentFormatId = source.ISODocumentFormatId;
            // The ISO and PDF bodies and their hashes are cloned. A large document is therefore
            // held twice in memory until one of the two objects is released.
            target.ISODocument = CopyBytes(source.ISODocument);
            target.ISODocument_Size = source.ISODocument_Size;
            target.ISODocument_Hash = CopyBytes(source.ISODocument_Hash);
            target.PDFDocumentByApplicationId = source.PDFDocumentByApplicationId;
            target.PDFDocumentFormatId = source.PDFDocumentFormatId;
            target.PDFDocument = CopyBytes(source.PDFDocument);
            target.PDFDocument_Size = source.PDFDocument_Size;
            target.PDFDocument_Hash = CopyBytes(source.PDFDocument_Hash);
            target.Codex365Links = CopyBytes(source.Codex365Links);
            target.Codex365Links_Size = source.Codex365Links_Size;
            target.Codex365Links_Hash = source.Codex365Links_Hash;
            target.CodexXMLDocument = CopyBytes(source.CodexXMLDocument);
            target.CodexXMLDocument_Size = source.CodexXMLDocument_Size;
            target.CodexXMLDocument_Hash = source.CodexXMLDocument_Hash;
            target.CodexAttachmentsLinks = CopyBytes(source.CodexAttachmentsLinks);
            target.CodexAttachmentsLinks_Size = source.CodexAttachmentsLinks_Size;
            target.CodexAttachmentsLinks_Hash = source.CodexAttachmentsLinks_Hash;
            // Legacy fields are carried over unchanged. This keeps values that only the older data
            // layout used from being lost on update.
            target.Legacy_RDate1 = source.Legacy_RDate1;
            target.Legacy_RDate2 = source.Legacy_RDate2;
            target.Legacy_RString = source.Legacy_RString;
            target.DocumentAuthorId = source.DocumentAuthorId;
            target.DocumentTypeId = source.DocumentTypeId;
            target.DocumentSubjectId = source.DocumentSubjectId;
            target.DocumentReserveId = source.DocumentReserveId;
            target.DocumentCategoryId = source.DocumentCategoryId;
            target.DocumentStatusId = source.DocumentStatusId;
            target.NoSQLAttribute = source.NoSQLAttribute;
            target.OfficialPublishiedLink = source.OfficialPublishiedLink;
            target.AttachementPointer = source.AttachementPointer;
            target.HistoryPointer = source.HistoryPointer;
            // Internals is the last column copied. Any member of MainDocumentBase not listed in
            // this method keeps the target's existing value after an update.
            target.Internals = source.Internals;
        }
    }
}
