/*
 * Carries one history document together with its update-package tracking data as a flat set of
 * properties, and moves it between the database history entity and the application-specific update
 * entities. The second constructor fills the document and history fields from a
 * HistoryDocumentBase, and To_UpdateHistoryDocumentBase then creates an update entity chosen by an
 * application code and copies the fields back out. That constructor never fills the
 * update-tracking fields, so a caller who needs them must set them on the model before converting.
 * Content arrays are cloned in both directions, but four of the hash arrays are passed on as the
 * same reference.
 */
using Codex365Db.BaseEntities.Main;
using Codex365Db.BaseEntities.History;
using Codex365Domain.Codex365BaseEntities.Update._BaseEntities;
using System;
using Codex365DbUpdate.Codex.History;
using Codex365DbUpdate.CGL.History;
using Codex365DbUpdate.DRADEVO.History;

namespace Codex365Domain
{
    /// <summary>
    /// A plain mutable property bag with no validation. Nothing checks that a _Size value matches
    /// the length of its array, that a hash matches its content, or that the dates fall in any
    /// order.
    /// </summary>
    public class Codex365UpdateHistoryDocumentModel
    {
        /// <summary>
        /// Neither constructor nor To_UpdateHistoryDocumentBase reads or writes RecordSubset. It
        /// stays 0 unless a caller sets it, and it is not carried into the update entity.
        /// </summary>
        public int RecordSubset { get; set; }
        /// <summary>
        /// Id is taken from the source entity and handed unchanged to the update entity, so both
        /// carry the same integer key.
        /// </summary>
        public int Id { get; set; }

        public string Caption { get; set; }

        public string KeyWords {  get; set; }

        public int? DocumentNumber { get; set; }

        public string DocumentNumberStr { get; set; }
        public DateTime? DocumentDate { get; set; }

        public DateTime? PublicationDate { get;set; }

        public DateTime? ActualizationDate { get;set; }

        public DateTime? ApprovalDate { get; set; }

        public DateTime? CreationDate { get; set; }

        public DateTime? ModificationDate { get; set; }

        public DateTime? CancelationDate { get; set; }

        public DateTime? SigningDate { get; set; }

        public DateTime? RatificationDate { get; set; }

        public DateTime? RegistrationDate { get; set; }
        public DateTime? ObsoletDate { get; set; }

        public DateTime? IntermidiateDate { get; set; }

        public DateTime? CodificationDate   { get; set; }

        public DateTime? ExpirationDate { get; set; }

        public DateTime? NotificationDate { get; set; }

        /// <summary>
        /// DocumentState is typed as a nullable date, as are DocumentActualState, DataBaseState and
        /// DocumentR4State further down. All of them are copied as dates with no conversion.
        /// </summary>
        public DateTime? DocumentState { get; set; }

        public string DocumentStateInfo { get; set; }

        public DateTime? CodexDocumentCreationeDate { get; set; }

        public DateTime? CodexDocumentModificationDate { get; set; }

        /// <summary>
        /// DocumentStatus, DocumentStatusId and DocumentStatusInHistory are separate values. Each
        /// one is copied only into the property of the same name.
        /// </summary>
        public int DocumentStatus { get; set; }

        public int PublicationStatus { get; set; }

        public string Tag { get; set; }

        public int LanguageId { get; set; }

        public float? DisplayOrder { get; set; }

        public string PlainText {  get; set; }

        public DateTime? Legacy_RDate1 { get; set; }
        public DateTime? Legacy_RDate2 { get; set; }

        public string Legacy_RString { get; set; }

        public int HashCryptoInformationId { get; set; }


        public int EncodingId { get; set; }
        public int? CodexCDSStatus { get; set; }

        public int PrimarySource { get; set; }

        /// <summary>
        /// The payload, CodexCDS_Size and CodexCDS_Hash are three independent properties. Assigning
        /// a new array here updates neither the size nor the hash, so a caller replacing the
        /// content must set all three.
        /// </summary>
        public byte[] CodexCDS { get; set; }

        public int CodexCDS_Size { get; set; }
        /// <summary>
        /// CodexCDS_Hash, ISODocument_Hash and PDFDocument_Hash are cloned when copied. The R4
        /// links, Codex365 links, XML document and attachments-links hashes are passed by
        /// reference.
        /// </summary>
        public byte[]? CodexCDS_Hash { get; set; }

