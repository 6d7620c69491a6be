/*
 * Checks a 25-character product key and reports which key type it belongs to. ValidateKey
 * normalizes the input and uses the three-character prefix to choose the allowed characters for
 * positions 21 and 22. It then verifies two trailing check characters built with ToBase36. Any
 * failed step returns -255, and success returns the type code set by the prefix branch.
 */
using System;

namespace Codex365Keys.Generation
{
    public class Codex365SerialValidation
    {
        char[] _fixdigit1;

        char[] _fixdigit2;


        /// <summary>
        /// Dashes and outer whitespace are ignored, so dashed and undashed forms of a key are
        /// treated alike; a null key throws from Trim instead of returning -255.
        /// </summary>
        public static int ValidateKey(String Key)
        {

            // Length is measured after removing dashes, so inner spaces still count: a key with
            // one embedded space is either too long here or fails a later character test.
            if (Key.Trim().Replace("-", "").Length != 25)
                return -255;

            // Uppercasing makes the prefix test and both checksums case-insensitive, because a
            // lowercase key is summed using its uppercase character codes.
            Key = Key.Trim().Replace("-", "").ToUpper().Trim();

            string KeyStarting = Key.ToUpper().Substring(0, 3);

            string[] KeyType = { "CD5", "CB5", "CC5", "CS5", "CE5" };

            // Only these five prefixes pass, and each one has a branch below that replaces both
            // character sets and sets the returned type code.
            if (!KeyType.Contains(KeyStarting))
                return -255;

            char[] fixdigit1 = new char[]
            {
            (char)'0',
            (char)'1',
            (char)'2',
            (char)'3',
            (char)'4',
            (char)'5',
            (char)'6',
            (char)'7',
            (char)'8',
            (char)'9',
            (char)'A',
            (char)'B',
            (char)'C',
            (char)'D',
            (char)'E',
            (char)'F',
            (char)'G',
            (char)'H',
            (char)'I',
            (char)'J',
            (char)'K',
            (char)'L',
            (char)'M',
            (char)'N',
            (char)'O',
            (char)'P',
            (char)'Q',
            (char)'R',
            (char)'S',
            (char)'T',
            (char)'U',
            (char)'V',
            (char)'W',
            (char)'X',
            (char)'Y',
            (char)'Z'
            };

            char[] fixdigit2 = new char[]
            {
            (char)'A',
            (char)'B',
            (char)'C',
            (char)'D',
            (char)'E',
            (char)'F',
            (char)'G',
            (char)'H',
            (char)'I',
            (char)'J',
            (char)'K',
            (char)'L',
            (char)'M',
            (char)'N',
            (char)'O',
            (char)'P',
            (char)'Q',
            (char)'R',
            (char)'S',
            (char)'T',
            (char)'U',
            (char)'V',
            (char)'W',
            (char)'X',
            (char)'Y',
            (char)'Z'
            };

            int keyType = -255;

            if (KeyStarting == "CD5")
            {
                fixdigit1 = new char[]
                {
                (char)'3', (char)'4', (char)'X', (char)'Z', (char)'M', (char)'B'
                };
                fixdigit2 = new char[]
                {
                (char)'L', (char)'Z', (char)'1', (char)'8', (char)'F', (char)'B'
                };
                keyType = 1;
            }

            if (KeyStarting == "CB5")
            {
                fixdigit1 = new char[]
                {
                (char)'P', (char)'F', (char)'A', (char)'B', (char)'K', (char)'2', (char)'0'
                };
                fixdigit2 = new char[]
                {
                (char)'C', (char)'Q', (char)'W', (char)'7', (char)'6', (char)'K', (char)'D'
                };
                keyType = 2;
            }

            if (KeyStarting == "CC5")
            {
                fixdigit1 = new char[]
                {
                (char)'Q', (char)'U', (char)'6', (char)'L', (char)'P', (char)'K', (char)'L'
                };
                fixdigit2 = new char[]
                {
                (char)'A', (char)'L', (char)'W', (char)'5', (char)'S', (char)'X', (char)'T'
                };
                keyType = 4;
            }

            if (KeyStarting == "CS5")
            {
                fixdigit1 = new char[]
                {
                (char)'V', (char)'J', (char)'D', (char)'R', (char)'0', (char)'Y', (char)'O'
                };
                fixdigit2 = new char[]
                {
                (char)'F', (char)'D', (char)'L', (char)'J', (char)'2', (char)'B', (char)'S'
                };
                keyType = 0x1000;
            }
            if (KeyStarting == "CE5")
            {
                fixdigit1 = new char[]
                {
                (char)'M', (char)'L', (char)'W', (char)'1', (char)'Z', (char)'Q', (char)'O'
                };
                fixdigit2 = new char[]
                {
                (char)'6', (char)'F', (char)'8', (char)'J', (char)'R', (char)'0', (char)'X'
                };
                keyType = 0xF000;
            }



            // Position 21 must come from the prefix's first set and position 22 from its second;
            // for a CD5 key, a 'Q' at position 21 is rejected.
            if (!fixdigit1.Contains(Key[21]) || !fixdigit2.Contains(Key[22]))
                return -255;

            int check = 0;
            char checkchar;
            byte checkbyte;

            // The first check character is the sum of the character codes at positions 0 to 22,
            // taken mod 36; for example, a sum of 1700 gives 1700 % 36 = 8, so Key[23] must be
            // '8'.
            for (int i = 0; i < 23; i++)
                check += Key[i];

            check %= 36;

            checkchar = Key[23];
            checkbyte = Convert.ToByte(ToBase36(check)[0]);

            // The char and the byte of the base-36 digit both widen to int, so this is a plain
            // character-code comparison.
            if (Key[23] != Convert.ToByte(ToBase36(check)[0]))
            {
                return -255;
            }


            check = 0;
            // The second sum covers positions 0 to 23, so it includes the first check character as
            // well as the body of the key.
            for (int i = 0; i < 24; i++)
                check += Key[i];

            check %= 36;

            checkchar = Key[24];
            checkbyte = Convert.ToByte(ToBase36(check)[0]);

            if (Key[24] != Convert.ToByte(ToBase36(check)[0]))
            {
                return -255;
            }

            return keyType;
        }

        /// <summary>
        /// Converts a non-negative value to base-36 digits, most significant first. The do-while
        /// makes 0 give "0", and 40 gives "14" (40 % 36 = 4, then 1). ValidateKey only passes
        /// values below 36, so it always gets a single digit.
        /// </summary>
        private static string ToBase36(int value)
        {
            char[] characters = new char[]
            {
            '0', '1', '2', '3', '4', '5', '6', '7', '8', '9',
            'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J',
            'K', 'L', 'M', 'N', 'O', 'P', 'Q', 'R', 'S', 'T',
            'U', 'V', 'W', 'X', 'Y', 'Z'
            };

            string result = "";

            do
            {
                result = characters[value % 36] + result;
                value /= 36;
            }
            while (value > 0);

            return result;
        }

    }
}
