/*
 * Reads a zip archive from a file path as an update package. It checks that the header and update
 * manifest entries exist, parses JSON entries from the archive, and answers key lookups against
 * three data entries. Each lookup hashes the caller's key with salt fields from those entries and
 * compares the result with stored row keys. CheckIntegrity compares hash chains in the manifest
 * with fresh hashes of the package's contents, and TestUpdateChain checks the order of the update
 * list. Every accessor reopens the archive by path, so no handle stays open between calls.
 */
using ConsoleApp6Test.CodexCrypto;
using Codex365UpdateFile.Models;
using CodexUpdateFilesShared.MelFile;
using CodexUpdateFilesShared.RelFile.Model;
using CodexUpdateFilesShared.SelFile.Model;
using Ionic.Zip;
using System.Text.Json;
using VELROVIK.Codex.Cryptography;
using Serilog;
using Microsoft.AspNetCore.Http;

namespace Codex365UpdateFilePublic;
public class Codex365UpdatePackagePublic
{
    private string _filename;
    /// <summary>
    /// The three data caches are overwritten by each query that reads them, so a query never uses a
    /// value left by an earlier call.
    /// </summary>
    private MelFileContent _meldata;
    private SelFileContent _seldata;
    private RelFileContent _reldata;
    /// <summary>
    /// Set by TestUpdateChain; no other method shown reads it.
    /// </summary>
    Codex365UpdateData _data;



    /// <summary>
    /// Stores the path only; nothing is opened or checked until a method is called.
    /// </summary>
    public Codex365UpdatePackagePublic(string filename )
    {
        _filename = filename;


    }

    /// <summary>
    /// Scans every entry name in the archive and reports true only when both the header and the
    /// manifest entries are present.
    /// </summary>
    public bool IsCodex365UpdatePackage()
    {
        bool _codexHeaderExists = false;
        bool _codexUpdateExists = false;

        try
        {

            using (var zip = ZipFile.Read(_filename))
            {
                foreach (var item in zip)
                {
                    // Names are lowercased before comparing, so "Codex.Header" also counts.
                    if (item.FileName.ToLower() == "codex.header")
                    {
                        _codexHeaderExists = true;
                    }

                    if (item.FileName.ToLower() == "codex.update")
                    {
                        _codexUpdateExists = true;
                    }

                }
            }

        }
        catch (Exception)
        {
            // A missing file or a corrupt archive counts as "not a package" rather than an error.
            return false;

        }



        if (_codexHeaderExists == false || _codexUpdateExists == false)
        {
            return false;
        }
        return true;

    }

    /// <summary>
    /// Parses the header entry as JSON. A missing entry or malformed JSON surfaces as an exception
    /// to the caller.
    /// </summary>
    public Codex365UpdatePackageFormatHeader GetCodex365UpdatePackageHeader()
    {
        try
        {
            using (var zipToOpen = ZipFile.Read(_filename))
            {
                // The indexer looks the entry up by its exact stored name.
                ZipEntry e = zipToOpen["codex.header"];
                using (var memoryStream = new MemoryStream())
                {
                    e.Extract(memoryStream);
                    memoryStream.Position = 0;
                    StreamReader reader = new StreamReader(memoryStream);
                    string text = reader.ReadToEnd();
                    return JsonSerializer.Deserialize<Codex365UpdatePackageFormatHeader>(text);
                }
            }
        }
        catch
        {
            throw;


        }

    }

    /// <summary>
    /// Reads the id field from the package id JSON entry.
    /// </summary>
    public string GetCodex365PackageId()
    {
        try
        {
            using (var zipToOpen = ZipFile.Read(_filename))
            {
                ZipEntry e = zipToOpen["package.id"];
                using (var memoryStream = new MemoryStream())
                {
                    e.Extract(memoryStream);
                    memoryStream.Position = 0;
                    StreamReader reader = new StreamReader(memoryStream);
                    string text = reader.ReadToEnd();
                    var data = JsonSerializer.Deserialize<Codex365UpdatePackageId>(text);
                    return data.id;
                }
            }
        }
        catch
        {
            // Any failure (missing archive, missing entry, bad JSON) yields an empty string
            // instead of an exception, unlike the neighbouring readers.
            return "";


        }

    }

