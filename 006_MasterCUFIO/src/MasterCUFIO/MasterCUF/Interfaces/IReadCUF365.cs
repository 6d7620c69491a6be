using MasterCUF.SQLite;
using Calnero.Database;

using System.Linq;
using Microsoft.EntityFrameworkCore;

namespace MasterCUFIO.MasterCUF.Interfaces;

/// <summary>
/// MasterCUF Interfaces for the ReadCUF system
/// Read HIR (CUF) secondary tables data from the CUF 3.65 binary data file and write into the Codex365 database.
/// </summary>

public interface IReadCUF365_SummaryTables
{
    /// <summary>
    ///Read from the table CUF 3.65 (HIR) summary table “V1 STMP Table” and Write/Update into the Codex365 Database.
    /// </summary>
    public void Read_Update_Scripts(global::MasterCUF.SQLite.Codex365MasterCUFContext cufdb, Codex365DbContext UpdateDB);

    /// <summary>
    ///Read from Table CUF 3.65 (HIR) binary data file and Write/Update into the Codex365 Database table “#info$” the version and other offset info.
    /// </summary>
    public void Read_Update_Info(global::MasterCUF.SQLite.Codex365MasterCUFContext cufdb, Codex365DbContext UpdateDB);
}


/// <summary>
/// Mirror of the read contract in the other direction. Parameter order is reversed here: the
/// Codex365 database comes first as the source and the CUF context second as the destination, so
/// every interface lists source before destination.
/// </summary>
public interface IWriteCUF365_SummaryTables
{
    /// <summary>
    ///Read from the Codex365 Database Scripts table and Write/Update into the CUF 3.65 (HIR) summary table “V1 STMP Table”.
    /// </summary>
    public void Write_Update_Scripts(Codex365DbContext UpdateDB, global::MasterCUF.SQLite.Codex365MasterCUFContext cufdb);

    /// <summary>
    ///Read from the Codex365 Database table “#info$” and Write/Update into Table CUF 3.65 (HIR) binary data file the version and other offset info.
    /// </summary>
    public void Write_Update_Info(Codex365DbContext UpdateDB, global::MasterCUF.SQLite.Codex365MasterCUFContext cufdb);
}


/// <summary>
/// Document reads take the CUF context first as the source and the Codex365 database second as the
/// target. Main and history documents come from separate CUF files, so each has its own method.
/// </summary>
public interface IReadCUF365_Documents
{
    /// <summary>
    /// Read Main Document from the CUF 3.65 U_SFILE and Write/Update into the Codex365 Database.
    /// </summary>
    public void Read_Update_MainDocument(global::MasterCUF.SQLite.Codex365MasterCUFContext cufdb, Codex365DbContext UpdateDB);

    /// <summary>
    /// Read History Document from the CUF 3.65 U_HFILE and Write/Update into the Codex365 Database.
    /// </summary>
    public void Read_Update_HistoryDocument(global::MasterCUF.SQLite.Codex365MasterCUFContext cufdb, Codex365DbContext UpdateDB);
}

/// <summary>
/// Writes documents back from the Codex365 database into the CUF data. The source context is passed
/// first, as in the other write contracts, so swapping the two arguments would not compile.
/// </summary>
public interface IWriteCUF365_Documents
{
    /// <summary>
    /// Read Main Document from the Codex365 Database and Write/Update into the CUF 3.65 U_MFILE.
    /// </summary>
    public void Write_Update_MainDocument(Codex365DbContext UpdateDB, global::MasterCUF.SQLite.Codex365MasterCUFContext cufdb);

    /// <summary>
    /// Read History Document from the Codex365 Database and Write/Update into the CUF 3.65 U_MFILE.
    /// </summary>
    public void Write_Update_HistoryDocument(Codex365DbContext UpdateDB, global::MasterCUF.SQLite.Codex365MasterCUFContext cufdb);
}

/// <summary>
/// Attributes are written into the CUF data from the Codex365 database, with the source context
/// first like the other write contracts.
/// </summary>
public interface IWriteCUF365_Attributes
{
    /// <summary>
    /// Read Document Attributes from the Codex365 Database and Write/Update into the CUF 3.65 data.
    /// </summary>
    public void Write_Update_DocumentAttributes(Codex365DbContext UpdateDB, global::MasterCUF.SQLite.Codex365MasterCUFContext cufdb);

}
