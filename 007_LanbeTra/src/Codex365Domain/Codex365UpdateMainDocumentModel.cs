/*
 * Holds one main-document update record as flat settable properties and converts it both ways with
 * the storage entity Update_MainDocumentBase. The entity constructor reads each field from an
 * existing entity. To_Update_MainDocumentBase writes the same fields into a new entity whose
 * concrete type is chosen by an application number, so data can flow entity to model and back to
 * entity. The two conversions share no state beyond the properties themselves and can be called in
 * any order. Byte payloads pass through ?.ToArray(), which keeps null as null, while size and hash
 * fields are carried across as given and never recomputed from the bytes.
 */
using System;
using System.Linq;
using Codex365Db;
using Codex365Db.BaseEntities.Main;
using Codex365DbUpdate.Codex.Main;
using Codex365Update.BaseEntities.Main;

namespace Codex365Domain
{
    /// <summary>
    /// Plain data holder with no validation: any combination of values is accepted and passed on by
    /// both conversions, including a payload whose size or hash does not match its bytes and
    /// workflow codes outside the listed ranges.
    /// </summary>
    public class Codex365UpdateMainDocumentModel
    {
        /// <summary>
        /// Neither constructor nor To_Update_MainDocumentBase reads or writes this value, so it is
        /// 0 after either constructor and never reaches the entity; a caller that uses it must set
        /// it on the model itself.
        /// </summary>
        public int RecordSubset { get; set; }  // gestione Insiemi di record

        /// <summary>
        /// Copied to and from the entity as is; the model neither generates nor checks it, so the 0
        /// left by the parameterless constructor is written to the entity as 0.
        /// </summary>
        public int Id { get; set; }
        public string Caption { get; set; }
        public string KeyWords { get; set; }
        /// <summary>
        /// DocumentNumber and DocumentNumberStr are copied independently and neither is derived
        /// from the other, so nothing here keeps the two in step.
        /// </summary>
        public int? DocumentNumber { get; set; }
        public string DocumentNumberStr { get; set; }
        /// <summary>
        /// Every date from here to NotificationDate is nullable and copied unchanged in both
        /// directions, so null on one side means null on the other; no date is compared with
        /// another.
        /// </summary>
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
        public DateTime? DocumentState { get; set; }
        public string DocumentStateInfo { get; set; }
        public DateTime? CodexDocumentCreationeDate { get; set; }
        public DateTime? CodexDocumentModificationDate { get; set; }
        /// <summary>
        /// DocumentStatus and PublicationStatus are non-nullable ints, so a model built with the
        /// parameterless constructor writes 0 for them unless they are set; DocumentStatusId
        /// further down is a separate nullable field copied on its own.
        /// </summary>
        public int DocumentStatus { get; set; }
        public int PublicationStatus { get; set; }
        public string Tag { get; set; }
        public int LanguageId { get; set; }
        public float? DisplayOrder { get; set; }
        public string PlainText { get; set; }
        public DateTime? Legacy_RDate1 { get; set; }
        public DateTime? Legacy_RDate2 { get; set; }
        public string Legacy_RString { get; set; }
        /// <summary>
        /// HashCryptoInformationId and EncodingId are copied as plain numbers; nothing in this
        /// class applies them to the byte or hash fields.
        /// </summary>
        public int HashCryptoInformationId { get; set; } 
        public int EncodingId { get; set; } 
        public int? CodexCDSStatus { get; set; }
        public int PrimarySource { get; set; }
        /// <summary>
        /// CodexCDS, CodexCDS_Size and CodexCDS_Hash form one group: the bytes and the hash go
        /// through ?.ToArray() while the size is a separate int, so replacing the bytes without
        /// also setting size and hash leaves the three out of step.
        /// </summary>
        public byte[] CodexCDS { get; set; }
        public int CodexCDS_Size { get; set; }
        public byte[] CodexCDS_Hash { get; set; }
        /// <summary>
        /// For this group only the bytes go through ?.ToArray(); CodexR4Links_Hash is assigned
        /// directly in both conversions.
        /// </summary>
        public byte[] CodexR4Links { get; set; }
        public int CodexR4Links_Size { get; set; }
        public byte[] CodexR4Links_Hash { get; set; }
        /// <summary>
        /// Three nullable ints describe the ISO payload and are copied as is; the payload and its
        /// hash both go through ?.ToArray(), and ISODocument_Size is not checked against the
        /// payload length.
        /// </summary>
        public int? ISODocumentByApplicationId { get; set; }
        public int? ISODocumentValidationStatus { get; set; }
        public int? ISODocumentFormatId { get; set; }
        public byte[] ISODocument { get; set; }
        public int ISODocument_Size { get; set; }
        public byte[] ISODocument_Hash { get; set; }
        /// <summary>
        /// Same layout as the ISO group without a validation status: two nullable ints, then bytes
        /// and hash through ?.ToArray() and a size copied as a separate int.
        /// </summary>
        public int? PDFDocumentByApplicationId { get; set; }
        public int? PDFDocumentFormatId { get; set; }
        public byte[] PDFDocument { get; set; }
        public int PDFDocument_Size { get; set; }
        public byte[] PDFDocument_Hash { get; set; }
        /// <summary>
        /// The six nullable ids from here to DocumentStatusId are copied unchanged; null stays null
        /// on the entity.
        /// </summary>
        public int? DocumentAuthorId { get; set; }
        public int? DocumentTypeId { get; set; }
        public int? DocumentSubjectId { get; set; }
        public int? DocumentReserveId { get; set; }
        public int? DocumentCategoryId { get; set; }
        public int? DocumentStatusId { get; set; }
        public string OfficialPublishiedLink { get; set; }
        public string NoSQLAttribute { get; set; }   // contiene in formato JSON Chiave:Valore separati da ';'
        /// <summary>
        /// Both pointers are strings copied verbatim; nothing here follows them or checks what they
        /// refer to.
        /// </summary>
        public string AttachementPointer { get; set; }
        public string HistoryPointer { get; set; }
        
