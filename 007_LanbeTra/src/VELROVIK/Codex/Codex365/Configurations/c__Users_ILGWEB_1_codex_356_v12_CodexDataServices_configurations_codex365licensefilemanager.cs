/*
 * Keeps a per-machine JSON license file in a settings folder under the common documents folder and
 * ties it to the current machine by storing encrypted copies of a fixed text and of two machine
 * IDs. The constructor picks the filename from CodexRuntimePolicy.ConfigurationMode, makes sure
 * the folders exist and reads two machine keys. CreateEmptyLicenseFile fills key1 to key6 and
 * saves, while ValidateLicenseFile rereads the file and checks those entries against the current
 * machine. SetActivationRecord and SetValidationRecord fill key7 to key11 in memory only, so
 * SaveInformation must follow before GetRecord, which rereads the file, can see them. Every
 * encrypted value is wrapped in ZxZ markers that DecrtyptFromKeyString checks and strips.
 */
using VELROVIK.Codex.Codex365.CodexLicense;
using VELROVIK.Codex.Codex365.CodexLicense.ConfigurationFile.Content;
using VELROVIK.Codex.Codex365.CodexLicense.Cryptography;
using VELROVIK.Codex.Cryptography;
using Serilog;
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace VELROVIK.Codex.Codex365.Configurations
{
    internal class Codex365LicenseFileManager
    {
        /// <summary>
        /// Default name, kept when ConfigurationMode matches none of the five modes tested in the
        /// constructor, for example LIC_NONE or LIC_CLIENT_ADV.
        /// </summary>
        private string licenseFilename = "codex365license_.json";

        /// <summary>
        /// Set by RefreshDirectoryInfo to the settings subfolder; the constructor joins it with
        /// licenseFilename to form _licenseFullFilename.
        /// </summary>
        private string _licenseDirectory;

        private string _licenseFullFilename;

        /// <summary>
        /// Null until ReadInformation, CreateEmptyLicenseFile or the Content setter fills it; every
        /// method that reads LicenseInformation needs it loaded first.
        /// </summary>
        private CodexLicenseKeyFileContent _content;

        public CodexLicenseKeyFileContent Content { get { return _content; } set { _content = value; } }

        /// <summary>
        /// Created on first use by the encrypt, decrypt and PIN methods and then reused for the
        /// life of this object.
        /// </summary>
        private CodexCryptoAESJsonKey _crypto;

        /// <summary>
        /// Fixed text that key2, key3 and key4 are encrypted from, and that each of them must
        /// decrypt back to exactly in ValidateLicenseFile.
        /// </summary>
        private readonly string _baseguid_ = "{C58B5550-D20A-49D5-A38B-8FE2FB2C0737}" +
            "{CA921B0A-B358-4624-AAEE-099F80F7B5A4}" +
            "{BC0656A6-0E34-4E5D-8F3F-355D5A8C5595}";

        /// <summary>
        /// Filled by the constructor from CodexMachineSpecificR4.GetCodexID.
        /// </summary>
        private string MachineKey1 = "";

        /// <summary>
        /// Filled by the constructor from CodexMachineSpecific365.GetCodex365ID.
        /// </summary>
        private string MachineKey2 = "";

        /// <summary>
        /// Creates the codex365 folder and its settings subfolder in the common documents folder
        /// when missing, leaving existing folders as they are, and records the settings path.
        /// </summary>
        public void RefreshDirectoryInfo()
        {
            string directory = Environment.GetFolderPath(
                Environment.SpecialFolder.CommonDocuments) + "\\codex365";

            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

             _licenseDirectory = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\codex365\\settings";
            if (!Directory.Exists(_licenseDirectory))
            {
                Directory.CreateDirectory(_licenseDirectory);
            }
        }

        public Codex365LicenseFileManager()
        {

            // Exact equality tests, so at most one of these branches can match; combined flag
            // values such as 1 or 2 plus another bit fall through to the default name.
            if (CodexRuntimePolicy.ConfigurationMode == CodexConfiguationModeEnum.LIC_WORKSTATION)
            {
                licenseFilename = "codex365workstationlicense.json";
            }
            if (CodexRuntimePolicy.ConfigurationMode == CodexConfiguationModeEnum.LIC_CLIENT)
            {
                licenseFilename = "codex365clientlicense.json";
            }
            if (CodexRuntimePolicy.ConfigurationMode == CodexConfiguationModeEnum.LIC_SERVER)
            {
                licenseFilename = "codex365serverlicense.json";
            }
            if (CodexRuntimePolicy.ConfigurationMode == CodexConfiguationModeEnum.LIC_WEBCLIENT)
            {
                licenseFilename = "codex365webclientlicense.json";
            }
            if (CodexRuntimePolicy.ConfigurationMode == CodexConfiguationModeEnum.LIC_INTERNAL)
            {
                licenseFilename = "codex365internallicense.json";
            }

            // A new object has no value in _licenseDirectory yet, so RefreshDirectoryInfo runs
            // here; the blank check below also covers an empty path.
            if (_licenseDirectory == null)
            {
                RefreshDirectoryInfo();
            }
            if (_licenseDirectory.Trim() == "")
            {
                RefreshDirectoryInfo();
            }
            _licenseFullFilename = Path.Combine(_licenseDirectory, licenseFilename);

            // Both machine keys are read once per instance and kept for its lifetime.
            CodexMachineSpecificR4 mc = new CodexMachineSpecificR4();
            MachineKey1 =  mc.GetCodexID();
            

            global::Calnero.CodexLicense.CodexMachineSpecific365 mc1 = new global::Calnero.CodexLicense.CodexMachineSpecific365();
            MachineKey2 = mc1.GetCodex365ID();
        }

        /// <summary>
        /// Returns true after writing a new file and false when one already exists. The file is
        /// made through a second manager, which resolves the same path because the name depends
        /// only on the static mode, so this object's own Content stays unloaded until
        /// ReadInformation is called.
        /// </summary>
        public bool CreateIfNotExists()
        {
            if(File.Exists(_licenseFullFilename)== false)
            {
                Codex365LicenseFileManager fm = new Codex365LicenseFileManager();
                fm.CreateEmptyLicenseFile();
                fm.SaveInformation();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Replaces _content with whatever the file holds; File.ReadAllText throws when the file is
        /// missing, and the JSON call throws on malformed text.
        /// </summary>
        public void ReadInformation()
        {
            string text = System.IO.File.ReadAllText(_licenseFullFilename);
            _content = System.Text.Json.JsonSerializer.Deserialize<CodexLicenseKeyFileContent>(text);
           
        }

        public bool isLicenseFileExists()
        {
            return File.Exists(_licenseFullFilename);
        }

        /// <summary>
        /// Overwrites the whole file with indented JSON of _content, so any entry changed only in
        /// memory is persisted here and nowhere else.
        /// </summary>
        public void SaveInformation()
        {
            var options = new JsonSerializerOptions { WriteIndented = true };
            string jsonString = JsonSerializer.Serialize(_content, options);
            System.IO.File.WriteAllText(_licenseFullFilename, jsonString);
        }

        /// <summary>
        /// Starts fresh content when none is loaded, stores a new lowercase GUID as key1, derives
        /// three keys from the machine, then fills key2 to key6 and saves. The key derivation here
        /// must stay identical to the one in ValidateLicenseFile, or every file this writes will
        /// fail validation.
        /// </summary>
        public void CreateEmptyLicenseFile()
        {
            if (_content == null)
            {
                _content = new CodexLicenseKeyFileContent();
            }
            _content.LicenseInformation.key1 = Guid.NewGuid().ToString().ToLower();

            string x1 = CodexHashCalculation.ComputeSha256Hash(
                    CodexHashCalculation.ComputeSha512Hash(this.MachineKey1));

            string x2 = CodexHashCalculation.ComputeSha256Hash(
                    CodexHashCalculation.ComputeSha512Hash(this.MachineKey2));

            global::Calnero.CodexLicense.CodexMachineSpecific365 mc1 = new global::Calnero.CodexLicense.CodexMachineSpecific365();
            string mid1 = mc1.GetCodexMachineId1();

            // k1 is the first 32 characters of machine ID 1 when it has at least 32; otherwise
            // static key 113 is used. A 40-character ID, for instance, gives its first 32
            // characters as k1, so only that prefix matters.
            string k1 = Codex365ConfigStaticKeys.Keys[113];
            if (mid1.Length >= 32)
            {
                k1 = mid1.Substring(0, 32);
            }

            // k2 starts as static key 117 and is replaced below by the first 32 characters of
            // machine ID 2 when that ID is long enough.
            string k2 = Codex365ConfigStaticKeys.Keys[117];

            string mid2 = mc1.GetCodexMachineId2();

            // k3 is always static key 115.
            string k3 = Codex365ConfigStaticKeys.Keys[115];
            if (mid2.Length >= 32)
            {
                k2 = mid2.Substring(0, 32);
            }

            // key2 to key4 hold the same fixed text encrypted under k1, k2 and k3, so a copy of
            // the file on a machine with different IDs decrypts to something else or fails.
            _content.LicenseInformation.key2 = CodexCryptoStringEncoder.EncodeString(EncrypForKeyString(_baseguid_,k1));

            _content.LicenseInformation.key3 = CodexCryptoStringEncoder.EncodeString(EncrypForKeyString(_baseguid_, k2));

            _content.LicenseInformation.key4 = CodexCryptoStringEncoder.EncodeString(EncrypForKeyString(_baseguid_, k3));

            // key5 and key6 hold the machine IDs themselves, encrypted under static keys 77 and
            // 78.
            _content.LicenseInformation.key5 = CodexCryptoStringEncoder.EncodeString(EncrypForKeyString(mid1, Codex365ConfigStaticKeys.Keys[77]));

            _content.LicenseInformation.key6 = CodexCryptoStringEncoder.EncodeString(EncrypForKeyString(mid2, Codex365ConfigStaticKeys.Keys[78]));

            SaveInformation();
        }

        /// <summary>
        /// Rereads the file from disk, rebuilds k1 to k3 exactly as CreateEmptyLicenseFile does,
        /// and returns true only when key1 to key6 are all non-blank and each encrypted entry
        /// decrypts to its expected value.
        /// </summary>
        public bool ValidateLicenseFile()
        {
            ReadInformation();

            string x1 = CodexHashCalculation.ComputeSha256Hash(
                                CodexHashCalculation.ComputeSha512Hash(this.MachineKey1));

            string x2 = CodexHashCalculation.ComputeSha256Hash(
                                CodexHashCalculation.ComputeSha512Hash(this.MachineKey2));

            global::Calnero.CodexLicense.CodexMachineSpecific365 mc1 = new global::Calnero.CodexLicense.CodexMachineSpecific365();
            string mid1 = mc1.GetCodexMachineId1();

            string k1 = Codex365ConfigStaticKeys.Keys[113];
            if (mid1.Length >= 32)
            {
                k1 = mid1.Substring(0, 32);
            }

            string k2 = Codex365ConfigStaticKeys.Keys[117];

            string mid2 = mc1.GetCodexMachineId2();

            string k3 = Codex365ConfigStaticKeys.Keys[115];
            if (mid2.Length >= 32)
            {
                k2 = mid2.Substring(0, 32);
            }


            // Any blank entry fails validation before any decryption is tried.
            if (_content.LicenseInformation.key2.Trim() == "" ||
                _content.LicenseInformation.key3.Trim() == "" ||
                _content.LicenseInformation.key4.Trim() == "" ||
                _content.LicenseInformation.key5.Trim() == "" ||
                _content.LicenseInformation.key6.Trim() == "" ||
                _content.LicenseInformation.key1.Trim() == "")
            {
                return false;
            }

            // DecrtyptFromKeyString throws CodexLicenseException when decryption fails or the ZxZ
            // markers are missing, so a corrupted entry makes this method throw instead of
            // returning false.
            string _cp1 = CodexCryptoStringEncoder.DecodeString(_content.LicenseInformation.key2);
            if (DecrtyptFromKeyString(_cp1,k1) != _baseguid_)
            {
                return false;
            }
            string _cp2 = CodexCryptoStringEncoder.DecodeString(_content.LicenseInformation.key3);
            if (DecrtyptFromKeyString(_cp2,k2) != _baseguid_)
            {
                return false;
            }
            string _cp3 = CodexCryptoStringEncoder.DecodeString(_content.LicenseInformation.key4);
            if (DecrtyptFromKeyString(_cp3, k3) != _baseguid_)
            {
                return false;
            }
            // key5 and key6 must decrypt to the current machine IDs with an exact, case-sensitive
            // comparison.
            string _cp4 = CodexCryptoStringEncoder.DecodeString(_content.LicenseInformation.key5);
            if (DecrtyptFromKeyString(_cp4, Codex365ConfigStaticKeys.Keys[77]) != mid1)
            {
                return false;
            }
            string _cp5 = CodexCryptoStringEncoder.DecodeString(_content.LicenseInformation.key6);
            if (DecrtyptFromKeyString(_cp5, Codex365ConfigStaticKeys.Keys[78]) != mid2 )
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns a record whose key_status is -1 on any failure. The blank check below reads the
        /// in-memory content, but the content is then reloaded from disk by ReadInformation, so a
        /// record set and not yet saved is replaced by the stored one.
        /// </summary>
        private Codex365ActivationResponceContent GetRecord(int codexKeyRecordTypes)
        {
            Codex365ActivationResponceContent env = new Codex365ActivationResponceContent();
            env.key_status = -1;

            if (codexKeyRecordTypes == CodexKeyRecordTypes.REC_Activation)
            {
                if (_content.LicenseInformation.key9.Trim() == "")
                {
                    env.key_status = -1;
                    return env;
                }
            }
            if (codexKeyRecordTypes == CodexKeyRecordTypes.REC_Validation)
            {
                if (_content.LicenseInformation.key11.Trim() == "")
                {
                    env.key_status = -1;
                    return env;
                }
            }

            ReadInformation();
            string _t = "";
            // Activation records come from key9 with static key 101 and validation records from
            // key11 with key 102, the same keys the two Set methods encrypt with.
            if (codexKeyRecordTypes == CodexKeyRecordTypes.REC_Activation)
            {
                _t = CodexCryptoStringEncoder.DecodeString(_content.LicenseInformation.key9);
            }
            if (codexKeyRecordTypes == CodexKeyRecordTypes.REC_Validation)
            {
                _t = CodexCryptoStringEncoder.DecodeString(_content.LicenseInformation.key11);
            }

            if (_t == "")
            {
                env.key_status = -1;
                return env;
            }

            string _p = "";
            if (codexKeyRecordTypes == CodexKeyRecordTypes.REC_Activation)
            {
                _p = DecrtyptFromKeyString(_t, Codex365ConfigStaticKeys.Keys[101]);
            }

            if (codexKeyRecordTypes == CodexKeyRecordTypes.REC_Validation)
            {
                _p = DecrtyptFromKeyString(_t, Codex365ConfigStaticKeys.Keys[102]);
            }

            if (_p == "")
            {
                env.key_status = -1;
                return env;
            }

            // Only activation records are signature-checked here; validation records are returned
            // as deserialized. If Deserialize throws, the default object created above is the one
            // returned with key_status -1.
            try
            {
                env = System.Text.Json.JsonSerializer.Deserialize<Codex365ActivationResponceContent>(_p);
                if (env != null &&
                    codexKeyRecordTypes == CodexKeyRecordTypes.REC_Activation &&
                    VerifySignature_of_ActivationRecord(env) == false)
                {
                    env.key_status = -1;
                    return env;
                }
            }
            catch (Exception)
            {
                env.key_status = -1;
                return env;
            }

            return env;
        }

        /// <summary>
        /// Returns 0 after storing the record and -1 when the record or PIN is missing, the
        /// record's machine ID 1 differs from this machine's, ignoring case and surrounding spaces,
        /// or the signature fails. It fills key7 with the key, key8 with the PIN and key9 with the
        /// whole record as JSON, in memory only.
        /// </summary>
        public int SetActivationRecord(Codex365ActivationResponceContent env,string pin)
        {
            if(env == null)
            {
                return -1;
            }
            if(env.codex365_key.Trim() == "")
            {
                return -1;
            }
            if (pin == null)
            {
                return -1;
            }
            global::Calnero.CodexLicense.CodexMachineSpecific365 mc1 = new global::Calnero.CodexLicense.CodexMachineSpecific365();
            string mid1 = mc1.GetCodexMachineId1();

            string mid2 = mc1.GetCodexMachineId2();

            if (env.codex365_machineId1.ToUpper().Trim() != mid1.ToUpper().Trim() ||
                 env.codex365_machineId1.ToUpper().Trim() != mid1.ToUpper().Trim())
            {
                return -1;
            }

            if (VerifySignature_of_ActivationRecord(env) == false)
            {
                return -1;
            }

            var options = new JsonSerializerOptions { WriteIndented = true };
            string jsonString = JsonSerializer.Serialize(env, options);

            CodexCryptoAESJsonKey crypto = new CodexCryptoAESJsonKey();
            // Each value is wrapped before encryption, so a PIN of 1234 is encrypted as
            // ZxZ1234ZxZ; GetSerial later reverses the key7 value with the same static key 97.
            string cp = crypto.EncryptString("ZxZ" + env.codex365_key + "ZxZ", Codex365ConfigStaticKeys.Keys[97]);
            _content.LicenseInformation.key7 = CodexCryptoStringEncoder.EncodeString(cp);

            // VerifyPIN re-encrypts a candidate PIN the same way with key 104 and compares the
            // encoded text against key8, so both places must build this value identically.
            string cpin = crypto.EncryptString("ZxZ" + pin + "ZxZ", Codex365ConfigStaticKeys.Keys[104]);
            _content.LicenseInformation.key8 = CodexCryptoStringEncoder.EncodeString(cpin);
            string actr = crypto.EncryptString("ZxZ" + jsonString + "ZxZ", Codex365ConfigStaticKeys.Keys[101]);
            _content.LicenseInformation.key9 = CodexCryptoStringEncoder.EncodeString(actr);
            return 0;
        }

        public Codex365ActivationResponceContent GetActivationRecord()
        {
            
            return GetRecord(CodexKeyRecordTypes.REC_Activation);

        }

        /// <summary>
        /// Returns true only when the record has a signature ID, key and signature, a public key
        /// whose FootPrint equals the lowercased, trimmed signature ID exists in the key list, and
        /// the hex signature verifies against the SHA-512 hash of ToSignatureString(false) with
        /// PKCS#1 padding.
        /// </summary>
        public bool VerifySignature_of_ActivationRecord(Codex365ActivationResponceContent data)
        {
            if (data == null)
            {
                return false;
            }
            if (data.singanture_id == null)
            {
                return false;
            }
            if (data.singanture_id == "")
            {
                return false;
            }
            if (data.codex365_key == null)
            {
                return false;
            }
            if (data.codex365_key == "")
            {
                return false;
            }
            if (data.singanture == null)
            {
                return false;
            }
            if (data.singanture == "")
            {
                return false;
            }

            string md = data.ToSignatureString(false);

            global::Calnero.KeyRepository.Book.CodexSSL.CodexRSAPublicEntryCodexSSLRange cnt = new global::Calnero.KeyRepository.Book.CodexSSL.CodexRSAPublicEntryCodexSSLRange();

            string pid = data.singanture_id.ToLower().Trim();
            var ky = cnt.KeyList.Where(w => w.FootPrint == pid).FirstOrDefault();
            if (ky == null)
            {
                return false;
            }

            bool isVerified = false;
            using (RSA rsa = System.Security.Cryptography.RSA.Create())
            {
                
                var key = ky.PublicKey;
                // When the platform reports no legal key sizes, nothing is verified and the method
                // returns false.
                if (rsa.LegalKeySizes.Length > 0)
                {
                    string messageString = data.ToSignatureString(false);

                    byte[] messageBytes = System.Text.Encoding.UTF8.GetBytes(messageString);

                    byte[] dataBytes;
                    using (var sha512 = System.Security.Cryptography.SHA512.Create())
                    {
                        dataBytes = sha512.ComputeHash(messageBytes);
                    }

                    // The public key bytes are read at fixed offsets: a 256-byte modulus from
                    // offset 9, which is a 2048-bit key, and a 3-byte exponent from offset 267, so
                    // every key entry must be at least 270 bytes long or Array.Copy throws.
                    byte[] modulus = new byte[256];
                    Array.Copy(key, 9, modulus, 0, 256);

                    byte[] exponent = new byte[3];
                    Array.Copy(key, 267, exponent, 0, 3);

                    var rsaKeyInfo = new RSAParameters
                    {
                        Modulus = modulus,
                        Exponent = exponent
                    };

                    rsa.ImportParameters(rsaKeyInfo);

                    // The stored signature is a hex string and is turned back into raw bytes for
                    // VerifyHash.
                    var dataHex = CodexHashCalculation.HexStringToByteArray(data.singanture);

                    isVerified =
                         rsa.VerifyHash(dataBytes,
                                             dataHex,
                                             HashAlgorithmName.SHA512,
                                             RSASignaturePadding.Pkcs1);

                }
            }
            if(isVerified == false)
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// Returns false for a blank PIN; otherwise compares the encrypted and encoded PIN with
        /// key8, which needs Content loaded first.
        /// </summary>
        public bool VerifyPIN(string pin)
        {
            if (pin.Trim() == "")
            {
                return false;
            }
            if (_crypto == null)
            {
                _crypto = new CodexCryptoAESJsonKey();
            }
            string cpin = _crypto.EncryptString("ZxZ" + pin + "ZxZ", Codex365ConfigStaticKeys.Keys[104]);
            cpin = CodexCryptoStringEncoder.EncodeString(cpin);
            if (_content.LicenseInformation.key8.Trim() == cpin.Trim())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Works like SetActivationRecord without a PIN or signature check and returns 0 or -1.
        /// key10 gets an encrypted random GUID only while key11 is blank, so it is set by the first
        /// validation record and kept afterwards, while key11 is overwritten on every call; nothing
        /// is saved here.
        /// </summary>
        public int SetValidationRecord(Codex365ActivationResponceContent env)
        {
            if (env == null)
            {
                return -1;
            }
            if (env.codex365_key.Trim() == "")
            {
                return -1;
            }
            global::Calnero.CodexLicense.CodexMachineSpecific365 mc1 = new global::Calnero.CodexLicense.CodexMachineSpecific365();
            string mid1 = mc1.GetCodexMachineId1();

            string mid2 = mc1.GetCodexMachineId2();

            if (env.codex365_machineId1.ToUpper().Trim() != mid1.ToUpper().Trim() ||
                 env.codex365_machineId1.ToUpper().Trim() != mid1.ToUpper().Trim())
            {
                return -1;
            }

            var options = new JsonSerializerOptions { WriteIndented = true };
            string jsonString = JsonSerializer.Serialize(env, options);

            CodexCryptoAESJsonKey crypto = new CodexCryptoAESJsonKey();

            if ((_content.LicenseInformation.key11 ?? "").Trim() == "")
            {
                string r0 = Guid.NewGuid().ToString().ToLower();
                string rs = crypto.EncryptString("ZxZ" + r0 + "ZxZ", Codex365ConfigStaticKeys.Keys[99]);
                _content.LicenseInformation.key10 = CodexCryptoStringEncoder.EncodeString(rs);
            }
            string actr = crypto.EncryptString("ZxZ" + jsonString + "ZxZ", Codex365ConfigStaticKeys.Keys[102]);
            _content.LicenseInformation.key11 = CodexCryptoStringEncoder.EncodeString(actr);
            return 0;
        }

        public Codex365ActivationResponceContent GetValidationRecord()
        {

            return GetRecord(CodexKeyRecordTypes.REC_Validation);

        }

        /// <summary>
        /// Wraps the source in ZxZ markers before encrypting, so abc is encrypted as ZxZabcZxZ,
        /// which DecrtyptFromKeyString checks for.
        /// </summary>
        private string EncrypForKeyString(string source,string key)
        {
            if (_crypto == null)
            {
                _crypto = new CodexCryptoAESJsonKey();
            }
            source = "ZxZ" + source + "ZxZ";
            return  _crypto.EncryptString(source, key);
        }
        /// <summary>
        /// Decrypts and strips the ZxZ markers; a decryption error is logged and rethrown as
        /// CodexLicenseException.
        /// </summary>
        private string DecrtyptFromKeyString(string keystring, string key)
        {
            if (_crypto == null)
            {
                _crypto = new CodexCryptoAESJsonKey();
            }
            string st = "";
            try
            {
                st = _crypto.DecryptString(keystring, key);
            }
            catch(Exception e)
            {
                var oerr = new
                {
                    proc = "DecrtyptFromKeyString",
                    error = e.Message
                };
                Log.Warning("Codex Configuration Exception: {@CodexConfigurationManager} ", oerr);
                throw new CodexLicense.Exeptions.CodexLicenseException("string is  Damaged");
            }
            // Six characters is the length of the two markers alone, so shorter output gives an
            // empty string; ZxZZxZ has length 6, passes the marker check and also yields an empty
            // string.
            if (st.Length   < 6)
            {
                st = "";
                return st;
            }
            if(st.Substring(0,3) != "ZxZ" || st.Substring(st.Length-3,3) != "ZxZ")
            {
                throw new CodexLicense.Exeptions.CodexLicenseException("string is  Damaged");
            }
           
            // For ZxZabcZxZ, of length 9, this takes 3 characters from index 3 and returns abc.
            return st.Substring(3,st.Length-6);
        }

        /// <summary>
        /// True only when key7, the encrypted license key written by SetActivationRecord, is
        /// non-null and non-blank.
        /// </summary>
        public bool IsKeyEnetered()
        {
            if(_content.LicenseInformation.key7 == null)
            {
                return false;
            }
            if(_content.LicenseInformation.key7.Trim() != "")
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// True only when key8, the encrypted PIN, is non-null and non-blank.
        /// </summary>
        public bool IsPINEnetered()
        {
            if (_content.LicenseInformation.key8 == null)
            {
                return false;
            }
            if (_content.LicenseInformation.key8.Trim() != "")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True only when key9, the encrypted activation record, is non-null and non-blank.
        /// </summary>
        public bool IsActivateRecordEnetered()
        {
            if (_content.LicenseInformation.key9 == null)
            {
                return false;
            }
            if (_content.LicenseInformation.key9.Trim() != "")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Checks key10, the random value written on the first validation record, rather than the
        /// record itself, which is in key11.
        /// </summary>
        public bool IsValidationRecordEnetered()
        {
            if (_content.LicenseInformation.key10 == null)
            {
                return false;
            }
            if (_content.LicenseInformation.key10.Trim() != "")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Checks key11, where SetValidationRecord stores the encrypted validation record.
        /// </summary>
        public bool IsValidationRecord2Enetered()
        {
            if (_content.LicenseInformation.key11 == null)
            {
                return false;
            }
            if (_content.LicenseInformation.key11.Trim() != "")
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Returns the decrypted license key from key7, or an empty string when key7 is empty or
        /// when decoding or decrypting throws.
        /// </summary>
        public string GetSerial()
        {
            if(_content.LicenseInformation.key7 == "")
            {
                return "";
            }
            var key = _content.LicenseInformation.key7;
            string s = "";

            try
            {
                s = CodexCryptoStringEncoder.DecodeString(key);
                s = this.DecrtyptFromKeyString(s, Codex365ConfigStaticKeys.Keys[97]);
            }
            catch
            {
                s = "";
            }
            return s;
        }

        public string Get_LicenseFilename()
        {
            return this.licenseFilename;
        }

        public string Get_LicenseDirectory()
        {
            return this._licenseDirectory;
        }

    }

    /// <summary>
    /// Status codes for a key; GetRecord marks failures with -1, which is not one of these codes.
    /// </summary>
    public class CodexKeyStatusEnum
    {
        public const int KEY_Unactivated = 0x0000;
        public const int KEY_Assigned = 0x0001;
        public const int KEY_Activated = 0x0002;
        public const int KEY_Paused = 0x0004;
        public const int KEY_Dissabled = 0x00FF;

    }

    /// <summary>
    /// Selects which stored record GetRecord reads: activation in key9 or validation in key11.
    /// </summary>
    public class CodexKeyRecordTypes
    {
        public const int REC_Activation = 0x0000;
        public const int REC_Validation = 0x0001;
    }

}
