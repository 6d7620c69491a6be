using Codex365Db.BaseEntities.Main;
using System.ComponentModel.DataAnnotations.Schema;

namespace Codex365Update.BaseEntities.Main
{
    public class Update_MainDocumentBase : MainDocumentBase
	{
		public Update_MainDocumentBase() : base()
		{
        }

		/// <summary>
		/// The TODO values of a staged document: 0 changes (and archives) the live one, 1 adds it, -1 deletes it.
		/// </summary>
		public enum UpdateType { Archiv = 0, Automatic = 1, Delete = -1 }

		#region Konstruktori
		protected void Assing(MainDocumentBase document)
		{
			Data_Id = document.Data_Id;
			RowCreationDate = document.RowCreationDate;
			RowModificationDate = document.RowModificationDate;
			// The source's RowTimeStamp is not carried over; the staged row always starts with it
			// null.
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
			// Each byte-array payload is cloned, so the staged row owns a separate array and later
			// writes to one array do not show in the other; a null payload stays null.
			CodexCDS = document.CodexCDS != null ? (byte[])document.CodexCDS.Clone() : null;
			CodexCDS_Size = document.CodexCDS_Size;
			CodexCDS_Hash = document.CodexCDS_Hash != null ? (byte[])document.CodexCDS_Hash.Clone() : null;
			CodexR4Links = document.CodexR4Links != null ? (byte[])document.CodexR4Links.Clone() : null;
			CodexR4Links_Size = document.CodexR4Links_Size;
			CodexR4Links_Hash = document.CodexR4Links_Hash;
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
			Codex365Links = document.Codex365Links != null ? (byte[])document.Codex365Links.Clone() : null;
			Codex365Links_Size = document.Codex365Links_Size;
			Codex365Links_Hash = document.Codex365Links_Hash;

			CodexXMLDocument = document.CodexXMLDocument != null ? (byte[])document.CodexXMLDocument.Clone() : null;
			CodexXMLDocument_Size = document.CodexXMLDocument_Size;
			CodexXMLDocument_Hash = document.CodexXMLDocument_Hash;

			CodexAttachmentsLinks = document.CodexAttachmentsLinks != null ? (byte[])document.CodexAttachmentsLinks.Clone() : null;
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
		}

