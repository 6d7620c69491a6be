/*
 * Reads a summary of an update package into a Public_CUFUpdate_InfoBase, with async and sync
 * versions that run the same steps. Each call first checks the file with CUF365Validation and
 * throws if the check fails. It then opens a short-lived context and reads the application row and
 * the update row, both with Id 0. It also counts the documents marked for adding and for removal.
 * Any failure after the check is swallowed and reported through the Error flag instead of thrown.
 */
using Calnero.Database;
using Codex365DbCUF.Update;
using MasterCUF.SQLite;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using MasterCUFIO.MasterCUF;

namespace MasterCUFIO.CUF365;

public class CUF365UpdateFileInformation
{

    private string _cuf365_file;

    public CUF365UpdateFileInformation(string cuf365_file)
    {
        _cuf365_file = cuf365_file;
    }

    public bool IsCUF365()
    {
        return CUF365Validation.Validation(_cuf365_file);

    }
   
    public async Task<Public_CUFUpdate_InfoBase> GetUpdateInformationAsync()
    {
        // This check sits outside the try, so a file that fails validation throws to the caller
        // instead of coming back with Error set.
        if (!CUF365Validation.Validation(_cuf365_file))
        {
            throw new Exception("This is not a MasterCUF File");
        }

        var connectionStringBuilder = new SqliteConnectionStringBuilder();
        connectionStringBuilder.DataSource = _cuf365_file;

        var cufDbConfiguration =
                            new  CUFSqlLiteDbSettings( connectionStringBuilder.ConnectionString   ,  1200);
        

        using (var cufdb = new Codex365MasterCUFContext( cufDbConfiguration ))
        {

            var newrow = new Public_CUFUpdate_InfoBase();

            try
            {
                // If no row with Id 0 exists, s is null and the next line throws; the catch below
                // turns that into Error = true.
                var s =  await cufdb._cufForApplication.Where(w => w.Id == 0).AsNoTracking().FirstOrDefaultAsync();
                newrow.ApplicationId = s.Application;

                var row = await cufdb._updateInformation.Where(w => w.Id == 0).AsNoTracking().FirstOrDefaultAsync();
                newrow.RunOnCodexUpdateId = row.RunOnCodexUpdateId.ToString(); 
                // A missing document count becomes -1, and that -1 then feeds into the
                // DbEndQuantity sum below.
                newrow.DbDocumentQuantity = row.RunOnDbDocumentQuantity ?? -1;
                newrow.UpdateId = row.CodexUpdateId.ToString();

                var newcount = await cufdb._mainDocuments.Where(w => w.TODO == 1).CountAsync();
                var delds = await cufdb._mainDocuments.Where(w => w.TODO == -1).CountAsync();

                // Expected document total after the update. With 100 existing, 5 added and 2
                // removed: 100 + 5 - 2 = 103. With no stored count: -1 + 5 - 2 = 2.
                newrow.DbEndQuantity = newrow.DbDocumentQuantity + newcount - delds;
                newrow.UpdateDate = row.DbState;
                newrow.Error = false;
            }
            catch (Exception ex_)
            {
                newrow.Error = true;
            }
            return newrow;
        }
    }

    /// <summary>
    /// Same steps as GetUpdateInformationAsync, using blocking EF calls.
    /// </summary>
    public Public_CUFUpdate_InfoBase GetUpdateInformation()
    {
        if (!CUF365Validation.Validation(_cuf365_file))
        {
            throw new Exception("This is not a MasterCUF File");
        }

        var connectionStringBuilder = new SqliteConnectionStringBuilder();
        connectionStringBuilder.DataSource = _cuf365_file;

        var cufDbConfiguration =
            new CUFSqlLiteDbSettings(connectionStringBuilder.ConnectionString, 1200);
        
        
        using (var cufdb = new Codex365MasterCUFContext( cufDbConfiguration  ))
        {

            var newrow = new Public_CUFUpdate_InfoBase();

            try
            {
                var s = cufdb._cufForApplication.Where(w => w.Id == 0).AsNoTracking().FirstOrDefault();
                newrow.ApplicationId = s.Application;

                var row = cufdb._updateInformation.Where(w => w.Id == 0).AsNoTracking().FirstOrDefault();
                newrow.RunOnCodexUpdateId = row.RunOnCodexUpdateId.ToString();
                newrow.DbDocumentQuantity = row.RunOnDbDocumentQuantity ?? -1;
                newrow.UpdateId = row.CodexUpdateId.ToString();

                var newcount = cufdb._mainDocuments.Where(w => w.TODO == 1).Count();
                var delds = cufdb._mainDocuments.Where(w => w.TODO == -1).Count();

                newrow.DbEndQuantity = newrow.DbDocumentQuantity + newcount - delds;
                newrow.UpdateDate = row.DbState;
                newrow.Error = false;
            }
            catch (Exception ex_)
            {
                newrow.Error = true;
            }
            return newrow;
        }
    }
}


/// <summary>
/// Plain result object. Error tells whether the other fields were filled completely.
/// </summary>
public class Public_CUFUpdate_InfoBase
{
    public int ApplicationId { get; set; }

        public string RunOnCodexUpdateId { get; set; }

        public string UpdateId { get; set; }

        public int DbDocumentQuantity { get; set; }

        public int DbEndQuantity { get; set; }

        public DateTime UpdateDate { get; set; }


        public bool Error {  get; set; }

}
