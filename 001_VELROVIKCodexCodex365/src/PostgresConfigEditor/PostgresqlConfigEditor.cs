using System;
using System.IO;
using System.Text.RegularExpressions;

namespace PostgresConfigEditor
{
    public class PostgresqlConfigEditor
    {
        private readonly string _configPath;
        public PostgresqlConfigEditor(string configPath)
        {
            _configPath = configPath;
        }

        /// <summary>
        /// Port must be 1 to 65535; values outside throw ArgumentException before the file is read.
        /// </summary>
        public bool SetPort(int newPort, bool createIfMissing = true)
        {
            // ปกติ port ต้องอยู่ในช่วง 1-65535
            return SetParameter("port", newPort, createIfMissing, minValue: 1, maxValue: 65535);
        }

        public bool SetMaxConnections(int newMaxConnections, bool createIfMissing = true)
        {
            // Checked here as well as in SetParameter, so a value below 1 throws with this
            // parameter's own name and message.
            if (newMaxConnections < 1)
                throw new ArgumentException("max_connections must be at least 1.", nameof(newMaxConnections));

            // ค่า max_connections ปรับได้ตามทรัพยากรเครื่อง แต่ห้ามเป็นลบ/0
            return SetParameter("max_connections", newMaxConnections, createIfMissing, minValue: 1);
        }

        /// <summary>
        /// Updates the first uncommented line for paramName; failing that, uncomments the first
        /// commented one; failing that, appends "name = value". Returns true only when the file is
        /// rewritten.
        /// </summary>
        private bool SetParameter(string paramName, int newValue, bool createIfMissing, int? minValue = null, int? maxValue = null)
        {
            if (minValue.HasValue && newValue < minValue.Value)
                throw new ArgumentException($"Value must be at least {minValue.Value}.", nameof(newValue));
            if (maxValue.HasValue && newValue > maxValue.Value)
                throw new ArgumentException($"Value must be at most {maxValue.Value}.", nameof(newValue));

            // The range checks run first, so a bad value throws even when the file is missing.
            if (!File.Exists(_configPath))
                throw new FileNotFoundException("PostgreSQL configuration file not found: " + _configPath);

            // The whole file is held in memory and rewritten in full, so a concurrent edit by
            // another process is overwritten.
            string[] lines = File.ReadAllLines(_configPath);
            bool modified = false;
            int? activeLineIndex = null;
            int? commentedLineIndex = null;

            // Regex สำหรับจับ parameter กับค่า (ทั้งแบบคอมเมนต์และไม่คอมเมนต์)
            Regex regex = new Regex(
                @"^(?<prefix>\s*#?\s*" + Regex.Escape(paramName) + @"\s*=\s*)(?<value>\d+)(?<suffix>.*)$",
                RegexOptions.IgnoreCase);

            // ค้นหาบรรทัดที่กำหนดค่า (active หรือ commented)
            for (int i = 0; i < lines.Length; i++)
            {
                // The pattern only accepts a plain run of digits as the value, so a line like
                // "port = '5432'" is never found and a new entry gets appended instead.
                Match m = regex.Match(lines[i]);
                if (m.Success)
                {
                    // An active line wins at once; among commented lines only the first is kept,
                    // so sample lines further down stay untouched.
                    if (!m.Groups["prefix"].Value.Contains("#"))
                    {
                        activeLineIndex = i;
                        break;
                    }
                    else if (commentedLineIndex == null)
                    {
                        commentedLineIndex = i;
                    }
                }
            }

            if (activeLineIndex.HasValue)
            {
                string line = lines[activeLineIndex.Value];
                // Prefix and suffix are kept, so any trailing comment survives. Writing the same
                // number yields an identical line, and the method then returns false without
                // touching the file.
                string newLine = regex.Replace(line, m => $"{m.Groups["prefix"].Value}{newValue}{m.Groups["suffix"].Value}");
                if (newLine != line)
                {
                    lines[activeLineIndex.Value] = newLine;
                    modified = true;
                }
            }
            else if (commentedLineIndex.HasValue && createIfMissing)
            {
                // createIfMissing also gates uncommenting: with it false, a commented-only entry
                // ends in the exception below.
                string line = lines[commentedLineIndex.Value];
                string newLine = regex.Replace(line, m =>
                {
                    // Removes every '#' and the spaces after it from the prefix, e.g. "#port = "
                    // becomes "port = ".
                    string cleanPrefix = Regex.Replace(m.Groups["prefix"].Value, @"#\s*", "");
                    return $"{cleanPrefix}{newValue}{m.Groups["suffix"].Value}";
                });
                lines[commentedLineIndex.Value] = newLine;
                modified = true;
            }
            else if (createIfMissing)
            {
                // ถ้าไม่พบทั้ง active/commented ให้ append ที่ท้ายไฟล์
                lines = new System.Collections.Generic.List<string>(lines) { $"{paramName} = {newValue}" }.ToArray();
                modified = true;
            }
            else
            {
                // Reached only when createIfMissing is false and no active line exists; a match on
                // a commented line alone does not avoid this.
                throw new InvalidOperationException($"No '{paramName}' setting found in the configuration file and createIfMissing is false.");
            }

            if (modified)
                File.WriteAllLines(_configPath, lines);

            return modified;
        }
    }
}
