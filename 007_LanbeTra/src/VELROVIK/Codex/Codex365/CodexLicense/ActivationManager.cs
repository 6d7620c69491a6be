/*
 * Builds encrypted activation requests and unpacks signed, encrypted responses for an activation
 * service. PrepareActivationValidationEnvelope gathers two machine identifiers and machine data
 * with the normalised key, serialises them to JSON, and wraps the JSON in "ZxZ" markers. It
 * encrypts the result with a randomly chosen symmetric key from the key book and stores that key's
 * footprint in the envelope. GetResponceEnvelope reverses the steps: it finds the key by
 * footprint, decodes and decrypts, strips the markers in DecrtyptFromKeyString, deserialises, and
 * checks an RSA SHA-512 signature against the public key named by the signature id.
 * CheckFootPrintOnActivationServices compares the server's reported footprint with
 * _activationFootPrint.
 */
using Codex.Codex365.ActivationCaller;
using Codex.Internal.CodeGeneration.Base;
using Calnero.KeyRepository.Base;
using Calnero.KeyRepository.Book.CodexSSL;
using VELROVIK.Codex.Cryptography;
using VELROVIK.Codex.Codex365.CodexLicense.Cryptography;
using VELROVIK.Codex.Codex365.CodexLicense.MachineBase;
using VELROVIK.Codex.Codex365.CodexLicense.Protocol;
using System;
using System.Linq;
using System.Security.Principal;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using VELROVIK.Codex.Codex365.CodexLicense.ConfigurationFile.Content;
using VELROVIK.Codex.Codex365.Configurations;
using VELROVIK.Codex.Codex365.AppStateManagement;

namespace VELROVIK.Codex.Codex365.CodexLicense
{
    internal class ActivationManager
    {

        /// <summary>
        /// Compared with the server's reply after both are trimmed and lowercased.
        /// </summary>
        public readonly string _activationFootPrint = "73c329ea2a2143f394eb48be48286a10def96f4a88094bb2ad9dee96c16e74f81e3f7803cc7a47bea7d28584d9ce1f554f4b9a99a42543859233da70ead0ccf452987d03e5c64161879fd85b26d42061bb5cec8c157f415ea73ed704ac41a3adfc4522ea5a2c4cc6903ae54fe1701d2ac927bdca470045c7b7981bed9cb3e031186cd305c3354f6380c167dce6d0c91f7fa8a0d813124c489ba3252f3d9a9b72b5ccb34d35134587a3f87938453434fda9a1cfd191384207aa99c2d1642f6e57298ebb6b47734c959289d00795e0e15c92a1eed364964860b2cdfde1299c53b4501a55111be94f8da86abc788cff5da0f0173a11b03644a1a136bdcb510ac6d599e5c39990d7415899dcd52126980a463f59089a349847ca977a830f53b967731cda09f847c34aa881a85041acc0bfd96d44f964bff744c1b68f256ad116a32c02c654dcb078400f93e19bafb78effa26415a285bde54b2fac50d03d1ec7af814a8dd72fc11d448193b881c2a34f13dd1be8e77bd7264e4fba01b9cf8441d54dc83933cbca294c81baacea95aec3920cd542f94826de46bb83ef20e16a4f880d853d29f1b66f48cd81f56b0e719ed877fc442f5f4748440db9720644dfd52e9815df78f1827d4306979e6afc02467e1ababdbc64190448b6849c2a945ed7d345829df6847698494ebcc8a3ef30a5cf892cf2722418d74b38a0ec3a98b37852331a5d9dbd64a948e486633345c216268d679a208e232e406a84e8ee57aff91dd0c7d0d86741764677b720f858108a11df55d642279d074c4dad44c56fcdb9b9da6d9b93feefe1460c9d52cbfc43185272cae155013c6441e3887e25c457bc7893c4c434ad046d4b30ad026e0e94cab9b0fd0a22c8040b4d95917bd75b298615e1f2402bfc4ea345d69c8d5edccfd1467a1a57ed4c626b42b3ab89e49fbb430236cf0729c78bb747979bf3cc13b2e325106c91f64d5d484ebfaf84709977ac1160773c7b905d364aa786af5f0c192066c78bc26a90d9bf4a4cb4dabc87166ca15a66c5b69a43be46ada7ea8dbedaccd7c8c2e19ab015fd4e1ea3e65f361790268ebefceee20b8946bd921326e9c1033d7ad9fe7acc59274c84994a5c90fd8a662d21974ec42622419c86058ca10c940279c6b23bc8a3ac4a5699908985c739df14e9742834edb04f118ced51164347fbee25a8bb72cd3d407181d85dc21046ec7b23e0b435e8fa47b18f797692c607f7563af2cd5b6fb54b7f8228b80ac3254e725e37976f193f46babd9d9a5968e39423364249f67bce45d6b446e99fcde3d96fba639394a6de473ab0042209892b47e741b7e3122257485a83c59cd1f193b0884abdef58db814f03bea2c8983d3eb2b2394d6175b360474d8cdafaa464d8e6a872543f3d053e4db78dafbae4ca2921276fed7d15e8b146048c420c9034ee1fde";
        /// <summary>
        /// Symmetric key book; entries are looked up by FootPrint both for decrypting responses and
        /// for choosing request keys.
        /// </summary>
        private readonly global::Calnero.KeyRepository.Book.actsymkey.CodexSymetricKeyEntryactsymkeyRange thesymbook = new global::Calnero.KeyRepository.Book.actsymkey.CodexSymetricKeyEntryactsymkeyRange();


