/*
 * Reads single rows from an update package, either the update information or the version
 * information, each taken as the row with Id 0. Both readers validate the file first, then open a
 * short-lived context and return the entity they found. The static overloads only build an
 * instance for the given path and call the matching method.
 */
using Calnero.Database;
using Codex365DbCUF.Update;
using MasterCUF.SQLite;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;


namespace MasterCUFIO.MasterCUF;

public class CUF365Information : ICUF365Information
{
    private string _mastercuf_file;

    public CUF365Information(string mastercuf_file)
    {
        _mastercuf_file = mastercuf_file;
    }

    public static CUF_VersionInformation GetVersion(string mastercuf_file)
    {
        var cuf365Information = new CUF365Information(mastercuf_file);
        return cuf365Information.GetVersion();
    }

    
    public static CUF_UpdateInformation GetUpdateInformation(string mastercuf_file)
    {
        var cuf365Information = new CUF365Information(mastercuf_file);
        return cuf365Information.GetUpdateInformation();
    }
    
    public CUF_UpdateInformation GetUpdateInformation()
    {
        // A file that fails CUF365Validation throws here before any connection is opened.
        if (!CUF365Validation.Validation(_mastercuf_file))
        {
            throw new Exception("This is not a MasterCUF File");
        }

        var connectionStringBuilder = new SqliteConnectionStringBuilder();
        connectionStringBuilder.DataSource = _mastercuf_file;

        var cufDbConfiguration =
            new CUFSqlLiteDbSettings(connectionStringBuilder.ConnectionString, 1200);
        
        using (var cufdb = new Codex365MasterCUFContext(cufDbConfiguration))
        {
            // The row is returned after the context is disposed, so it is a detached object and
            // later changes to it are not saved anywhere.
            var versionInfo = cufdb._updateInformation.Where(w => w.Id == 0).FirstOrDefault();
            // This branch creates an exception without throwing it, so when no row with Id 0
            // exists the method returns null.
            if (versionInfo == null)
            {
                new Exception("Information is empty");
            }

            return versionInfo;
        }
    }

    public CUF_VersionInformation GetVersion()
    {
        if (!CUF365Validation.Validation(_mastercuf_file))
        {
            throw new Exception("This is not a MasterCUF File");
        }
        
        var connectionStringBuilder = new SqliteConnectionStringBuilder();
        connectionStringBuilder.DataSource = _mastercuf_file;

        var cufDbConfiguration =
            new CUFSqlLiteDbSettings(connectionStringBuilder.ConnectionString, 1200);
        

        using (var cufdb = new Codex365MasterCUFContext(cufDbConfiguration))
        {

            // Same lookup against the version table. CUF365CleanUp keeps exactly this Id 0 row.
            var versionInfo = cufdb._cufVersionInformation.Where(w => w.Id == 0).FirstOrDefault();
            if (versionInfo == null)
            {
                new Exception("Information is empty");
            }

            return versionInfo;
        }
    }
    
    
}
