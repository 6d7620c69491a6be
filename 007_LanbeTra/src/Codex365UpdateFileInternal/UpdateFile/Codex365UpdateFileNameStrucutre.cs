/*
 * Parses an update file's name into an application code and a begin-end number range, and records
 * whether the name fits the expected pattern. For example, "CC[100-200].cuf365" gives Application
 * CustomerDatabase, Begin 100, End 200 and isCodexUpdateFile true. Each failed check sets the flag
 * to false and returns at once. Begin and End then stay 0, and Application may already have been
 * set.
 */
using System;
using System.IO;

namespace Codex365UpdateFileInternal.UpdateFile
{
    internal class Codex365UpdateFileNameStrucutre
    {

        public int Application { get; set; }
        public int Begin { get; set; }
        public int End { get; set; }

        public bool isCodexUpdateFile { get; set; }


        public Codex365UpdateFileNameStrucutre(string FileName)
        {
            string filename = Path.GetFileName(FileName);

            // The extension is lowercased first, so ".CUF365" is accepted as well.
            if (Path.GetExtension(FileName).ToLower() != ".cuf365")
            {
                this.isCodexUpdateFile = false;
                return;
            }

            // Below 7 characters the name cannot hold the two-letter code and the bracketed range,
            // so the Substring(0, 2) call below is reached only with enough characters.
            if (filename.Length < 7)
            {
                this.isCodexUpdateFile = false;
                return;
            }

            // The prefix is uppercased, so "cl" and "CL" both map to LawsDatabase.
            string potential_code = filename.Substring(0, 2).ToUpper();
            switch (potential_code)
            {
                case "CC":

                    Application = (int)UpdateApplication.CustomerDatabase;
                    break;

                case "CL":
                    Application = (int)UpdateApplication.LawsDatabase;
                    break;

                case "CI":
                    Application = (int)UpdateApplication.MainDataBase;
                    break;

                default:
                    this.isCodexUpdateFile = false;
                    return;

            }

            // The "-" is searched only after "[", and the "]" only after that "-". A signed start
            // such as "CL[-5-10].cuf365" therefore gives an empty begin string and fails parsing.
            int startBeginDataIndex = filename.IndexOf("[");
            int startEndDataIndex = startBeginDataIndex == -1 ? -1 : filename.IndexOf("-", startBeginDataIndex);
            int closeBracket = startEndDataIndex == -1 ? -1 : filename.IndexOf("]", startEndDataIndex);

            if (startBeginDataIndex == -1 || startEndDataIndex == -1 || closeBracket == -1)
            {
                this.isCodexUpdateFile = false;
                return;
            }

            string beginstr = filename.Substring(startBeginDataIndex + 1, startEndDataIndex - startBeginDataIndex - 1);
            string endstr = filename.Substring(startEndDataIndex + 1, closeBracket - startEndDataIndex - 1);

            int beginvalue;
            int endvalue;

            if (!int.TryParse(beginstr, out beginvalue) ||
                !int.TryParse(endstr, out endvalue))
            {
                this.isCodexUpdateFile = false;
                return;
            }
            this.Begin = beginvalue;
            this.End = endvalue;
            this.isCodexUpdateFile = true;
            return;

        }
    }
}
