/*
 * Copies a history document entity into one flat, mutable model that holds both the columns it
 * shares with a main document and the columns that exist only on history records. The single
 * constructor reads the shared columns through a MainDocumentBase view of the entity and the
 * history columns directly from the entity. The result is filled in one pass, and the model keeps
 * no reference to the entity object itself. Most binary payloads are duplicated with Clone, so
 * later writes into those model arrays do not reach the entity. RecordSubset and RowTimeStamp are
 * the two properties the constructor does not take from the entity.
 */
using Codex365Db.BaseEntities.History;
using Codex365Db.BaseEntities.Main;
using System;

namespace Codex365Domain
{
    /// <summary>
    /// The class has no parameterless constructor, so C# code can only create an instance from a
    /// HistoryDocumentBase. Every property keeps a public setter, so the values can still be
    /// changed after construction.
    /// </summary>
    public class Codex365HistoryDocumenModel
    {
        /// <summary>
        /// The constructor never assigns this property, so it stays 0 until a caller sets it.
        /// </summary>
        public int RecordSubset { get; set; }
        /// <summary>
        /// Unlike the other shared columns, this value is read from the history entity itself
        /// rather than from the MainDocumentBase view.
        /// </summary>
        public int Id { get; set; }
        public string? Caption { get; set; }
        public string? KeyWords { get; set; }
        public int? DocumentNumber { get; set; }
        public string? DocumentNumberStr { get; set; }
        public DateTime? DocumentDate { get; set; }
        public DateTime? PublicationDate { get; set; }
        public DateTime? ActualizationDate { get; set; }
        public DateTime? ApprovalDate { get; set; }
        public DateTime? CreationDate { get; set; }
        public DateTime? ModificationDate { get; set; }
        public DateTime? CancelationDate { get; set; }
        public DateTime? SigningDate { get; set; }
        public DateTime? RatificationDate { get; set; }
        public DateTime? RegistrationDate { get; set; }
        public DateTime? ObsoletDate { get; set; }
        public DateTime? IntermidiateDate { get; set; }
        public DateTime? CodificationDate { get; set; }
        public DateTime? ExpirationDate { get; set; }
        public DateTime? NotificationDate { get; set; }
        /// <summary>
        /// Despite its name, this property holds a nullable date, and it is copied unchanged from
        /// the entity.
        /// </summary>
        public DateTime? DocumentState { get; set; }
        public string? DocumentStateInfo { get; set; }
        public DateTime? CodexDocumentCreationeDate { get; set; }
        public DateTime? CodexDocumentModificationDate { get; set; }
        public int DocumentStatus { get; set; }
        public int PublicationStatus { get; set; }
        public string? Tag { get; set; }
        public int LanguageId { get; set; }
        public float? DisplayOrder { get; set; }
        public string? PlainText { get; set; }
        public DateTime? Legacy_RDate1 { get; set; }
        public DateTime? Legacy_RDate2 { get; set; }
        public string? Legacy_RString { get; set; }
        public int HashCryptoInformationId { get; set; }
        public int EncodingId { get; set; }
        public int? CodexCDSStatus { get; set; }
        public int PrimarySource { get; set; }
        /// <summary>
        /// Each binary column comes with a _Size and a _Hash property. The size is copied as stored
        /// on the entity and is never computed from the array's Length, so the two agree only if
        /// they agreed on the entity.
        /// </summary>
        public byte[]? CodexCDS { get; set; }
        public int CodexCDS_Size { get; set; }
        public byte[]? CodexCDS_Hash { get; set; }
        public byte[]? CodexR4Links { get; set; }
        public int CodexR4Links_Size { get; set; }
        public byte[]? CodexR4Links_Hash { get; set; }
        public int? ISODocumentByApplicationId { get; set; }
        public int? ISODocumentValidationStatus { get; set; }
        public int? ISODocumentFormatId { get; set; }
        public byte[]? ISODocument { get; set; }
        public int ISODocument_Size { get; set; }
        public byte[]? ISODocument_Hash { get; set; }
        public int? PDFDocumentByApplicationId { get; set; }
        public int? PDFDocumentFormatId { get; set; }
        public byte[]? PDFDocument { get; set; }
        public int PDFDocument_Size { get; set; }
        public byte[]? PDFDocument_Hash { get; set; }
        public int? DocumentAuthorId { get; set; }
        public int? DocumentTypeId { get; set; }
        public int? DocumentSubjectId { get; set; }
        public int? DocumentReserveId { get; set; }
        public int? DocumentCategoryId { get; set; }
        public int? DocumentStatusId { get; set; }
        public string? OfficialPublishiedLink { get; set; }
        public string? NoSQLAttribute { get; set; }
        public string? AttachementPointer { get; set; }
        public string? HistoryPointer { get; set; }
        public byte[]? Codex365Links { get; set; }
        public int Codex365Links_Size { get; set; }
        public byte[]? Codex365Links_Hash { get; set; }
        public byte[]? CodexXMLDocument { get; set; }
        public int CodexXMLDocument_Size { get; set; }
        public byte[]? CodexXMLDocument_Hash { get; set; }
        public byte[]? CodexAttachmentsLinks { get; set; }
        public int CodexAttachmentsLinks_Size { get; set; }
        public byte[]? CodexAttachmentsLinks_Hash { get; set; }
        /// <summary>
        /// These row bookkeeping columns are copied from the entity, except RowTimeStamp, which the
        /// constructor always leaves null.
        /// </summary>
        public Guid Data_Id { get; set; }
        public DateTime RowCreationDate { get; set; }
        public DateTime RowModificationDate { get; set; }
        public byte[]? RowTimeStamp { get; set; }
        public int RowAccess { get; set; }
        public int RowStatus { get; set; }
        public int RowVisible { get; set; }
        public string? Internals { get; set; }
        /// <summary>
        /// From here on the properties exist only on history records, and the constructor reads
        /// them from the HistoryDocumentBase parameter.
        /// </summary>
        public Guid CodexUpdateIdentificator { get; set; }
        public int MotherDocumentIdentificator { get; set; }
        public int UpdateReason { get; set; }
        public int ArchiveAccess { get; set; }
        public int? ArchiveType { get; set; }
        public DateTime ByUpdaePackage { get; set; }
        public DateTime OnDbState { get; set; }
        public string? UpdateInformation { get; set; }
        public string? CommentOnHistoryDocument { get; set; }
        public DateTime? DocumentActualState { get; set; }
        public int DocumentStatusInHistory { get; set; }
        public DateTime? DocumentLastModificationDate { get; set; }
        public DateTime? DocumentCreationDate { get; set; }
        public DateTime? DataBaseState { get; set; }
        public DateTime? DocumentR4State { get; set; }
        public int R4Compability_IsHistory { get; set; }
        public string? HistoryNoSQLAttribute { get; set; }

