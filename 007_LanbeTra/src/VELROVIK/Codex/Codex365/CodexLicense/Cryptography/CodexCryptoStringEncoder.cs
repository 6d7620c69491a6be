/*
 * Converts a string to and from a hex text form. That form is the prefix "codex:ssl::", the
 * character count as four lowercase hex digits, a colon, then two lowercase hex digits per
 * character. Both methods return an empty string on bad input. For example, "Hi" encodes to
 * "codex:ssl::0002:4869" and decodes back to "Hi".
 */
using System;


using System.Linq;

using System.Text;




namespace VELROVIK.Codex.Codex365.CodexLicense.Cryptography

{
    class CodexCryptoStringEncoder

    {

        public static string EncodeString(string inputstring)

        {

            var anslist = inputstring;

            foreach (char cr in anslist) 

            {

                // Only characters that fit in one byte can be written as two hex digits, so any
                // larger character rejects the whole input.
                if ( cr > 255 ) 

                {

                    return "";

                }

            }





            // Lengths above 0xffff need more than four digits, and such output then fails the
            // colon check in DecodeString.
            string retval = "codex:ssl::" + String.Format("{0:X4}", inputstring.Length ).ToLower() +":";

            System.Text.StringBuilder str = new StringBuilder();



            foreach (char cr in inputstring)

            {

               str.Append(Convert.ToByte(cr).ToString("x2").ToLower());

            }



            retval += str.ToString();



            return retval;

        }



        public static string DecodeString(string str)

        {

            // Lowercasing first lets uppercase hex digits and an uppercase prefix decode too.
            str = str.ToLower().Trim();

            // 16 is the header length: 11 prefix characters, four length digits and a colon.
            if (str.Length < 16) 

            {

                return "";

            }



            if (!(str.StartsWith("codex:ssl::"))) { 

                return "";

            }





            var len1 = str.Substring(11, 4).ToLower() ?? "";



            if (str.Substring(15,1).ToLower() != ":")

            {

                return "";

            }



            int alen = 0;





            if (! int.TryParse(str.Substring(11,4).ToLower() ?? "", System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out alen ) )

            {

                return "";

            }



            // The total must be the header plus two digits per character: for "0002" that is 16 +
            // 4 = 20.
            if (str.Length != (16 + (alen * 2)))

            {

                return "";

            }



            // Only the length of this string, 16, is used, to skip the header.
            string prefix = "codex:ssl::0000:";



            var base16 = str.Substring(prefix.Length, str.Length - prefix.Length);



            var ilen = Convert.ToInt32("0x" +  str.Substring(11, 4).ToLower(),16);



            StringBuilder sbl = new StringBuilder();



            var chrcode = (byte) 0;



            for (int i=0;i<ilen;i++)

            {

                
                try

                {

                    // A non-hex pair makes Convert.ToByte throw, and the catch turns that into an
                    // empty result.
                    chrcode = Convert.ToByte("0x" + base16.Substring(i * 2, 2),16);
                    sbl.Append(((char)chrcode).ToString());

                }

                catch

                { 
                    return "";
                }



            }



            return sbl.ToString();

        }



    }

}
