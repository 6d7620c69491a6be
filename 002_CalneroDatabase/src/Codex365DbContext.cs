using Codex365Db.BaseEntities.History;
using Codex365Db.CGL.History;
using Codex365Db.CGL.Main;
using Codex365Db.Codex.History;
using Codex365Db.Codex.Main;
using Codex365Db.DRADEVO.History;
using Codex365Db.DRADEVO.Main;
using Codex365Db.System;
using Codex365DbUpdate.CGL.Update;
using Codex365DbUpdate.Codex.Main;
using Codex365DbUpdate.Codex.Update;
using Codex365DbUpdate.DRADEVO.Update;
using Codex365DbUpdate.System;
using Microsoft.EntityFrameworkCore;



namespace Calnero.Database
{
    /// <summary>
    /// Represents the EntityFramework DbContext for the core tables
    /// </summary>
    public class Codex365DbContext : Codex365MasterDbContext
    {
        #region System

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}"/> of <see cref="Codex365Application"/>
        /// </summary>
        public DbSet<Codex365Application> _codex365Applications { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}"/> of <see cref="Codex365Configuration"/>
        /// </summary>
        public DbSet<Codex365Configuration> _codex365Configuration { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}"/> of <see cref="Codex365Cryptography"/>
        /// </summary>
        public DbSet<Codex365Cryptography> _codex365Cryptography { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}"/> of <see cref="Codex365DocumentEncoding"/>
        /// </summary>
        public DbSet<Codex365DocumentEncoding> _codex365DocumentEncoding { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}"/> of <see cref="Codex365DBVersionInformation"/>
        /// </summary>
        public DbSet<Codex365DBVersionInformation> _codex365Information { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}"/> of <see cref="Codex365DocumentFormat"/>
        /// </summary>
        public DbSet<Codex365DocumentFormat> _codex365DocumentFormats { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}"/> of <see cref="Codex365Language"/>
        /// </summary>
        public DbSet<Codex365Language> _codex365Languages { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}"/> of <see cref="OfficeApplications"/>
        /// </summary>
        public DbSet<OfficeApplications> _officeApplication { get; set; }

        #endregion System

