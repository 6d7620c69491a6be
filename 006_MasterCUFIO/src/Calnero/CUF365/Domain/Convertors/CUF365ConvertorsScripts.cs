/*
 * Converts script records between CUF_Scripts and the Update_Scripts base type by copying every
 * property one at a time. Going back to the database side, an integer app code first picks which
 * concrete Update_Scripts subclass to create, and the fields are then copied onto it. Going the
 * other way, a new CUF_Scripts is built from any Update_Scripts. In both directions the row
 * timestamp array is cloned, so the two objects never share it. The class keeps no state, and all
 * of its methods are static.
 */
using System;
using Codex365DbCUF;
using Codex365DbCUF.Update;
using Codex365DbUpdate.Codex365BaseEntities.Update.Package;

namespace Calnero.CUF365.Domain.Convertors;

public class CUF365ConvertorsScripts
{
    /// <summary>
    /// Maps the app code to a concrete script type: 2, 1 and 0 each produce a different subclass,
    /// so app 1 yields an Update_CGLScripts.
    /// </summary>
    private static Update_Scripts FactoryCUFScripts(int app)
    {
        if (app == 2)
        {
            return new Codex365DbUpdate.Codex.Update.Update_CodexScripts();
        }
        else
        if (app == 1)
        {
            return new Codex365DbUpdate.CGL.Update.Update_CGLScripts();
        }
        else
        if (app == 0)
        {
            return new Codex365DbUpdate.DRADEVO.Update.Update_DRADEVOScripts();
        }
        else
        {
            // Any other code, such as 3 or -1, throws here instead of returning null, so callers
            // never get an unset result.
            throw new NotImplementedException("No Such application");
        }
    }

    /// <summary>
    /// Reads input's members directly, so input must not be null. Every field is copied unchanged
    /// except RowTimeStamp.
    /// </summary>
    public static CUF_Scripts UpdateScripts_To_CUF(Update_Scripts input)
    {
        // A non-null RowTimeStamp is cloned, so changing the array on one object leaves the other
        // unchanged; a null timestamp stays null.
        CUF_Scripts r = new CUF_Scripts {
            Id = input.Id,
            OnCodexUpdateId = input.OnCodexUpdateId,
            MinimalConfitionforRun = input.MinimalConfitionforRun,
            RequreUpdateId = input.RequreUpdateId,
            IsChecksBeforeExecution = input.IsChecksBeforeExecution,
            ChecksBeforeExecution = input.ChecksBeforeExecution,
            IsChecksAfterExecution = input.IsChecksAfterExecution,
            ChecksAfterExecution = input.ChecksAfterExecution,
            IsBeforeExecution = input.IsBeforeExecution,
            BeforeExecution = input.BeforeExecution,
            IsAfterExecution = input.IsAfterExecution,
            AfterExecution = input.AfterExecution,
            IsSpecialConditionExecution = input.IsSpecialConditionExecution,
            SpecialConditionExecution = input.SpecialConditionExecution,
            Data_Id = input.Data_Id,
            RowCreationDate = input.RowCreationDate,
            RowModificationDate = input.RowModificationDate,
            RowTimeStamp = input.RowTimeStamp == null ? null : (byte[]?)input.RowTimeStamp.Clone(),
            RowAccess = input.RowAccess,
            RowStatus = input.RowStatus,
            RowVisible = input.RowVisible
        };

        return r;
    }

    /// <summary>
    /// The factory call comes before any field is read, so an unknown app throws before input is
    /// touched.
    /// </summary>
    public static Update_Scripts CUFScripts_To_DB(CUF_Scripts input, int app)
    {
        Update_Scripts r = FactoryCUFScripts(app);
        r.Id = input.Id;
        r.OnCodexUpdateId = input.OnCodexUpdateId;
        r.MinimalConfitionforRun = input.MinimalConfitionforRun;
        r.RequreUpdateId = input.RequreUpdateId;
        r.IsChecksBeforeExecution = input.IsChecksBeforeExecution;
        r.ChecksBeforeExecution = input.ChecksBeforeExecution;
        r.IsChecksAfterExecution = input.IsChecksAfterExecution;
        r.ChecksAfterExecution = input.ChecksAfterExecution;
        r.IsBeforeExecution = input.IsBeforeExecution;
        r.BeforeExecution = input.BeforeExecution;
        r.IsAfterExecution = input.IsAfterExecution;
        r.AfterExecution = input.AfterExecution;
        r.IsSpecialConditionExecution = input.IsSpecialConditionExecution;
        r.SpecialConditionExecution = input.SpecialConditionExecution;
        r.Data_Id = input.Data_Id;
        r.RowCreationDate = input.RowCreationDate;
        r.RowModificationDate = input.RowModificationDate;
        // Cloned for the same reason as in UpdateScripts_To_CUF, so the result and input hold
        // separate arrays.
        r.RowTimeStamp = input.RowTimeStamp == null ? null : (byte[]?)input.RowTimeStamp.Clone();
        r.RowAccess = input.RowAccess;
        r.RowStatus = input.RowStatus;
        r.RowVisible = input.RowVisible;
        return r;
    }

}