        /// <summary>
        /// The document must not be null, because the first member access would throw a
        /// NullReferenceException before any property is set. The copy is taken once, so later
        /// changes to the entity are not reflected in this model.
        /// </summary>
        public Codex365HistoryDocumenModel(HistoryDocumentBase document) 
        {
            // This assignment compiles without a cast only because an implicit conversion from
            // HistoryDocumentBase exists. Members read through baseDocument bind to
            // MainDocumentBase at compile time. If the history type redeclares one of them with
            // new, the base version is the one copied here.
            MainDocumentBase baseDocument = document;

            Data_Id = baseDocument.Data_Id;
            RowCreationDate = baseDocument.RowCreationDate;
            RowModificationDate = baseDocument.RowModificationDate;
            // The row timestamp is set to null rather than copied, so the model never carries the
            // entity's timestamp bytes.
            RowTimeStamp = null;
            RowAccess = baseDocument.RowAccess;
            RowStatus = baseDocument.RowStatus;
            RowVisible = baseDocument.RowVisible;
            Internals = baseDocument.Internals;
            // Id is read through the history-typed parameter. If HistoryDocumentBase redeclares
            // Id, its own value is taken rather than the base one.
            Id = document.Id;
            Caption = baseDocument.Caption;
            KeyWords = baseDocument.KeyWords;
            DocumentNumber = baseDocument.DocumentNumber;
            DocumentNumberStr = baseDocument.DocumentNumberStr;
            DocumentDate = baseDocument.DocumentDate;
            PublicationDate = baseDocument.PublicationDate;
            ActualizationDate = baseDocument.ActualizationDate;
            ApprovalDate = baseDocument.ApprovalDate;
            CreationDate = baseDocument.CreationDate;
            ModificationDate = baseDocument.ModificationDate;
            CancelationDate = baseDocument.CancelationDate;
            SigningDate = baseDocument.SigningDate;
            RatificationDate = baseDocument.RatificationDate;
            RegistrationDate = baseDocument.RegistrationDate;
            ObsoletDate = baseDocument.ObsoletDate;
            IntermidiateDate = baseDocument.IntermidiateDate;
            CodificationDate = baseDocument.CodificationDate;
            ExpirationDate = baseDocument.ExpirationDate;
            NotificationDate = baseDocument.NotificationDate;
            DocumentState = baseDocument.DocumentState;
            DocumentStateInfo = baseDocument.DocumentStateInfo;
            CodexDocumentCreationeDate = baseDocument.CodexDocumentCreationeDate;
            CodexDocumentModificationDate = baseDocument.CodexDocumentModificationDate;
            DocumentStatus = baseDocument.DocumentStatus;
            PublicationStatus = baseDocument.PublicationStatus;
            Tag = baseDocument.Tag;
            LanguageId = baseDocument.LanguageId;
            DisplayOrder = baseDocument.DisplayOrder;
            PlainText = baseDocument.PlainText;
            Legacy_RDate1 = baseDocument.Legacy_RDate1;
            Legacy_RDate2 = baseDocument.Legacy_RDate2;
            Legacy_RString = baseDocument.Legacy_RString;
            NoSQLAttribute = baseDocument.NoSQLAttribute;
            HashCryptoInformationId = baseDocument.HashCryptoInformationId;
            EncodingId = baseDocument.EncodingId;
            CodexCDSStatus = baseDocument.CodexCDSStatus;
            PrimarySource = baseDocument.PrimarySource;
            // For a non-null source, Clone returns a new array of the same length and contents,
            // and a null source stays null instead of throwing. For example, with a 2048-byte
            // CodexCDS on the entity, the model gets its own 2048-byte array, so setting
            // model.CodexCDS[0] leaves the entity's array unchanged.
            CodexCDS = baseDocument.CodexCDS != null ? (byte[])baseDocument.CodexCDS.Clone() : null;
            CodexCDS_Size = baseDocument.CodexCDS_Size;
            CodexCDS_Hash = baseDocument.CodexCDS_Hash != null ? (byte[])baseDocument.CodexCDS_Hash.Clone() : null;
            CodexR4Links = baseDocument.CodexR4Links != null ? (byte[])baseDocument.CodexR4Links.Clone() : null;
            CodexR4Links_Size = baseDocument.CodexR4Links_Size;
            CodexR4Links_Hash = baseDocument.CodexR4Links_Hash;
            ISODocumentByApplicationId = baseDocument.ISODocumentByApplicationId;
            ISODocumentValidationStatus = baseDocument.ISODocumentValidationStatus;
            ISODocumentFormatId = baseDocument.ISODocumentFormatId;
            // The ISO document payload and its hash are both cloned, following the same
            // null-preserving pattern as CodexCDS.
            ISODocument = baseDocument.ISODocument != null ? (byte[])baseDocument.ISODocument.Clone() : null;
            ISODocument_Size = baseDocument.ISODocument_Size;
            ISODocument_Hash = baseDocument.ISODocument_Hash != null ? (byte[])baseDocument.ISODocument_Hash.Clone() : null;
            PDFDocumentByApplicationId = baseDocument.PDFDocumentByApplicationId;
            PDFDocumentFormatId = baseDocument.PDFDocumentFormatId;
            // The PDF payload and its hash are cloned independently of each other, so a null hash
            // with a non-null payload gives a null hash and a filled array.
            PDFDocument = baseDocument.PDFDocument != null ? (byte[])baseDocument.PDFDocument.Clone() : null;
            PDFDocument_Size = baseDocument.PDFDocument_Size;
            PDFDocument_Hash = baseDocument.PDFDocument_Hash != null ? (byte[])baseDocument.PDFDocument_Hash.Clone() : null;
            Codex365Links = baseDocument.Codex365Links != null ? (byte[])baseDocument.Codex365Links.Clone() : null;
            Codex365Links_Size = baseDocument.Codex365Links_Size;
            Codex365Links_Hash = baseDocument.Codex365Links_Hash;
            CodexXMLDocument = baseDocument.CodexXMLDocument != null ? (byte[])baseDocument.CodexXMLDocument.Clone() : null;
            CodexXMLDocument_Size = baseDocument.CodexXMLDocument_Size;
            CodexXMLDocument_Hash = baseDocument.CodexXMLDocument_Hash;
            CodexAttachmentsLinks = baseDocument.CodexAttachmentsLinks != null ? (byte[])baseDocument.CodexAttachmentsLinks.Clone() : null;
            CodexAttachmentsLinks_Size = baseDocument.CodexAttachmentsLinks_Size;
            CodexAttachmentsLinks_Hash = baseDocument.CodexAttachmentsLinks_Hash;
            // The lookup identifiers are nullable ints and are copied as they are, with null
            // carried over as null.
            DocumentAuthorId = baseDocument.DocumentAuthorId;
            DocumentTypeId = baseDocument.DocumentTypeId;
            DocumentSubjectId = baseDocument.DocumentSubjectId;
            DocumentReserveId = baseDocument.DocumentReserveId;
            DocumentCategoryId = baseDocument.DocumentCategoryId;
            DocumentStatusId = baseDocument.DocumentStatusId;
            OfficialPublishiedLink = baseDocument.OfficialPublishiedLink;
            NoSQLAttribute = baseDocument.NoSQLAttribute;
            AttachementPointer = baseDocument.AttachementPointer;
            HistoryPointer = baseDocument.HistoryPointer;
            Internals = baseDocument.Internals;

            // These members are not reachable through the MainDocumentBase view, so they are read
            // from the history-typed parameter.
            CodexUpdateIdentificator = document.CodexUpdateIdentificator;
            MotherDocumentIdentificator = document.MotherDocumentIdentificator;
            UpdateReason = document.UpdateReason;
            ArchiveAccess = document.ArchiveAccess;
            ArchiveType = document.ArchiveType;
            // ByUpdaePackage and OnDbState are non-nullable DateTime values, so they always carry
            // a value, which is DateTime.MinValue when the entity holds the default.
            ByUpdaePackage = document.ByUpdaePackage;
            OnDbState = document.OnDbState;
            UpdateInformation = document.UpdateInformation;
            CommentOnHistoryDocument = document.CommentOnHistoryDocument;
            DocumentActualState = document.DocumentActualState;
            DocumentStatusInHistory = document.DocumentStatusInHistory;
            DocumentLastModificationDate = document.DocumentLastModificationDate;
            DocumentCreationDate = document.DocumentCreationDate;
            DataBaseState = document.DataBaseState;
            DocumentR4State = document.DocumentR4State;
            R4Compability_IsHistory = document.R4Compability_IsHistory;
            // This is the last history column copied. The history and main NoSQL attributes are
            // kept in separate properties and are never merged.
            HistoryNoSQLAttribute = document.HistoryNoSQLAttribute;
        }
    }
}