		public void Assing(Update_MainDocumentBase document)
		{
			Data_Id = document.Data_Id;
			RowCreationDate = document.RowCreationDate;
			RowModificationDate = document.RowModificationDate;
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
			CodexCDS = document.CodexCDS != null ? (byte[])document.CodexCDS.Clone() : null;
			CodexCDS_Size = document.CodexCDS_Size;
			CodexCDS_Hash = document.CodexCDS_Hash != null ? (byte[])document.CodexCDS_Hash.Clone() : null;
			CodexR4Links = document.CodexR4Links != null ? (byte[])document.CodexR4Links.Clone() : null;
			CodexR4Links_Size = document.CodexR4Links_Size;
			CodexR4Links_Hash = document.CodexR4Links_Hash;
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
			Codex365Links = document.Codex365Links != null ? (byte[])document.Codex365Links.Clone() : null;
			Codex365Links_Size = document.Codex365Links_Size;
			Codex365Links_Hash = document.Codex365Links_Hash;

			CodexXMLDocument = document.CodexXMLDocument != null ? (byte[])document.CodexXMLDocument.Clone() : null;
			CodexXMLDocument_Size = document.CodexXMLDocument_Size;
			CodexXMLDocument_Hash = document.CodexXMLDocument_Hash;

			CodexAttachmentsLinks = document.CodexAttachmentsLinks != null ? (byte[])document.CodexAttachmentsLinks.Clone() : null;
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
		/// Copies only metadata from document: ids, caption, dates, states and attribute ids are
		/// taken, while PlainText becomes an empty string and every content blob and its hash
		/// become null with size 0. CopyForDelete uses it, so a row staged for deletion holds no
		/// content. Update columns are left as they were.
		/// </summary>
		public void AssingWithoutBlob(MainDocumentBase document)
		{
			Data_Id = document.Data_Id;
			RowCreationDate = document.RowCreationDate;
			RowModificationDate = document.RowModificationDate;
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

			PlainText = "";
			Legacy_RDate1 = document.Legacy_RDate1;
			Legacy_RDate2 = document.Legacy_RDate2;
			Legacy_RString = document.Legacy_RString;

			NoSQLAttribute = document.NoSQLAttribute;

			HashCryptoInformationId = document.HashCryptoInformationId;
			EncodingId = document.EncodingId;
			CodexCDSStatus = document.CodexCDSStatus;
			PrimarySource = document.PrimarySource;
			CodexCDS = null;
			CodexCDS_Size = 0;
			CodexCDS_Hash = null;
			CodexR4Links = null;
			CodexR4Links_Size = 0;
			CodexR4Links_Hash = null;
			ISODocumentByApplicationId = document.ISODocumentByApplicationId;
			ISODocumentValidationStatus = document.ISODocumentValidationStatus;
			ISODocumentFormatId = document.ISODocumentFormatId;
			ISODocument = null;
			ISODocument_Size = 0;
			ISODocument_Hash = null;
			PDFDocumentByApplicationId = document.PDFDocumentByApplicationId;
			PDFDocumentFormatId = document.PDFDocumentFormatId;
			PDFDocument = null;
			PDFDocument_Size = 0;
			PDFDocument_Hash = null;
			Codex365Links = null;
			Codex365Links_Size = 0;
			Codex365Links_Hash = null;

			CodexXMLDocument = null;
			// Unlike every other blob, the XML document keeps the source's size even though its
			// bytes and hash are cleared.
			CodexXMLDocument_Size = document.CodexXMLDocument_Size;
			CodexXMLDocument_Hash = null;

			CodexAttachmentsLinks = null;
			CodexAttachmentsLinks_Size = 0;
			CodexAttachmentsLinks_Hash =null;

			DocumentAuthorId = document.DocumentAuthorId;
			DocumentTypeId = document.DocumentTypeId;
			DocumentSubjectId = document.DocumentSubjectId;
			DocumentReserveId = document.DocumentReserveId;
			DocumentCategoryId = document.DocumentCategoryId;
			DocumentStatusId = document.DocumentStatusId;
			OfficialPublishiedLink = document.OfficialPublishiedLink;

			// NoSQLAttribute was copied earlier in this method; this later assignment wins, so the
			// row always ends with NoSQLAttribute null.
			NoSQLAttribute = null;

			// Attachment and history pointers are cleared as well, so the metadata copy holds none
			// of the source's pointers.
			AttachementPointer = null;
			HistoryPointer = null;
			Internals = document.Internals;
		}

		public Update_MainDocumentBase(MainDocumentBase document) : this()
		{
			Assing(document);
		}
		#endregion

		/// <summary>
		/// The database does not generate this value, so code must set it before saving;
		/// CopyForChange and CopyForDelete set it to the source's Data_Id, tying the staged row to
		/// the live document it was copied from.
		/// </summary>
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		[Column("update_data_id")]
		public System.Guid Update_Data_Id { get; set; }

		public void CopyForChange(MainDocumentBase document)
		{
			Assing(document);
			TODO = 0;
			Update_Data_Id = document.Data_Id;
			// Two separate DateTime.Now reads, so the creation and modification stamps can differ
			// by a few ticks.
			UpdateCreationDate = System.DateTime.Now;
			UpdateModificationDate= System.DateTime.Now;
		}

		public void CopyForDelete(MainDocumentBase document)
		{
			AssingWithoutBlob(document);
			TODO = -1;
			Update_Data_Id = document.Data_Id;
		}


		/// <summary>
		/// Action code of the staged row; CopyForChange writes 0 and CopyForDelete writes -1, the
		/// values named Archiv and Delete in UpdateType.
		/// </summary>
		public int TODO { get; set; }

		/// <summary>
		/// Apart from the two update dates set by CopyForChange, the columns from here through
		/// UpdateTag are written in this class only by the public Assing overload.
		/// </summary>
		public int? Correction { get; set; }

		public int? UpdatePortion { get; set; }

		public string? TODODetail { get; set; }

		public int? StatusInUpdate { get; set; }

		public System.DateTime? UpdateStatusDate { get; set; }

		public System.DateTime? UpdateLastAccess { get; set; }

		public int? UpdateAccess { get; set; }

		public System.DateTime? UpdateModificationDate { get; set; }

		public System.DateTime? UpdateCreationDate { get; set; }

		public string? UpdateTag { get; set; }
}
}