    /// <summary>
    /// Parses the update manifest, which holds the update list and the DefId1/DefId2 values that
    /// CheckIntegrity checks against.
    /// </summary>
    public Codex365UpdateData GetCodex365UpdateData()
    {
        try
        {
            using (var zipToOpen = ZipFile.Read(_filename))
            {
                ZipEntry e = zipToOpen["codex.update"];
                using (var memoryStream = new MemoryStream())
                {
                    e.Extract(memoryStream);
                    memoryStream.Position = 0;
                    StreamReader reader = new StreamReader(memoryStream);
                    string text = reader.ReadToEnd();
                    return JsonSerializer.Deserialize<Codex365UpdateData>(text);
                }
            }
        }
        catch
        {
            throw;


        }

    }



    /// <summary>
    /// The three data readers differ only in entry name and target type. The query methods call
    /// them on every lookup.
    /// </summary>
    private MelFileContent GetCodex365MelData()
    {
        try
        {
            using (var zipToOpen = ZipFile.Read(_filename))
            {
                // The name uses a backslash separator and must match the stored entry name
                // exactly.
                ZipEntry e = zipToOpen["data\\data.mel"];
                using (var memoryStream = new MemoryStream())
                {
                    e.Extract(memoryStream);
                    memoryStream.Position = 0;
                    StreamReader reader = new StreamReader(memoryStream);
                    string text = reader.ReadToEnd();
                    return JsonSerializer.Deserialize<MelFileContent>(text);
                }
            }
        }
        catch
        {
            throw;


        }

    }

    private RelFileContent GetCodex365RelData()
    {
        try
        {
            using (var zipToOpen = ZipFile.Read(_filename))
            {
                ZipEntry e = zipToOpen["data\\data.rel"];
                using (var memoryStream = new MemoryStream())
                {
                    e.Extract(memoryStream);
                    memoryStream.Position = 0;
                    StreamReader reader = new StreamReader(memoryStream);
                    string text = reader.ReadToEnd();
                    return JsonSerializer.Deserialize<RelFileContent>(text);
                }
            }
        }
        catch
        {
            throw;


        }

    }

    private SelFileContent GetCodex365SelData()
    {
        try
        {
            using (var zipToOpen = ZipFile.Read(_filename))
            {
                ZipEntry e = zipToOpen["data\\data.sel"];
                using (var memoryStream = new MemoryStream())
                {
                    e.Extract(memoryStream);
                    memoryStream.Position = 0;
                    StreamReader reader = new StreamReader(memoryStream);
                    string text = reader.ReadToEnd();
                    return JsonSerializer.Deserialize<SelFileContent>(text);
                }
            }
        }
        catch
        {
            throw;


        }

    }





    /// <summary>
    /// Returns the raw text of the entry, without parsing, so CheckIntegrity hashes the exact
    /// stored bytes as decoded text.
    /// </summary>
    private string GetCodex365MelString()
    {
        try
        {
            using (var zipToOpen = ZipFile.Read(_filename))
            {
                ZipEntry e = zipToOpen["data\\data.mel"];
                using (var memoryStream = new MemoryStream())
                {
                    e.Extract(memoryStream);
                    memoryStream.Position = 0;
                    StreamReader reader = new StreamReader(memoryStream);
                    return reader.ReadToEnd();
                }
            }
        }
        catch
        {
            throw;


        }

    }

    private string GetCodex365RelString()
    {
        try
        {
            using (var zipToOpen = ZipFile.Read(_filename))
            {
                ZipEntry e = zipToOpen["data\\data.rel"];
                using (var memoryStream = new MemoryStream())
                {
                    e.Extract(memoryStream);
                    memoryStream.Position = 0;
                    StreamReader reader = new StreamReader(memoryStream);
                    return reader.ReadToEnd();
                }
            }
        }
        catch
        {
            throw;


        }

    }

    private string GetCodex365SelString()
    {
        try
        {
            using (var zipToOpen = ZipFile.Read(_filename))
            {
                ZipEntry e = zipToOpen["data\\data.sel"];
                using (var memoryStream = new MemoryStream())
                {
                    e.Extract(memoryStream);
                    memoryStream.Position = 0;
                    StreamReader reader = new StreamReader(memoryStream);
                    return reader.ReadToEnd();
                }
            }
        }
        catch
        {
            throw;


        }

    }





