/*
 * Converts a CUF history document into an application-specific update history entity and back
 * again, copying every property by hand. The forward direction first asks
 * GetType_Update_HistoryDocumentBase for an empty entity of the right concrete type and then fills
 * it; the reverse direction always builds a CUF_HistoryDocument, whatever concrete type it is
 * given. Byte-array properties are cloned, so the two objects never share an array. Date
 * properties pass through DateTimeFix, which keeps only the calendar day and sets the time to
 * noon. Nothing is stored between calls: each conversion works only on its arguments and the
 * object it creates.
 */
using System;
using Codex365Db.BaseEntities.History;
using Codex365Db.BaseEntities.Main;
using Codex365Domain.Codex365BaseEntities.Update._BaseEntities;

namespace Calnero.CUF365.Domain.Convertors
{
    /// <summary>
    /// Holds only static methods and no fields, so calls do not depend on each other and need no
    /// particular order.
    /// </summary>
    public class CUF365ConvertorsHistoryDocument
    {


        /// <summary>
        /// Maps the application number to the concrete update entity. 0 gives DRADEVO, 1 gives CGL and
        /// 2 gives Codex. Any other value throws before a single field has been copied, so callers
        /// never receive a half-filled entity.
        /// </summary>
        private static Update_HistoryDocumentBase GetType_Update_HistoryDocumentBase(int app)
        {


            if (app == 2)
            {
                return new Codex365DbUpdate.Codex.History.Update_CodexHistoryDocument();
            }
            else if (app == 1)
            {
                return new Codex365DbUpdate.CGL.History.Update_CGLHistoryDocument();
            }
            else if (app == 0)
            {
                return new Codex365DbUpdate.DRADEVO.History.Update_DRADEVOHistoryDocument();
            }


            throw new NotImplementedException("No Such application");
        }


