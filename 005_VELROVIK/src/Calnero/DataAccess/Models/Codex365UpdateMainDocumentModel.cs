/*
 * Holds one document row as a flat set of properties drawn from two sources: the document's own
 * details (metadata, dates, lookup ids, binary payloads with their sizes and hashes, row
 * bookkeeping) and its update-tracking record. Every member is a plain auto-property with no
 * validation, so the object holds whatever is assigned to it. The copy constructor builds a
 * duplicate that shares no byte array with its source: scalars and strings are assigned, each byte
 * array is cloned, and the row timestamp is left out.
 */
namespace Calnero.DataAccess.Models
{
    /// <summary>
    /// Non-nullable ints, Guids and DateTimes fall back to 0, Guid.Empty and DateTime.MinValue when
    /// never assigned, and code reading the model cannot tell those defaults from stored values.
    /// </summary>
    public class Codex365UpdateMainDocumentModel
    {
        #region from document details
        public int RecordSubset { get; set; }
        public int Id { get; set; }
        public string? Caption { get; set; }
        public string? KeyWords { get; set; }
        /// <summary>
        /// The number is held twice, as a nullable int and as a string, and nothing here derives
        /// one from the other, so a number that is not purely numeric can only be kept in
        /// DocumentNumberStr.
        /// </summary>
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
        /// DocumentState is typed as a nullable DateTime, and its descriptive text sits separately
        /// in DocumentStateInfo.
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
        /// Each binary payload here and below comes as a triple: the bytes, an int _Size and a
        /// _Hash byte array. The setters neither compute nor check one from another, so code that
        /// replaces the bytes must also set the matching size and hash itself.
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
        /// <summary>
        /// DocumentStatusId is nullable and separate from the int DocumentStatus above; the model
        /// does not keep the two consistent.
        /// </summary>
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
        /// Data_Id identifies the details row; the update record has its own Update_Data_Id, and
        /// the copy constructor carries both over unchanged.
        /// </summary>
        public Guid Data_Id { get; set; }
        public DateTime RowCreationDate { get; set; }
        public DateTime RowModificationDate { get; set; }
        /// <summary>
        /// RowTimeStamp is a raw byte array that the copy constructor does not copy.
        /// </summary>
        public byte[]? RowTimeStamp { get; set; }
        public int RowAccess { get; set; }
        public int RowStatus { get; set; }
        public int RowVisible { get; set; }
        public string? Internals { get; set; }
        #endregion

        #region from document update
        public Guid Update_Data_Id { get; set; }
        public int TODO { get; set; }
        public int? Correction { get; set; }
        public int? UpdatePortion { get; set; }
        public string? TODODetail { get; set; }
        public int? StatusInUpdate { get; set; }
        public DateTime? UpdateStatusDate { get; set; }
        public DateTime? UpdateLastAccess { get; set; }
        public int? UpdateAccess { get; set; }
        public DateTime? UpdateModificationDate { get; set; }
        public DateTime? UpdateCreationDate { get; set; }
        public string? UpdateTag { get; set; }
        #endregion

