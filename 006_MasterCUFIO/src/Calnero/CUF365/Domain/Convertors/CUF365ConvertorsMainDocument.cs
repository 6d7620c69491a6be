/*
 * Converts a main document between the CUF_MainDocument shape and the Update_MainDocumentBase
 * shape, in both directions. The to-update direction first picks a concrete Update subclass from
 * an integer application code, then fills it field by field. The reverse direction always builds a
 * new CUF_MainDocument from any Update_MainDocumentBase. In both directions, byte arrays are
 * cloned rather than shared, and most date fields pass through DateTimeFix, which keeps only the
 * calendar day and sets the time to noon. The class holds no state, so calls need no particular
 * order.
 */
using Codex365DbCUF.Main;
using System;

namespace Calnero.CUF365.Domain.Convertors
{
    /// <summary>
    /// Only static members, so it is never instantiated; both mapping methods and both DateTimeFix
    /// overloads are used directly through the class name.
    /// </summary>
    public class CUF365ConvertorsMainDocument
    {
        /// <summary>
        /// Factory that returns a fresh, empty instance of the Update subclass for the given
        /// application code, typed as the shared base so the caller can fill it without knowing
        /// which subclass it got.
        /// </summary>
        private static Codex365Update.BaseEntities.Main.Update_MainDocumentBase GetType_Update_MainDocumentBase(int app)
        {


            // Only the codes 0, 1 and 2 are mapped: 0 gives the DRADEVO entity, 1 the CGL entity
            // and 2 the Codex entity. Any other value, including negatives, reaches the default
            // branch.
            switch (app)
            {

                case 2:
                    return new Codex365DbUpdate.Codex.Main.Update_CodexMainDocument();
                case 1:
                    return new Codex365DbUpdate.CGL.Main.Update_CGLMainDocument();
                case 0:
                    return new Codex365DbUpdate.DRADEVO.Main.Update_DRADEVOMainDocument();
                default:
                    // An unsupported code raises NotImplementedException instead of returning
                    // null, so callers never receive an unfilled or null entity.
                    throw new NotImplementedException("No Such application");
            }
        }


