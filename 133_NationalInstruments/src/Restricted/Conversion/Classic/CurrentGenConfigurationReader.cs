using System;
using System.IO;

namespace NationalInstruments.Restricted.Conversion.Classic
{
    /// <summary>
    /// Written new (the path helpers name it, no file declares it): reads one entry of an installed product's
    /// configuration file (an .ini file of key=value lines under [section] headers).
    /// </summary>
    internal static class CurrentGenConfigurationReader
    {
        /// <summary>
        /// The value of the first line whose key is the given one (compared without case), quotes around it taken
        /// off; null when no line holds the key or the file can't be read.
        /// </summary>
        public static string ReadCurrentGenConfigurationFileEntry(string configurationPath, string key)
        {
            try
            {
                foreach (var line in File.ReadLines(configurationPath))
                {
                    int equals = line.IndexOf('=');
                    if (equals > 0 && string.Equals(line.Substring(0, equals).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    {
                        return line.Substring(equals + 1).Trim().Trim('"');
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }

            return null;
        }
    }
}