        /// <summary>
        /// Codex365Links, CodexXMLDocument and CodexAttachmentsLinks follow the CodexR4Links
        /// pattern: bytes through ?.ToArray(), size as a separate int, hash assigned directly.
        /// </summary>
        public byte[] Codex365Links { get; set; }
        public int Codex365Links_Size { get; set; }
        public byte[] Codex365Links_Hash { get; set; }
        public byte[] CodexXMLDocument { get; set; }
        public int CodexXMLDocument_Size { get; set; }
        public byte[] CodexXMLDocument_Hash { get; set; }
        public byte[] CodexAttachmentsLinks { get; set; }
        public int CodexAttachmentsLinks_Size { get; set; }
        public byte[] CodexAttachmentsLinks_Hash { get; set; }
        
        public Guid Data_Id { get; set; }            // (DataFlow) La chiave del record nel DB principale (null <==> La chiave e questo record non esistono.)
        /// <summary>
        /// RowCreationDate and RowModificationDate are non-nullable, so a model from the
        /// parameterless constructor carries default(DateTime) and writes it to the entity
        /// unchanged.
        /// </summary>
        public DateTime RowCreationDate { get; set; }
        public DateTime RowModificationDate { get; set; }
        /// <summary>
        /// Both conversions set this to null instead of copying it, so a value assigned to the
        /// model is never sent to the entity, and a model built from an entity never holds the
        /// entity's timestamp.
        /// </summary>
        public byte[] RowTimeStamp { get; set; }
        public int RowAccess { get; set; }
        public int RowStatus { get; set; }
        public int RowVisible { get; set; }
        public string Internals { get; set; }
        public Guid Update_Data_Id { get; set; }          // (DataFlow) KeyToDB_Main
        public int TODO { get; set; }  // 0 = Default        (Nessuna operazione; si cerca di conservare i valori.)
                                       // 1 = InsertOrUpdate (Il Documento con quel IdPNG puo essere cancellato o aggiornato in base ai valori definiti.
                                       // 2 = Delete         (0=Nessuno; 1=Legacy; 2=Da questa branch; 4=Lingua; 8=Per sempre dal DataBase.)
                                       // 3 = Insert         (Inserimento with IdPNG imposto.)
                                       // 4 = Update         (Aggiornamento with IdPNG imposto.)
                                       // Comportamento del sistema con l'uso dei permessi table[Row|Columns]Operation[Read|Write]Status
                                       // Read delega alla aplicazione la gestione dell'operazione OPPURE sono valori imposti dal sistema.
                                       // Write imposta in gestione al backend l'operazione. Il valore ammesso in lettura non ha effetto sul backend.
        public int? Correction { get; set; }    //| NULL  #################################################################################
                                                //| NULL ## 0 = Regola::Documento Libero
                                                //| NULL ## 1 = Regola::Opzione della regola
                                                //| NULL ## 2 = Regola::Attributo di un record
                                                //| NULL ## 3 = ManualRelation::KeyToDB_Main
                                                //| NULL ## 4 = ManualRelation::PerLegelRelation|OConvention
                                                //| NULL ## 5 = ManualRelation::PerLegelRelation|Adopt
                                                //| NULL ## 6 = ManualRelation::PerLegelRelation|Denunciation
                                                //| NULL ## 7 = ManualRelation::PerLegelRelation|Reservation
                                                //| NULL ## 8 = ManualRelation::PerLegelRelation|Fact
                                                //| NULL ## 9 = ManualRelation::PerLegelRelation|Other
                                                //| NULL ## 10 = ManualRelation::PerLegelRelation|atomic
                                                //| NULL ## 11 = ManualRelation::PerLegelRelation|Prototype
                                                //| NULL ## 12 = ManualRelation::PerLegelRelation|Amov(I taly)|AmendmentOfACodifiedLaw
                                                //| NULL ## 13 = ManualRelation::PerLegelRelation|Empty(US)|EmptyAmendment                
        public int? UpdatePortion { get; set; } // (DataFlow) indica a quali errori applicare la proposta di aggiornamento.
                                                // Codified ==> ModifiedOneOrMore to OtherIntroduced to ...
        public string TODODetail { get; set; }    // (DataFlow) da usare per commenti. Valore di tipo json.
        /// <summary>
        /// Stored as given; nothing in this class updates UpdateStatusDate when StatusInUpdate
        /// changes, so a caller that changes the status sets both itself.
        /// </summary>
        public int? StatusInUpdate { get; set; }   //=== Stato di elaborazione.
        public DateTime? UpdateStatusDate { get; set; } // (Status) aggiorna la data per tenere traccia del cambio dello stato.
        public DateTime? UpdateLastAccess { get; set; }
        /// <summary>
        /// The access code is copied without interpretation, so null and values beyond the listed
        /// ones reach the entity unchanged.
        /// </summary>
        public int? UpdateAccess { get; set; }  // 0 = ready; 1 = Read/Update/Out; 2 = ReadOnly/Out; 3-7 = Reserved or activity time zone
        public DateTime? UpdateModificationDate { get; set; }
        public DateTime? UpdateCreationDate { get; set; }
        public string UpdateTag { get; set; }  // link verso il suo upd.record originale.
        