        /// <summary>
        /// Builds the update entity for the given application number, copies each CUF property onto
        /// it and returns it typed as the shared base class; callers that need the DRADEVO, CGL or
        /// Codex type must cast the result. The method only reads from input and never changes it.
        /// </summary>
        public static Update_HistoryDocumentBase CUFHistoryDocument_To_DB(Codex365DbCUF.History.CUF_HistoryDocument input, int app)
        {

            // The entity is created before input is read. A bad app value therefore throws
            // NotImplementedException even when input is null, and a null input with a valid app
            // fails at the first property read below.
            Update_HistoryDocumentBase e = GetType_Update_HistoryDocumentBase(app);



            // Id and the text fields are assigned unchanged, so the new entity refers to the same
            // record as the source.
            e.Id = input.Id;
            e.Caption = input.Caption;
            e.KeyWords = input.KeyWords;

            e.DocumentNumber = input.DocumentNumber;

            e.DocumentNumberStr = input.DocumentNumberStr;


            // Each date goes through DateTimeFix, so only its year, month and day survive. A value
            // on day D at 23:59:59 arrives as day D at 12:00:00, and so does a value on day D at
            // 00:00:01.
            e.DocumentDate = DateTimeFix(input.DocumentDate);
            e.PublicationDate = DateTimeFix(input.PublicationDate);
            e.ActualizationDate = DateTimeFix(input.ActualizationDate);
            e.ApprovalDate = DateTimeFix(input.ApprovalDate);
            e.CreationDate = DateTimeFix(input.CreationDate);

            e.ModificationDate = DateTimeFix(input.ModificationDate);
            e.CancelationDate = DateTimeFix(input.CancelationDate);

            e.SigningDate = DateTimeFix(input.SigningDate);
            e.RatificationDate = DateTimeFix(input.RatificationDate);

            e.RegistrationDate = DateTimeFix(input.RegistrationDate);

            e.ObsoletDate = DateTimeFix(input.ObsoletDate);
            e.IntermidiateDate = DateTimeFix(input.IntermidiateDate);

            e.CodificationDate = DateTimeFix(input.CodificationDate);
            e.ExpirationDate = DateTimeFix(input.ExpirationDate);
            e.NotificationDate = DateTimeFix(input.NotificationDate);

            // DocumentState is also run through DateTimeFix, so it is normalized to noon like the
            // other dates, while DocumentStateInfo next to it is copied unchanged.
            e.DocumentState = DateTimeFix(input.DocumentState);
            e.DocumentStateInfo = input.DocumentStateInfo;

            e.CodexDocumentCreationeDate = DateTimeFix(input.CodexDocumentCreationeDate);
            e.CodexDocumentModificationDate = DateTimeFix(input.CodexDocumentModificationDate);
            e.DocumentStatus = input.DocumentStatus;
            e.PublicationStatus = input.PublicationStatus;
            e.Tag = input.Tag;

            e.DisplayOrder = input.DisplayOrder;
            e.PlainText = input.PlainText;

            // The legacy date pair is normalized like every other date, and the legacy string is
            // copied as is.
            e.Legacy_RDate1 = DateTimeFix(input.Legacy_RDate1);
            e.Legacy_RDate2 = DateTimeFix(input.Legacy_RDate2);
            e.Legacy_RString = input.Legacy_RString;


            e.HashCryptoInformationId = input.HashCryptoInformationId;

            e.LanguageId = input.LanguageId;
            e.EncodingId = input.EncodingId;

            e.PrimarySource = input.PrimarySource;


            // Clone gives the entity its own byte array, so later writes to either object's
            // content do not show up in the other. A null array stays null instead of becoming an
            // empty one.
            e.CodexCDS = input.CodexCDS != null ? (byte[])input.CodexCDS.Clone() : null;

            e.CodexCDS_Hash = input.CodexCDS_Hash != null ? (byte[])input.CodexCDS_Hash.Clone() : null;

            e.CodexCDSStatus = input.CodexCDSStatus;
            // The _Size values are copied from the source, not computed from the length of the
            // cloned array.
            e.CodexCDS_Size = input.CodexCDS_Size;




            // The R4 links, Codex365 links and attachment links below follow the same rule:
            // content and hash are cloned when present, and the size is copied.
            e.CodexR4Links = input.CodexR4Links != null ? (byte[])input.CodexR4Links.Clone() : null;

            e.CodexR4Links_Hash = input.CodexR4Links_Hash != null ? (byte[])input.CodexR4Links_Hash.Clone() : null;

            e.CodexR4Links_Size = input.CodexR4Links_Size;




            e.Codex365Links = input.Codex365Links != null ? (byte[])input.Codex365Links.Clone() : null;

            e.Codex365Links_Hash = input.Codex365Links_Hash != null ? (byte[])input.Codex365Links_Hash.Clone() : null;

            e.Codex365Links_Size = input.Codex365Links_Size;

            e.CodexAttachmentsLinks = input.CodexAttachmentsLinks != null ? (byte[])input.CodexAttachmentsLinks.Clone() : null;

            e.CodexAttachmentsLinks_Hash = input.CodexAttachmentsLinks_Hash != null ? (byte[])input.CodexAttachmentsLinks_Hash.Clone() : null;

            e.CodexAttachmentsLinks_Size = input.CodexAttachmentsLinks_Size;



            e.CodexXMLDocument = input.CodexXMLDocument != null ? (byte[])input.CodexXMLDocument.Clone() : null;

            e.CodexXMLDocument_Hash = input.CodexXMLDocument_Hash != null ? (byte[])input.CodexXMLDocument_Hash.Clone() : null;

            e.CodexXMLDocument_Size = input.CodexXMLDocument_Size;


            e.CodexDocumentCreationeDate = DateTimeFix(input.CodexDocumentCreationeDate);
            e.CodexDocumentModificationDate = DateTimeFix(input.CodexDocumentModificationDate);

            e.ISODocumentFormatId = input.ISODocumentFormatId;

            // The ISO document and its hash are cloned like the Codex blobs, while its format,
            // application and validation fields are plain assignments.
            e.ISODocument = input.ISODocument != null ? (byte[])input.ISODocument.Clone() : null;

            e.ISODocument_Hash = input.ISODocument_Hash != null ? (byte[])input.ISODocument_Hash.Clone() : null;

            e.ISODocument_Size = input.ISODocument_Size;
            e.ISODocumentByApplicationId = input.ISODocumentByApplicationId;
            e.ISODocumentValidationStatus = input.ISODocumentValidationStatus;

            e.PDFDocumentByApplicationId = input.PDFDocumentByApplicationId;


            // Unlike the ISO block, the PDF block sets its format id between the content and the
            // hash. The order does not matter, since each line writes a different property.
            e.PDFDocument = input.PDFDocument != null ? (byte[])input.PDFDocument.Clone() : null;

            e.PDFDocumentFormatId = input.PDFDocumentFormatId;

            e.PDFDocument_Hash = input.PDFDocument_Hash != null ? (byte[])input.PDFDocument_Hash.Clone() : null;

            e.PDFDocument_Size = input.PDFDocument_Size;

            // The lookup ids, pointers and link text are copied unchanged. Only byte arrays get a
            // fresh copy here; other reference-typed values are assigned as they are.
            e.DocumentAuthorId = input.DocumentAuthorId;
            e.DocumentTypeId = input.DocumentTypeId;
            e.DocumentSubjectId = input.DocumentSubjectId;
            e.DocumentReserveId = input.DocumentReserveId;
            e.DocumentCategoryId = input.DocumentCategoryId;
            e.DocumentStatusId = input.DocumentStatusId;
            e.NoSQLAttribute = input.NoSQLAttribute;
            e.OfficialPublishiedLink = input.OfficialPublishiedLink;
            e.AttachementPointer = input.AttachementPointer;
            e.HistoryPointer = input.HistoryPointer;


            e.RowAccess = input.RowAccess;
            // The row bookkeeping values are assigned directly, without DateTimeFix, so whatever
            // time of day they carry is kept.
            e.RowCreationDate = input.RowCreationDate;
            e.Data_Id = input.Data_Id;
            e.RowModificationDate = input.RowModificationDate;
            e.RowStatus = input.RowStatus;

            // RowTimeStamp is a byte array, so it is cloned like the document blobs rather than
            // shared with the source.
            e.RowTimeStamp = input.RowTimeStamp != null ? (byte[])input.RowTimeStamp.Clone() : null;

            e.RowVisible = input.RowVisible;




            // The update bookkeeping fields are copied next. Of these, only the creation,
            // modification and status dates are normalized to noon.
            e.Update_Data_Id = input.Update_Data_Id;
            e.TODO = input.TODO;
            e.TODODetail = input.TODODetail;

            e.UpdateAccess = input.UpdateAccess;
            e.UpdateCreationDate = DateTimeFix(input.UpdateCreationDate);
            e.UpdateLastAccess = input.UpdateLastAccess;
            e.UpdateModificationDate = DateTimeFix(input.UpdateModificationDate);
            e.StatusInUpdate = input.StatusInUpdate;
            e.UpdateStatusDate = DateTimeFix(input.UpdateStatusDate);
            e.Correction = input.Correction;
            e.UpdateTag = input.UpdateTag;
            e.UpdatePortion = input.UpdatePortion;
            e.Internals = input.Internals;



         



            // The identifiers that tie this history record to its update and to its mother
            // document are copied unchanged.
            e.CodexUpdateIdentificator = input.CodexUpdateIdentificator;
            e.MotherDocumentIdentificator = input.MotherDocumentIdentificator;
            e.UpdateReason = input.UpdateReason;

            e.ArchiveAccess = input.ArchiveAccess;
            e.ArchiveType = input.ArchiveType;

            // ByUpdaePackage and OnDbState go through DateTimeFix, so their time of day is
            // replaced by noon like the document dates.
            e.ByUpdaePackage = DateTimeFix(input.ByUpdaePackage);
            e.OnDbState = DateTimeFix(input.OnDbState);
            e.UpdateInformation = input.UpdateInformation;

            e.CommentOnHistoryDocument = input.CommentOnHistoryDocument;

            // DocumentActualState, the creation and last-modification dates, DataBaseState and
            // DocumentR4State are normalized to noon, while the status text and the R4 history
            // flag are copied as is.
            e.DocumentActualState = DateTimeFix(input.DocumentActualState);
            e.DocumentStatusInHistory = input.DocumentStatusInHistory;

            e.DocumentLastModificationDate = DateTimeFix(input.DocumentLastModificationDate);
            e.DocumentCreationDate = DateTimeFix(input.DocumentCreationDate);

            e.DataBaseState = DateTimeFix(input.DataBaseState);

            e.DocumentR4State = DateTimeFix(input.DocumentR4State);

            e.R4Compability_IsHistory = input.R4Compability_IsHistory;

            e.HistoryNoSQLAttribute = input.HistoryNoSQLAttribute;




            // The entity is returned fully filled, with nothing left to set before it is used.
            return e;
        }