    /// <summary>
    /// Finds a message row by a salted double SHA-512 of the trimmed, lowercased key, then decrypts
    /// that row's message using values derived from the key alone.
    /// </summary>
    public string GetMessage(string Key)
    {
        string returnValue = "";

        _meldata = GetCodex365MelData();

        // The key is hashed with DefId2, that hash is concatenated with DefId3 and DefId1 and
        // hashed again, and the result is lowercased to match the stored row keys.
        string _Key = CodexHashCalculation.ComputeSha512Hash(CodexHashCalculation.ComputeSha512Hash(Key.Trim().ToLower() + _meldata.DefId2) + _meldata.DefId3 + _meldata.DefId1).ToLower();

        MelFileDataRow? row = _meldata.Data.Where(w => w.Key == _Key).FirstOrDefault();

        if (row != null)
        {
            try
            {
                CodexCryptoAESEncryption codexCryptoAESEncryption = new CodexCryptoAESEncryption();
                // Passes two derived values: a double SHA-256 of the lowercased key, and the first
                // 32 characters of a SHA-512 taken over its SHA-256.
                returnValue = codexCryptoAESEncryption.AESDecryptString(row.Message, CodexHashCalculation.ComputeSha256Hash(CodexHashCalculation.ComputeSha256Hash(Key.ToLower())), CodexHashCalculation.ComputeSha512Hash(CodexHashCalculation.ComputeSha256Hash(Key.ToLower())).Substring(0, 32), CodexEncryptionAlgorithms.AES256);
            }
            catch
            {
                // A decryption failure returns an empty string, the same result as no matching
                // row.
                returnValue = "";
            }
        }
        return returnValue;

    }


    /// <summary>
    /// Returns a status code from 0 to 16. A status row's Status holds a hash of the code, so the
    /// code is found by trying each candidate.
    /// </summary>
    public int GetMyStatus(string Key)
    {
        // 2 is returned when no row matches the key or no candidate matches the stored status.
        int returnValue = 2;

        _seldata = GetCodex365SelData();

        // The row key is the SHA-512 of the trimmed, lowercased key followed by DefId4.
        string _Key = CodexHashCalculation.ComputeSha512Hash(Key.Trim().ToLower() + _seldata.DefId4).ToLower();
        SelFileDataRow? row = _seldata.Data.Where(w => w.Key == _Key).FirstOrDefault();
        if (row != null)
        {
            // Seventeen candidates, 0 through 16. For i = 3 and key "AB", the code hashes "3ab" +
            // DefId3 twice with SHA-512 and compares that with the row's Status.
            for (int i = 0; i <= 16; i++)
            {

                if (row.Status.Trim().ToLower() == CodexHashCalculation.ComputeSha512Hash(CodexHashCalculation.ComputeSha512Hash(i.ToString() + Key.Trim().ToLower() + _seldata.DefId3)).ToLower().Trim())
                {
                    returnValue = i;
                    break;
                }

            }
        }

        return returnValue;

    }

    /// <summary>
    /// Reports true when the rel data holds a row for the key. The row's content is not read.
    /// </summary>
    public bool GetOfflineRight(string Key)
    {
        bool returnValue = false;

        _reldata = GetCodex365RelData();

        // The key is wrapped in DefId1 and DefId2 and hashed, the hash is wrapped in DefId5,
        // DefId3 and DefId4, and the result is hashed again. GetPassword uses the same derivation,
        // so both methods find the same row.
        string _Key = CodexHashCalculation.ComputeSha512Hash(_reldata.DefId5 + CodexHashCalculation.ComputeSha512Hash(_reldata.DefId1 + Key.Trim().ToLower() + _reldata.DefId2) + _reldata.DefId3 + _reldata.DefId4).ToLower();
        RelFileDataRow? row = _reldata.Data.Where(w => w.Key == _Key).FirstOrDefault();

        if (row != null)
        {
            returnValue = true;
        }
        return returnValue;

    }

