/*
 * Converts update-information records between CUF_UpdateInformation and Update_InformationBase,
 * copying each field by hand. The database-side conversion uses an integer app code to choose a
 * concrete subclass before it copies anything. The two directions are not mirror images. DbState
 * and DbState2 are set to noon of their date both ways. RunOnCodexUpdateId is copied to the
 * database side but filled from a constant when converting back.
 */
using System;
using Codex365DbCUF;
using Codex365DbCUF.Update;
using Codex365DbUpdate.Codex365BaseEntities.Update.Package;

namespace Calnero.CUF365.Domain.Convertors
{
    public class CUF365ConvertorsUpateInfo
    {
        /// <summary>
        /// Used only by UpdateInfo_To_CUF to fill RunOnCodexUpdateId.
        /// </summary>
        private const string GUID_0 = "00000000-0000-0000-0000-000000000000";

        /// <summary>
        /// Uses the same app-code mapping as the scripts converter: 2, 1 or 0 choose a subclass,
        /// and any other value throws.
        /// </summary>
        private static Update_InformationBase Factory_UpdateInfo(int app)
        {
            if (app == 2)
            {
                return new Codex365DbUpdate.Codex.Update.Update_CodexInfo();
            }
            else
            if (app == 1)
            {
                return new Codex365DbUpdate.CGL.Update.Update_CGLInfo();
            }
            else
            if (app == 0)
            {
                return new Codex365DbUpdate.DRADEVO.Update.Update_DRADEVOInfo();
            }
            else
            {
                throw new NotImplementedException("No Such application");
            }
        }

        /// <summary>
        /// The concrete target is created first, so an unknown app fails before input is read.
        /// </summary>
        public static Update_InformationBase CUFUpdateInfo_To_DB(CUF_UpdateInformation input, int app)
        {
            Update_InformationBase r = Factory_UpdateInfo(app);
            r.Id = input.Id;
            r.CodexUpdateId = input.CodexUpdateId;

            r.RunOnCodexUpdateId = input.RunOnCodexUpdateId;


            r.RunOnDbDocumentQuantity = input.RunOnDbDocumentQuantity;
            // The time part is replaced, so a DbState of 23:45:10 becomes 12:00:00 on the same
            // day.
            r.DbState = DateTimeFix(input.DbState);
            r.DbState2 = DateTimeFix(input.DbState2);
            r.Configuration = input.Configuration;
            r.Behaviour = input.Behaviour;
            r.RowAccess = input.RowAccess;
            r.RowCreationDate = input.RowCreationDate;
            r.Data_Id = input.Data_Id;
            r.RowModificationDate = input.RowModificationDate;
            r.RowStatus = input.RowStatus;
            // Cloned so the returned record and input never share one timestamp array.
            r.RowTimeStamp = input.RowTimeStamp == null ? null : (byte[]?)input.RowTimeStamp.Clone();
            r.RowVisible = input.RowVisible;

            return r;
        }

        /// <summary>
        /// RunOnCodexUpdateId is not taken from input; it is built from GUID_0, so a round trip
        /// does not keep the original value.
        /// </summary>
        public static CUF_UpdateInformation UpdateInfo_To_CUF(Update_InformationBase input)
        {
            CUF_UpdateInformation r = new CUF_UpdateInformation() {
                Id = input.Id,
                CodexUpdateId = input.CodexUpdateId,
                RunOnDbDocumentQuantity = input.RunOnDbDocumentQuantity,
                RunOnCodexUpdateId = new Guid(GUID_0),
                DbState = DateTimeFix(input.DbState),
                DbState2 = DateTimeFix(input.DbState2),
                Configuration = input.Configuration,
                Behaviour = input.Behaviour,
                RowAccess = input.RowAccess,
                RowCreationDate = input.RowCreationDate,
                Data_Id = input.Data_Id,
                RowModificationDate = input.RowModificationDate,
                RowStatus = input.RowStatus,
                RowTimeStamp = input.RowTimeStamp == null ? null : (byte[]?)input.RowTimeStamp.Clone(),
                RowVisible = input.RowVisible
            };
            return r;
        }

        /// <summary>
        /// Null passes through as null. Any other value keeps its year, month and day and gets
        /// 12:00:00, so 07:30:15.5 becomes 12:00:00.0. The new value is built from its parts, so it
        /// has Kind Unspecified.
        /// </summary>
        public static DateTime? DateTimeFix(DateTime? dateTime)
        {
            if (dateTime == null) return null;
            return new DateTime(((DateTime)dateTime).Year, ((DateTime)dateTime).Month, ((DateTime)dateTime).Day, 12, 0, 0);
        }
        /// <summary>
        /// Overload resolution picks this version for non-nullable DateTime arguments. It gives the
        /// same noon result and Unspecified Kind as the nullable version.
        /// </summary>
        public static DateTime DateTimeFix(DateTime dateTime) 
        {
            return  new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, 12, 0, 0);
        }

    }
}
