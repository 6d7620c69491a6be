/*
 * Assembles the parts of a Codex 365 update package from a chain of update file rows. The chain is
 * checked for duplicates and gaps, a result file name is derived from the chain's quantity range,
 * and JSON texts are built for a fixed format header and for the change data. The change data also
 * carries hash-derived identifiers over the chain and three caller-supplied strings. All of these
 * methods read the shared `_UpdateChain` list. The constructor leaves that list empty.
 */
using VELROVIK.Codex.Cryptography;
using Codex365UpdateFile.Models;
using MasterCUFIO.CUF365;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text.Json;
using System.Threading.Tasks;

namespace Codex365UpdateFileInternal.UpdateFile
{
    public class Codex365UpdatePackageMangerPublic
    {

        /// <summary>
        /// Fresh lowercase GUID string, set once per instance in the constructor.
        /// </summary>
        private string _updatePackageguid;
        private long _Dbsize;
        private bool _overwrite;
        private string UpdateFileName_we;
        private string _path;
        private string _password;

        /// <summary>
        /// These keep the caller's list references, not copies, so later changes made by the caller
        /// are visible here.
        /// </summary>
        private readonly List<CustomerKeyInfoRow> _meldata;
        private readonly List<CustomerKeyInfoRow> _reldata;
        private readonly List<CustomerKeyInfoRow> _seldata;

        /// <summary>
        /// Ordered rows for every update file in the package. Validation, naming and change-data
        /// building all read this same list.
        /// </summary>
        private List<CodexUpdateChangeItemStrucureRow> _UpdateChain;

        public Codex365UpdatePackageMangerPublic(string path, string password,
            List<CustomerKeyInfoRow> meldata, List<CustomerKeyInfoRow> reldata, List<CustomerKeyInfoRow> seldata, bool overwrite= true)
        {
            _UpdateChain = new List<CodexUpdateChangeItemStrucureRow>();

            _meldata = meldata;
            _reldata = reldata;
            _seldata = seldata;
            DateTime t = DateTime.Now;
            _overwrite = overwrite;
            _path = path;
            _updatePackageguid = Guid.NewGuid().ToString().ToLower().Trim();
            _password = password;
        }

        /// <summary>
        /// Returns -2 if the file does not exist, 0 if it is recognised as CUF365 and its update
        /// information could be read, and -1 otherwise. Any exception thrown while awaiting the
        /// read propagates to the caller.
        /// </summary>
        public static async Task<int> IsCUF365(string CUF365FielName)
        {
            if (!File.Exists(CUF365FielName))
            {
                return -2;
            }

            MasterCUFIO.CUF365.CUF365UpdateFileInformation cufFile =  new MasterCUFIO.CUF365.CUF365UpdateFileInformation(CUF365FielName);
            if (cufFile.IsCUF365())
            {
                MasterCUFIO.CUF365.Public_CUFUpdate_InfoBase? updatefile;
                updatefile = await cufFile.GetUpdateInformationAsync();
                return 0;

            }

            return -1;
        }