        /// <summary>
        /// Reverses CUFHistoryDocument_To_DB. Because it always creates a CUF_HistoryDocument, it
        /// needs no application number and accepts any concrete update type. It takes the same
        /// properties in the same way, so a CUF to update to CUF round trip returns the same values
        /// except that the dates now sit at noon. A second round trip changes nothing further,
        /// because noon maps to noon.
        /// </summary>
        public static Codex365DbCUF.History.CUF_HistoryDocument UpdateHistoryDocument_To_CUF(Update_HistoryDocumentBase input)
        {
            // A new instance is filled on each call, so the input entity is only read and never
            // modified.
            Codex365DbCUF.History.CUF_HistoryDocument e = new Codex365DbCUF.History.CUF_HistoryDocument();

            e.Id = input.Id;
            e.Caption = input.Caption;
            e.KeyWords = input.KeyWords;

            e.DocumentNumber = input.DocumentNumber;

            e.DocumentNumberStr = input.DocumentNumberStr;


            // The dates are normalized again, so this method also gives day-only values even when
            // the update entity was filled by some other code with a time of day.
            e.DocumentDate = DateTimeFix(input.DocumentDate);
            e.PublicationDate = DateTimeFix(input.PublicationDate);
            e.ActualizationDate = DateTimeFix(input.ActualizationDate);
            e.ApprovalDate = DateTimeFix(input.ApprovalDate);
            e.CreationDate = DateTimeFix(input.CreationDate);

            e.ModificationDate = DateTimeFix(input.ModificationDate);
            e.CancelationDate = DateTimeFix(input.CancelationDate);

            e.SigningDate = DateTimeFix(input.SigningDate);
            e.RatificationDate = DateTimeFix(input.RatificationDate);

            e.RegistrationDate = DateTimeFix(input.RegistrationDate);

            e.ObsoletDate = DateTimeFix(input.ObsoletDate);
            e.IntermidiateDate = DateTimeFix(input.IntermidiateDate);

            e.CodificationDate = DateTimeFix(input.CodificationDate);
            e.ExpirationDate = DateTimeFix(input.ExpirationDate);
            e.NotificationDate = DateTimeFix(input.NotificationDate);

            e.DocumentState = DateTimeFix(input.DocumentState);
            e.DocumentStateInfo = input.DocumentStateInfo;

            e.DocumentStatus = input.DocumentStatus;
            e.PublicationStatus = input.PublicationStatus;
            e.Tag = input.Tag;

            e.DisplayOrder = input.DisplayOrder;
            e.PlainText = input.PlainText;

            e.Legacy_RDate1 = DateTimeFix(input.Legacy_RDate1);
            e.Legacy_RDate2 = DateTimeFix(input.Legacy_RDate2);
            e.Legacy_RString = input.Legacy_RString;


            e.HashCryptoInformationId = input.HashCryptoInformationId;

            e.LanguageId = input.LanguageId;
            e.EncodingId = input.EncodingId;

            e.PrimarySource = input.PrimarySource;


            // The blobs are cloned as in the forward direction. The returned document owns its
            // arrays, and null stays null.
            e.CodexCDS = input.CodexCDS != null ? (byte[])input.CodexCDS.Clone() : null;

            e.CodexCDS_Hash = input.CodexCDS_Hash != null ? (byte[])input.CodexCDS_Hash.Clone() : null;

            e.CodexCDSStatus = input.CodexCDSStatus;
            e.CodexCDS_Size = input.CodexCDS_Size;




            e.CodexR4Links = input.CodexR4Links != null ? (byte[])input.CodexR4Links.Clone() : null;

            e.CodexR4Links_Hash = input.CodexR4Links_Hash != null ? (byte[])input.CodexR4Links_Hash.Clone() : null;

            e.CodexR4Links_Size = input.CodexR4Links_Size;




            e.Codex365Links = input.Codex365Links != null ? (byte[])input.Codex365Links.Clone() : null;

            e.Codex365Links_Hash = input.Codex365Links_Hash != null ? (byte[])input.Codex365Links_Hash.Clone() : null;

            e.Codex365Links_Size = input.Codex365Links_Size;

            e.CodexAttachmentsLinks = input.CodexAttachmentsLinks != null ? (byte[])input.CodexAttachmentsLinks.Clone() : null;

            e.CodexAttachmentsLinks_Hash = input.CodexAttachmentsLinks_Hash != null ? (byte[])input.CodexAttachmentsLinks_Hash.Clone() : null;

            e.CodexAttachmentsLinks_Size = input.CodexAttachmentsLinks_Size;



            e.CodexXMLDocument = input.CodexXMLDocument != null ? (byte[])input.CodexXMLDocument.Clone() : null;

            e.CodexXMLDocument_Hash = input.CodexXMLDocument_Hash != null ? (byte[])input.CodexXMLDocument_Hash.Clone() : null;

            e.CodexXMLDocument_Size = input.CodexXMLDocument_Size;


            // Here the Codex creation and modification dates are set once, after the Codex blobs,
            // rather than next to DocumentStatus as in the forward method.
            e.CodexDocumentCreationeDate = DateTimeFix(input.CodexDocumentCreationeDate);
            e.CodexDocumentModificationDate = DateTimeFix(input.CodexDocumentModificationDate);

            e.ISODocumentFormatId = input.ISODocumentFormatId;

            e.ISODocument = input.ISODocument != null ? (byte[])input.ISODocument.Clone() : null;

            e.ISODocument_Hash = input.ISODocument_Hash != null ? (byte[])input.ISODocument_Hash.Clone() : null;

            e.ISODocument_Size = input.ISODocument_Size;
            e.ISODocumentByApplicationId = input.ISODocumentByApplicationId;
            e.ISODocumentValidationStatus = input.ISODocumentValidationStatus;

            e.PDFDocumentByApplicationId = input.PDFDocumentByApplicationId;


            e.PDFDocument = input.PDFDocument != null ? (byte[])input.PDFDocument.Clone() : null;

            e.PDFDocumentFormatId = input.PDFDocumentFormatId;

            e.PDFDocument_Hash = input.PDFDocument_Hash != null ? (byte[])input.PDFDocument_Hash.Clone() : null;

            e.PDFDocument_Size = input.PDFDocument_Size;

            e.DocumentAuthorId = input.DocumentAuthorId;
            e.DocumentTypeId = input.DocumentTypeId;
            e.DocumentSubjectId = input.DocumentSubjectId;
            e.DocumentReserveId = input.DocumentReserveId;
            e.DocumentCategoryId = input.DocumentCategoryId;
            e.DocumentStatusId = input.DocumentStatusId;
            e.NoSQLAttribute = input.NoSQLAttribute;
            e.OfficialPublishiedLink = input.OfficialPublishiedLink;
            e.AttachementPointer = input.AttachementPointer;
            e.HistoryPointer = input.HistoryPointer;


            e.RowAccess = input.RowAccess;
            // As in the forward method, the row dates are not normalized and keep whatever value
            // they hold.
            e.RowCreationDate = input.RowCreationDate;
            e.Data_Id = input.Data_Id;
            e.RowModificationDate = input.RowModificationDate;
            e.RowStatus = input.RowStatus;

            // The row timestamp bytes are cloned, so the CUF object and the update entity never
            // share this array.
            e.RowTimeStamp = input.RowTimeStamp != null ? (byte[])input.RowTimeStamp.Clone() : null;

            e.RowVisible = input.RowVisible;




            e.Update_Data_Id = input.Update_Data_Id;
            e.TODO = input.TODO;
            e.TODODetail = input.TODODetail;

            e.UpdateAccess = input.UpdateAccess;
            e.UpdateCreationDate = DateTimeFix(input.UpdateCreationDate);
            e.UpdateLastAccess = input.UpdateLastAccess;
            e.UpdateModificationDate = DateTimeFix(input.UpdateModificationDate);
            e.StatusInUpdate = input.StatusInUpdate;
            e.UpdateStatusDate = DateTimeFix(input.UpdateStatusDate);
            e.Correction = input.Correction;
            e.UpdateTag = input.UpdateTag;
            e.UpdatePortion = input.UpdatePortion;
            e.Internals = input.Internals;







            // The update identifiers, archive fields and history-specific fields are mirrored one
            // to one with the forward method.
            e.CodexUpdateIdentificator = input.CodexUpdateIdentificator;
            e.MotherDocumentIdentificator = input.MotherDocumentIdentificator;
            e.UpdateReason = input.UpdateReason;

            e.ArchiveAccess = input.ArchiveAccess;
            e.ArchiveType = input.ArchiveType;

            e.ByUpdaePackage = DateTimeFix(input.ByUpdaePackage);
            e.OnDbState = DateTimeFix(input.OnDbState);
            e.UpdateInformation = input.UpdateInformation;

            e.CommentOnHistoryDocument = input.CommentOnHistoryDocument;

            e.DocumentActualState = DateTimeFix(input.DocumentActualState);
            e.DocumentStatusInHistory = input.DocumentStatusInHistory;

            e.DocumentLastModificationDate = DateTimeFix(input.DocumentLastModificationDate);
            e.DocumentCreationDate = DateTimeFix(input.DocumentCreationDate);

            e.DataBaseState = DateTimeFix(input.DataBaseState);

            e.DocumentR4State = DateTimeFix(input.DocumentR4State);

            e.R4Compability_IsHistory = input.R4Compability_IsHistory;

            e.HistoryNoSQLAttribute = input.HistoryNoSQLAttribute;




            return e;
        }

       