        private readonly Random _random = new Random();
        /// <summary>
        /// Always returns a content object, so callers must test response_status. It is 65535 when
        /// any step fails; otherwise it holds the value carried in the decrypted JSON.
        /// </summary>
        public Codex365ActivationResponceContent GetResponceEnvelope(Codex365ActivationValidationResponceEnvelope envelope)
        {
            Codex365ActivationResponceContent returncontent = new Codex365ActivationResponceContent();
            returncontent.response_status = 0;
            if (envelope == null)
            {
                returncontent.response_status = 65535;
                return returncontent;
            }
            if (envelope.codex365_globalkeyid == null)
            {
                returncontent.response_status = 65535;
                return returncontent;
            }
            if (envelope.codex365_activation_responce_encrypted == null)
            {
                returncontent.response_status = 65535;
                return returncontent;
            }
            if (envelope.envelope_version != 1)
            {
                returncontent.response_status = 65535;
                return returncontent;
            }

            // The footprint is lowercased and trimmed, and the match uses exact equality, so a
            // match needs the book footprint in that same form.
            var fp = envelope.codex365_globalkeyid.ToLower().Trim();
            var symKey = thesymbook.KeyList.Where(w => w.FootPrint == fp).FirstOrDefault();
            if (symKey == null)
            {
                returncontent.response_status = 65535;
                return returncontent;
            }

            // The outer text encoding is removed first; an empty result counts as a decoding
            // failure.
            var encrptedstring = CodexCryptoStringEncoder.DecodeString(envelope.codex365_activation_responce_encrypted);
            if (encrptedstring == "")
            {
                returncontent.response_status = 65535;
                return returncontent;
            }
            

            var decrptedstring = this.DecrtyptFromKeyString(encrptedstring, symKey.SecretKey);

            if (decrptedstring == "")
            {
                returncontent.response_status = 65535;
                return returncontent;
            }

            Codex365ActivationResponceContent Content = new Codex365ActivationResponceContent();
            try
            {
                // A JSON literal null deserialises to null, which is handled below.
                returncontent = JsonSerializer.Deserialize<Codex365ActivationResponceContent>(decrptedstring);
            }
            catch
            {
                returncontent.response_status = 65535;
                return returncontent;
            }

            var sslkey = new CodexRSAPublicEntryCodexSSLRange();


            if (returncontent == null)
            {
                returncontent = new Codex365ActivationResponceContent();
                returncontent.response_status = 65535;
                return returncontent;
            }

            if (returncontent.singanture_id == null)
            {
                returncontent.response_status = 65535;
                return returncontent;
            }

            if (returncontent.singanture == null)
            {
                returncontent.response_status = 65535;
                return returncontent;
            }

            // Normalised the same way as the symmetric footprint before the exact-match lookup in
            // the public key book.
            var pid = returncontent.singanture_id.ToLower().Trim();
            var ssllkey = sslkey.KeyList.Where(w => w.FootPrint == pid).FirstOrDefault();

            if (ssllkey == null)
            {
                returncontent.response_status = 65535;
                return returncontent;
            }
            
            bool verified = false;
            using (RSA rsa = RSA.Create())
            {

                var PublicKeybyteCombined = ssllkey.PublicKey;

                if (rsa.LegalKeySizes.Length > 0)
                {
                    string datastring = returncontent.ToSignatureString(false);
                    var data = Encoding.UTF8.GetBytes(datastring);
                    
                    byte[] hash;
                    using (SHA512 sha = SHA512.Create())
                        hash = sha.ComputeHash(data);

                    // The modulus is 256 bytes taken from offset 9 of the stored blob, and the
                    // exponent is 3 bytes from offset 267. Any blob shorter than 270 bytes makes
                    // Array.Copy throw.
                    byte[] Modulus = new byte[256];
                    byte[] Exponent = new byte[3];
                    Array.Copy(PublicKeybyteCombined, 9, Modulus, 0, 256);
                    Array.Copy(PublicKeybyteCombined, 267, Exponent, 0, 3);
                    var rsaParams = new RSAParameters
                    {
                        Modulus = Modulus,
                        Exponent = Exponent
                    };

                    rsa.ImportParameters(rsaParams);
                    // The signature arrives as hexadecimal text.
                    var signature = CodexHashCalculation.HexStringToByteArray(returncontent.singanture);
                    // Verifies a PKCS#1 v1.5 signature over the SHA-512 hash of the UTF-8 bytes of
                    // ToSignatureString(false).
                    verified = rsa.VerifyHash(hash, signature, HashAlgorithmName.SHA512, RSASignaturePadding.Pkcs1);
                }
            }
            
            if (verified == false)
            {
                returncontent.response_status = 65535;
                return returncontent;
            }

            return returncontent;
        }

