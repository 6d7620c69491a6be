/*
 * Copies the seven CGL document-attribute sets of the update database into the MasterCUF file's
 * shared attribute tables. Each row goes through CUF365ConvertorsAttributes.Attribute_To_CUF with
 * an integer fixed per set and is cast to the matching CUF entity type. The inherited SaveIfNeeded
 * runs after each set, inside the transaction the export opened on the file.
 */
using Codex365DbCUF.Main;
using Codex365DbUpdate.CGL.Main.Main;
using Calnero.Database;
using MasterCUF.SQLite;
using MasterCUFIO.MasterCUF.Interfaces;
using Calnero.CUF365.Domain.Convertors;

namespace MasterCUFIO.MasterCUF.WriteCUF;

public class
    WriteCUF365_CGLAttributes: WriteCUF_Base, IWriteCUF365_Attributes
{
    /// <summary>
    /// Called by CUF365ImportExport.ExportFromDatabaseToCUF365 after the system tables are written.
    /// A cast throws InvalidCastException if the converter returns another entity type, and the
    /// caller turns that into a rolled-back export returning false.
    /// </summary>
    public void Write_Update_DocumentAttributes(Codex365DbContext UpdateDB, Codex365MasterCUFContext cufdb)
    {
        foreach (var authors in UpdateDB!._Update_CGLDocumentAttributeAuthor!)
        {
            cufdb!._documentAttributeAuthors!.Add((CUF_DocumentAttributeAuthor) CUF365ConvertorsAttributes.Attribute_To_CUF(authors,0));
        }

        SaveIfNeeded(cufdb!);

        foreach (var types in UpdateDB!._Update_CGLDocumentAttributeType!)
        {
            cufdb!._documentAttributeTypes!.Add((CUF_DocumentAttributeType) CUF365ConvertorsAttributes.Attribute_To_CUF(types,1));
        }

        SaveIfNeeded(cufdb!);

        foreach (var subjects in UpdateDB!._Update_CGLDocumentAttributeSubject!)
        {
            cufdb!._documentAttributeSubjects!.Add((CUF_DocumentAttributeSubject) CUF365ConvertorsAttributes.Attribute_To_CUF(subjects,2));
        }

        SaveIfNeeded(cufdb!);

        foreach (var words in UpdateDB!._Update_CGLDocumentAttributeWords!)
        {
            cufdb!._documentAttributeWords!.Add((CUF_DocumentAttributeWords) CUF365ConvertorsAttributes.Attribute_To_CUF(words,3));
        }

        SaveIfNeeded(cufdb!);

        foreach (var resv in UpdateDB!._Update_CGLDocumentAttributeReserved!)
        {
            // The set integers are not in loop order: reserved passes 6, status 5 and category 4.
            cufdb!._documentAttributeReserved!.Add((CUF_DocumentAttributeReserved) CUF365ConvertorsAttributes.Attribute_To_CUF(resv,6));
        }

        SaveIfNeeded(cufdb);

        foreach (var status in UpdateDB!._Update_CGLDocumentAttributeStatus!)
        {
            cufdb!._documentAttributeStatus!.Add((CUF_DocumentAttributeStatus) CUF365ConvertorsAttributes.Attribute_To_CUF(status,5));
        }

        SaveIfNeeded(cufdb);

        foreach (var category in UpdateDB!._Update_CGLDocumentAttributeCategory!)
        {
            cufdb!._documentAttributeCategory!.Add((CUF_DocumentAttributeCategory) CUF365ConvertorsAttributes.Attribute_To_CUF(category,4));
        }

        SaveIfNeeded(cufdb);
    }
}
