/*
 * Gives one object for working with a single package path. It creates an empty package by applying
 * EF migrations, validates the file, cleans it, and reads its update and version rows. Validation,
 * cleanup and reading all hand off to CUF365Validation, CUF365CleanUp and CUF365Information on the
 * same path.
 */
using Calnero.Database;
using Codex365DbCUF.Update;
using MasterCUF.SQLite;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using MasterCUFIO.MasterCUF;

namespace MasterCUFIO.Oprations;

public class CUF365UpdateFile
{
    private string _mastercuf_file;

    private CUFSqlLiteDbSettings _cufDbConfiguration;

    private string _updateDbConfiguration = "";
    private int _forApplication = -1;

    private Microsoft.Extensions.Logging.ILogger _logger;



    /// <summary>
    /// Stores the path and the application code, and prepares settings with a 1200 timeout. Nothing
    /// is opened yet.
    /// </summary>
    public CUF365UpdateFile(string mastercuf_file, int forApplication, ILogger logger = null)
    {
       

        _mastercuf_file = mastercuf_file;
        _forApplication = forApplication;

        _cufDbConfiguration = new CUFSqlLiteDbSettings(SQLiteCodexUtil.GenerateSQLiteConnectionString(mastercuf_file), 1200);

        _logger = logger;
    }

    /// <summary>
    /// Same as the other constructor, and also keeps a second connection string for an update
    /// database.
    /// </summary>
    public CUF365UpdateFile(string mastercuf_file, int forApplication, string updateDbConfigurationConnectionString, ILogger logger = null)
    {
        _mastercuf_file = mastercuf_file;
        _forApplication = forApplication;
        _updateDbConfiguration = updateDbConfigurationConnectionString;


        _cufDbConfiguration = new CUFSqlLiteDbSettings(SQLiteCodexUtil.GenerateSQLiteConnectionString(mastercuf_file), 1200);

        _logger = logger;
    }

    /// <summary>
    /// With overwrite set, an existing file is deleted first, so migrations build a new schema.
    /// Without it, Migrate runs against whatever file already exists.
    /// </summary>
    public void CreateEmptyCUF365Update(bool overwrite = false)
    {
        if (overwrite)
        {
            if (System.IO.File.Exists(_mastercuf_file))
                System.IO.File.Delete(_mastercuf_file);
        }

        var connectionStringBuilder = new SqliteConnectionStringBuilder();
        connectionStringBuilder.DataSource = _mastercuf_file;




        var Toptions = new CUFSqlLiteDbSettings(connectionStringBuilder.ConnectionString, 1200);
        // Replaces the built connection string with one that quotes the path, and lowers the
        // timeout from 1200 to 120.
        Toptions.ConnectionString = "Data Source='" + _mastercuf_file + "'; ";
        Toptions.OperationTimeout = 120;

        try { 

        using (Codex365MasterCUFContext CE_Dbcontext = new  Codex365MasterCUFContext(Toptions  ))
        {
            // EF Core Migrate creates the database file if it is missing and applies any pending
            // migrations.
            CE_Dbcontext.Database.Migrate();
            }
                
        }
        catch (Exception ex)
        {
            throw ex;
                
        }          
    }


    /// <summary>
    /// Static form of the instance method, with the same overwrite, quoting and timeout steps, but
    /// no try/catch around Migrate.
    /// </summary>
    public static void CreateEmptyCUF365Update(string mastercuf_file, bool overwrite = false)
    {
        
        if (overwrite)
        {
            if (System.IO.File.Exists(mastercuf_file))
                System.IO.File.Delete(mastercuf_file);
        }

        var connectionStringBuilder = new SqliteConnectionStringBuilder();
        connectionStringBuilder.DataSource = mastercuf_file;




        var Toptions = new CUFSqlLiteDbSettings(connectionStringBuilder.ConnectionString, 1200);
        Toptions.ConnectionString = "Data Source='" + mastercuf_file + "'; ";
        Toptions.OperationTimeout = 120;

        using (Codex365MasterCUFContext CE_Dbcontext = new Codex365MasterCUFContext(Toptions))
        {

            CE_Dbcontext.Database.Migrate();

        }

    }

    /// <summary>
    /// Returns false rather than throwing when the file is not a package.
    /// </summary>
    public bool Validate()
    {

        CUF365Validation validation = new CUF365Validation(_mastercuf_file);
        return validation.Validation();
    }


    public static bool Validate(string mastercuf_file)
    {

        CUF365Validation validation = new CUF365Validation(mastercuf_file);
        return validation.Validation();
    }

    /// <summary>
    /// Deletes every row in the package and writes the fixed version row back.
    /// </summary>
    public void CleanUp()
    {

        CUF365CleanUp cleanUp = new CUF365CleanUp(_mastercuf_file);
        cleanUp.CleanUp();
    }

    /// <summary>
    /// Throws for a file that fails validation. Returns null when the package has no update row
    /// with Id 0.
    /// </summary>
    public CUF_UpdateInformation GetUpdateInformation()
    {
        return CUF365Information.GetUpdateInformation(_mastercuf_file);
    }


    /// <summary>
    /// Behaves like GetUpdateInformation, but reads the version row with Id 0.
    /// </summary>
    public CUF_VersionInformation GetVersion()
    {
        return CUF365Information.GetVersion(_mastercuf_file);
    }

}