        /// <summary>
        /// Copies a CUF_MainDocument into the Update entity chosen by app and returns it typed as
        /// the base class; the concrete runtime type still depends on app, so a later cast or type
        /// check on the result sees DRADEVO, CGL or Codex.
        /// </summary>
        public static Codex365Update.BaseEntities.Main.Update_MainDocumentBase CUFMainDocument_To_DB(Codex365DbCUF.Main.CUF_MainDocument input, int app)
        {
            // The entity is created before input is read, so an unknown app throws
            // NotImplementedException even when input is null. With a valid app and a null input,
            // the first property read below throws NullReferenceException instead.
            Codex365Update.BaseEntities.Main.Update_MainDocumentBase entity = GetType_Update_MainDocumentBase(app);

            entity.Id = input.Id;
            entity.Caption = input.Caption;
            entity.KeyWords = input.KeyWords;
            entity.DocumentNumber = input.DocumentNumber;
            entity.DocumentNumberStr = input.DocumentNumberStr;
            // Each date goes through DateTimeFix, so only its calendar day survives. For example,
            // a value at 23:45 becomes 12:00:00 on the same day, and a null value stays null.
            entity.DocumentDate = DateTimeFix( input.DocumentDate);
            entity.PublicationDate = DateTimeFix(input.PublicationDate);
            entity.ActualizationDate = DateTimeFix(input.ActualizationDate);
            entity.ApprovalDate = DateTimeFix(input.ApprovalDate);
            entity.CreationDate = DateTimeFix(input.CreationDate);
            entity.ModificationDate = DateTimeFix(input.ModificationDate);
            entity.CancelationDate = DateTimeFix(input.CancelationDate);
            entity.SigningDate = DateTimeFix(input.SigningDate);
            entity.RatificationDate = DateTimeFix(input.RatificationDate);
            entity.RegistrationDate = DateTimeFix(input.RegistrationDate);
            entity.ObsoletDate = DateTimeFix(input.ObsoletDate);
            entity.IntermidiateDate = DateTimeFix(input.IntermidiateDate);
            entity.CodificationDate = DateTimeFix(input.CodificationDate);
            entity.ExpirationDate = DateTimeFix(input.ExpirationDate);
            entity.NotificationDate = DateTimeFix(input.NotificationDate);
            // DocumentState is normalised like the dates above in this direction;
            // Update_MainDocument_To_CUF copies it unchanged, so a round trip keeps the noon time
            // set here.
            entity.DocumentState = DateTimeFix(input.DocumentState);
            entity.DocumentStateInfo = input.DocumentStateInfo;
            entity.DocumentStatus = input.DocumentStatus;
            entity.PublicationStatus = input.PublicationStatus;
            entity.Tag = input.Tag;
            entity.DisplayOrder = input.DisplayOrder;
            entity.PlainText = input.PlainText;
            entity.Legacy_RDate1 = DateTimeFix(input.Legacy_RDate1);
            entity.Legacy_RDate2 = DateTimeFix(input.Legacy_RDate2);
            entity.Legacy_RString = input.Legacy_RString;
            entity.HashCryptoInformationId = input.HashCryptoInformationId;
            entity.LanguageId = input.LanguageId;
            entity.EncodingId = input.EncodingId;
            entity.PrimarySource = input.PrimarySource;

            // Each byte array is copied with Clone when present, so later changes to either
            // object's array do not show in the other. A null array stays null and is not replaced
            // by an empty one.
            entity.CodexCDS = input.CodexCDS!= null ? (byte[])input.CodexCDS.Clone(): null;
            entity.CodexCDS_Hash = input.CodexCDS_Hash != null ? (byte[])input.CodexCDS_Hash.Clone() : null;
            entity.CodexCDSStatus = input.CodexCDSStatus;
            // Size fields are copied as stored, not computed from the cloned arrays, so they match
            // the arrays only if the input already kept them in step.
            entity.CodexCDS_Size = input.CodexCDS_Size;
            entity.CodexR4Links = input.CodexR4Links != null ? (byte[])input.CodexR4Links.Clone() : null;
            entity.CodexR4Links_Hash = input.CodexR4Links_Hash != null ? (byte[])input.CodexR4Links_Hash.Clone() : null;
            entity.CodexR4Links_Size = input.CodexR4Links_Size;
            entity.Codex365Links = input.Codex365Links!= null ? (byte[])input.Codex365Links.Clone() : null;
            entity.Codex365Links_Hash = input.Codex365Links_Hash != null ? (byte[])input.Codex365Links_Hash.Clone(): null;
            entity.Codex365Links_Size = input.Codex365Links_Size;
            entity.CodexAttachmentsLinks = input.CodexAttachmentsLinks!= null ? (byte[])input.CodexAttachmentsLinks.Clone() : null;
            entity.CodexAttachmentsLinks_Hash = input.CodexAttachmentsLinks_Hash != null ? (byte[])input.CodexAttachmentsLinks_Hash.Clone() : null;
            entity.CodexAttachmentsLinks_Size = input.CodexAttachmentsLinks_Size;

            entity.CodexXMLDocument = input.CodexXMLDocument != null ? (byte[])input.CodexXMLDocument.Clone() : null;
            entity.CodexXMLDocument_Hash = input.CodexXMLDocument_Hash != null ? (byte[])input.CodexXMLDocument_Hash.Clone() : null;
            entity.CodexXMLDocument_Size = input.CodexXMLDocument_Size;
            entity.CodexDocumentCreationeDate = DateTimeFix(input.CodexDocumentCreationeDate);
            entity.CodexDocumentModificationDate = DateTimeFix(input.CodexDocumentModificationDate);
            entity.ISODocumentFormatId = input.ISODocumentFormatId;
            entity.ISODocument = input.ISODocument != null ? (byte[])input.ISODocument.Clone() : null;
            entity.ISODocument_Hash = input.ISODocument_Hash != null ? (byte[])input.ISODocument_Hash.Clone() : null;
            entity.ISODocument_Size = input.ISODocument_Size;
            entity.ISODocumentByApplicationId = input.ISODocumentByApplicationId;
            entity.ISODocumentValidationStatus = input.ISODocumentValidationStatus;
            entity.PDFDocumentByApplicationId = input.PDFDocumentByApplicationId;
            entity.PDFDocument = input.PDFDocument != null ? (byte[])input.PDFDocument.Clone() : null;
            entity.PDFDocumentFormatId = input.PDFDocumentFormatId;
            entity.PDFDocument_Hash = input.PDFDocument_Hash != null ? (byte[])input.PDFDocument_Hash.Clone() : null;



            entity.PDFDocument_Size = input.PDFDocument_Size;
            entity.DocumentAuthorId = input.DocumentAuthorId;
            entity.DocumentTypeId = input.DocumentTypeId;
            entity.DocumentSubjectId = input.DocumentSubjectId;
            entity.DocumentReserveId = input.DocumentReserveId;
            entity.DocumentCategoryId = input.DocumentCategoryId;
            entity.DocumentStatusId = input.DocumentStatusId;
            entity.NoSQLAttribute = input.NoSQLAttribute;
            entity.OfficialPublishiedLink = input.OfficialPublishiedLink;
            entity.AttachementPointer = input.AttachementPointer;
            entity.HistoryPointer = input.HistoryPointer;
            entity.RowAccess = input.RowAccess;
            // RowCreationDate and RowModificationDate are assigned directly without DateTimeFix,
            // so whatever time of day they carry is kept, unlike the document dates above.
            entity.RowCreationDate = input.RowCreationDate;
            entity.Data_Id = input.Data_Id;
            entity.RowModificationDate = input.RowModificationDate;
            entity.RowStatus = input.RowStatus;
            // RowTimeStamp is cloned like the content arrays, so the two objects do not share the
            // same array instance.
            entity.RowTimeStamp = input.RowTimeStamp != null ? (byte[])input.RowTimeStamp.Clone() : null;
            entity.RowVisible = input.RowVisible;
            entity.Update_Data_Id = input.Update_Data_Id;
            entity.TODO = input.TODO;
            entity.TODODetail = input.TODODetail;
            entity.UpdateAccess = input.UpdateAccess;

            // The update creation, modification and status dates are normalised to noon, while
            // UpdateLastAccess next to them is copied as is.
            entity.UpdateCreationDate = DateTimeFix(input.UpdateCreationDate);
            entity.UpdateLastAccess = input.UpdateLastAccess;
            entity.UpdateModificationDate = DateTimeFix(input.UpdateModificationDate);
            entity.StatusInUpdate = input.StatusInUpdate;
            entity.UpdateStatusDate = DateTimeFix(input.UpdateStatusDate);

            entity.Correction = input.Correction;


            entity.UpdateTag = input.UpdateTag;
            entity.UpdatePortion = input.UpdatePortion;
            entity.Internals = input.Internals;
            // Every assignment above reads from input and writes to entity without looking at
            // other fields, so the order of assignments has no effect on the result.
            return entity;
        }


