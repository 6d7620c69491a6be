/*
 * Public entry point for a MasterCUF SQLite file. It creates an empty file by applying the
 * context's migrations, validates it, cleans it up, reads its update and version information, and
 * moves data to or from the update database. File-only operations need just the path, so either
 * constructor serves them. Export and import also need the connection string from the second
 * constructor. Each run goes to a new CUF365ImportExport built from this instance's path,
 * application number, connection string and logger, and static overloads of create and validate
 * work from a path alone.
 */
using Calnero.Database;
using Calnero.MasterCUF.Exceptions;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System.Diagnostics.CodeAnalysis;
using Codex365DbCUF.Update;
using MasterCUF.SQLite;
using MasterCUFIO.MasterCUF;

namespace MasterCUFIO.Oprations;


[SuppressMessage("ReSharper", "RedundantNameQualifier")]
public class CUF365PGIO
{
    private string _mastercuf_file;
    private CUFSqlLiteDbSettings _cufDbConfiguration;
    private ILogger _logger;
    private string _updateDbConfiguration = "";
    /// <summary>
    /// Starts at -1 until a constructor sets it, then is passed unchanged to CUF365ImportExport,
    /// which picks its per-application readers and writers from it.
    /// </summary>
    private int _forApplication = -1;


    /// <summary>
    /// For MasterCUF Creation And Reading
    /// </summary>
    /// <param name="mastercuf_file">Path to Db File</param>
    /// <param name="forApplication">Dataset For Application</param>
    /// <param name="logger" >Logging</param>
    public CUF365PGIO(string mastercuf_file, int forApplication, ILogger? logger = null)
    {
        this._mastercuf_file = mastercuf_file;
        this._forApplication = forApplication;
        _cufDbConfiguration = new CUFSqlLiteDbSettings(SQLiteCodexUtil.GenerateSQLiteConnectionString(mastercuf_file), 1200);
        _logger = logger!;

        
    } 
    
  
    /// <summary>
    /// For MasterCUF Creation And Reading
    /// </summary>
    /// <param name="mastercuf_file">Path to Db File</param>
    /// <param name="forApplication">Dataset For Application</param>
    /// <param name="updateDbConfigurationConnectionString">Postgres Update Database Connection</param>
    /// <param name="logger" >Logging</param>
    public CUF365PGIO(string mastercuf_file, int forApplication, string updateDbConfigurationConnectionString, ILogger? logger = null)
    {
        this._mastercuf_file = mastercuf_file;
        this._forApplication = forApplication;
        _updateDbConfiguration = updateDbConfigurationConnectionString;
        _cufDbConfiguration = new CUFSqlLiteDbSettings(SQLiteCodexUtil.GenerateSQLiteConnectionString(mastercuf_file), 1200);
        _logger = logger!;
      
        
    }

    [SuppressMessage("ReSharper", "RedundantNameQualifier")]
    public void CreateEmptyCUF365Update(bool overwrite = false)
    {
       
        // With overwrite the old file is removed first, so Migrate builds the whole schema in a
        // fresh file; without it Migrate applies only the migrations the existing file lacks.
        if (overwrite && File.Exists(_mastercuf_file))
            File.Delete(_mastercuf_file);

        SqliteConnectionStringBuilder sqlStr = new SqliteConnectionStringBuilder();
        sqlStr.DataSource = _mastercuf_file;

        var connectionString = $"Data Source='{_mastercuf_file}'; ";
            

        // The builder's string is replaced by the hand-built one that wraps the path in single
        // quotes, and the timeout given as 1200 is overridden to 120 before the context opens.
        var connectionSettings = new CUFSqlLiteDbSettings(sqlStr.ConnectionString, 1200){ConnectionString= connectionString, OperationTimeout =120};

        try
        {
            using (Codex365MasterCUFContext CUFEntityDB = new Codex365MasterCUFContext(connectionSettings))
            {
                CUFEntityDB.Database.Migrate();
            }
        }
        catch (Exception e)
        {
            throw e;
        }

        return;
    }

    [SuppressMessage("ReSharper", "RedundantNameQualifier")]
    public static void CreateEmptyCUF365Update(string mastercuf_file, bool overwrite = false)
    {
        
        // Same steps as the instance overload, for callers holding only a path; exceptions from
        // Migrate reach the caller directly.
        if (overwrite && File.Exists(mastercuf_file))
            File.Delete(mastercuf_file);

        SqliteConnectionStringBuilder sqlStr = new SqliteConnectionStringBuilder();
        sqlStr.DataSource = mastercuf_file;
        

        var connectionString = $"Data Source='{mastercuf_file}'; ";

        var connectionSettings = new CUFSqlLiteDbSettings(sqlStr.ConnectionString, 1200);
        connectionSettings.ConnectionString = connectionString;

        connectionSettings.OperationTimeout = 120;

        using (Codex365MasterCUFContext CUFEntityDB = new Codex365MasterCUFContext(connectionSettings))
        {
            CUFEntityDB.Database.Migrate();
        }

        return;
    }

    [SuppressMessage("ReSharper", "RedundantNameQualifier")]
    public bool Validate()
    {
        var validate = new CUF365Validation(_mastercuf_file);

        return validate.Validation();
    
    }
    
    [SuppressMessage("ReSharper", "RedundantNameQualifier")]
    public static bool Validate(string mastercuf_file)
    {
        var validate = new CUF365Validation(mastercuf_file);

        return validate.Validation();
    
    }

    public void CleanUp()
    {
        var cleanUp = new CUF365CleanUp(_mastercuf_file);
        cleanUp.CleanUp();
    }
    
    /// <summary>
    /// Reads straight from the stored path rather than through _cufDbConfiguration.
    /// </summary>
    public CUF_UpdateInformation GetUpdateInformation()
    {
        return CUF365Information.GetUpdateInformation(_mastercuf_file);
    }

    [SuppressMessage("ReSharper", "RedundantNameQualifier")]
    public CUF_VersionInformation GetVersion()
    {
        return CUF365Information.GetVersion(_mastercuf_file);
    }

    /// <summary>
    /// Export From Database to CUF365
    /// </summary>
    /// <exception cref="CodexCUFException"></exception>
    [SuppressMessage("ReSharper", "RedundantNameQualifier")]
    public bool ExportFromDatabaseToCUF365()
    {
        // A new CUF365ImportExport is built per call, so no context or transaction outlives one
        // export. The result is true only after the file transaction committed.
        if(this._updateDbConfiguration == null)
            throw new CodexCUFException("Postgres Database Not Initialized");
        
        var exportFromDatabaseToCUF = new CUF365ImportExport(this._mastercuf_file, this._updateDbConfiguration, this._forApplication, this._logger);

        return exportFromDatabaseToCUF.ExportFromDatabaseToCUF365();
    }

    /// <summary>
    /// Import from CUF365 to Database
    /// </summary>
    /// <exception cref="CodexCUFException"></exception>
    [SuppressMessage("ReSharper", "RedundantNameQualifier")]
    public int ReadFromCUF365ToDatabase()
    {
        // Returns the import code unchanged: 0 on success, 6 when the file's application does not
        // match _forApplication, and 1001 when a step failed and the update database was rolled
        // back.
        if(this._updateDbConfiguration == null)
            throw new CodexCUFException("Postgres Database Not Initialized");
        
        var importFromCUFToDatabase = new CUF365ImportExport(this._mastercuf_file, this._updateDbConfiguration, this._forApplication, this._logger);

        return importFromCUFToDatabase.ReadFromCUF365ToDatabase();
    }
    
   
}
