/*
 * Opens a Codex365MasterCUFContext on the given SQLite file path with a 1200 timeout and keeps it
 * in a public field. Close and Dispose both dispose that one context.
 */
using Calnero.Database;
using MasterCUF.SQLite;
using MasterCUFIO.MasterCUF;

namespace CUF365UpdateFormat;

public class CUF365UpdateFileContext : IDisposable
{ 
    public Codex365MasterCUFContext _dbcontext;
    private CUFSqlLiteDbSettings _cufDbConfiguration;

    public CUF365UpdateFileContext(string mastercuf_file)
    {
        _cufDbConfiguration = new CUFSqlLiteDbSettings( SQLiteCodexUtil.GenerateSQLiteConnectionString(mastercuf_file),1200);
        _dbcontext = new Codex365MasterCUFContext( _cufDbConfiguration);
    }

    public void Close()
    {
        _dbcontext.Dispose();
    }

    public void Dispose()
    {
        Close();
    }
}
