/*
 * Loads the document attributes held in a CUF file context into the Codex update tables of a
 * Codex365 database context. The seven attribute sets are handled one after another, in the same
 * order as for CGL. Each row is converted by CUFAttribute_To_DB with the Codex application id and
 * its attribute kind, then cast to the Codex update entity for that set. SaveIfNeeded is called on
 * UpdateDB once per set, after its loop.
 */
using Calnero.CUF365.Domain.Convertors;
using Calnero.Database;
using Codex365DbUpdate.Codex.Main;
using MasterCUF.SQLite;
using MasterCUFIO.MasterCUF.Interfaces;
using System;

namespace MasterCUFIO.MasterCUF.ReadCUF
{
    public class ReadCUF365_CodexAttributes : ReadCUF_Base, IReadCUF365_Attributes
    {
        public void Read_Update_DocumentAttributes(Codex365MasterCUFContext cufdb, Codex365DbContext UpdateDB)
        {
            // The application value is fixed for the whole method, so rows from every set are
            // tagged as Codex.
            int Application = (int)Codex365Object.Application.Codex;

            // Empty sets add nothing, and the save call after them still runs.
            foreach (Codex365DbCUF.Main.CUF_DocumentAttributeAuthor row in cufdb._documentAttributeAuthors)
            {
                // An explicit cast: a converter result of any other type throws
                // InvalidCastException, which stops the method before later sets are read.
                UpdateDB._Update_CodexDocumentAttributeAuthor.Add((Update_CodexDocumentAttributeAuthor)CUF365ConvertorsAttributes.CUFAttribute_To_DB(row, Application, (int)Codex365Object.AttributeType.Author));
            }
            SaveIfNeeded(UpdateDB);

            foreach (Codex365DbCUF.Main.CUF_DocumentAttributeType row in cufdb._documentAttributeTypes)
            {
                UpdateDB._Update_CodexDocumentAttributeType.Add((Update_CodexDocumentAttributeType)CUF365ConvertorsAttributes.CUFAttribute_To_DB(row, Application, (int)Codex365Object.AttributeType.Type));
            }
            SaveIfNeeded(UpdateDB);

            foreach (Codex365DbCUF.Main.CUF_DocumentAttributeSubject row in cufdb._documentAttributeSubjects)
            {
                UpdateDB._Update_CodexDocumentAttributeSubject.Add((Update_CodexDocumentAttributeSubject)CUF365ConvertorsAttributes.CUFAttribute_To_DB(row, Application, (int)Codex365Object.AttributeType.Subject));
            }
            SaveIfNeeded(UpdateDB);

            // The words set is converted with the Keywords attribute kind.
            foreach (Codex365DbCUF.Main.CUF_DocumentAttributeWords row in cufdb._documentAttributeWords)
            {
                UpdateDB._Update_CodexDocumentAttributeWords.Add((Update_CodexDocumentAttributeWords)CUF365ConvertorsAttributes.CUFAttribute_To_DB(row, Application, (int)Codex365Object.AttributeType.Keywords));
            }
            SaveIfNeeded(UpdateDB);

            foreach (Codex365DbCUF.Main.CUF_DocumentAttributeReserved row in cufdb._documentAttributeReserved)
            {
                UpdateDB._Update_CodexDocumentAttributeReserved.Add((Update_CodexDocumentAttributeReserved)CUF365ConvertorsAttributes.CUFAttribute_To_DB(row, Application, (int)Codex365Object.AttributeType.Reserved));
            }
            SaveIfNeeded(UpdateDB);

            foreach (Codex365DbCUF.Main.CUF_DocumentAttributeStatus row in cufdb._documentAttributeStatus)
            {
                UpdateDB._Update_CodexDocumentAttributeStatus.Add((Update_CodexDocumentAttributeStatus)CUF365ConvertorsAttributes.CUFAttribute_To_DB(row, Application, (int)Codex365Object.AttributeType.Status));
            }
            SaveIfNeeded(UpdateDB);

            foreach (Codex365DbCUF.Main.CUF_DocumentAttributeCategory row in cufdb._documentAttributeCategory)
            {
                UpdateDB._Update_CodexDocumentAttributeCategory.Add((Update_CodexDocumentAttributeCategory)CUF365ConvertorsAttributes.CUFAttribute_To_DB(row, Application, (int)Codex365Object.AttributeType.Category));
            }
            SaveIfNeeded(UpdateDB);
        }
    }
}