    /// <summary>
    /// Decrypts the UpdateKey of the matching rel row. The derived values mix the lowercased key
    /// with DefId1 and DefId2.
    /// </summary>
    public string GetPassword(string Key)
    {
        string returnValue = "";

        _reldata = GetCodex365RelData();

        string _Key = CodexHashCalculation.ComputeSha512Hash(_reldata.DefId5 + CodexHashCalculation.ComputeSha512Hash(_reldata.DefId1 + Key.Trim().ToLower() + _reldata.DefId2) + _reldata.DefId3 + _reldata.DefId4).ToLower();
        RelFileDataRow? row = _reldata.Data.Where(w => w.Key == _Key).FirstOrDefault();

        if (row != null)
        {
            try
            {
                CodexCryptoAESEncryption codexCryptoAESEncryption = new CodexCryptoAESEncryption();
                returnValue = codexCryptoAESEncryption.AESDecryptString(row.UpdateKey, CodexHashCalculation.ComputeSha256Hash(CodexHashCalculation.ComputeSha256Hash(Key.ToLower() + _reldata.DefId1)), CodexHashCalculation.ComputeSha512Hash(CodexHashCalculation.ComputeSha256Hash(Key.ToLower() + _reldata.DefId2)).Substring(0, 32), CodexEncryptionAlgorithms.AES256);
            }
            catch
            {
                returnValue = "";
            }
        }
        // Strips NUL characters from the decrypted text; the extract methods strip them again from
        // the password they receive.
        return returnValue.Replace("\0", string.Empty);

    }
    /// <summary>
    /// Checks that the manifest's DefId1 and DefId2 match hash chains rebuilt from the update list
    /// and the three data files, then checks that every listed update file exists under "db\".
    /// </summary>
    public bool CheckIntegrity()
    {
        var updates = GetCodex365UpdateData();

        // The update list is reserialized, not read raw. Indentation and camel-case naming change
        // the serialized text and so the hash, so they must match the settings that produced the
        // stored values.
        JsonSerializerOptions jso = new JsonSerializerOptions();
        jso.WriteIndented = true;
        jso.PropertyNamingPolicy = JsonNamingPolicy.CamelCase;

        string x = JsonSerializer.Serialize<List<Codex365UpdateChangeItem>>(updates.updates, jso);
        string _sha512codexupdate = CodexHashCalculation.ComputeSha512Hash(x);
        string _sha512codexSegelFile = CodexHashCalculation.ComputeSha512Hash(GetCodex365SelString());
        string _sha512codexMelFile = CodexHashCalculation.ComputeSha512Hash(GetCodex365MelString());
        string _sha512codexrelFile = CodexHashCalculation.ComputeSha512Hash(GetCodex365RelString());



        // x1, x2 and x3 hash different concatenations and repetitions of the four component
        // hashes. The order and repetition must stay exactly as written for the comparison to
        // hold.
        string x1 = CodexHashCalculation.ComputeSha512Hash(_sha512codexupdate + _sha512codexSegelFile + _sha512codexMelFile + _sha512codexrelFile);
        string x2 = CodexHashCalculation.ComputeSha512Hash(_sha512codexupdate + _sha512codexSegelFile + _sha512codexMelFile + _sha512codexrelFile + _sha512codexupdate + _sha512codexMelFile);
        string x3 = CodexHashCalculation.ComputeSha512Hash(_sha512codexSegelFile + _sha512codexSegelFile + _sha512codexupdate + _sha512codexrelFile + _sha512codexSegelFile + _sha512codexrelFile + _sha512codexrelFile);
        string y1 = x1 + x2 + x3;

        // DefId1 must equal x1+x2+x3, and DefId2 must equal the hashes of x1, x2 and x3
        // concatenated in the same order.
        string x4 = CodexHashCalculation.ComputeSha512Hash(x1) + CodexHashCalculation.ComputeSha512Hash(x2) + CodexHashCalculation.ComputeSha512Hash(x3);

        if ((updates.DefId1 != y1) || (updates.DefId2 != x4))
        {
            return false;
        }

        try
        {


            // The manifest is read a second time here instead of reusing the list hashed above.
            var _data = GetCodex365UpdateData();

            foreach (var item in _data.updates)
            {
                using (var zipToOpen = ZipFile.Read(_filename))
                {


                    // The archive is reopened for each listed file. The first missing entry
                    // returns false; an empty list passes.
                    if (!zipToOpen.ContainsEntry("db\\" + item.FileName))
                    {
                        return false;
                    };
                }
            }


        }
        catch (Exception)
        {

            return false;
        }

        return true;
    }
    /// <summary>
    /// Validates the update list and returns 0 when it is valid, or -1, -2 or -5 with a Georgian
    /// message in ErrorString naming the problem.
    /// </summary>
    public int TestUpdateChain(ref string ErrorString)
    {

        _data = GetCodex365UpdateData();

        // An empty list is rejected with -1.
        if (_data.updates.Count == 0)
        {
            ErrorString = "შეცდომა, განახლების ფაილი ცარიელია ";
            return -1;
        }

        foreach (var item in _data.updates)
        {
            // Two entries with the same application id, start quantity and end quantity give -2.
            // Each entry is compared with the whole list, so the check costs quadratic time.
            if (_data.updates.Where(w => w.applicationId == item.applicationId && w.UpdateOnQuantity == item.UpdateOnQuantity && w.EndDocumentQuantity == item.EndDocumentQuantity).Count() > 1)
            {
                ErrorString = "შეცოდმა: განახლების ფაილი " + Path.GetFileName(item.FileName) + " მიმდევრობა დარღვეულია";
                return -2;
            }

        }


        // Only application ids 0, 1 and 2 are checked for chain gaps; entries with other ids skip
        // this step.
        for (int app = 0; app <= 2; app++)
        {

            if (_data.updates.Where(a => a.applicationId == app).Count() > 0)
            {
                // The smallest start quantity for the application is the chain head and needs no
                // predecessor.
                int start = _data.updates.Where(a => a.applicationId == app).Min(w => w.UpdateOnQuantity);

                foreach (var item in _data.updates.Where(a => a.applicationId == app).ToList())
                {
                    // Each other entry needs some entry whose end quantity equals its start
                    // quantity. The search runs over all applications, not just this one. Example:
                    // starts 100 and 200 with end 200 on the first pass; starts 100 and 300 with
                    // no end 300 give -5.
                    if (_data.updates.Where(w => w.EndDocumentQuantity == item.UpdateOnQuantity).Count() == 0 && item.UpdateOnQuantity != start)
                    {
                        ErrorString = "ფაილების მიმდევრობაში შეცდომაა  ფაილი " + Path.GetFileName(item.FileName);
                        return -5;
                    }
                }
            }


        }
        return 0;

    }

