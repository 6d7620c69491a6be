/*
 * Builds staging data for a new update package in the "update" schema of the database, using one
 * database context per public call. CleanUpFullPackage opens a transaction and truncates the
 * staging tables of all three applications plus the system staging tables. CleanApplicaion works
 * on one application code inside a single transaction, in this order: it truncates that
 * application's staging tables, copies the application's attribute tables into them, adds missing
 * system rows, and writes one update-information row. The table-name lists from getUpdateTables,
 * getSystemTables and getPackageTables are joined into raw SQL, so the names in them must be valid
 * table references. Every write goes through the caller's open transaction, so a failure at any
 * step before the commit undoes the whole run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Calnero.Database;
using Codex365Db.BaseEntities.Main;
using Codex365DbUpdate.Codex;
using Microsoft.EntityFrameworkCore;
using Codex365DbUpdate.Codex.Update;
using Codex365DbUpdate.CGL.Update;
using Codex365DbUpdate.DRADEVO.Main;
using Codex365DbUpdate.DRADEVO.Update;
using Codex365DbUpdate.System;
using Codex365DbUpdate.Codex365BaseEntities.Update;
using Codex365DbUpdate.Codex365BaseEntities.Update.Package;

namespace LanbeTra.DataAccess.C365V1.CreateNewUpdate
{
    /// <summary>
    /// Keeps no database connection between calls. The settings are kept, and each public operation
    /// creates, uses and disposes its own context and transaction.
    /// </summary>
    public class Codex365CreateNewUpdate
    {
        /// <summary>
        /// Passed to Codex365DbContextFactory at the start of CleanUpFullPackage and
        /// CleanApplicaion. Every operation therefore runs against the database these settings
        /// describe.
        /// </summary>
        private Codex365MainDBSettings _dbConfiguration;
        private Guid _updateGuid;
        /// <summary>
        /// Starting value of baseUpdateGuid in UpdateApplicationInfoTable. It is kept when no
        /// summary row with Id 0 is found, and it is then parsed into RunOnCodexUpdateId.
        /// </summary>
        private const string GUID_0 = "00000000-0000-0000-0000-000000000000";

        /// <summary>
        /// Stores the settings and generates a fresh Guid. No database work happens until one of
        /// the public operations is called.
        /// </summary>
        public Codex365CreateNewUpdate(Codex365MainDBSettings dbConfiguration)
        {
            _updateGuid = Guid.NewGuid();
            _dbConfiguration = dbConfiguration;
        }

        /// <summary>
        /// Maps the application code to its staging tables: 2 is Codex, 1 is CGL and 0 is DRADEVO. Any
        /// other code returns an empty list, so callers that loop over the result do nothing.
        /// </summary>
        public List<string> getUpdateTables(int app)
        {
            if (app == 2)
            {
                // Eleven names, each qualified with the update schema. The truncate loops add them
                // to raw SQL unchanged, so each entry must be a table reference the database
                // accepts.
                List<string> codex = new List<string>()
                {
                    /*codex*/    "update.u_codex_history_documents",
                    /*codex*/    "update.u_codex_main_document_attribute_authors",
                    /*codex*/    "update.u_codex_main_document_attribute_category",
                    /*codex*/    "update.u_codex_main_document_attribute_reserved",
                    /*codex*/    "update.u_codex_main_document_attribute_status",
                    /*codex*/    "update.u_codex_main_document_attribute_subjects",
                    /*codex*/    "update.u_codex_main_document_attribute_types",
                    /*codex*/    "update.u_codex_main_document_attribute_words",
                    /*codex*/    "update.u_codex_main_documents",
                    /*codex*/    "update.u_codex_update_information",
                    /*codex*/    "update.u_codex_update_scripts"
                };
                return codex;
            }
            else if (app == 1)
            {
                // Has the same eleven-table layout as the Codex list, with the laws prefix. A
                // table added to one application usually has to be added in the same position here
                // and in the DRADEVO list.
                List<string> cgl = new List<string>()
                {
                    /*CGL*/    "update.u_laws_history_documents",
                    /*CGL*/    "update.u_laws_main_document_attribute_authors",
                    /*CGL*/    "update.u_laws_main_document_attribute_category",
                    /*CGL*/    "update.u_laws_main_document_attribute_reserved",
                    /*CGL*/    "update.u_laws_main_document_attribute_status",
                    /*CGL*/    "update.u_laws_main_document_attribute_subjects",
                    /*CGL*/    "update.u_laws_main_document_attribute_types",
                    /*CGL*/    "update.u_laws_main_document_attribute_words",
                    /*CGL*/    "update.u_laws_main_documents",
                    /*CGL*/    "update.u_laws_update_information",
                    /*CGL*/    "update.u_laws_update_scripts"
                };
                return cgl;
            }
            else if (app == 0)
            {
                // Has the same layout as the other two lists, with the int prefix, and is returned
                // for app code 0.
                List<string> dradevo = new List<string>()
                {
                    /*DRADEVO*/    "update.u_int_history_documents",
                    /*DRADEVO*/    "update.u_int_main_document_attribute_authors",
                    /*DRADEVO*/    "update.u_int_main_document_attribute_category",
                    /*DRADEVO*/    "update.u_int_main_document_attribute_reserved",
                    /*DRADEVO*/    "update.u_int_main_document_attribute_status",
                    /*DRADEVO*/    "update.u_int_main_document_attribute_subjects",
                    /*DRADEVO*/    "update.u_int_main_document_attribute_types",
                    /*DRADEVO*/    "update.u_int_main_document_attribute_words",
                    /*DRADEVO*/    "update.u_int_main_documents",
                    /*DRADEVO*/    "update.u_int_update_information",
                    /*DRADEVO*/    "update.u_int_update_scripts"
                };
                return dradevo;
            }
            else
            {
                return new List<string>();
            }
        }

        /// <summary>
        /// Returns the eight system staging tables. Only CleanUpFullPackage truncates them.
        /// CleanApplicaion leaves them in place and relies on the key checks in
        /// UpdateFillSystemTables so it does not insert the same row twice.
        /// </summary>
        public List<string> getSystemTables()
        {
            List<string> tables = new List<string>()
            {
                /*system*/    "update.u_sys_codex365_applications",
                /*system*/    "update.u_sys_codex365_configurations",
                /*system*/    "update.u_sys_codex365_cryptography",
                /*system*/    "update.u_sys_codex365_document_encodings",
                /*system*/    "update.u_sys_codex365_document_formats",
                /*system*/    "update.u_sys_codex365_document_languages",
                /*system*/    "update.u_sys_database_version_information",
                /*system*/    "update.u_sys_office_application"
            };
            return tables;
        }

        /// <summary>
        /// Returns a one-entry list naming update.packagelevelscripts. CleanUpFullPackage does not
        /// include it among the tables it truncates.
        /// </summary>
        public List<string> getPackageTables()
        {
            List<string> tables = new List<string>()
            {
                /*package base*/ "update.packagelevelscripts",
            };
            return tables;
        }

        #region CleanUpFullPackage
        /// <summary>
        /// Copies every row of the seven Codex attribute tables into their Update_ counterparts.
        /// Authors, category, status, reserved, subjects, types and words are handled one table at
        /// a time, with one save per table. Unlike UpdateFillSystemTables, it does not check for
        /// rows that already exist. In CleanApplicaion the Codex staging tables are truncated just
        /// before this runs.
        /// </summary>
        private async Task CodexAttributes(Codex365DbContext db)
        {
            // AsNoTracking().ToList() loads the whole source table before the loop adds anything.
            // The new Update_ entities can then be added to the same context without an open
            // reader. Because the source rows are not tracked, SaveChangesAsync inserts only the
            // transfer rows.
            foreach (var record in db._CodexDocumentAttributeAuthor.AsNoTracking().ToList())//save paren loop
            {
                var transferRecord = new Codex365DbUpdate.Codex.Main.Update_CodexDocumentAttributeAuthor();
                // Assign fills the transfer row from the source row. The four assignments after it
                // set the fields that exist only on the staging row.
                transferRecord.Assign(record);
                transferRecord.TODO = 255;
                // Update_Data_Id carries the source row's Data_Id, which links each staged row
                // back to the main-table row it came from.
                transferRecord.Update_Data_Id = record.Data_Id;
                // The staged row keeps the source row's creation and modification times instead of
                // the time of the copy.
                transferRecord.UpdateCreationDate = record.RowCreationDate;
                transferRecord.UpdateModificationDate = record.RowModificationDate;
                db._Update_CodexDocumentAttributeAuthor.Add(transferRecord);
            }
            // Saves once per table, not once per row. If the table has no rows, the save writes
            // nothing. If a later table fails, the rows already saved stay in the caller's
            // transaction until it rolls back.
            await db.SaveChangesAsync();

            foreach (var record in db._CodexDocumentAttributeCategory.AsNoTracking().ToList())//save paren loop
            {
                var transferRecord = new Codex365DbUpdate.Codex.Main.Update_CodexDocumentAttributeCategory();
                transferRecord.Assign(record);
                transferRecord.TODO = 255;
                transferRecord.Update_Data_Id = record.Data_Id;
                transferRecord.UpdateCreationDate = record.RowCreationDate;
                transferRecord.UpdateModificationDate = record.RowModificationDate;
                db._Update_CodexDocumentAttributeCategory.Add(transferRecord);
            }
            await db.SaveChangesAsync();

            foreach (var record in db._CodexDocumentAttributeStatus.AsNoTracking().ToList())//save paren loop
            {
                var transferRecord = new Codex365DbUpdate.Codex.Main.Update_CodexDocumentAttributeStatus();
                transferRecord.Assign(record);
                transferRecord.TODO = 255;
                transferRecord.Update_Data_Id = record.Data_Id;
                transferRecord.UpdateCreationDate = record.RowCreationDate;
                transferRecord.UpdateModificationDate = record.RowModificationDate;
                db._Update_CodexDocumentAttributeStatus.Add(transferRecord);
            }
            await db.SaveChangesAsync();

            foreach (var record in db._CodexDocumentAttributeReserved.AsNoTracking().ToList())//save paren loop
            {
                var transferRecord = new Codex365DbUpdate.Codex.Main.Update_CodexDocumentAttributeReserved();
                transferRecord.Assign(record);
                transferRecord.TODO = 255;
                transferRecord.Update_Data_Id = record.Data_Id;
                transferRecord.UpdateCreationDate = record.RowCreationDate;
                transferRecord.UpdateModificationDate = record.RowModificationDate;
                db._Update_CodexDocumentAttributeReserved.Add(transferRecord);
            }
            await db.SaveChangesAsync();

            foreach (var record in db._CodexDocumentAttributeSubject.AsNoTracking().ToList())//save paren loop
            {
                var transferRecord = new Codex365DbUpdate.Codex.Main.Update_CodexDocumentAttributeSubject();
                transferRecord.Assign(record);
                transferRecord.TODO = 255;
                transferRecord.Update_Data_Id = record.Data_Id;
                transferRecord.UpdateCreationDate = record.RowCreationDate;
                transferRecord.UpdateModificationDate = record.RowModificationDate;
                db._Update_CodexDocumentAttributeSubject.Add(transferRecord);
            }
            await db.SaveChangesAsync();

            foreach (var record in db._CodexDocumentAttributeType.AsNoTracking().ToList())//save paren loop
            {
                var transferRecord = new Codex365DbUpdate.Codex.Main.Update_CodexDocumentAttributeType();
                transferRecord.Assign(record);
                transferRecord.TODO = 255;
                transferRecord.Update_Data_Id = record.Data_Id;
                transferRecord.UpdateCreationDate = record.RowCreationDate;
                transferRecord.UpdateModificationDate = record.RowModificationDate;
                db._Update_CodexDocumentAttributeType.Add(transferRecord);
            }
            await db.SaveChangesAsync();

            // The words table is copied last. Once its save returns, all seven Codex attribute
            // tables are staged.
            foreach (var record in db._CodexDocumentAttributeWords.AsNoTracking().ToList())//save paren loop
            {
                var transferRecord = new Codex365DbUpdate.Codex.Main.Update_CodexDocumentAttributeWords();
                transferRecord.Assign(record);
                transferRecord.TODO = 255;
                transferRecord.Update_Data_Id = record.Data_Id;
                transferRecord.UpdateCreationDate = record.RowCreationDate;
                transferRecord.UpdateModificationDate = record.RowModificationDate;
                db._Update_CodexDocumentAttributeWords.Add(transferRecord);
            }
            await db.SaveChangesAsync();
        }

        /// <summary>
        /// Does the same seven-table copy as CodexAttributes, reading the CGL attribute tables and
        /// writing entity types from the CGL.Main.Main namespace. It also keeps one save per table
        /// and does no existence check.
        /// </summary>
        private async Task CGLAttributes(Codex365DbContext db)
        {
            // The full CGL author table is loaded untracked before the loop, for the same reason
            // as in the Codex copy.
            foreach (var record in db._CGLDocumentAttributeAuthor.AsNoTracking().ToList())//save paren loop
            {
                var transferRecord = new Codex365DbUpdate.CGL.Main.Main.Update_CGLDocumentAttributeAuthor();
                transferRecord.Assign(record);
                transferRecord.TODO = 255;
                transferRecord.Update_Data_Id = record.Data_Id;
                transferRecord.UpdateCreationDate = record.RowCreationDate;
                transferRecord.UpdateModificationDate = record.RowModificationDate;
                db._Update_CGLDocumentAttributeAuthor.Add(transferRecord);
            }
            await db.SaveChangesAsync();

            foreach (var record in db._CGLDocumentAttributeCategory.AsNoTracking().ToList())//save paren loop
            {
                var transferRecord = new Codex365DbUpdate.CGL.Main.Main.Update_CGLDocumentAttributeCategory();
                transferRecord.Assign(record);
                transferRecord.TODO = 255;
                transferRecord.Update_Data_Id = record.Data_Id;
                transferRecord.UpdateCreationDate = record.RowCreationDate;
                transferRecord.UpdateModificationDate = record.RowModificationDate;
                db._Update_CGLDocumentAttributeCategory.Add(transferRecord);
            }
            await db.SaveChangesAsync();

            foreach (var record in db._CGLDocumentAttributeStatus.AsNoTracking().ToList())//save paren loop
            {
                var transferRecord = new Codex365DbUpdate.CGL.Main.Main.Update_CGLDocumentAttributeStatus();
                transferRecord.Assign(record);
                transferRecord.TODO = 255;
                transferRecord.Update_Data_Id = record.Data_Id;
                transferRecord.UpdateCreationDate = record.RowCreationDate;
                transferRecord.UpdateModificationDate = record.RowModificationDate;
                db._Update_CGLDocumentAttributeStatus.Add(transferRecord);
            }
            await db.SaveChangesAsync();

            foreach (var record in db._CGLDocumentAttributeReserved.AsNoTracking().ToList())//save paren loop
            {
                var transferRecord = new Codex365DbUpdate.CGL.Main.Main.Update_CGLDocumentAttributeReserved();
                transferRecord.Assign(record);
                transferRecord.TODO = 255;
                transferRecord.Update_Data_Id = record.Data_Id;
                transferRecord.UpdateCreationDate = record.RowCreationDate;
                transferRecord.UpdateModificationDate = record.RowModificationDate;
                db._Update_CGLDocumentAttributeReserved.Add(transferRecord);
            }
            await db.SaveChangesAsync();

            foreach (var record in db._CGLDocumentAttributeSubject.AsNoTracking().ToList())//save paren loop
            {
                var transferRecord = new Codex365DbUpdate.CGL.Main.Main.Update_CGLDocumentAttributeSubject();
                transferRecord.Assign(record);
                transferRecord.TODO = 255;
                transferRecord.Update_Data_Id = record.Data_Id;
                transferRecord.UpdateCreationDate = record.RowCreationDate;
                transferRecord.UpdateModificationDate = record.RowModificationDate;
                db._Update_CGLDocumentAttributeSubject.Add(transferRecord);
            }
            await db.SaveChangesAsync();

            foreach (var record in db._CGLDocumentAttributeType.AsNoTracking().ToList())//save paren loop
            {
                var transferRecord = new Codex365DbUpdate.CGL.Main.Main.Update_CGLDocumentAttributeType();
                transferRecord.Assign(record);
                transferRecord.TODO = 255;
                transferRecord.Update_Data_Id = record.Data_Id;
                transferRecord.UpdateCreationDate = record.RowCreationDate;
                transferRecord.UpdateModificationDate = record.RowModificationDate;
                db._Update_CGLDocumentAttributeType.Add(transferRecord);
            }
            await db.SaveChangesAsync();

            foreach (var record in db._CGLDocumentAttributeWords.AsNoTracking().ToList())//save paren loop
            {
                var transferRecord = new Codex365DbUpdate.CGL.Main.Main.Update_CGLDocumentAttributeWords();
                transferRecord.Assign(record);
                transferRecord.TODO = 255;
                transferRecord.Update_Data_Id = record.Data_Id;
                transferRecord.UpdateCreationDate = record.RowCreationDate;
                transferRecord.UpdateModificationDate = record.RowModificationDate;
                db._Update_CGLDocumentAttributeWords.Add(transferRecord);
            }
            await db.SaveChangesAsync();
        }

        /// <summary>
        /// The same copy as CodexAttributes, for the DRADEVO attribute tables.
        /// </summary>
        private async Task DRADEVOAttributes(Codex365DbContext db)
        {
            // The DRADEVO tables are read untracked and loaded in full before any transfer row is
            // added.
            foreach (var record in db._DRADEVODocumentAttributeAuthor.AsNoTracking().ToList())//save paren loop
            {
                var transferRecord = new Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeAuthor();
                transferRecord.Assign(record);
                transferRecord.TODO = 255;
                transferRecord.Update_Data_Id = record.Data_Id;
                transferRecord.UpdateCreationDate = record.RowCreationDate;
                transferRecord.UpdateModificationDate = record.RowModificationDate;
                db._Update_DRADEVODocumentAttributeAuthor.Add(transferRecord);
            }
            await db.SaveChangesAsync();

            foreach (var record in db._DRADEVODocumentAttributeCategory.AsNoTracking().ToList())//save paren loop
            {
                var transferRecord = new Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeCategory();
                transferRecord.Assign(record);
                transferRecord.TODO = 255;
                transferRecord.Update_Data_Id = record.Data_Id;
                transferRecord.UpdateCreationDate = record.RowCreationDate;
                transferRecord.UpdateModificationDate = record.RowModificationDate;
                db._Update_DRADEVODocumentAttributeCategory.Add(transferRecord);
            }
            await db.SaveChangesAsync();

            foreach (var record in db._DRADEVODocumentAttributeStatus.AsNoTracking().ToList())//save paren loop
            {
                var transferRecord = new Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeStatus();
                transferRecord.Assign(record);
                transferRecord.TODO = 255;
                transferRecord.Update_Data_Id = record.Data_Id;
                transferRecord.UpdateCreationDate = record.RowCreationDate;
                transferRecord.UpdateModificationDate = record.RowModificationDate;
                db._Update_DRADEVODocumentAttributeStatus.Add(transferRecord);
            }
            await db.SaveChangesAsync();

            foreach (var record in db._DRADEVODocumentAttributeReserved.AsNoTracking().ToList())//save paren loop
            {
                var transferRecord = new Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeReserved();
                transferRecord.Assign(record);
                transferRecord.TODO = 255;
                transferRecord.Update_Data_Id = record.Data_Id;
                transferRecord.UpdateCreationDate = record.RowCreationDate;
                transferRecord.UpdateModificationDate = record.RowModificationDate;
                db._Update_DRADEVODocumentAttributeReserved.Add(transferRecord);
            }
            await db.SaveChangesAsync();

            foreach (var record in db._DRADEVODocumentAttributeSubject.AsNoTracking().ToList())//save paren loop
            {
                var transferRecord = new Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeSubject();
                transferRecord.Assign(record);
                transferRecord.TODO = 255;
                transferRecord.Update_Data_Id = record.Data_Id;
                transferRecord.UpdateCreationDate = record.RowCreationDate;
                transferRecord.UpdateModificationDate = record.RowModificationDate;
                db._Update_DRADEVODocumentAttributeSubject.Add(transferRecord);
            }
            await db.SaveChangesAsync();

            foreach (var record in db._DRADEVODocumentAttributeType.AsNoTracking().ToList())//save paren loop
            {
                var transferRecord = new Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeType();
                transferRecord.Assign(record);
                transferRecord.TODO = 255;
                transferRecord.Update_Data_Id = record.Data_Id;
                transferRecord.UpdateCreationDate = record.RowCreationDate;
                transferRecord.UpdateModificationDate = record.RowModificationDate;
                db._Update_DRADEVODocumentAttributeType.Add(transferRecord);
            }
            await db.SaveChangesAsync();

            foreach (var record in db._DRADEVODocumentAttributeWords.AsNoTracking().ToList())//save paren loop
            {
                var transferRecord = new Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeWords();
                transferRecord.Assign(record);
                transferRecord.TODO = 255;
                transferRecord.Update_Data_Id = record.Data_Id;
                transferRecord.UpdateCreationDate = record.RowCreationDate;
                transferRecord.UpdateModificationDate = record.RowModificationDate;
                db._Update_DRADEVODocumentAttributeWords.Add(transferRecord);
            }
            // After the last save, all seven DRADEVO attribute tables are staged inside the
            // caller's transaction.
            await db.SaveChangesAsync();
        }

        /// <summary>
        /// Chooses the attribute copy: 2 for Codex, 1 for CGL, and any other value for DRADEVO.
        /// </summary>
        private async Task DocumentsAttributes(int app, Codex365DbContext db)
        {
            if (app == 2)
            {
                await CodexAttributes(db);
            }
            else if (app == 1)
            {
                await CGLAttributes(db);
            }
            else
            {
                await DRADEVOAttributes(db);
            }
        }

        /// <summary>
        /// Copies the system tables into their Update_ counterparts, adding only rows whose key is
        /// not already staged. The eight tables are processed one at a time, with one save after
        /// each. It returns true when all of them succeed. Any exception is logged and turned into
        /// false, and the caller is left to roll back.
        /// </summary>
        private async Task<bool> UpdateFillSystemTables(Codex365DbContext db)
        {
            try
            {
                // Reused by all eight loops. Each loop overwrites it with the result of that row's
                // existence query.
                int count;
                foreach (var record in db._codex365Applications.AsNoTracking().ToList())//save paren loop
                {
                    // Runs one COUNT query per source row, keyed by CodexApplicationId. With 12
                    // applications this means 12 count queries after the one list query. Rows that
                    // are already staged are skipped, so running CleanApplicaion for another
                    // application does not duplicate them.
                    count = await db._update_codex365Applications.Where(w => w.CodexApplicationId == record.CodexApplicationId).CountAsync();
                    if (count == 0)
                    {
                        var transferRecord = new Update_Codex365Application();
                        transferRecord.Assign(record);
                        transferRecord.TODO = 255;
                        // Rows added in this loop are saved only after the loop, and CountAsync
                        // queries the database. So if two source rows share a key, neither sees
                        // the other and both are added.
                        db._update_codex365Applications.Add(transferRecord);
                    }
                }
                // Saving here makes this table's new rows visible to any later query. The next
                // loop then starts with a clean set of pending changes.
                await db.SaveChangesAsync();

                foreach (var record in db._codex365Configuration.AsNoTracking().ToList())//save paren loop
                {
                    // Configuration rows are matched by Id.
                    count = await db._update_codex365Configuration.Where(w => w.Id == record.Id).CountAsync();
                    if (count == 0)
                    {
                        var transferRecord = new Update_Codex365Configuration();
                        transferRecord.Assign(record);
                        transferRecord.TODO = 255;
                        db._update_codex365Configuration.Add(transferRecord);
                    }
                }
                await db.SaveChangesAsync();

                foreach (var record in db._codex365Cryptography.AsNoTracking().ToList())//save paren loop
                {
                    // Cryptography rows are matched by AlgorithmId.
                    count = await db._update_codex365Cryptography.Where(w => w.AlgorithmId == record.AlgorithmId).CountAsync();
                    if (count == 0)
                    {
                        var transferRecord = new Update_Codex365Cryptography();
                        transferRecord.Assign(record);
                        transferRecord.TODO = 255;
                        db._update_codex365Cryptography.Add(transferRecord);
                    }
                }
                await db.SaveChangesAsync();

                // The database version rows from _codex365Information are matched by Id and staged
                // as Update_Codex365DBVersionInformation.
                foreach (var record in db._codex365Information.AsNoTracking().ToList())//save paren loop
                {
                    count = await db._update_codex365Information.Where(w => w.Id == record.Id).CountAsync();
                    if (count == 0)
                    {
                        var transferRecord = new Update_Codex365DBVersionInformation();
                        // The cast to the base structure type selects the Assign overload that
                        // takes that type. The same pattern is used for encodings, formats,
                        // languages and office applications below.
                        transferRecord.Assign((Calnero.Structures.BaseSystem.Codex365DBVersionInformationBase)record);
                        transferRecord.TODO = 255;
                        db._update_codex365Information.Add(transferRecord);
                    }
                }
                await db.SaveChangesAsync();

                foreach (var record in db._codex365DocumentEncoding.AsNoTracking().ToList())//save paren loop
                {
                    // Encodings are matched by DocumentEncodingId. The formats, languages and
                    // office application loops below follow the same pattern, keyed by
                    // DocumentFormatId, LanguageId and OfficeId.
                    count = await db._update_codex365DocumentEncoding.Where(w => w.DocumentEncodingId == record.DocumentEncodingId).CountAsync();
                    if (count == 0)
                    {
                        var transferRecord = new Update_Codex365DocumentEncoding();
                        transferRecord.Assign((Calnero.Structures.BaseSystem.Codex365DocumentEncodingBase)record);
                        transferRecord.TODO = 255;
                        db._update_codex365DocumentEncoding.Add(transferRecord);
                    }
                }
                await db.SaveChangesAsync();

                foreach (var record in db._codex365DocumentFormats.AsNoTracking().ToList())//save paren loop
                {
                    count = await db._update_codex365DocumentFormats.Where(w => w.DocumentFormatId == record.DocumentFormatId).CountAsync();
                    if (count == 0)
                    {
                        var transferRecord = new Update_Codex365DocumentFormat();
                        transferRecord.Assign((Calnero.Structures.BaseSystem.Codex365DocumentFormatBase)record);
                        transferRecord.TODO = 255;
                        db._update_codex365DocumentFormats.Add(transferRecord);
                    }
                }
                await db.SaveChangesAsync();

                foreach (var record in db._codex365Languages.AsNoTracking().ToList())//save paren loop
                {
                    count = await db._update_codex365Languages.Where(w => w.LanguageId == record.LanguageId).CountAsync();
                    if (count == 0)
                    {
                        var transferRecord = new Update_Codex365Language();
                        transferRecord.Assign((Calnero.Structures.BaseSystem.Codex365LanguageBase)record);
                        transferRecord.TODO = 255;
                        db._update_codex365Languages.Add(transferRecord);
                    }
                }
                await db.SaveChangesAsync();

                foreach (var record in db._officeApplication.AsNoTracking().ToList())//save paren loop
                {
                    // Office applications are matched by OfficeId. This is the last system table,
                    // and its rows are staged as Update_OfficeApplications.
                    count = await db._update_officeApplication.Where(w => w.OfficeId == record.OfficeId).CountAsync();
                    if (count == 0)
                    {
                        var transferRecord = new Update_OfficeApplications();
                        transferRecord.Assign((Calnero.Structures.BaseSystem.OfficeApplicationsBase)record);
                        transferRecord.TODO = 255;
                        db._update_officeApplication.Add(transferRecord);
                    }
                }
                await db.SaveChangesAsync();
            }
            catch (Exception ex)
            {
                Serilog.Log.Error(ex.Message);
                return false;
            }
            return true;
        }
        #endregion//CleanUpFullPackage

        /// <summary>
        /// Empties the staging tables of all three applications and the eight system staging tables
        /// inside one transaction. It copies nothing and writes no information row. It returns true
        /// after the commit, and false after a rollback caused by any exception.
        /// </summary>
        public async Task<bool> CleanUpFullPackage()
        {
            // The context is disposed at the end of the using block, after the transaction has
            // been committed or rolled back.
            using (var db = Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
                // Every truncate runs through this context's transaction. The commit happens only
                // after all of them have succeeded.
                using (var transaction = await db.Database.BeginTransactionAsync())
                {
                    try
                    {
                        #region updateTables
                        // The tables are processed in this order: Codex (2), CGL (1), DRADEVO (0),
                        // then the system tables. A failure at any table skips the rest and goes
                        // to the rollback.
                        var tablesNames = getUpdateTables(2);
                        foreach (var table in tablesNames)
                        {
                            // The statement is built by joining the keyword with a name from the
                            // fixed list. A table name that does not exist makes the call throw.
                            await db.Database.ExecuteSqlRawAsync("truncate " + table);
                        }
                        tablesNames = getUpdateTables(1);
                        foreach (var table in tablesNames)
                        {
                            await db.Database.ExecuteSqlRawAsync("truncate " + table);
                        }
                        tablesNames = getUpdateTables(0);
                        foreach (var table in tablesNames)
                        {
                            await db.Database.ExecuteSqlRawAsync("truncate " + table);
                        }
                        tablesNames = getSystemTables();
                        foreach (var table in tablesNames)
                        {
                            await db.Database.ExecuteSqlRawAsync("truncate " + table);
                        }
                        #endregion//updateTables
                        // The commit happens only after the system tables have also been
                        // truncated, and only then is true returned.
                        transaction.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // The transaction is rolled back before the message is logged. Control
                        // then leaves the using blocks and reaches the final return false.
                        transaction.Rollback();
                        Serilog.Log.Error(ex.Message);
                    }
                }
            }
            return false;
        }

        #region CleanApplicaion
        /// <summary>
        /// Writes the single information row for a new update of app 2 (Codex), 1 (CGL) or 0 (DRADEVO).
        /// Any other app value reads no summary and writes no row. The caller must pass a context
        /// whose transaction is already open. This method neither begins nor commits one.
        /// </summary>
        public async Task UpdateApplicationInfoTable(int app, Codex365DbContext db)
        {
            // These defaults are used unless a summary row is found. The quantity stays 0, and the
            // base id stays the GUID_0 string.
            string baseUpdateGuid = GUID_0;
            int main_documentQuantity = 0;
            // Stays null for any app value other than 0, 1 or 2, and also when the chosen summary
            // table has no row with Id 0.
            SummaryBase summ = null;
            if (app == 2)
            {
                // Only the summary row with Id 0 is read. Its LastUpdate and MainQuantity become
                // the base id and the document count of the new information row.
                var resul = await db._CodexSummary.Where(w => w.Id == 0).FirstOrDefaultAsync();
                summ = resul;
            }
            if (app == 1)
            {
                var resul = await db._CGLSummary.Where(w => w.Id == 0).FirstOrDefaultAsync();
                summ = resul;
            }
            if (app == 0)
            {
                var resul = await db._DRADEVOSummary.Where(w => w.Id == 0).FirstOrDefaultAsync();
                summ = resul;
            }
            if (summ != null)
            {
                // The base id is turned to lowercase with any braces removed, the same form used
                // for the trace ids below, and is later parsed by new Guid. A value that cannot be
                // parsed makes new Guid throw a FormatException.
                baseUpdateGuid = summ.LastUpdate.ToString().ToLower().Replace("{", "").Replace("}", "");
                main_documentQuantity = summ.MainQuantity;
            }
            // This local hides the field of the same name. The id written below comes from the
            // loop in this method, not from the constructor.
            string _updateGuid = "";
            // Stays empty when no branch matches. The loop below then runs exactly once.
            List<string> prevIds = new List<string>();
            if (app == 2)
            {
                // Loads every update id already recorded in the Codex trace, normalized the same
                // way as the new id, so the comparison in the loop is between strings of the same
                // form.
                var result = await db._CodexUpdateTrace.Select(s => s.UpdateId.ToString().ToLower().Replace("{", "").Replace("}", "")).ToListAsync();
                prevIds = result;
            }
            if (app == 1)
            {
                var result = await db._CGLUpdateTrace.Select(s => s.UpdateId.ToString().ToLower().Replace("{", "").Replace("}", "")).ToListAsync();
                prevIds = result;
            }
            if (app == 0)
            {
                var result = await db._DRADEVOUpdateTrace.Select(s => s.UpdateId.ToString().ToLower().Replace("{", "").Replace("}", "")).ToListAsync();
                prevIds = result;
            }
            // Draws new Guids until one is not among the traced ids. For example, if the first
            // draw matched a traced id, the loop would draw again and keep the second id.
            do
            {
                _updateGuid = Guid.NewGuid().ToString().ToLower().Replace("{", "").Replace("}", "");
            } while (prevIds.Contains(_updateGuid));
            if (app == 2)
            {
                // This is the Codex information row. CodexUpdateId is the new id, and Data_Id is a
                // separate fresh Guid. RunOnCodexUpdateId and RunOnDbDocumentQuantity come from
                // the summary row. RowCreationDate is local time.
                var newUpdatec = new Update_CodexInfo
                {
                    Id = 0,
                    CodexUpdateId = new Guid(_updateGuid),
                    Data_Id = Guid.NewGuid(),
                    RunOnDbDocumentQuantity = main_documentQuantity,
                    RunOnCodexUpdateId = new Guid(baseUpdateGuid),
                    RowCreationDate = DateTime.Now
                };
                // The save runs in the transaction the caller opened. If the caller later rolls
                // back, this row is undone with everything else.
                await db._Update_CodexInformation.AddAsync(newUpdatec);
                await db.SaveChangesAsync();
            }
            if (app == 1)
            {
                // This is the CGL information row, with the same fields as the Codex row. It is
                // written to _Update_CGLInformation.
                var newUpdatel = new Update_CGLInfo
                {
                    Id = 0,
                    CodexUpdateId = new Guid(_updateGuid),
                    Data_Id = Guid.NewGuid(),
                    RunOnDbDocumentQuantity = main_documentQuantity,
                    RunOnCodexUpdateId = new Guid(baseUpdateGuid),
                    RowCreationDate = DateTime.Now
                };
                await db._Update_CGLInformation.AddAsync(newUpdatel);
                await db.SaveChangesAsync();
            }
            if (app == 0)
            {
                // This is the DRADEVO information row, with the same fields again. It is written
                // to _Update_DRADEVOInformation.
                var newUpdatei = new Update_DRADEVOInfo
                {
                    Id = 0,
                    CodexUpdateId = new Guid(_updateGuid),
                    Data_Id = Guid.NewGuid(),
                    RunOnDbDocumentQuantity = main_documentQuantity,
                    RunOnCodexUpdateId = new Guid(baseUpdateGuid),
                    RowCreationDate = DateTime.Now
                };
                await db._Update_DRADEVOInformation.AddAsync(newUpdatei);
                await db.SaveChangesAsync();
            }
        }

        /// <summary>
        /// Rebuilds the staging data for one application in a single transaction. It returns true
        /// only when every step succeeds and the commit runs. Otherwise it rolls back and returns
        /// false.
        /// </summary>
        public async Task<bool> CleanApplicaion(int app)
        {
            using (var db = Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration))
            {
                using (var transaction = await db.Database.BeginTransactionAsync())
                {
                    try
                    {
                        #region updateTables
                        // For an app value other than 0, 1 or 2 the list is empty and no table is
                        // truncated. For 0, 1 and 2 the truncates include that application's
                        // update-information table, which UpdateApplicationInfoTable fills again
                        // at the end.
                        var tablesNames = getUpdateTables(app);
                        foreach (var table in tablesNames)
                        {
                            await db.Database.ExecuteSqlRawAsync("Truncate " + table);
                        }
                        tablesNames = getPackageTables();
                        foreach (var table in tablesNames)
                        {
                        }
                        // The attribute copy runs after the truncates, so the application's
                        // staging attribute tables are filled starting from empty.
                        await DocumentsAttributes(app, db);
                        // UpdateFillSystemTables reports failure through its return value instead
                        // of throwing. This branch rolls back the truncates and the copied
                        // attributes and then returns false.
                        if (!await UpdateFillSystemTables(db))
                        {
                            transaction.Rollback();
                            return false;
                        }
                        // Runs last, after every copy has been saved. It reads the summary and
                        // trace tables through the same context and transaction.
                        await UpdateApplicationInfoTable(app, db);
                        #endregion//updateTables
                        // The commit makes the truncates, the copies and the information row
                        // permanent together.
                        transaction.Commit();
                        return true;
                    }
                    catch (Exception)
                    {
                        // Any exception thrown by the truncates, the attribute copy or the
                        // information row lands here. One example is a FormatException from new
                        // Guid. The work is rolled back, and the method falls through to return
                        // false.
                        transaction.Rollback();
                    }
                }
            }
            return false;
        }
        #endregion//CleanApplicaion

    }
}
