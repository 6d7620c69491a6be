/*
 * Copies the seven document attribute collections of a CUF file context into the CGL update tables
 * of a Codex365 database context. Each source row goes through CUFAttribute_To_DB with the CGL
 * application id and its attribute kind. The result is cast to the matching CGL update entity
 * before it is added. The kinds run in a fixed order (author, type, subject, keywords, reserved,
 * status, category), and SaveIfNeeded is called on UpdateDB after each one.
 */
using Calnero.CUF365.Domain.Convertors;
using Calnero.Database;
using Codex365DbUpdate.CGL.Main.Main;
using MasterCUF.SQLite;
using MasterCUFIO.MasterCUF.Interfaces;
using System;

namespace MasterCUFIO.MasterCUF.ReadCUF
{
    public class ReadCUF365_CGLAttributes : ReadCUF_Base, IReadCUF365_Attributes
    {
        public void Read_Update_DocumentAttributes(Codex365MasterCUFContext cufdb, Codex365DbContext UpdateDB)
        {
            // Every converted row in this method gets the same CGL application value; only the
            // attribute kind changes between loops.
            int Application = (int)Codex365Object.Application.CGL;

            // An empty collection adds nothing, but the SaveIfNeeded call after the loop still
            // runs.
            foreach (Codex365DbCUF.Main.CUF_DocumentAttributeAuthor row in cufdb._documentAttributeAuthors)
            {
                // The converter result is cast explicitly, so a result of any other type throws
                // InvalidCastException and the remaining kinds are never processed.
                UpdateDB._Update_CGLDocumentAttributeAuthor.Add((Update_CGLDocumentAttributeAuthor)CUF365ConvertorsAttributes.CUFAttribute_To_DB(row, Application, (int)Codex365Object.AttributeType.Author));
            }
            SaveIfNeeded(UpdateDB);

            foreach (Codex365DbCUF.Main.CUF_DocumentAttributeType row in cufdb._documentAttributeTypes)
            {
                UpdateDB._Update_CGLDocumentAttributeType.Add((Update_CGLDocumentAttributeType)CUF365ConvertorsAttributes.CUFAttribute_To_DB(row, Application, (int)Codex365Object.AttributeType.Type));
            }
            SaveIfNeeded(UpdateDB);

            foreach (Codex365DbCUF.Main.CUF_DocumentAttributeSubject row in cufdb._documentAttributeSubjects)
            {
                UpdateDB._Update_CGLDocumentAttributeSubject.Add((Update_CGLDocumentAttributeSubject)CUF365ConvertorsAttributes.CUFAttribute_To_DB(row, Application, (int)Codex365Object.AttributeType.Subject));
            }
            SaveIfNeeded(UpdateDB);

            // Rows of the words collection are converted with the Keywords attribute kind.
            foreach (Codex365DbCUF.Main.CUF_DocumentAttributeWords row in cufdb._documentAttributeWords)
            {
                UpdateDB._Update_CGLDocumentAttributeWords.Add((Update_CGLDocumentAttributeWords)CUF365ConvertorsAttributes.CUFAttribute_To_DB(row, Application, (int)Codex365Object.AttributeType.Keywords));
            }
            SaveIfNeeded(UpdateDB);

            foreach (Codex365DbCUF.Main.CUF_DocumentAttributeReserved row in cufdb._documentAttributeReserved)
            {
                UpdateDB._Update_CGLDocumentAttributeReserved.Add((Update_CGLDocumentAttributeReserved)CUF365ConvertorsAttributes.CUFAttribute_To_DB(row, Application, (int)Codex365Object.AttributeType.Reserved));
            }
            SaveIfNeeded(UpdateDB);

            foreach (Codex365DbCUF.Main.CUF_DocumentAttributeStatus row in cufdb._documentAttributeStatus)
            {
                UpdateDB._Update_CGLDocumentAttributeStatus.Add((Update_CGLDocumentAttributeStatus)CUF365ConvertorsAttributes.CUFAttribute_To_DB(row, Application, (int)Codex365Object.AttributeType.Status));
            }
            SaveIfNeeded(UpdateDB);

            foreach (Codex365DbCUF.Main.CUF_DocumentAttributeCategory row in cufdb._documentAttributeCategory)
            {
                UpdateDB._Update_CGLDocumentAttributeCategory.Add((Update_CGLDocumentAttributeCategory)CUF365ConvertorsAttributes.CUFAttribute_To_DB(row, Application, (int)Codex365Object.AttributeType.Category));
            }
            SaveIfNeeded(UpdateDB);
        }
    }
}