        /// <summary>
        /// Leaves every member at its default: null for references and nullable types, 0 for ints,
        /// Guid.Empty for the Guid keys and DateTime.MinValue for the row dates.
        /// </summary>
        public Codex365UpdateMainDocumentModel()
        {
        }
        /// <summary>
        /// Copies document field by field. A null document throws NullReferenceException on the
        /// first read. A property added to the class stays at its default in copies until an
        /// assignment for it is added here.
        /// </summary>
        public Codex365UpdateMainDocumentModel(Codex365UpdateMainDocumentModel document)
        {
            Data_Id = document.Data_Id;
            RowCreationDate = document.RowCreationDate;
            RowModificationDate = document.RowModificationDate;
            // The copy never receives the source's row timestamp; RowTimeStamp stays null whatever
            // the source holds.
            RowTimeStamp = null;
            RowAccess = document.RowAccess;
            RowStatus = document.RowStatus;
            RowVisible = document.RowVisible;
            Internals = document.Internals;

            RecordSubset = document.RecordSubset;
            Id = document.Id;
            Caption = document.Caption;
            KeyWords = document.KeyWords;
            DocumentNumber = document.DocumentNumber;
            DocumentNumberStr = document.DocumentNumberStr;
            DocumentDate = document.DocumentDate;
            PublicationDate = document.PublicationDate;
            ActualizationDate = document.ActualizationDate;
            ApprovalDate = document.ApprovalDate;
            CreationDate = document.CreationDate;
            ModificationDate = document.ModificationDate;
            CancelationDate = document.CancelationDate;
            SigningDate = document.SigningDate;
            RatificationDate = document.RatificationDate;
            RegistrationDate = document.RegistrationDate;
            ObsoletDate = document.ObsoletDate;
            IntermidiateDate = document.IntermidiateDate;
            CodificationDate = document.CodificationDate;
            ExpirationDate = document.ExpirationDate;
            NotificationDate = document.NotificationDate;
            DocumentState = document.DocumentState;
            DocumentStateInfo = document.DocumentStateInfo;
            CodexDocumentCreationeDate = document.CodexDocumentCreationeDate;
            CodexDocumentModificationDate = document.CodexDocumentModificationDate;
            DocumentStatus = document.DocumentStatus;
            PublicationStatus = document.PublicationStatus;
            Tag = document.Tag;
            LanguageId = document.LanguageId;
            DisplayOrder = document.DisplayOrder;
            PlainText = document.PlainText;
            Legacy_RDate1 = document.Legacy_RDate1;
            Legacy_RDate2 = document.Legacy_RDate2;
            Legacy_RString = document.Legacy_RString;
            NoSQLAttribute = document.NoSQLAttribute;
            HashCryptoInformationId = document.HashCryptoInformationId;
            EncodingId = document.EncodingId;
            CodexCDSStatus = document.CodexCDSStatus;
            PrimarySource = document.PrimarySource;
            // Each byte array is cloned with Array.Clone, which gives a new array holding the same
            // bytes, so edits to one object's arrays do not reach the other. For example, if the
            // source CodexCDS is {1,2,3} and the copy then sets its first byte to 9, the source
            // still reads {1,2,3}. A null array stays null.
            CodexCDS = document.CodexCDS != null ? (byte[])document.CodexCDS!.Clone() : null;
            // Sizes are copied as stored, not recomputed from the cloned arrays, so a size that
            // did not match its bytes in the source still does not match in the copy.
            CodexCDS_Size = document.CodexCDS_Size;
            CodexCDS_Hash = document.CodexCDS_Hash != null ? (byte[])document.CodexCDS_Hash.Clone() : null;
            CodexR4Links = document.CodexR4Links != null ? (byte[])document.CodexR4Links.Clone() : null;
            CodexR4Links_Size = document.CodexR4Links_Size;
            CodexR4Links_Hash = document.CodexR4Links_Hash != null ? (byte[])document.CodexR4Links_Hash.Clone() : null;
            ISODocumentByApplicationId = document.ISODocumentByApplicationId;
            ISODocumentValidationStatus = document.ISODocumentValidationStatus;
            ISODocumentFormatId = document.ISODocumentFormatId;
            ISODocument = document.ISODocument != null ? (byte[])document.ISODocument.Clone() : null;
            ISODocument_Size = document.ISODocument_Size;
            ISODocument_Hash = document.ISODocument_Hash != null ? (byte[])document.ISODocument_Hash.Clone() : null;
            PDFDocumentByApplicationId = document.PDFDocumentByApplicationId;
            PDFDocumentFormatId = document.PDFDocumentFormatId;
            PDFDocument = document.PDFDocument != null ? (byte[])document.PDFDocument.Clone() : null;
            PDFDocument_Size = document.PDFDocument_Size;
            PDFDocument_Hash = document.PDFDocument_Hash != null ? (byte[])document.PDFDocument_Hash.Clone() : null;
            Codex365Links = document.Codex365Links != null ? (byte[])document.Codex365Links!.Clone() : null;
            Codex365Links_Size = document.Codex365Links_Size;
            Codex365Links_Hash = document.Codex365Links_Hash != null ? (byte[])document.Codex365Links_Hash.Clone() : null;
            CodexXMLDocument = document.CodexXMLDocument != null ? (byte[])document.CodexXMLDocument.Clone() : null;
            CodexXMLDocument_Size = document.CodexXMLDocument_Size;
            CodexXMLDocument_Hash = document.CodexXMLDocument_Hash != null ? (byte[])document.CodexXMLDocument_Hash.Clone() : null;
            CodexAttachmentsLinks = document.CodexAttachmentsLinks != null ? (byte[])document.CodexAttachmentsLinks.Clone() : null;
            CodexAttachmentsLinks_Size = document.CodexAttachmentsLinks_Size;
            CodexAttachmentsLinks_Hash = document.CodexAttachmentsLinks_Hash != null ? (byte[])document.CodexAttachmentsLinks_Hash.Clone() : null;
            DocumentAuthorId = document.DocumentAuthorId;
            DocumentTypeId = document.DocumentTypeId;
            DocumentSubjectId = document.DocumentSubjectId;
            DocumentReserveId = document.DocumentReserveId;
            DocumentCategoryId = document.DocumentCategoryId;
            DocumentStatusId = document.DocumentStatusId;
            OfficialPublishiedLink = document.OfficialPublishiedLink;
            NoSQLAttribute = document.NoSQLAttribute;
            AttachementPointer = document.AttachementPointer;
            HistoryPointer = document.HistoryPointer;
            Internals = document.Internals;

            // Update-tracking fields are nullable value types or strings, so plain assignment
            // gives the copy its own values; strings cannot be changed in place.
            Update_Data_Id = document.Update_Data_Id;
            TODO = document.TODO;
            Correction = document.Correction;
            UpdatePortion = document.UpdatePortion;
            TODODetail = document.TODODetail;
            StatusInUpdate = document.StatusInUpdate;
            UpdateLastAccess = document.UpdateLastAccess;
            UpdateAccess = document.UpdateAccess;
            UpdateModificationDate = document.UpdateModificationDate;
            UpdateCreationDate = document.UpdateCreationDate;
            UpdateTag = document.UpdateTag;
            Internals = document.Internals;

            // This second pass over the update fields is the one that copies UpdateStatusDate. The
            // other update values are written again from the same source, so after both passes
            // every update field equals the source's.
            Update_Data_Id = document.Update_Data_Id;
            TODO = document.TODO;
            Correction = document.Correction;
            UpdatePortion = document.UpdatePortion;
            TODODetail = document.TODODetail;
            StatusInUpdate = document.StatusInUpdate;
            UpdateStatusDate = document.UpdateStatusDate;
            UpdateLastAccess = document.UpdateLastAccess;
            UpdateAccess = document.UpdateAccess;
            UpdateModificationDate = document.UpdateModificationDate;
            UpdateCreationDate = document.UpdateCreationDate;
            UpdateTag = document.UpdateTag;
        }
    }
}