        /// <summary>
        /// Sets the endpoint on the shared caller instance, so later calls through that instance
        /// also go to this Uri. The result is 0 on a footprint match and -1 otherwise, and an
        /// exception's message is copied into resultMessage.
        /// </summary>
        public async Task<CodexResult> CheckFootPrintOnActivationServices(string Uri)
        {
            CodexActivationServiceCaller.instance.ConfigureEndPiont(Uri);

            CodexResult status = new CodexResult();
            status.result = -1;

            try
            {
                var keyresponce = await CodexActivationServiceCaller.instance.CheckServerFootprint();
                string _fp = keyresponce;
                // Quote characters are stripped in case the reply arrives as a JSON string
                // literal.
                _fp = _fp.Replace("\"", "");
                if (_activationFootPrint.Trim().ToLower() == _fp.Trim().ToLower())
                {
                    status.result = 0;
                    return status;
                }
            }
            catch (Exception ex)
            {
                status.result = -1;
                status.resultMessage = ex.Message;
                return status;
            }
           
            return status;
        }
        /// <summary>
        /// The key is trimmed, stripped of dashes and uppercased, so "abcd-efgh " becomes
        /// "ABCDEFGH"; the third machine id is always empty.
        /// </summary>
        public Codex365ActivationValidationRequestEnvelope PrepareActivationValidationEnvelope(string codexkey)
        {
            Codex365ActivationValidationRequestEnvelope envelope = new Codex365ActivationValidationRequestEnvelope();
            CodexMachineSpecificR4 machineSpecificR4 = new CodexMachineSpecificR4();
            var machineidone = machineSpecificR4.GetCodexID();
            global::Calnero.CodexLicense.CodexMachineSpecific365 machineSpecific365 = new global::Calnero.CodexLicense.CodexMachineSpecific365();
            var machineidtwo = machineSpecific365.GetCodex365ID();
            Codex365ActivationRequestContent content = new Codex365ActivationRequestContent();
            content.codex365_key = codexkey.Trim().Replace("-", "").ToUpper().Trim();
            content.codex365_machineId1 = machineidone;
            content.codex365_machineId2 = machineidtwo;
            content.codex365_machineid3 = "";
            content.machine_data = Codex365ManineDataCollector.CollectData();
            var symbok = new global::Calnero.KeyRepository.Book.actsymkey.CodexSymetricKeyEntryactsymkeyRange();
            // Next(0, 15) yields 0 to 14, so the book needs at least 15 entries, and only the
            // first 15 are ever chosen.
            var index = _random.Next(0, 15);
            envelope.codex365_globalkeyid = symbok.KeyList[index].FootPrint;
            var jsonOptions = new JsonSerializerOptions { WriteIndented = true };
            string jsonString = JsonSerializer.Serialize(content, jsonOptions);
            CodexCryptoAESJsonKey codexCryptoAESJsonKey = new CodexCryptoAESJsonKey();
            // The "ZxZ" markers on both ends are what the decrypting side checks to detect a wrong
            // key or garbled output.
            envelope.activation_request_encrypted = codexCryptoAESJsonKey.EncryptString("ZxZ" + jsonString + "ZxZ" , symbok.KeyList[index].SecretKey);
            // The ciphertext is text-encoded as a final step, which mirrors the DecodeString call
            // in GetResponceEnvelope.
            envelope.activation_request_encrypted = CodexCryptoStringEncoder.EncodeString(envelope.activation_request_encrypted);
            return envelope;
        }
        /// <summary>
        /// Returns "" on a decryption exception, on output of 6 characters or fewer (nothing
        /// between the markers), or when either marker is missing. Otherwise it returns the inner
        /// text, so "ZxZ{}ZxZ" gives "{}".
        /// </summary>
        private string DecrtyptFromKeyString(string keystring , byte[] key)
        {
            keystring = keystring.Replace("\"", "");
            string decrypted= "";
            try 
            {
                CodexCryptoAESJsonKey codexCryptoAESJsonKey = new CodexCryptoAESJsonKey();
                
                decrypted = codexCryptoAESJsonKey.DecryptString(keystring, key);
            }
            catch(Exception ex)
            {
                decrypted = "";
            }
            if(decrypted.Length <= 6)
            {
                decrypted = "";
                return decrypted;
            }
            if (decrypted.Substring(0, 3) != "ZxZ" || decrypted.Substring(decrypted.Length - 3, 3) != "ZxZ")
            {
                return "";
            }
            decrypted = decrypted.Substring(3, decrypted.Length - 6);
            return decrypted;
        }
        
       

