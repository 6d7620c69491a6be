/*
 * Copies the seven Codex document-attribute sets of the update database into the MasterCUF file's
 * shared attribute tables, the same CUF tables the CGL and DRADEVO writers fill. Every source row
 * is converted by CUF365ConvertorsAttributes.Attribute_To_CUF with a per-set integer, cast to the
 * CUF entity type and added. SaveIfNeeded from WriteCUF_Base runs once per set.
 */
using Codex365DbCUF.Main;
using Codex365DbUpdate.Codex.Main;
using Calnero.Database;
using Calnero.CUF365.Domain.Convertors;
using MasterCUF.SQLite;
using MasterCUFIO.MasterCUF.Interfaces;

namespace MasterCUFIO.MasterCUF.WriteCUF;

public class
    WriteCUF365_CodexAttributes: WriteCUF_Base, IWriteCUF365_Attributes
{
    /// <summary>
    /// Selected for application 2 by WriteCUF365_Factory_Attributes. It runs inside the export's
    /// SQLite transaction, so a failed cast or save here makes the export return false with the
    /// file rolled back.
    /// </summary>
    public void Write_Update_DocumentAttributes(Codex365DbContext UpdateDB, Codex365MasterCUFContext cufdb)
    {
        foreach (var authors in UpdateDB!._Update_CodexDocumentAttributeAuthor!)
        {
            cufdb!._documentAttributeAuthors!.Add((CUF_DocumentAttributeAuthor) CUF365ConvertorsAttributes.Attribute_To_CUF(authors,0));
        }

        SaveIfNeeded(cufdb!);

        foreach (var types in UpdateDB!._Update_CodexDocumentAttributeType!)
        {
            cufdb!._documentAttributeTypes!.Add((CUF_DocumentAttributeType) CUF365ConvertorsAttributes.Attribute_To_CUF(types,1));
        }

        SaveIfNeeded(cufdb!);

        foreach (var subjects in UpdateDB!._Update_CodexDocumentAttributeSubject!)
        {
            cufdb!._documentAttributeSubjects!.Add((CUF_DocumentAttributeSubject) CUF365ConvertorsAttributes.Attribute_To_CUF(subjects,2));
        }

        SaveIfNeeded(cufdb!);

        foreach (var words in UpdateDB!._Update_CodexDocumentAttributeWords!)
        {
            cufdb!._documentAttributeWords!.Add((CUF_DocumentAttributeWords) CUF365ConvertorsAttributes.Attribute_To_CUF(words,3));
        }

        SaveIfNeeded(cufdb!);

        // Reserved passes 6, while status and category below pass 5 and 4, so the integers do not
        // follow the loop order.
        foreach (var resv in UpdateDB!._Update_CodexDocumentAttributeReserved!)
        {
            cufdb!._documentAttributeReserved!.Add((CUF_DocumentAttributeReserved) CUF365ConvertorsAttributes.Attribute_To_CUF(resv,6));
        }

        SaveIfNeeded(cufdb!);

        foreach (var status in UpdateDB!._Update_CodexDocumentAttributeStatus!)
        {
            cufdb!._documentAttributeStatus!.Add((CUF_DocumentAttributeStatus) CUF365ConvertorsAttributes.Attribute_To_CUF(status,5));
        }

        SaveIfNeeded(cufdb);

        foreach (var category in UpdateDB!._Update_CodexDocumentAttributeCategory!)
        {
            cufdb!._documentAttributeCategory!.Add((CUF_DocumentAttributeCategory) CUF365ConvertorsAttributes.Attribute_To_CUF(category,4));
        }

        SaveIfNeeded(cufdb!);
    }
}
