using System;
using System.Security.Principal;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace VELROVIK.Codex.Cryptography
{
/// <summary>
/// Classe para encapsular as informações de um objeto encripitado. 
/// Usa os seguintes campos separados por ":":
/// CODEX STRING ::= { Magic + ":" + algoritmo + tamanho + ":" + dados }
///   Magic tem de ser sempre "CODEX" case insensive
///   Algoritmo pode ser:
///     d para default, 
///     w para AES 128, 
///     s para AES 256
///   Tamanho é um hexadecimal com o total de octetos em dados
///   Dados são um conjunto de ocetos representados em hexadecimals
/// </summary>
#region class CodexCryptoString
    public class CodexCryptoString
    {
        #region data
        private byte[] _data;
        private CodexEncryptionAlgorithms _codexEncryptioAlgorithm;
        private Int32 _size;
        private string? _datastring;
        #endregion
        #region public
        /// <summary>
        /// Clones the input so later changes to the caller's array do not alter the stored bytes.
        /// The size is the byte count, and the text form is built at once.
        /// </summary>
        public CodexCryptoString(byte[] input, CodexEncryptionAlgorithms algorithm = CodexEncryptionAlgorithms.Default)
        {
            this._data = (byte[])input.Clone(); // get a clone of the input
            this._size = this._data.Length;
            _codexEncryptioAlgorithm = algorithm;
            GenerateString();
        }
        /// <summary>
        /// Parses the fixed-width form and throws CodexCryptoBadStringException if any check fails.
        /// The text is kept exactly as given, so ToString returns the caller's casing.
        /// </summary>
        public CodexCryptoString(string inputString)
        {
            if (!ParseCryptoString(inputString))
            {
                throw new CodexCryptoBadStringException("WRONG Codex Crypto String");
            }
            this._datastring = inputString;
        }
        /// <summary>
        /// The bool value is never read; passing either value selects the variable-width size
        /// parser.
        /// </summary>
        public CodexCryptoString(string inputString, bool extendedstrings)
        {
            if (!ParseLongCryptoString(inputString))
            {
                throw new CodexCryptoBadStringException("WRONG Codex Crypto String");
            }
            this._datastring = inputString;
        }
        #endregion
        #region private
        /// <summary>
        /// Fixed layout: 0-5 "codex:", 6 algorithm letter, 7-8 "::", 9-12 four hex size digits, 13
        /// ":", then two hex chars per byte. Example: "codex:d::0002:0aff" has 14 + 2*2 = 18 chars.
        /// Every mismatch returns false instead of throwing.
        /// </summary>
        private bool ParseCryptoString(string str)
        {
            // this function destructs a string and fills the data
            // codex:X::YYYY:ZZ........ZZ
            if (str.Length < 14) // CODEX header must be at least of length 14 => " codex:x::wxyz: "   
            {
                return false; // bad formed CODEX string
            }
            //get the codex word
            if ((str.Substring(0, 6)).ToLower() != "codex:")
            {
                return false; // bad formed CODEX string MagicWord
            }

            // The 14-char minimum checked above guarantees that every fixed-offset Substring here
            // is in range.
            if ((str.Substring(7, 2)).ToLower() != "::")
            {
                return false; // bad formed CODEX string
            }
            if (!CodexEncryptionAlgorithmsCodes.Check((str.Substring(6, 1)).ToLower()))
            {
                return false; // bad formed CODEX string bad algorithm
            }

            if ((str.Substring(13, 1)).ToLower() != ":")
            {
                return false; // bad formed CODEX string wrong algo ::YYYY:
            }
            //check the size
            int sizeint = 0;
            // Four digits cap the size at 0xffff, so at most 65535 data bytes can be read through
            // this form.
            if (!Int32.TryParse((str.Substring(9, 4)).ToLower() ?? "",
                   System.Globalization.NumberStyles.HexNumber,
                       System.Globalization.CultureInfo.InvariantCulture,
                         out sizeint))
            {
                return false; // bad formed CODEX string BADSIZE
            }
            // Example: a size field of "0010" requires 14 + 16*2 = 46 chars in total.
            if (str.Length != (14 + (sizeint * 2)))
            {
                return false; // bad formed CODEX string BAD size
            }
            // now we have the "codex::<sizeint>:"

            //check the algorithm
            CodexEncryptionAlgorithms? temp = CodexEncryptionAlgorithmsCodes.Parse(str.Substring(6, 1).ToLower());
            if (temp == null)
            {
                return false; // BAD algorithm
            }
            _codexEncryptioAlgorithm = (CodexEncryptionAlgorithms)temp;
            int length = Convert.ToInt32("0x" + str.Substring(9, 4).ToLower(), 16);
            string data = str.Substring(14, str.Length - 14);
            if (data.Length % 2 != 0)
            {
                return false; // BAD hexa coded string
            }
            int datalength = data.Length / 2;
            if (length != datalength)
            {
                return false; // BAD hexa coded string
            }
            this._data = new byte[length];
            this._size = datalength;
            // A bad hex pair makes the parse return false partway through. The constructor then
            // throws, so the half-filled buffer is never seen.
            for (int i = 0; i < length; i++)
            {
                try
                {
                    this._data[i] = Convert.ToByte("0x" + data.Substring(i * 2, 2), 16);
                }
                catch
                {
                    return false; // BAD hexa coded string
                }
            }
            return true;
        }
        /// <summary>
        /// The size digits run from offset 9 to the first ':' at or after offset 10, so there can
        /// be more than four digits. The 14-char minimum still applies, so "codex:d::1:ab" (13
        /// chars) is rejected.
        /// </summary>
        private bool ParseLongCryptoString(string str)
        {
            // this function destructs a string and fills the data
            // codex:X::ZZ:ZZ........ZZ
            if (str.Length < 14) // CODEX header must be at least of length 14 => " codex:x::wxyz: "   
            {
                return false; // bad formed CODEX string
            }
            //get the codex word
            if ((str.Substring(0, 6)).ToLower() != "codex:")
            {
                return false; // bad formed CODEX string MagicWord
            }

            if ((str.Substring(7, 2)).ToLower() != "::")
            {
                return false; // bad formed CODEX string
            }
            if (!CodexEncryptionAlgorithmsCodes.Check((str.Substring(6, 1)).ToLower()))
            {
                return false; // bad formed CODEX string bad algorithm
            }
            int endposition = -1;
            // Searching from offset 10 ensures that at least one size digit sits before the
            // separator.
            endposition = str.IndexOf(":", 10);
            if (endposition == -1)
            {
                return false; // bad formed CODEX string BAD size
            }

            //check the size
            int sizeint = 0;
            if (!Int32.TryParse((str.Substring(9, endposition - 9)).ToLower() ?? "",
                   System.Globalization.NumberStyles.HexNumber,
                       System.Globalization.CultureInfo.InvariantCulture,
                         out sizeint))
            {
                return false; // bad formed CODEX string BADSIZE
            }
            if (str.Length != (endposition + 1 + (sizeint * 2)))
            {
                return false; // bad formed CODEX string BAD size
            }
            // now we have the "codex::X:ZZ"

            //check the algorithm
            CodexEncryptionAlgorithms? temp = CodexEncryptionAlgorithmsCodes.Parse(str.Substring(6, 1).ToLower());
            if (temp == null)
            {
                return false; // BAD algorithm
            }
            _codexEncryptioAlgorithm = (CodexEncryptionAlgorithms)temp;
            int length = Convert.ToInt32("0x" + str.Substring(9, endposition - 9).ToLower(), 16);
            string data = str.Substring(endposition + 1, str.Length - endposition - 1);
            if (data.Length % 2 != 0)
            {
                return false; // BAD hexa coded string
            }
            int datalength = data.Length / 2;
            if (length != datalength)
            {
                return false; // BAD hexa coded string
            }
            this._data = new byte[length];
            this._size = datalength;
            for (int i = 0; i < length; i++)
            {
                try
                {
                    this._data[i] = Convert.ToByte("0x" + data.Substring(i * 2, 2), 16);
                }
                catch
                {
                    return false; // BAD hexa coded string
                }
            }
            return true;
        }

        /// <summary>
        /// Output is always lowercase. X4 is a minimum width, so with more than 0xffff bytes the
        /// size field grows past four digits, and only the extended parser accepts that.
        /// </summary>
        private void GenerateString()
        {
            // codex:X::YYYY:ZZ....ZZ
            string returnString = "codex:" +
                CodexEncryptionAlgorithmsCodes.Get(_codexEncryptioAlgorithm) +
                "::" +
                $"{this._data.Length:X4}".ToLower() +
                ":";
            foreach (byte b in this._data)
            {
                returnString += $"{b:X2}".ToLower();
            }
            this._datastring = returnString;
        }
        #endregion
        #region Functions
        /// <summary>
        /// For parsed instances this is the original input text, not a regenerated string.
        /// </summary>
        public override string ToString()
        {
            // return the string that represents the CODEX String
            return _datastring;
        }
        /// <summary>
        /// Returns the stored array itself, so changes the caller makes show up in this instance.
        /// </summary>
        public Byte[] GetBytes()
        {
            return this._data;
        }
        public Int32 GetSize()
        {
            return this._size;
        }
        public CodexEncryptionAlgorithms GetAlgorithm()
        {
            return this._codexEncryptioAlgorithm;
        }
        #endregion
        #region Static conversions
        /// <summary>
        /// Builds the same text as GenerateString without creating an instance. Example: {0x0A,
        /// 0xFF} with Default gives "codex:d::0002:0aff".
        /// </summary>
        public static string ByteArrayToCodexString(byte[] buffer, CodexEncryptionAlgorithms algorithm = CodexEncryptionAlgorithms.Default)
        {
            string returnString = "codex:" +
                CodexEncryptionAlgorithmsCodes.Get(algorithm) +
                "::" +
                $"{buffer.Length:X4}".ToLower() +
                ":";
            foreach (byte b in buffer)
            {
                returnString += $"{b:X2}".ToLower();
            }
            return returnString;
        }


        #endregion
    }
    /// <summary>
    /// Thrown by the string constructors when parsing fails.
    /// </summary>
    public class CodexCryptoBadStringException : Exception
    {
        public CodexCryptoBadStringException() { }
        public CodexCryptoBadStringException(string message) : base(message) { }
        public CodexCryptoBadStringException(string message, Exception inner) : base(message, inner) { }
    }
    #endregion
}
