using System;
using System.Linq;
using System.Threading.Tasks;
using Codex.Codex365.CodexR4DataInterface;
using Codex.Codex365.Models;
using Microsoft.AspNetCore.SignalR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Win32;

namespace LanbeTra
{
    public partial class Codex365InternalDataAccessV1APIPostgress : ICodex365InternalV1DataAccessAPI
    {

        /// <summary>
        /// Returns a fresh object on each call; nothing is cached between calls.
        /// </summary>
        public async Task<Codex365UpdateDatabaseState> GetUpdateDB365StateAsync()
        {
            Codex365UpdateDatabaseState codex365UpdateDatabaseState = new Codex365UpdateDatabaseState();

            // The using declaration keeps the context alive until the method returns, so it is
            // disposed only after the last awaited count.
            using var db = Calnero.Database.Codex365DbContextFactory.GetCodex365DbContext(_dbConfiguration);

            var CurrentCodex = await db._Update_CodexMainDocuments
            .AsNoTracking()
            .GroupBy(p => p.TODO)
            .Select(g => new { ToDo = g.Key,  Quantity = g.Count() }) 
            .ToListAsync();

            // Extract the corresponding 'Quantity' values.
            codex365UpdateDatabaseState.Codex_New_Document_Quantity = CurrentCodex.Where(w => w.ToDo == 1).Select(s => s.Quantity).DefaultIfEmpty(0).FirstOrDefault();
            // DefaultIfEmpty(0) turns a missing group into 0, so with {1: 5, -1: 2} this gives 0,
            // while the new and delete counts get 5 and 2.
            codex365UpdateDatabaseState.Codex_Change_Document_Quantity = CurrentCodex.Where(w => w.ToDo == 0).Select(s => s.Quantity).DefaultIfEmpty(0).FirstOrDefault();
            codex365UpdateDatabaseState.Codex_Del_Document_Quantity = CurrentCodex.Where(w => w.ToDo == -1).Select(s => s.Quantity).DefaultIfEmpty(0).FirstOrDefault();
            codex365UpdateDatabaseState.Codex_Document_Quantity = CurrentCodex.Sum(w => w.Quantity);


            // Current CGL
            codex365UpdateDatabaseState.CGL_Document_Quantity = await db._Update_CGLMainDocuments.AsNoTracking().CountAsync();
            codex365UpdateDatabaseState.CGL_New_Document_Quantity = await db._Update_CGLMainDocuments.AsNoTracking().Where(c => c.TODO == 1).CountAsync();
            codex365UpdateDatabaseState.CGL_Change_Document_Quantity = await db._Update_CGLMainDocuments.AsNoTracking().Where(c => c.TODO == 0).CountAsync();
            codex365UpdateDatabaseState.CGL_Del_Document_Quantity = await db._Update_CGLMainDocuments.AsNoTracking().Where(c => c.TODO == -1).CountAsync();

            // Current DRADEVO
            codex365UpdateDatabaseState.DRADEVO_Document_Quantity = await db._Update_DRADEVOMainDocuments.AsNoTracking().CountAsync();
            codex365UpdateDatabaseState.DRADEVO_New_Document_Quantity = await db._Update_DRADEVOMainDocuments.AsNoTracking().Where(c => c.TODO == 1).CountAsync();
            codex365UpdateDatabaseState.DRADEVO_Change_Document_Quantity = await db._Update_DRADEVOMainDocuments.AsNoTracking().Where(c => c.TODO == 0).CountAsync();
            codex365UpdateDatabaseState.DRADEVO_Del_Document_Quantity = await db._Update_DRADEVOMainDocuments.AsNoTracking().Where(c => c.TODO == -1).CountAsync();

            //Codex History
            codex365UpdateDatabaseState.Codex_History_Document_Quantity = await db._Update_CodexHistoryDocuments.AsNoTracking().CountAsync();
            codex365UpdateDatabaseState.Codex_History_New_Document_Quantity = await db._Update_CodexHistoryDocuments.AsNoTracking().Where(c => c.TODO == 1).CountAsync();
            codex365UpdateDatabaseState.Codex_History_Change_Document_Quantity = await db._Update_CodexHistoryDocuments.AsNoTracking().Where(c => c.TODO == 0).CountAsync();
            codex365UpdateDatabaseState.Codex_History_Del_Document_Quantity = await db._Update_CodexHistoryDocuments.AsNoTracking().Where(c => c.TODO == -1).CountAsync();


            //CGL History
            codex365UpdateDatabaseState.CGL_History_Document_Quantity = await db._Update_CGLHistoryDocuments.AsNoTracking().CountAsync();
            codex365UpdateDatabaseState.CGL_History_New_Document_Quantity = await db._Update_CGLHistoryDocuments.AsNoTracking().Where(c => c.TODO == 1).CountAsync();
            codex365UpdateDatabaseState.CGL_History_Change_Document_Quantity = await db._Update_CGLHistoryDocuments.AsNoTracking().Where(c => c.TODO == 0).CountAsync();
            codex365UpdateDatabaseState.CGL_History_Del_Document_Quantity = await db._Update_CGLHistoryDocuments.AsNoTracking().Where(c => c.TODO == -1).CountAsync();

            // DRADEVO History
            codex365UpdateDatabaseState.DRADEVO_History_Document_Quantity = await db._Update_DRADEVOHistoryDocuments.AsNoTracking().CountAsync();
            codex365UpdateDatabaseState.DRADEVO_History_New_Document_Quantity = await db._Update_DRADEVOHistoryDocuments.AsNoTracking().Where(c => c.TODO == 1).CountAsync();
            codex365UpdateDatabaseState.DRADEVO_History_Change_Document_Quantity = await db._Update_DRADEVOHistoryDocuments.AsNoTracking().Where(c => c.TODO == 0).CountAsync();
            codex365UpdateDatabaseState.DRADEVO_History_Del_Document_Quantity = await db._Update_DRADEVOHistoryDocuments.AsNoTracking().Where(c => c.TODO == -1).CountAsync();

            // Every count field has been set by this point; an empty table yields zeros rather
            // than an exception.
            return codex365UpdateDatabaseState;
        }
}
}