        /// <summary>
        /// Returns 0 for a consistent chain, or a negative code together with a message in
        /// ErrorString. -1 means the chain is empty, -2 means two rows share the same application
        /// and range, and -5 means a row's start quantity links to nothing.
        /// </summary>
        public int TestUpdateChain(ref string ErrorString)
        {
            if (_UpdateChain.Count == 0)
            {
                ErrorString = "შეცდომა, განახლების ფაილი ცარიელია ";
                return -1;
            }

            foreach (var item in _UpdateChain)
            {
                // A row always matches itself, so a count above 1 means another row has the same
                // application, start and end.
                if (_UpdateChain.Where(w => w.application == item.application &&
                    w.RunsOnDocumentQuantity == item.RunsOnDocumentQuantity &&
                    w.EndDocumentQuantity == item.EndDocumentQuantity).Count() > 1)
                {
                    ErrorString = "შეცოდმა: განახლების ფაილი " + Path.GetFileName(item.UpdateFilename) + " მიმდევრობა დარღვეულია";
                    return -2;

                }
            }

            // Applications 0 to 2 are checked one at a time. An application with no rows is
            // skipped.
            for (int app = 0; app <= 2; app++)
            {
                if (_UpdateChain.Where(a => a.application == app).Count() > 0)
                {

                    // The lowest start quantity for this application is the chain's entry point,
                    // so it is the one start that needs no predecessor.
                    var minupdatequantity = _UpdateChain.Where(a => a.application == app).Min(w => w.RunsOnDocumentQuantity);

                    foreach (CodexUpdateChangeItemStrucureRow item in _UpdateChain.Where(a => a.application == app).ToList())
                    {
                        // Every other start must equal some row's end quantity. That row may
                        // belong to any application, because this check is not filtered by
                        // application. For example, rows 100-150 and 150-200 pass. Rows 100-150
                        // and 160-200 fail with -5, because no row ends at 160.
                        if (_UpdateChain.Where(w => w.EndDocumentQuantity == item.RunsOnDocumentQuantity).Count() == 0
                            && item.RunsOnDocumentQuantity != minupdatequantity)
                        {
                            ErrorString = "ფაილების მიმდევრობაში შეცდომაა  ფაილი " + Path.GetFileName(item.UpdateFilename);
                            return -5;
                        }
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Only the first application found in this order names the file: customer, then laws, then
        /// main. The name spans the lowest start to the highest end, and gaps are not considered.
        /// Rows 100-150 and 150-200 for the customer database give "C365[100-200].codex365update".
        /// An empty chain gives "Z".
        /// </summary>
        private string GetUpdateFileName()
        {
            if (_UpdateChain.Where(a => a.application == (int)UpdateApplication.CustomerDatabase).Count() > 0
                )
            {
                int MinRunsOnDocumentQuantity_CLIENT_Database = _UpdateChain.Where(a => a.application == (int)UpdateApplication.CustomerDatabase).Min(w => w.RunsOnDocumentQuantity);
                int MaxDocumentQuantityTo_CLIENT_Database = _UpdateChain.Where(a => a.application == (int)UpdateApplication.CustomerDatabase).Max(w => w.EndDocumentQuantity);

                string UpdateFileName = "C365["
                    + MinRunsOnDocumentQuantity_CLIENT_Database.ToString() + "-" + MaxDocumentQuantityTo_CLIENT_Database.ToString() + "].codex365update";

                return UpdateFileName;
            }


            if (_UpdateChain.Where(a => a.application == (int)UpdateApplication.LawsDatabase).Count() > 0
                )
            {
                int MinRunsOnDocumentQuantity_LAW_Database = _UpdateChain.Where(a => a.application == (int)UpdateApplication.LawsDatabase).Min(w => w.RunsOnDocumentQuantity);
                int MaxDocumentQuantityTo_LAW_Database = _UpdateChain.Where(a => a.application == (int)UpdateApplication.LawsDatabase).Max(w => w.EndDocumentQuantity);

                string UpdateFileName = "L365["
                    + MinRunsOnDocumentQuantity_LAW_Database.ToString() + "-" + MaxDocumentQuantityTo_LAW_Database.ToString() + "].codex365update";

                return UpdateFileName;
            }


            if (_UpdateChain.Where(a => a.application == (int)UpdateApplication.MainDataBase).Count() > 0
                )
            {
                int MinRunsOnDocumentQuantity_MainDatabase = _UpdateChain.Where(a => a.application == (int)UpdateApplication.MainDataBase).Min(w => w.RunsOnDocumentQuantity);
                int MaxDocumentQuantityTo_MainDatabase = _UpdateChain.Where(a => a.application == (int)UpdateApplication.MainDataBase).Max(w => w.EndDocumentQuantity);
                string UpdateFileName = "I365["
                    + MinRunsOnDocumentQuantity_MainDatabase.ToString() + "-" + MaxDocumentQuantityTo_MainDatabase.ToString() + "].codex365update";
                return UpdateFileName;
            }

            return "Z";
        }

        /// <summary>
        /// Serialises a header with a fixed id, an application label and version 1.1. Camel-case
        /// naming turns property names such as Version into "version".
        /// </summary>
        private string GetCodex365PackageUpdateFormatHeader()
        {
            Codex365UpdatePackageFormatHeader codex365_update_format_header = new Codex365UpdatePackageFormatHeader();
            codex365_update_format_header.Id = "d9bc9bcc-592e-4140-bbee-a3158e5a37be";
            codex365_update_format_header.Application = "Codex 365 Update Package";
            codex365_update_format_header.Version = new Codex365UpdateVersion()
            {
                Major = 1,
                Minor = 1
            };

            var options = new JsonSerializerOptions
            {
                WriteIndented = true,
                PropertyNamingPolicy = JsonNamingPolicy.CamelCase
            };

            string strjson = JsonSerializer.Serialize(codex365_update_format_header, options);


            return strjson;
        }
        /// <summary>
        /// Builds one change item per chain row, in list order. Each item gets three new random
        /// GUIDs. The caller's three strings are hashed together with the serialised item list.
        /// </summary>
        private string GetCodexUpdateData(string seldata, string meldata, string reldata)
        {
            Codex365UpdateData codex365_update_data = new Codex365UpdateData();

            foreach (CodexUpdateChangeItemStrucureRow item in this._UpdateChain)
            {
                // Display text is always empty. The file name keeps only the name part of the
                // stored path.
                Codex365UpdateChangeItem codex365_chane_item = new Codex365UpdateChangeItem();
                codex365_chane_item.applicationId = item.application;
                codex365_chane_item.DisplayText = "";
                codex365_chane_item.FileName = Path.GetFileName(item.UpdateFilename);
                codex365_chane_item.FileSize = item.CUF365UpdateFileSize;
                codex365_chane_item.UpdateDate = item.updateDate;
                codex365_chane_item.UpdateId = item.updateId;

                codex365_chane_item.UpdateOnQuantity = item.RunsOnDocumentQuantity;
                codex365_chane_item.EndDocumentQuantity = item.EndDocumentQuantity;
                codex365_chane_item.RunOnDbId = item.RunsOnDbId;
                codex365_chane_item.Order = item.Order;
                codex365_chane_item.DefId1 = Guid.NewGuid().ToString().ToLower().Trim();
                codex365_chane_item.DefId2 = Guid.NewGuid().ToString().ToLower().Trim();
                codex365_chane_item.DefId3 = Guid.NewGuid().ToString().ToLower().Trim();

                codex365_update_data.updates.Add(codex365_chane_item);

            }

            var changeoptions = new JsonSerializerOptions
            {
                WriteIndented = true,
                PropertyNamingPolicy = JsonNamingPolicy.CamelCase
            };

            // Only the item list is serialised here, so its hash covers the per-item GUIDs but not
            // the package-level identifiers set below.
            string strUpdateJson = JsonSerializer.Serialize(codex365_update_data.updates, changeoptions);

            string Update_change_Hash = CodexHashCalculation.ComputeSha512Hash(strUpdateJson);
            string Customer_seldata_Hash = CodexHashCalculation.ComputeSha512Hash(seldata);
            string MainInfo_meldata_Hash = CodexHashCalculation.ComputeSha512Hash(meldata);
            string LAW_reldata_Hash = CodexHashCalculation.ComputeSha512Hash(reldata);

            // DefId1 and DefId2 combine the same four hashes in different orders and repetitions.
            // Reordering any term changes the resulting value.
            string DefId1 = CodexHashCalculation.ComputeSha512Hash(Update_change_Hash
                + Customer_seldata_Hash
                + MainInfo_meldata_Hash
                + LAW_reldata_Hash);

            string DefId2 = CodexHashCalculation.ComputeSha512Hash(Update_change_Hash
                + Customer_seldata_Hash
                + MainInfo_meldata_Hash
                + LAW_reldata_Hash
                + Update_change_Hash
                + MainInfo_meldata_Hash);

            string DefId3 = CodexHashCalculation.ComputeSha512Hash(Customer_seldata_Hash
                + Customer_seldata_Hash
                + Update_change_Hash
                + LAW_reldata_Hash
                + Customer_seldata_Hash
                + LAW_reldata_Hash
                + LAW_reldata_Hash);

            // The package-level DefId1 joins the three derived hashes. DefId2 joins a second hash
            // of each of them.
            codex365_update_data.DefId1 = DefId1 + DefId2 + DefId3;

            codex365_update_data.DefId2 =
                CodexHashCalculation.ComputeSha512Hash(DefId1) + CodexHashCalculation.ComputeSha512Hash(DefId2) + CodexHashCalculation.ComputeSha512Hash(DefId3);

            // DefId3 hashes three new random GUIDs, so it differs on every call even for an
            // identical chain.
            codex365_update_data.DefId3 =
                CodexHashCalculation.ComputeSha512Hash(Guid.NewGuid().ToString().ToLower().Trim()) + CodexHashCalculation.ComputeSha512Hash(Guid.NewGuid().ToString().ToLower().Trim())
                + CodexHashCalculation.ComputeSha512Hash(Guid.NewGuid().ToString().ToLower().Trim());


 
            var codex365changedataoptions = new JsonSerializerOptions
            {
                WriteIndented = true,
                PropertyNamingPolicy = JsonNamingPolicy.CamelCase
            };

            // The final JSON holds the updates list and the three package-level identifiers, using
            // the same camel-case, indented options.
            string strChangeDataJson = JsonSerializer.Serialize(codex365_update_data, codex365changedataoptions);

            return strChangeDataJson;
        }
    }
}