        /// <summary>
        /// Nullable overload, which the compiler picks for DateTime? arguments. It builds a new
        /// value from only the year, month and day, so hours, minutes, seconds and ticks below them
        /// are dropped. The constructor used gives DateTimeKind.Unspecified, and no time-zone
        /// conversion is done, so a UTC value keeps its stored calendar day.
        /// </summary>
        public static DateTime? DateTimeFix(DateTime? dateTime)
        {
            // A missing date stays missing rather than becoming a default date.
            if (dateTime == null)
            {

                return null;
            }
            else
            {
                //Note: this is very much necessary because of DataTable filter
                DateTime answer = new DateTime(dateTime.Value.Year, dateTime.Value.Month, dateTime.Value.Day, 12, 00, 00);//je nur Day relevant


                // Noon is fixed for every value, so two inputs on the same calendar day compare
                // equal after this call.
                return answer;
            }
        }

        /// <summary>
        /// Non-nullable overload, picked for plain DateTime arguments. It applies the same
        /// day-at-noon rule without the null check, so a value on day D at 06:30:00 returns day D
        /// at 12:00:00.
        /// </summary>
        public static DateTime DateTimeFix(DateTime dateTime)
        {
            // The result is always a valid date, since the year, month and day come from an
            // existing DateTime and 12:00:00 exists on every day.
            return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day,12, 00, 00);
        }

    }
}