    /// <summary>
    /// Extracts each listed update from "db\" into ExtractedPath using the given password, then
    /// moves it out of the recreated "db" folder.
    /// </summary>
    public void ExtractUpdates(string ExtractedPath, string password)
    {

        try
        {
            var updates = GetCodex365UpdateData();
            foreach (var item in updates.updates)
            {

                using (var zipToOpen = ZipFile.Read(_filename))
                {

                    zipToOpen.Password = password.Replace("\0", string.Empty);

                    // A name missing from the archive makes the extraction throw, and the
                    // exception passes to the caller.
                    ZipEntry e = zipToOpen["db\\" + item.FileName];
                    e.Extract(ExtractedPath, ExtractExistingFileAction.OverwriteSilently);

                    // Extraction keeps the "db" folder in the path, so the file is moved up one
                    // level, replacing any existing file of that name.
                    File.Move(Path.Combine(ExtractedPath, "db", item.FileName), Path.Combine(ExtractedPath, item.FileName ?? ""), true);
                }

            }
            // The delete is non-recursive and succeeds only when "db" is empty after the moves.
            Directory.Delete(Path.Combine(ExtractedPath, "db"));
        }
        catch (Exception)
        {

            throw;
        }
    }

    /// <summary>
    /// Extracts the whole archive into the given folder, including header, manifest and data
    /// entries, using the password for any protected entries.
    /// </summary>
    public void ExtractAll(string Path, string password)
    {

        try
        {
            var updates = GetCodex365UpdateData();
            foreach (var item in updates.updates)
            {

                using (var zipToOpen = ZipFile.Read(_filename))
                {

                    zipToOpen.Password = password.Replace("\0", string.Empty);
                    // This runs once for each item in the update list, overwriting the same files
                    // on each pass. An empty list extracts nothing.
                    zipToOpen.ExtractAll(Path, ExtractExistingFileAction.OverwriteSilently);

                }

            }

        }
        catch (Exception)
        {

            throw;
        }
    }






}
