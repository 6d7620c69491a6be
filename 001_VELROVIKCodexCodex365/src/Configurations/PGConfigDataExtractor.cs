/*
 * Finds the PostgreSQL port in a postgresql.conf-style file. Each line is trimmed, lowercased and
 * stripped of spaces, and the first line starting with port= that holds digits yields them. The
 * method returns 0 when no line does.
 */
using VELROVIK.Codex.Codex365.AppStateManagement;
using System;
using System.IO;
using System.Text.RegularExpressions;

namespace VELROVIK.Codex.Codex365.Configurations
{
    public class PGConfigDataExtractor
    {

        public static int GetPort(string filename)
        {
            string[] lines = File.ReadAllLines(filename);
            foreach (string line in lines)
            {
                var item = line.Trim().ToLower().Replace(" ", "");
                if (item.StartsWith("port="))
                {
                    // For "port = 5433 # x" the item is "port=5433#x" and the match is 5433. A
                    // commented "#port" line never starts with port=.
                    var numStr = Regex.Match(item, @"\d+").Value;

                    var result = 0;
                    if (int.TryParse(numStr, out result))
                    {
                        return result;
                    }
                }

            }
            return 0;
        }

    }
}