        public byte[]? CodexR4Links { get; set; }

        public int CodexR4Links_Size { get; set; }
        public byte[]? CodexR4Links_Hash { get; set; }

        /// <summary>
        /// The ISO and PDF blocks each carry an application id, a format id, the bytes, a size and
        /// a hash. Only the ISO block also has a validation status.
        /// </summary>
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


        public string OfficialPublishiedLink { get; set; }


        public string NoSQLAttribute { get; set; }

        public string AttachementPointer { get; set; }
        public string HistoryPointer { get; set; }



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
        /// Data_Id is filled from the source row, while Update_Data_Id further down is only filled
        /// by a caller. Right after the history constructor, Update_Data_Id is therefore Guid.Empty
        /// while Data_Id holds the source key.
        /// </summary>
        public Guid Data_Id { get; set; }

        public DateTime RowCreationDate { get; set; }

        public DateTime RowModificationDate { get; set; }

        /// <summary>
        /// Whatever is stored here is dropped. Both the constructor and
        /// To_UpdateHistoryDocumentBase write null into the timestamp, so no row version flows from
        /// the source entity through this model to the update entity.
        /// </summary>
        public byte[]? RowTimeStamp { get; set; }

        public int RowAccess { get; set; }

        public int RowStatus { get; set; }

        public int RowVisible { get; set; }

        public string Internals { get; set; }





        /// <summary>
        /// The fields from here to HistoryNoSQLAttribute describe the history record itself and are
        /// copied in both directions. ByUpdaePackage and OnDbState are non-nullable dates, so with
        /// the parameterless constructor they hold DateTime.MinValue.
        /// </summary>
        public Guid CodexUpdateIdentificator { get; set; }

        public int MotherDocumentIdentificator { get; set; }

        public int UpdateReason { get; set; }

        public int ArchiveAccess { get; set; }

        public int? ArchiveType { get; set; }

        public DateTime ByUpdaePackage { get; set; }

        public DateTime OnDbState { get; set; }

        public string UpdateInformation { get; set; }

        public string CommentOnHistoryDocument { get; set; }

        public DateTime? DocumentActualState { get; set; }

        public int DocumentStatusInHistory { get; set; }

        public DateTime? DocumentLastModificationDate { get; set; }

        public DateTime? DocumentCreationDate { get; set; }

        public DateTime? DataBaseState { get; set; }

        public DateTime? DocumentR4State { get; set; }

        public int R4Compability_IsHistory { get; set; }

        public string HistoryNoSQLAttribute { get; set; }

        /// <summary>
        /// The fields from Update_Data_Id to UpdateTag hold the update-package tracking data. The
        /// history constructor does not set them, so after building from a document they read
        /// Guid.Empty, 0 or null until assigned, and To_UpdateHistoryDocumentBase copies them as
        /// they are.
        /// </summary>
        public Guid Update_Data_Id { get; set; }

        public int TODO { get; set; }


        public int? Correction { get; set; }
        public int? UpdatePortion { get; set; }


        public string TODODetail { get; set; }


        public int? StatusInUpdate { get; set; }

        public DateTime? UpdateStatusDate { get; set; }

        public DateTime? UpdateLastAccess { get; set; }

        public int? UpdateAccess { get; set; }

        public DateTime? UpdateModificationDate { get; set; }
        public DateTime? UpdateCreationDate { get; set; }
        public string UpdateTag { get; set; }


        /// <summary>
        /// Leaves every property at its default: 0 for ints, null for strings, arrays and nullable
        /// values, Guid.Empty for the Guid keys, and DateTime.MinValue for the non-nullable dates
        /// such as RowCreationDate.
        /// </summary>
        public Codex365UpdateHistoryDocumentModel() { }