        /// <summary>
        /// Leaves every property at its default (null references and nullables, 0 for ints, default
        /// dates), so a caller fills the fields before calling To_Update_MainDocumentBase.
        /// </summary>
        public Codex365UpdateMainDocumentModel()
        {
        }

        /// <summary>
        /// Reads the fields of document one after another; a null document throws
        /// NullReferenceException on the first read, before any property of the new model is set.
        /// </summary>
        public Codex365UpdateMainDocumentModel(Update_MainDocumentBase document)
        {
            Data_Id = document.Data_Id;
            RowCreationDate = document.RowCreationDate;
            RowModificationDate = document.RowModificationDate;
            // The entity's timestamp is not carried over; the model's RowTimeStamp is null after
            // this constructor whatever the source holds.
            RowTimeStamp = null;
            RowAccess = document.RowAccess;
            RowStatus = document.RowStatus;
            RowVisible = document.RowVisible;
            Internals = document.Internals;
            
	        // Descriptive fields, dates and statuses are plain values copied unchanged; nullable
	        // ones keep null.
	        Id= document.Id;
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
	        // ?.ToArray() gives null for a null payload and otherwise an array built from the
	        // source's bytes, so an empty payload becomes an empty, non-null array rather than
	        // null.
	        CodexCDS = document.CodexCDS?.ToArray();
	        CodexCDS_Size = document.CodexCDS_Size;
	        CodexCDS_Hash = document.CodexCDS_Hash?.ToArray();
	        
	        CodexR4Links = document.CodexR4Links?.ToArray();
	        CodexR4Links_Size = document.CodexR4Links_Size;
	        // The R4 link hash is assigned directly, unlike the payload above it and unlike
	        // CodexCDS_Hash.
	        CodexR4Links_Hash = document.CodexR4Links_Hash;

            ISODocumentByApplicationId = document.ISODocumentByApplicationId;
	        ISODocumentValidationStatus = document.ISODocumentValidationStatus;
	        ISODocumentFormatId = document.ISODocumentFormatId;
            ISODocument = document.ISODocument?.ToArray();
	        ISODocument_Size=document.ISODocument_Size;
	        ISODocument_Hash=document.ISODocument_Hash?.ToArray();
	        
	        PDFDocumentByApplicationId=document.PDFDocumentByApplicationId;
	        PDFDocumentFormatId=document.PDFDocumentFormatId;
	        PDFDocument=document.PDFDocument?.ToArray();
	        PDFDocument_Size=document.PDFDocument_Size;
	        PDFDocument_Hash=document.PDFDocument_Hash?.ToArray();
	        
	        Codex365Links = document.Codex365Links?.ToArray();
	        Codex365Links_Size = document.Codex365Links_Size;
	        Codex365Links_Hash = document.Codex365Links_Hash;

	        CodexXMLDocument = document.CodexXMLDocument?.ToArray();
	        CodexXMLDocument_Size = document.CodexXMLDocument_Size;
	        CodexXMLDocument_Hash = document.CodexXMLDocument_Hash;

            CodexAttachmentsLinks = document.CodexAttachmentsLinks?.ToArray();
	        CodexAttachmentsLinks_Size=document.CodexAttachmentsLinks_Size;
	        CodexAttachmentsLinks_Hash=document.CodexAttachmentsLinks_Hash;
            
            // Relation ids and pointer strings are copied unchanged; none of them is resolved or
            // validated here.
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

            // This block assigns the workflow fields again from the same source and also copies
            // UpdateStatusDate, so after it every workflow field, UpdateStatusDate included,
            // equals the entity's value.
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
       
        /// <summary>
        /// Builds a storage entity for one of three applications: 2 gives Update_CodexMainDocument,
        /// 1 gives Update_CGLMainDocument, 0 gives Update_DRADEVOMainDocument, and any other value
        /// throws ArgumentOutOfRangeException before any field is copied, so a caller never
        /// receives a partly filled entity.
        /// </summary>
        public Update_MainDocumentBase To_Update_MainDocumentBase(int application)
        {
            // Declared as the base type so that all later assignments go through the members
            // shared by the three concrete entity types.
            Update_MainDocumentBase document;
            
            if (application == 2)
            {
                document = new Update_CodexMainDocument();
            }
            else if (application == 1)
            {
                // The CGL and DRADEVO entity types are named in full because only the Codex
                // namespace among the three is imported by a using directive.
                document = new Codex365DbUpdate.CGL.Main.Update_CGLMainDocument();
            }
            else if (application == 0)
            {
                document = new Codex365DbUpdate.DRADEVO.Main.Update_DRADEVOMainDocument();
            }
            else
            {
                throw new ArgumentOutOfRangeException(nameof(application));
            }
            
            // The same fields as in the constructor are copied back, so a round trip keeps the
            // values except RowTimeStamp and RecordSubset.
            document.Data_Id = Data_Id;
            document.RowCreationDate = RowCreationDate;
            document.RowModificationDate = RowModificationDate;
            // The model's own RowTimeStamp is never read here, so the entity always starts with a
            // null timestamp.
            document.RowTimeStamp = null;
            document.RowAccess = RowAccess;
            document.RowStatus = RowStatus;
            document.RowVisible = RowVisible;
            document.Internals = Internals;
            
 	        // Descriptive fields, dates and statuses are copied back as plain values; nullable
 	        // ones keep null.
 	        document.Id= Id;
	        document.Caption = Caption;
	        document.KeyWords = KeyWords;
	        document.DocumentNumber = DocumentNumber;
	        document.DocumentNumberStr = DocumentNumberStr;
	        document.DocumentDate = DocumentDate;
	        document.PublicationDate = PublicationDate;
	        document.ActualizationDate = ActualizationDate;
	        document.ApprovalDate = ApprovalDate;
	        document.CreationDate = CreationDate;
	        document.ModificationDate = ModificationDate;
	        document.CancelationDate = CancelationDate;
	        document.SigningDate = SigningDate;
	        document.RatificationDate = RatificationDate;
	        document.RegistrationDate = RegistrationDate;
	        document.ObsoletDate = ObsoletDate;
	        document.IntermidiateDate = IntermidiateDate;
	        document.CodificationDate = CodificationDate;
	        document.ExpirationDate = ExpirationDate;
	        document.NotificationDate = NotificationDate;
	        document.DocumentState = DocumentState;
	        document.DocumentStateInfo = DocumentStateInfo;
	        document.CodexDocumentCreationeDate = CodexDocumentCreationeDate;
	        document.CodexDocumentModificationDate = CodexDocumentModificationDate;
	        document.DocumentStatus = DocumentStatus;
	        document.PublicationStatus = PublicationStatus;
	        document.Tag = Tag;
	        document.LanguageId = LanguageId;
	        document.DisplayOrder = DisplayOrder;
	        document.PlainText = PlainText;

	        document.Legacy_RDate1 = Legacy_RDate1;
	        document.Legacy_RDate2 = Legacy_RDate2;
	        document.Legacy_RString = Legacy_RString;
            
            document.NoSQLAttribute = NoSQLAttribute;
            document.HashCryptoInformationId = HashCryptoInformationId;
	        document.EncodingId = EncodingId;
	        document.CodexCDSStatus = CodexCDSStatus;
	        
	        document.PrimarySource = PrimarySource;
	        // Here CodexCDS is a byte[], so ToArray() from System.Linq builds a new array for the
	        // entity: a 3-byte payload becomes a separate 3-byte array, null stays null, and
	        // CodexCDS_Size is copied without being compared with the length.
	        document.CodexCDS = CodexCDS?.ToArray();
	        document.CodexCDS_Size = CodexCDS_Size;
	        document.CodexCDS_Hash = CodexCDS_Hash?.ToArray();
	        
	        document.CodexR4Links = CodexR4Links?.ToArray();
	        document.CodexR4Links_Size = CodexR4Links_Size;
	        // The R4 link hash is assigned directly, not through ToArray(), matching the
	        // constructor.
	        document.CodexR4Links_Hash = CodexR4Links_Hash;

            document.ISODocumentByApplicationId = ISODocumentByApplicationId;
	        document.ISODocumentValidationStatus = ISODocumentValidationStatus;
	        document.ISODocumentFormatId = ISODocumentFormatId;
            document.ISODocument = ISODocument?.ToArray();
	        document.ISODocument_Size = ISODocument_Size;
	        document.ISODocument_Hash = ISODocument_Hash?.ToArray();
	        
	        document.PDFDocumentByApplicationId = PDFDocumentByApplicationId;
	        document.PDFDocumentFormatId = PDFDocumentFormatId;
	        document.PDFDocument = PDFDocument?.ToArray();
	        document.PDFDocument_Size = PDFDocument_Size;
	        document.PDFDocument_Hash = PDFDocument_Hash?.ToArray();
	        
	        document.Codex365Links = Codex365Links?.ToArray();
	        document.Codex365Links_Size = Codex365Links_Size;
	        document.Codex365Links_Hash = Codex365Links_Hash;

	        document.CodexXMLDocument = CodexXMLDocument?.ToArray();
	        document.CodexXMLDocument_Size = CodexXMLDocument_Size;
	        document.CodexXMLDocument_Hash = CodexXMLDocument_Hash;

            document.CodexAttachmentsLinks = CodexAttachmentsLinks?.ToArray();
	        document.CodexAttachmentsLinks_Size = CodexAttachmentsLinks_Size;
	        document.CodexAttachmentsLinks_Hash = CodexAttachmentsLinks_Hash;
	        
            // Relation ids and pointer strings go back unchanged; null ids stay null on the
            // entity.
            document.DocumentAuthorId = DocumentAuthorId;
            document.DocumentTypeId = DocumentTypeId;
            document.DocumentSubjectId = DocumentSubjectId;
            document.DocumentReserveId = DocumentReserveId;
            document.DocumentCategoryId = DocumentCategoryId;
            document.DocumentStatusId = DocumentStatusId;
            document.OfficialPublishiedLink = OfficialPublishiedLink;
            document.NoSQLAttribute = NoSQLAttribute;
            document.AttachementPointer = AttachementPointer;
            document.HistoryPointer = HistoryPointer;
            document.Internals = Internals;


            // The workflow codes are written back as stored on the model, without interpretation
            // or range checks.
            document.Update_Data_Id = Update_Data_Id;
            document.TODO = TODO;
            document.Correction = Correction;
            document.UpdatePortion = UpdatePortion;
            document.TODODetail = TODODetail;
            document.StatusInUpdate = StatusInUpdate;
            document.UpdateLastAccess = UpdateLastAccess;
            document.UpdateAccess = UpdateAccess;
            document.UpdateModificationDate = UpdateModificationDate;
            document.UpdateCreationDate = UpdateCreationDate;
            document.UpdateTag = UpdateTag;
            document.Internals = Internals;


            // Written again from the same properties, this time including UpdateStatusDate, so
            // every workflow field on the entity ends up equal to the model's value.
            document.Update_Data_Id = Update_Data_Id;
            document.TODO = TODO;
            document.Correction = Correction;
            document.UpdatePortion = UpdatePortion;
            document.TODODetail = TODODetail;
            document.StatusInUpdate = StatusInUpdate;
            document.UpdateStatusDate = UpdateStatusDate;
            document.UpdateLastAccess = UpdateLastAccess;
            document.UpdateAccess = UpdateAccess;
            document.UpdateModificationDate = UpdateModificationDate;
            document.UpdateCreationDate = UpdateCreationDate;
            document.UpdateTag = UpdateTag;
            
            // A new entity is created on each call, and the model keeps no reference to it
            // afterwards.
            return document;
        }
    }
}