        /// <summary>
        /// Reverse mapping that accepts any Update_MainDocumentBase subclass and needs no
        /// application code, because the target is always a plain CUF_MainDocument. A null input
        /// throws NullReferenceException at the first property read.
        /// </summary>
        public static Codex365DbCUF.Main.CUF_MainDocument Update_MainDocument_To_CUF(Codex365Update.BaseEntities.Main.Update_MainDocumentBase input)
        {
            // A new CUF entity is created on every call, so the result never shares object
            // identity with input; only immutable values and references such as strings are
            // carried across.
            Codex365DbCUF.Main.CUF_MainDocument entity = new Codex365DbCUF.Main.CUF_MainDocument();

            entity.Id = input.Id;
            entity.Caption = input.Caption;
            entity.KeyWords = input.KeyWords;
            entity.DocumentNumber = input.DocumentNumber;
            entity.DocumentNumberStr = input.DocumentNumberStr;
            entity.DocumentDate = DateTimeFix(input.DocumentDate);
            entity.PublicationDate = DateTimeFix(input.PublicationDate);
            entity.ActualizationDate = DateTimeFix(input.ActualizationDate);
            entity.ApprovalDate = DateTimeFix(input.ApprovalDate);
            entity.CreationDate = DateTimeFix(input.CreationDate);
            entity.ModificationDate = DateTimeFix(input.ModificationDate);
            entity.CancelationDate = DateTimeFix(input.CancelationDate);
            entity.SigningDate = DateTimeFix(input.SigningDate);
            entity.RatificationDate = DateTimeFix(input.RatificationDate);
            entity.RegistrationDate = DateTimeFix(input.RegistrationDate);
            entity.ObsoletDate = DateTimeFix(input.ObsoletDate);
            entity.IntermidiateDate = DateTimeFix(input.IntermidiateDate);
            entity.CodificationDate = DateTimeFix(input.CodificationDate);
            entity.ExpirationDate = DateTimeFix(input.ExpirationDate);
            entity.NotificationDate = DateTimeFix(input.NotificationDate);
            // Here DocumentState is copied directly and is not normalised.
            entity.DocumentState = input.DocumentState;
            entity.DocumentStateInfo = input.DocumentStateInfo;
            entity.DocumentStatus = input.DocumentStatus;
            entity.PublicationStatus = input.PublicationStatus;
            entity.Tag = input.Tag;
            entity.DisplayOrder = input.DisplayOrder;
            entity.PlainText = input.PlainText;
            entity.Legacy_RDate1 = DateTimeFix(input.Legacy_RDate1);
            entity.Legacy_RDate2 = DateTimeFix(input.Legacy_RDate2);
            entity.Legacy_RString = input.Legacy_RString;
            entity.HashCryptoInformationId = input.HashCryptoInformationId;
            entity.LanguageId = input.LanguageId;
            entity.EncodingId = input.EncodingId;
            entity.PrimarySource = input.PrimarySource;
            
            // Same clone-or-null rule as in CUFMainDocument_To_DB, so the returned CUF entity owns
            // its own byte arrays.
            entity.CodexCDS = input.CodexCDS!= null ? (byte[])input.CodexCDS.Clone() : null;
            entity.CodexCDS_Hash = input.CodexCDS_Hash!= null ? (byte[])input.CodexCDS_Hash.Clone() : null;
            entity.CodexCDSStatus = input.CodexCDSStatus;
            entity.CodexCDS_Size = input.CodexCDS_Size;
            entity.CodexR4Links = input.CodexR4Links!= null ? (byte[])input.CodexR4Links.Clone() : null;
            entity.CodexR4Links_Hash = input.CodexR4Links_Hash!= null ? (byte[])input.CodexR4Links_Hash.Clone() : null;
            entity.CodexR4Links_Size = input.CodexR4Links_Size;
            entity.Codex365Links = input.Codex365Links!= null ? (byte[])input.Codex365Links.Clone() : null;
            entity.Codex365Links_Hash = input.Codex365Links_Hash!= null ? (byte[])input.Codex365Links_Hash.Clone() : null;
            entity.Codex365Links_Size = input.Codex365Links_Size;
            entity.CodexAttachmentsLinks = input.CodexAttachmentsLinks!= null ? (byte[])input.CodexAttachmentsLinks.Clone() : null;
            entity.CodexAttachmentsLinks_Hash = input.CodexAttachmentsLinks_Hash!= null ? (byte[])input.CodexAttachmentsLinks_Hash.Clone() : null;
            entity.CodexAttachmentsLinks_Size = input.CodexAttachmentsLinks_Size;
            
            entity.CodexXMLDocument = input.CodexXMLDocument!= null ? (byte[])input.CodexXMLDocument.Clone() : null;
            entity.CodexXMLDocument_Hash = input.CodexXMLDocument_Hash!= null ? (byte[])input.CodexXMLDocument_Hash.Clone() : null;
            entity.CodexXMLDocument_Size = input.CodexXMLDocument_Size;
            entity.CodexDocumentCreationeDate = DateTimeFix(input.CodexDocumentCreationeDate);
            entity.CodexDocumentModificationDate = DateTimeFix(input.CodexDocumentModificationDate);
            entity.ISODocumentFormatId = input.ISODocumentFormatId;
            entity.ISODocument = input.ISODocument!= null ? (byte[])input.ISODocument.Clone() : null;
            entity.ISODocument_Hash = input.ISODocument_Hash!= null ? (byte[])input.ISODocument_Hash.Clone() : null;
            entity.ISODocument_Size = input.ISODocument_Size;
            entity.ISODocumentByApplicationId = input.ISODocumentByApplicationId;
            entity.ISODocumentValidationStatus = input.ISODocumentValidationStatus;
            entity.PDFDocumentByApplicationId = input.PDFDocumentByApplicationId;
            entity.PDFDocument = input.PDFDocument!= null ? (byte[])input.PDFDocument.Clone() : null;
            entity.PDFDocumentFormatId = input.PDFDocumentFormatId;
            entity.PDFDocument_Hash = input.PDFDocument_Hash!= null ? (byte[])input.PDFDocument_Hash.Clone() : null;
            
            entity.PDFDocument_Size = input.PDFDocument_Size;
            entity.DocumentAuthorId = input.DocumentAuthorId;
            entity.DocumentTypeId = input.DocumentTypeId;
            entity.DocumentSubjectId = input.DocumentSubjectId;
            entity.DocumentReserveId = input.DocumentReserveId;
            entity.DocumentCategoryId = input.DocumentCategoryId;
            entity.DocumentStatusId = input.DocumentStatusId;
            entity.NoSQLAttribute = input.NoSQLAttribute;
            entity.OfficialPublishiedLink = input.OfficialPublishiedLink;
            entity.AttachementPointer = input.AttachementPointer;
            entity.HistoryPointer = input.HistoryPointer;
            entity.RowAccess = input.RowAccess;
            // As in the other direction, the row dates are copied without DateTimeFix and keep
            // their stored time.
            entity.RowCreationDate = input.RowCreationDate;
            entity.Data_Id = input.Data_Id;
            entity.RowModificationDate = input.RowModificationDate;
            entity.RowStatus = input.RowStatus;
            entity.RowTimeStamp = input.RowTimeStamp!= null ? (byte[])input.RowTimeStamp.Clone() : null;
            entity.RowVisible = input.RowVisible;
            entity.Update_Data_Id = input.Update_Data_Id;
            entity.TODO = input.TODO;
            entity.TODODetail = input.TODODetail;
            entity.UpdateAccess = input.UpdateAccess;
            // Update creation, modification and status dates are again normalised to noon on both
            // sides of the mapping.
            entity.UpdateCreationDate = DateTimeFix(input.UpdateCreationDate);
            entity.UpdateLastAccess = input.UpdateLastAccess;
            entity.UpdateModificationDate = DateTimeFix(input.UpdateModificationDate);
            entity.StatusInUpdate = input.StatusInUpdate;
            entity.UpdateStatusDate = DateTimeFix(input.UpdateStatusDate);
            entity.Correction = input.Correction;
            entity.UpdateTag = input.UpdateTag;
            entity.UpdatePortion = input.UpdatePortion;
            entity.Internals = input.Internals;
            // The fields copied in this method are the same ones, in the same order, as in
            // CUFMainDocument_To_DB, except that DocumentState skips DateTimeFix here.
            return entity;
        }



        /// <summary>
        /// Overload for nullable dates. Which overload a call above uses depends on each property's
        /// declared type, found at compile time.
        /// </summary>
        public static DateTime? DateTimeFix(DateTime? dateTime)
        {
            // Null means the date is absent. It is passed on as null, so an absent date never
            // turns into a default date.
            if(dateTime == null)
            {
                return null;
            }


            // The year, month and day are kept; hours, minutes, seconds and sub-second ticks are
            // dropped, and the time is fixed at 12:00:00. The constructor used gives
            // DateTimeKind.Unspecified, so any Utc or Local kind on the input is lost. Noon leaves
            // a twelve-hour margin, so a later shift by a time zone offset of less than twelve
            // hours stays on the same calendar day.
            return new DateTime(dateTime.Value.Year, dateTime.Value.Month, dateTime.Value.Day, 12, 0, 0);
        }

        /// <summary>
        /// Overload for non-nullable dates, with the same day-at-noon rule as the nullable version.
        /// </summary>
        public static DateTime DateTimeFix(DateTime dateTime)
        {
            // This cannot overflow: even DateTime.MinValue and DateTime.MaxValue map to noon on
            // their own day, which lies inside the valid range.
            return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, 12, 0, 0);
        }
    }
}