        /// <summary>
        /// Performs the same signature check as GetResponceEnvelope on content that is already
        /// decrypted. It also requires a non-empty codex365_key, and it returns false for any
        /// missing field or unknown signature id.
        /// </summary>
        public bool VerifySignature(Codex365ActivationResponceContent data)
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

            string datastring = data.ToSignatureString(false);

            var sslkey = new CodexRSAPublicEntryCodexSSLRange();
            var pid = data.singanture_id.ToLower().Trim();
            var ssllkey = sslkey.KeyList.Where(w => w.FootPrint == pid).FirstOrDefault();
            if (ssllkey == null)
            {
                return false;
            }

            bool verified = false;
            using (RSA rsa = RSA.Create())
            {

                var PublicKeybyteCombined = ssllkey.PublicKey;

                if (rsa.LegalKeySizes.Length > 0)
                {

                    string datatostring = data.ToSignatureString(false);
                    var datacontentbyte = Encoding.UTF8.GetBytes(datatostring);

                    byte[] hash;
                    using (SHA512 sha = SHA512.Create())
                        hash = sha.ComputeHash(datacontentbyte);

                    byte[] Modulus = new byte[256];
                    byte[] Exponent = new byte[3];
                    Array.Copy(PublicKeybyteCombined, 9, Modulus, 0, 256);
                    Array.Copy(PublicKeybyteCombined, 267, Exponent, 0, 3);
                    var rsaParams = new RSAParameters
                    {
                        Modulus = Modulus,
                        Exponent = Exponent
                    };

                    rsa.ImportParameters(rsaParams);
                    var signature = CodexHashCalculation.HexStringToByteArray(data.singanture);
                    verified = rsa.VerifyHash(hash, signature, HashAlgorithmName.SHA512, RSASignaturePadding.Pkcs1);
                }
            }
            if (verified == false)
            {
                return false;
            }
            return true;
        }
    }
   
    /// <summary>
    /// result is 0 on success and -1 on failure; resultMessage is filled only from a caught
    /// exception.
    /// </summary>
    class CodexResult
    {
        public int result { get; set; }
        public string resultMessage { get; set; }

    }


   
}