        #region Traces

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="CodexUpdateTrace"/>
        /// </summary>
        public DbSet<CodexUpdateTrace> _CodexUpdateTrace { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="CGLUpdateTrace"/>
        /// </summary>
        public DbSet<CGLUpdateTrace> _CGLUpdateTrace { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="DRADEVOUpdateTrace"/>
        /// </summary>
        public DbSet<DRADEVOUpdateTrace> _DRADEVOUpdateTrace { get; set; }

        #endregion Traces

        #region Summary

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="CodexSummary"/>
        /// </summary>
        public DbSet<CodexSummary> _CodexSummary { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="CGLSummary"/>
        /// </summary>
        public DbSet<CGLSummary> _CGLSummary { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="DRADEVOSummary"/>
        /// </summary>
        public DbSet<DRADEVOSummary> _DRADEVOSummary { get; set; }

        #endregion Summary

        #region CodexDocument

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="CodexDocumentAttributeAuthor"/>
        /// </summary>
        public DbSet<CodexDocumentAttributeAuthor> _CodexDocumentAttributeAuthor { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="CodexDocumentAttributeType"/>
        /// </summary>
        public DbSet<CodexDocumentAttributeType> _CodexDocumentAttributeType { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="CodexDocumentAttributeSubject"/>
        /// </summary>
        public DbSet<CodexDocumentAttributeSubject> _CodexDocumentAttributeSubject { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="CodexDocumentAttributeWords"/>
        /// </summary>
        public DbSet<CodexDocumentAttributeWords> _CodexDocumentAttributeWords { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="CodexDocumentAttributeCategory"/>
        /// </summary>
        public DbSet<CodexDocumentAttributeCategory> _CodexDocumentAttributeCategory { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="CodexDocumentAttributeStatus"/>
        /// </summary>
        public DbSet<CodexDocumentAttributeStatus> _CodexDocumentAttributeStatus { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="CodexDocumentAttributeReserved"/>
        /// </summary>
        public DbSet<CodexDocumentAttributeReserved> _CodexDocumentAttributeReserved { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="AttributeHistory"/>
        /// </summary>
        public DbSet<AttributeHistory> _AttributeHistory { get; set; }

        #endregion CodexDocument

        #region CGLDocument

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="CGLDocumentAttributeAuthor"/>
        /// </summary>
        public DbSet<CGLDocumentAttributeAuthor> _CGLDocumentAttributeAuthor { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="CGLDocumentAttributeType"/>
        /// </summary>
        public DbSet<CGLDocumentAttributeType> _CGLDocumentAttributeType { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="CGLDocumentAttributeSubject"/>
        /// </summary>
        public DbSet<CGLDocumentAttributeSubject> _CGLDocumentAttributeSubject { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="CGLDocumentAttributeWords"/>
        /// </summary>
        public DbSet<CGLDocumentAttributeWords> _CGLDocumentAttributeWords { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="CGLDocumentAttributeCategory"/>
        /// </summary>
        public DbSet<CGLDocumentAttributeCategory> _CGLDocumentAttributeCategory { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="CGLDocumentAttributeStatus"/>
        /// </summary>
        public DbSet<CGLDocumentAttributeStatus> _CGLDocumentAttributeStatus { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="CGLDocumentAttributeReserved"/>
        /// </summary>
        public DbSet<CGLDocumentAttributeReserved> _CGLDocumentAttributeReserved { get; set; }

        #endregion CGLDocument

        #region DRADEVODocument

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="DRADEVODocumentAttributeAuthor"/>
        /// </summary>
        public DbSet<DRADEVODocumentAttributeAuthor> _DRADEVODocumentAttributeAuthor { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="DRADEVODocumentAttributeType"/>
        /// </summary>
        public DbSet<DRADEVODocumentAttributeType> _DRADEVODocumentAttributeType { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="DRADEVODocumentAttributeSubject"/>
        /// </summary>
        public DbSet<DRADEVODocumentAttributeSubject> _DRADEVODocumentAttributeSubject { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="DRADEVODocumentAttributeWords"/>
        /// </summary>
        public DbSet<DRADEVODocumentAttributeWords> _DRADEVODocumentAttributeWords { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="DRADEVODocumentAttributeCategory"/>
        /// </summary>
        public DbSet<DRADEVODocumentAttributeCategory> _DRADEVODocumentAttributeCategory { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="DRADEVODocumentAttributeStatus"/>
        /// </summary>
        public DbSet<DRADEVODocumentAttributeStatus> _DRADEVODocumentAttributeStatus { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="DRADEVODocumentAttributeReserved"/>
        /// </summary>
        public DbSet<DRADEVODocumentAttributeReserved> _DRADEVODocumentAttributeReserved { get; set; }

        #endregion DRADEVODocument

        #region CodexDocument

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}"/> of <see cref="CodexMainDocument"/>
        /// </summary>
        public DbSet<CodexMainDocument> _CodexMainDocuments { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}"/> of <see cref="CodexHistoryDocument"/>
        /// </summary>
        public DbSet<CodexHistoryDocument> _CodexHistoryDocuments { get; set; }

        #endregion CodexDocument

        #region CGLDocument

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="CGLMainDocument"/>
        /// </summary>
        public DbSet<CGLMainDocument> _CGLMainDocuments { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="CGLHistoryDocument"/>
        /// </summary>
        public DbSet<CGLHistoryDocument> _CGLHistoryDocuments { get; set; }

        #endregion CGLDocument

        #region DRADEVODocument

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="DRADEVOMainDocument"/>
        /// </summary>
        public DbSet<DRADEVOMainDocument> _DRADEVOMainDocuments { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="DRADEVOHistoryDocument"/>
        /// </summary>
        public DbSet<DRADEVOHistoryDocument> _DRADEVOHistoryDocuments { get; set; }

        #endregion DRADEVODocument

        #region System

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}"/> of <see cref="Update_Codex365Application"/>
        /// </summary>
        public DbSet<Update_Codex365Application> _update_codex365Applications { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}"/> of <see cref="Update_Codex365Configuration"/>
        /// </summary>
        public DbSet<Update_Codex365Configuration> _update_codex365Configuration { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}"/> of <see cref="Update_Codex365Cryptography"/>
        /// </summary>
        public DbSet<Update_Codex365Cryptography> _update_codex365Cryptography { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}"/> of <see cref="Update_Codex365DocumentEncoding"/>
        /// </summary>
        public DbSet<Update_Codex365DocumentEncoding> _update_codex365DocumentEncoding { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}"/> of <see cref="Update_Codex365DBVersionInformation"/>
        /// </summary>
        public DbSet<Update_Codex365DBVersionInformation> _update_codex365Information { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}"/> of <see cref="Update_Codex365DocumentFormat"/>
        /// </summary>
        public DbSet<Update_Codex365DocumentFormat> _update_codex365DocumentFormats { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}"/> of <see cref="Update_Codex365Language"/>
        /// </summary>
        public DbSet<Update_Codex365Language> _update_codex365Languages { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}"/> of <see cref="Update_OfficeApplications"/>
        /// </summary>
        public DbSet<Update_OfficeApplications> _update_officeApplication { get; set; }

        #endregion System

        #region Update

        #region Information

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="Update_CodexInfo"/>
        /// </summary>
        public DbSet<Update_CodexInfo> _Update_CodexInformation { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="Update_CodexScripts"/>
        /// </summary>
        public DbSet<Update_CodexScripts> _Update_CodexScripts { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="Update_CGLInfo"/>
        /// </summary>
        public DbSet<Update_CGLInfo> _Update_CGLInformation { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="Update_CGLScripts"/>
        /// </summary>
        public DbSet<Update_CGLScripts> _Update_CGLScripts { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="Update_DRADEVOInfo"/>
        /// </summary>
        public DbSet<Update_DRADEVOInfo> _Update_DRADEVOInformation { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="Update_DRADEVOScripts"/>
        /// </summary>
        public DbSet<Update_DRADEVOScripts> _Update_DRADEVOScripts { get; set; }

        #endregion Information  

        #region CodexDocument

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="Update_CodexDocumentAttributeAuthor"/>
        /// </summary>
        public DbSet<Update_CodexDocumentAttributeAuthor> _Update_CodexDocumentAttributeAuthor { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="Update_CodexDocumentAttributeType"/>
        /// </summary>
        public DbSet<Update_CodexDocumentAttributeType> _Update_CodexDocumentAttributeType { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="Update_CodexDocumentAttributeSubject"/>
        /// </summary>
        public DbSet<Update_CodexDocumentAttributeSubject> _Update_CodexDocumentAttributeSubject { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="Update_CodexDocumentAttributeWords"/>
        /// </summary>
        public DbSet<Update_CodexDocumentAttributeWords> _Update_CodexDocumentAttributeWords { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="Update_CodexDocumentAttributeCategory"/>
        /// </summary>
        public DbSet<Update_CodexDocumentAttributeCategory> _Update_CodexDocumentAttributeCategory { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="Update_CodexDocumentAttributeStatus"/>
        /// </summary>
        public DbSet<Update_CodexDocumentAttributeStatus> _Update_CodexDocumentAttributeStatus { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="Update_CodexDocumentAttributeReserved"/>
        /// </summary>
        public DbSet<Update_CodexDocumentAttributeReserved> _Update_CodexDocumentAttributeReserved { get; set; }

        #endregion CodexDocument

        #region CGLDocument

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="Update_CGLDocumentAttributeAuthor"/>
        /// </summary>
        public DbSet<Codex365DbUpdate.CGL.Main.Main.Update_CGLDocumentAttributeAuthor> _Update_CGLDocumentAttributeAuthor { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="Update_CGLDocumentAttributeType"/>
        /// </summary>
        public DbSet<Codex365DbUpdate.CGL.Main.Main.Update_CGLDocumentAttributeType> _Update_CGLDocumentAttributeType { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="Update_CGLDocumentAttributeSubject"/>
        /// </summary>
        public DbSet<Codex365DbUpdate.CGL.Main.Main.Update_CGLDocumentAttributeSubject> _Update_CGLDocumentAttributeSubject { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="Update_CGLDocumentAttributeWords"/>
        /// </summary>
        public DbSet<Codex365DbUpdate.CGL.Main.Main.Update_CGLDocumentAttributeWords> _Update_CGLDocumentAttributeWords { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="Update_CGLDocumentAttributeCategory"/>
        /// </summary>
        public DbSet<Codex365DbUpdate.CGL.Main.Main.Update_CGLDocumentAttributeCategory> _Update_CGLDocumentAttributeCategory { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="Update_CGLDocumentAttributeStatus"/>
        /// </summary>
        public DbSet<Codex365DbUpdate.CGL.Main.Main.Update_CGLDocumentAttributeStatus> _Update_CGLDocumentAttributeStatus { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="Update_CGLDocumentAttributeReserved"/>
        /// </summary>
        public DbSet<Codex365DbUpdate.CGL.Main.Main.Update_CGLDocumentAttributeReserved> _Update_CGLDocumentAttributeReserved { get; set; }

        #endregion CGLDocument

        #region DRADEVODocument

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="Update_DRADEVODocumentAttributeAuthor"/>
        /// </summary>
        public DbSet<Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeAuthor> _Update_DRADEVODocumentAttributeAuthor { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="Update_DRADEVODocumentAttributeType"/>
        /// </summary>
        public DbSet<Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeType> _Update_DRADEVODocumentAttributeType { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="Update_DRADEVODocumentAttributeSubject"/>
        /// </summary>
        public DbSet<Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeSubject> _Update_DRADEVODocumentAttributeSubject { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="Update_DRADEVODocumentAttributeWords"/>
        /// </summary>
        public DbSet<Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeWords> _Update_DRADEVODocumentAttributeWords { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="Update_DRADEVODocumentAttributeCategory"/>
        /// </summary>
        public DbSet<Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeCategory> _Update_DRADEVODocumentAttributeCategory { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="Update_DRADEVODocumentAttributeStatus"/>
        /// </summary>
        public DbSet<Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeStatus> _Update_DRADEVODocumentAttributeStatus { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="Update_DRADEVODocumentAttributeReserved"/>
        /// </summary>
        public DbSet<Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeReserved> _Update_DRADEVODocumentAttributeReserved { get; set; }

        #endregion DRADEVODocument

        #region CodexDocument Main Document

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="Update_CodexMainDocument"/>
        /// </summary>
        public DbSet<Update_CodexMainDocument> _Update_CodexMainDocuments { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="Update_CodexHistoryDocument"/>
        /// </summary>
        public DbSet<Codex365DbUpdate.Codex.History.Update_CodexHistoryDocument> _Update_CodexHistoryDocuments { get; set; }

        #endregion CodexDocument Main Document

        #region CGLDocument Main Document

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="Update_CGLMainDocument"/>
        /// </summary>
        public DbSet<Codex365DbUpdate.CGL.Main.Update_CGLMainDocument> _Update_CGLMainDocuments { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="Update_CGLHistoryDocument"/>
        /// </summary>
        public DbSet<Codex365DbUpdate.CGL.History.Update_CGLHistoryDocument> _Update_CGLHistoryDocuments { get; set; }

        #endregion CGLDocument Main Document

        #region DRADEVODocument Main Document

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="Update_DRADEVOMainDocument"/>
        /// </summary>
        public DbSet<Codex365DbUpdate.DRADEVO.Main.Update_DRADEVOMainDocument> _Update_DRADEVOMainDocuments { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="DbSet{TEntity}" /> of <see cref="Update_DRADEVOHistoryDocument"/>
        /// </summary>
        public DbSet<Codex365DbUpdate.DRADEVO.History.Update_DRADEVOHistoryDocument> _Update_DRADEVOHistoryDocuments { get; set; }

        #endregion DRADEVODocument Main Document

        #endregion Update

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="Codex365DbContext"/> class
        /// </summary>
        /// <param name="dBSettings">The settings for db connection</param>
        public Codex365DbContext(Codex365MainDBSettings dBSettings) : base(dBSettings)
        {
        }

        #endregion Constructor
    }
}