        /// <summary>
        /// Copies the document, row and history fields from a database history entity. The argument
        /// is dereferenced on the first line, so passing null throws NullReferenceException before
        /// anything is set.
        /// </summary>
        public Codex365UpdateHistoryDocumentModel(Codex365Db.BaseEntities.History.HistoryDocumentBase document)
        {
            Data_Id = document.Data_Id;
            RowCreationDate = document.RowCreationDate;
            RowModificationDate = document.RowModificationDate;
            // The source's row timestamp is not taken, so the model starts with no timestamp.
            RowTimeStamp = null;
            RowAccess = document.RowAccess;
            RowStatus = document.RowStatus;
            RowVisible = document.RowVisible;
            Internals = document.Internals;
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
            // Each content array is cloned, so the model owns its bytes: a later change to
            // document.CodexCDS does not reach this copy, and a change here does not reach the
            // source. A null array stays null instead of failing on Clone.
            CodexCDS = (document.CodexCDS != null ? (byte[])document.CodexCDS.Clone() : null);
            CodexCDS_Size = document.CodexCDS_Size;
            CodexCDS_Hash = (document.CodexCDS_Hash != null ? (byte[])document.CodexCDS_Hash.Clone() : null);
            CodexR4Links = (document.CodexR4Links != null ? (byte[])document.CodexR4Links.Clone() : null);
            CodexR4Links_Size = document.CodexR4Links_Size;
            // This hash array is assigned by reference, as are Codex365Links_Hash,
            // CodexXMLDocument_Hash and CodexAttachmentsLinks_Hash below. The model and the source
            // entity point at the same array, so an in-place change to its bytes shows in both.
            CodexR4Links_Hash = document.CodexR4Links_Hash;
            ISODocumentByApplicationId = document.ISODocumentByApplicationId;
            ISODocumentValidationStatus = document.ISODocumentValidationStatus;
            ISODocumentFormatId = document.ISODocumentFormatId;
            ISODocument = (document.ISODocument != null ? (byte[])document.ISODocument.Clone() : null);
            ISODocument_Size = document.ISODocument_Size;
            ISODocument_Hash = (document.ISODocument_Hash != null ? (byte[])document.ISODocument_Hash.Clone() : null);
            PDFDocumentByApplicationId = document.PDFDocumentByApplicationId;
            PDFDocumentFormatId = document.PDFDocumentFormatId;
            PDFDocument = (document.PDFDocument != null ? (byte[])document.PDFDocument.Clone() : null);
            PDFDocument_Size = document.PDFDocument_Size;
            PDFDocument_Hash = (document.PDFDocument_Hash != null ? (byte[])document.PDFDocument_Hash.Clone() : null);
            Codex365Links = (document.Codex365Links != null ? (byte[])document.Codex365Links.Clone() : null);
            Codex365Links_Size = document.Codex365Links_Size;
            Codex365Links_Hash = document.Codex365Links_Hash;
            CodexXMLDocument = (document.CodexXMLDocument != null ? (byte[])document.CodexXMLDocument.Clone() : null);
            CodexXMLDocument_Size = document.CodexXMLDocument_Size;
            CodexXMLDocument_Hash = document.CodexXMLDocument_Hash;
            CodexAttachmentsLinks = (document.CodexAttachmentsLinks != null ? (byte[])document.CodexAttachmentsLinks.Clone() : null);
            CodexAttachmentsLinks_Size = document.CodexAttachmentsLinks_Size;
            CodexAttachmentsLinks_Hash = document.CodexAttachmentsLinks_Hash;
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


            // From here on only history fields are copied. Nothing after this point reads
            // update-tracking values from the source.
            CodexUpdateIdentificator = document.CodexUpdateIdentificator;

            MotherDocumentIdentificator = document.MotherDocumentIdentificator;

            UpdateReason = document.UpdateReason;

            ArchiveAccess = document.ArchiveAccess;

            ArchiveType = document.ArchiveType;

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

            HistoryNoSQLAttribute = document.HistoryNoSQLAttribute;
        }

