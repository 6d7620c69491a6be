/*
 * Copies seven CUF document attribute tables, one loop per table, into their DRADEVO update sets,
 * converting each row with CUFAttribute_To_DB under application id 0 and a per-table kind number.
 * The kinds are authors 0, types 1, subjects 2, words 3, category 4, status 5 and reserved 6, but
 * the loops visit reserved before status and category, so the visiting order does not follow the
 * kind numbers. SaveIfNeeded from ReadCUF_Base runs once after each table, where the document
 * loaders call it after every row.
 */
using Calnero.CUF365.Domain;
using Calnero.CUF365.Domain.Convertors;
using MasterCUFIO.MasterCUF.Interfaces;
using Microsoft.EntityFrameworkCore;

namespace MasterCUFIO.MasterCUF.ReadCUF
{
    /// <summary>
    /// Loads the DRADEVO document attribute tables into the DRADEVO update tables, saving after each table
    /// so a later failure leaves earlier tables already written.
    /// </summary>
    public class ReadCUF365_DRADEVOAttributes : ReadCUF_Base, IReadCUF365_Attributes
    {
        /// <summary>
        /// This function reads the attribute tables and adds their rows into the database.
        /// </summary>
        public void Read_Update_DocumentAttributes(global::MasterCUF.SQLite.Codex365MasterCUFContext cufdb, Calnero.Database.Codex365DbContext UpdateDB)
        {
            // Rows are taken unfiltered, so every source author row is added; an empty table adds
            // nothing, and the next save then writes only changes already pending on UpdateDB.
            foreach (Codex365DbCUF.Main.CUF_DocumentAttributeAuthor row in cufdb._documentAttributeAuthors)
            {
                // The first argument 0 is the DRADEVO application id used elsewhere in this loader;
                // the second picks the attribute kind, and the cast must match the set it is added
                // to or it throws InvalidCastException.
                Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeAuthor authors = (Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeAuthor)CUF365ConvertorsAttributes.CUFAttribute_To_DB(row, 0, 0);
                // Add only marks the entity Added in the change tracker; no SQL runs until
                // SaveIfNeeded.
                UpdateDB._Update_DRADEVODocumentAttributeAuthor.Add(authors);
            }
            // SaveIfNeeded looks at every tracked entry, so it also writes any changes the caller
            // left pending on UpdateDB before this method ran.
            this.SaveIfNeeded(UpdateDB);

            foreach (Codex365DbCUF.Main.CUF_DocumentAttributeType row in cufdb._documentAttributeTypes)
            {
                // Kind 1 selects the type conversion.
                Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeType attributestype = (Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeType)CUF365ConvertorsAttributes.CUFAttribute_To_DB(row, 0,1);
                UpdateDB._Update_DRADEVODocumentAttributeType.Add(attributestype);
            }
            this.SaveIfNeeded(UpdateDB);

            foreach (Codex365DbCUF.Main.CUF_DocumentAttributeSubject row in cufdb._documentAttributeSubjects)
            {
                // Kind 2 selects the subject conversion.
                Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeSubject attributesubject = (Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeSubject)CUF365ConvertorsAttributes.CUFAttribute_To_DB(row, 0,2);
                UpdateDB._Update_DRADEVODocumentAttributeSubject.Add(attributesubject);
            }
            this.SaveIfNeeded(UpdateDB);

            foreach (Codex365DbCUF.Main.CUF_DocumentAttributeWords row in cufdb._documentAttributeWords)
            {
                // Kind 3 selects the word conversion.
                Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeWords attributeword = (Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeWords)CUF365ConvertorsAttributes.CUFAttribute_To_DB(row, 0,3);
                UpdateDB._Update_DRADEVODocumentAttributeWords.Add(attributeword);
            }
            this.SaveIfNeeded(UpdateDB);


            // Reserved uses kind 6, the highest, although it is read fifth.
            foreach (Codex365DbCUF.Main.CUF_DocumentAttributeReserved row in cufdb._documentAttributeReserved)
            {
                Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeReserved attributereserved = (Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeReserved)CUF365ConvertorsAttributes.CUFAttribute_To_DB(row, 0, 6);
                UpdateDB._Update_DRADEVODocumentAttributeReserved.Add(attributereserved);
            }
            this.SaveIfNeeded(UpdateDB);

            foreach (Codex365DbCUF.Main.CUF_DocumentAttributeStatus row in cufdb._documentAttributeStatus)
            {
                // Kind 5 selects the status conversion.
                Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeStatus attributestatus = (Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeStatus)CUF365ConvertorsAttributes.CUFAttribute_To_DB(row, 0, 5);
                UpdateDB._Update_DRADEVODocumentAttributeStatus.Add(attributestatus);
            }
            this.SaveIfNeeded(UpdateDB);

            foreach (Codex365DbCUF.Main.CUF_DocumentAttributeCategory row in cufdb._documentAttributeCategory)
            {
                // Kind 4 selects the category conversion.
                Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeCategory attributestatus = (Codex365DbUpdate.DRADEVO.Main.Update_DRADEVODocumentAttributeCategory)CUF365ConvertorsAttributes.CUFAttribute_To_DB(row, 0, 4);
                UpdateDB._Update_DRADEVODocumentAttributeCategory.Add(attributestatus);
            }
            // After this last save nothing from this method is left pending; the saved entities
            // stay tracked as Unchanged in UpdateDB.
            this.SaveIfNeeded(UpdateDB);
        }
    }
}
