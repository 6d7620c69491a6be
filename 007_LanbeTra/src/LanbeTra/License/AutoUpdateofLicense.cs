/*
 * Revalidates the stored license key against a remote activation service and records the result
 * only when every check passes. CallAutoValidation runs AutoUpdateKeyStatus synchronously on a
 * pool thread, then reloads license information into Codex365ActivationLicenseState.state,
 * discarding any exception. AutoUpdateKeyStatus reads the license file and builds an envelope from
 * its serial, connects to the first reachable configured server, compares footprints and sends the
 * envelope. It then checks the reply's key, signature, machine IDs and key type before saving. Any
 * failed step returns false, and nothing is saved.
 */
using System;
using System.Threading.Tasks;
using Codex.Codex365.ActivationCaller;
using VELROVIK.Codex.Codex365.Configurations;
using Codex365Keys.Generation;
using CodexDataServices.Configuration;
using VELROVIK.Codex.Codex365;
using VELROVIK.Codex.Codex365.AppStateManagement;
using VELROVIK.Codex.Codex365.CodexLicense;
using VELROVIK.Codex.Codex365.CodexLicense.ConfigurationFile.Content;
using VELROVIK.Codex.Codex365.CodexLicense.Logger;
using VELROVIK.Codex.Codex365.CodexLicense.Protocol;


namespace LanbeTra.License;

public class AutoUpdateofLicense
{
    public static void CallAutoValidation()
    {
        try
        {

            var validationResult = Task.Run(async () =>
            {
                var result  = await AutoUpdateKeyStatus();
                // This runs whether AutoUpdateKeyStatus returned true or false, so state is
                // reloaded even after a failed check; it is skipped only if that call throws.
                Codex365ActivationLicenseState.state.ReadLicenseInformaiton();

                return;
            });

            // Wait blocks the caller until the task ends. A failure surfaces as an
            // AggregateException, which the empty catch swallows, so the caller gets no signal.
            validationResult.Wait();
        }
        catch (Exception )
        {

        }
    }

    public static async Task<bool> AutoUpdateKeyStatus()
    {

        // Both state flags are checked before any file or network work, so an invalid license or a
        // missing activation record returns false at once.
        if (Codex365ActivationLicenseState.state.Is_License_Valid == false) return false;

        if (Codex365ActivationLicenseState.state.Is_Activation_Record_Excists == false)
        {
            return false;
        }


        var responceEnvelope = new Codex365ActivationValidationResponceEnvelope();
        responceEnvelope.codex365_activation_status = -117;

        var _am = new ActivationManager();

        var activationAccess = new Codex365LicenseFileManager();
        try
        {
            activationAccess.ReadInformation();

            var env = _am.PrepareActivationValidationEnvelope(
                activationAccess.GetSerial().Trim().ToUpper());

            var options = new System.Text.Json.JsonSerializerOptions { WriteIndented = true };
            var json2 = System.Text.Json.JsonSerializer.Serialize(env, options);



            var isConnected = false;


            // read global configurations

            CodexGlobalServersConfigurationFile cfile = new CodexGlobalServersConfigurationFile();
            cfile.ReadInfo();



            // Indexing [0] throws if the server list is empty, and the outer catch turns that into
            // false.
            var effectiveUri = cfile.content.LiveUpdateServiceUri[0];

            // Points the shared CodexActivationServiceCaller.instance at each URI in list order
            // and stops at the first that answers, which leaves it configured for that server for
            // the calls below.
            foreach (var Uri in cfile.content.LiveUpdateServiceUri)
            {
                CodexActivationServiceCaller.instance.ConfigureEndPiont(Uri);

                isConnected = await CodexActivationServiceCaller.instance.CheckCoonection();
                if (isConnected)
                {
                    break;
                }
            }

            if (!isConnected) return false;


            try
            {
                var _dummy = await CodexActivationServiceCaller.instance.CheckServerFootprint();
                var footprint = _dummy;
                // Quote characters are stripped from the reply, so "abc" becomes abc, before a
                // trimmed, case-insensitive comparison with the local footprint.
                footprint = footprint.Replace("\"", "");
                if (_am._activationFootPrint.Trim().ToLower() != footprint.Trim().ToLower()) return false;
            }
            catch (Exception)
            {
                return false;
            }


            var responceEnvelop_t = await CodexActivationServiceCaller.instance.TryValidate(env);
            responceEnvelope = responceEnvelop_t;
            if (responceEnvelope.codex365_activation_status != 0) return false;


        }
        catch (Exception)
        {
            return false;
        }




        // The checks below use the envelope returned by GetResponceEnvelope, not the raw reply.
        var updatedResponceEnvelope = _am.GetResponceEnvelope(responceEnvelope);




        // The key is matched against the local serial ignoring case and surrounding whitespace.
        if (activationAccess.GetSerial().ToUpper().Trim() != updatedResponceEnvelope.codex365_key.ToUpper().Trim()) return false;

        var verify_signature = activationAccess.VerifySignature_of_ActivationRecord(updatedResponceEnvelope);
        if (!verify_signature) return false;




        var activationRecord = activationAccess.GetActivationRecord();
        // The machine IDs and the key must equal the stored activation record, compared trimmed
        // and case-insensitively.
        if (activationRecord.codex365_machineId1.Trim().ToLower() != updatedResponceEnvelope.codex365_machineId1.Trim().ToLower()) return false;
        if (activationRecord.codex365_machineId2.Trim().ToLower() != updatedResponceEnvelope.codex365_machineId2.Trim().ToLower()) return false;
        if (activationRecord.codex365_key.Trim().ToLower() != updatedResponceEnvelope.codex365_key.Trim().ToLower()) return false;



        int validationResult_t =
            Codex365SerialValidation.ValidateKey(updatedResponceEnvelope.codex365_key.Trim().ToUpper());

        if (validationResult_t < 0) return false;



        // Each listed configuration mode requires one exact result: mode 1 needs 1, 8 needs 2, 2
        // needs 4, 128 needs 4096 and 32 needs 61440. Any other mode accepts every non-negative
        // result.
        if (CodexRuntimePolicy.ConfigurationMode == 1 && validationResult_t != 1)
            return false;

        if (CodexRuntimePolicy.ConfigurationMode == 8 && validationResult_t != 2)
            return false;


        if (CodexRuntimePolicy.ConfigurationMode == 2 && validationResult_t != 4)
            return false;



        if (CodexRuntimePolicy.ConfigurationMode == 128 && validationResult_t != 4096)
            return false;



        if (CodexRuntimePolicy.ConfigurationMode == 32 && validationResult_t != 61440)
            return false;



        var record_set = activationAccess.SetValidationRecord(updatedResponceEnvelope);
        // A nonzero result from SetValidationRecord stops here, before anything is saved.
        if (record_set != 0) return false;


        activationAccess.SaveInformation();


        // Logging happens only after the record has been saved.
        LicenseActivitiyLogger.Logger.LogVerification(updatedResponceEnvelope);





        return true;
    }
}