        /// <summary>
        /// Builds the update-package history entity for one application and copies this model's
        /// fields into it. The application code picks the concrete type: 2 gives
        /// Update_CodexHistoryDocument, 1 gives Update_CGLHistoryDocument, 0 gives
        /// Update_DRADEVOHistoryDocument. Any other value throws NotImplementedException before any
        /// field is copied, so the caller never gets a partly filled entity.
        /// </summary>
        public Update_HistoryDocumentBase To_UpdateHistoryDocumentBase(int application)
        {
            // Every branch below either assigns response or throws. That lets the compiler accept
            // the later uses of response without an initial value.
            Update_HistoryDocumentBase response;
            if (application == 2)
            {
                response = new Update_CodexHistoryDocument();
            }
            else
            {
                if (application == 1)
                {
                    response = new Update_CGLHistoryDocument();
                }
                else
                {
                    if (application == 0)
                    {
                        response = new Update_DRADEVOHistoryDocument();
                    }
                    else
                    {
                        throw new NotImplementedException();
                    }
                }
            }



            // All copying goes through the Update_HistoryDocumentBase properties, so the three
            // concrete types receive identical values. With application 1, for example, the result
            // is an Update_CGLHistoryDocument whose fields match this model's, except
            // RowTimeStamp, which is nulled, and RecordSubset, which is not copied.
            response.Data_Id = this.Data_Id;
            response.RowCreationDate = this.RowCreationDate;
            response.RowModificationDate = this.RowModificationDate;
            // The timestamp is forced to null even if the model holds one, so the created entity
            // carries no row version.
            response.RowTimeStamp = null;
            response.RowAccess = this.RowAccess;
            response.RowStatus = this.RowStatus;
            response.RowVisible = this.RowVisible;
            response.Internals = this.Internals;
            response.Id = this.Id;
            response.Caption = this.Caption;
            response.KeyWords = this.KeyWords;
            response.DocumentNumber = this.DocumentNumber;
            response.DocumentNumberStr = this.DocumentNumberStr;
            response.DocumentDate = this.DocumentDate;
            response.PublicationDate = this.PublicationDate;
            response.ActualizationDate = this.ActualizationDate;
            response.ApprovalDate = this.ApprovalDate;
            response.CreationDate = this.CreationDate;
            response.ModificationDate = this.ModificationDate;
            response.CancelationDate = this.CancelationDate;
            response.SigningDate = this.SigningDate;
            response.RatificationDate = this.RatificationDate;
            response.RegistrationDate = this.RegistrationDate;
            response.ObsoletDate = this.ObsoletDate;
            response.IntermidiateDate = this.IntermidiateDate;
            response.CodificationDate = this.CodificationDate;
            response.ExpirationDate = this.ExpirationDate;
            response.NotificationDate = this.NotificationDate;
            response.DocumentState = this.DocumentState;
            response.DocumentStateInfo = this.DocumentStateInfo;
            response.CodexDocumentCreationeDate = this.CodexDocumentCreationeDate;
            response.CodexDocumentModificationDate = this.CodexDocumentModificationDate;
            response.DocumentStatus = this.DocumentStatus;
            response.PublicationStatus = this.PublicationStatus;
            response.Tag = this.Tag;
            response.LanguageId = this.LanguageId;
            response.DisplayOrder = this.DisplayOrder;
            response.PlainText = this.PlainText;
            response.Legacy_RDate1 = this.Legacy_RDate1;
            response.Legacy_RDate2 = this.Legacy_RDate2;
            response.Legacy_RString = this.Legacy_RString;
            response.NoSQLAttribute = this.NoSQLAttribute;
            response.HashCryptoInformationId = this.HashCryptoInformationId;
            response.EncodingId = this.EncodingId;
            response.CodexCDSStatus = this.CodexCDSStatus;
            response.PrimarySource = this.PrimarySource;
            // Cloning here gives the entity its own arrays. Calling the method twice on the same
            // model yields two entities that share content bytes neither with each other nor with
            // the model.
            response.CodexCDS = (this.CodexCDS != null ? (byte[])this.CodexCDS.Clone() : null);
            response.CodexCDS_Size = this.CodexCDS_Size;
            response.CodexCDS_Hash = (this.CodexCDS_Hash != null ? (byte[])this.CodexCDS_Hash.Clone() : null);
            response.CodexR4Links = (this.CodexR4Links != null ? (byte[])this.CodexR4Links.Clone() : null);
            response.CodexR4Links_Size = this.CodexR4Links_Size;
            // As in the constructor, this hash and the Codex365Links, CodexXMLDocument and
            // CodexAttachmentsLinks hashes are assigned by reference. The entity, the model and
            // the original source entity can all end up holding the same array.
            response.CodexR4Links_Hash = this.CodexR4Links_Hash;
            response.ISODocumentByApplicationId = this.ISODocumentByApplicationId;
            response.ISODocumentValidationStatus = this.ISODocumentValidationStatus;
            response.ISODocumentFormatId = this.ISODocumentFormatId;
            response.ISODocument = (this.ISODocument != null ? (byte[])this.ISODocument.Clone() : null);
            response.ISODocument_Size = this.ISODocument_Size;
            response.ISODocument_Hash = (this.ISODocument_Hash != null ? (byte[])this.ISODocument_Hash.Clone() : null);
            response.PDFDocumentByApplicationId = this.PDFDocumentByApplicationId;
            response.PDFDocumentFormatId = this.PDFDocumentFormatId;
            response.PDFDocument = (this.PDFDocument != null ? (byte[])this.PDFDocument.Clone() : null);
            response.PDFDocument_Size = this.PDFDocument_Size;
            response.PDFDocument_Hash = (this.PDFDocument_Hash != null ? (byte[])this.PDFDocument_Hash.Clone() : null);
            response.Codex365Links = (this.Codex365Links != null ? (byte[])this.Codex365Links.Clone() : null);
            response.Codex365Links_Size = this.Codex365Links_Size;
            response.Codex365Links_Hash = this.Codex365Links_Hash;
            response.CodexXMLDocument = (this.CodexXMLDocument != null ? (byte[])this.CodexXMLDocument.Clone() : null);
            response.CodexXMLDocument_Size = this.CodexXMLDocument_Size;
            response.CodexXMLDocument_Hash = this.CodexXMLDocument_Hash;
            response.CodexAttachmentsLinks = (this.CodexAttachmentsLinks != null ? (byte[])this.CodexAttachmentsLinks.Clone() : null);
            response.CodexAttachmentsLinks_Size = this.CodexAttachmentsLinks_Size;
            response.CodexAttachmentsLinks_Hash = this.CodexAttachmentsLinks_Hash;
            response.DocumentAuthorId = this.DocumentAuthorId;
            response.DocumentTypeId = this.DocumentTypeId;
            response.DocumentSubjectId = this.DocumentSubjectId;
            response.DocumentReserveId = this.DocumentReserveId;
            response.DocumentCategoryId = this.DocumentCategoryId;
            response.DocumentStatusId = this.DocumentStatusId;
            response.OfficialPublishiedLink = this.OfficialPublishiedLink;
            response.NoSQLAttribute = this.NoSQLAttribute;
            response.AttachementPointer = this.AttachementPointer;
            response.HistoryPointer = this.HistoryPointer;

            // The history fields copy across one to one; none are recomputed or checked.
            response.CodexUpdateIdentificator = this.CodexUpdateIdentificator;
            response.MotherDocumentIdentificator = this.MotherDocumentIdentificator;
            response.UpdateReason = this.UpdateReason;
            response.ArchiveAccess = this.ArchiveAccess;
            response.ArchiveType = this.ArchiveType;
            response.ByUpdaePackage = this.ByUpdaePackage;
            response.OnDbState = this.OnDbState;
            response.UpdateInformation = this.UpdateInformation;
            response.CommentOnHistoryDocument = this.CommentOnHistoryDocument;
            response.DocumentActualState = this.DocumentActualState;
            response.DocumentStatusInHistory = this.DocumentStatusInHistory;
            response.DocumentLastModificationDate = this.DocumentLastModificationDate;
            response.DocumentCreationDate = this.DocumentCreationDate;
            response.DataBaseState = this.DataBaseState;
            response.DocumentR4State = this.DocumentR4State;
            response.R4Compability_IsHistory = this.R4Compability_IsHistory;
            response.HistoryNoSQLAttribute = this.HistoryNoSQLAttribute;


            response.Internals = this.Internals;
            response.Update_Data_Id = this.Update_Data_Id;
            response.TODO = this.TODO;
            response.Correction = this.Correction;
            response.UpdatePortion = this.UpdatePortion;


            response.TODODetail = this.TODODetail;
            response.StatusInUpdate = this.StatusInUpdate;
            response.UpdateStatusDate = this.UpdateStatusDate;
            response.UpdateLastAccess = this.UpdateLastAccess;
            response.UpdateAccess = this.UpdateAccess;
            response.UpdateModificationDate = this.UpdateModificationDate;
            response.UpdateCreationDate = this.UpdateCreationDate;
            response.UpdateTag = this.UpdateTag;
            // The result is typed as the base class. A caller that needs members of
            // Update_CodexHistoryDocument, Update_CGLHistoryDocument or
            // Update_DRADEVOHistoryDocument must cast it according to the application code it
            // passed in.
            return response;
        }

    }
}
