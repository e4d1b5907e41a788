using System.Collections.Generic;
using System.IO;

namespace NationalInstruments.Restricted.Conversion.Classic.VI
{
    /// <summary>
    /// The password file the tool's PasswordFilePath setting names (written new; the tree gives no format): one entry a
    /// line, a file-name pattern and its password separated by a tab; empty lines are skipped.
    /// </summary>
    internal static class PasswordFile
    {
        /// <summary>
        /// Reads the entries; a missing file throws FileNotFoundException, a line without a tab InvalidDataException.
        /// </summary>
        public static List<(string Pattern, string Password)> ImportPasswords(string passwordFilePath)
        {
            if (!File.Exists(passwordFilePath))
            {
                throw new FileNotFoundException("Password file not found.", passwordFilePath);
            }

            var entries = new List<(string Pattern, string Password)>();
            foreach (var line in File.ReadAllLines(passwordFilePath))
            {
                if (line.Length == 0)
                {
                    continue;
                }

                int tab = line.IndexOf('\t');
                if (tab < 0)
                {
                    throw new InvalidDataException("A password file line holds no tab between pattern and password.");
                }

                entries.Add((line.Substring(0, tab), line.Substring(tab + 1)));
            }

            return entries;
        }
    }
}
