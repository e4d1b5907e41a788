using NationalInstruments.CBSCommon.UsiDotNetApi;
using NationalInstruments.Core.IO;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.CBSCommon.DataExport
{
    /// <summary>
    /// Provides common method for dataExport and where it is used.
    /// </summary>
    public static class DataFileHelpers
    {
        /// <summary>
        /// Gets all channel group names in provided file.
        /// </summary>
        public static IEnumerable<string> GetChannelGroupsNames(string filePath)
        {
            using (var usiFile = new UsiFile(filePath, TELRAVIK.USI.tUsiOpenMode.eUSI_OPENMODE_READONLY))
            {
                return usiFile.GetChannelGroups().Select(g => g.Name);
            }
        }

        /// <summary>
        /// Returns the full path of a csv file in the same folder as the given file, with the suffix appended to its name
        /// </summary>
        /// <param name="fileFullPath">The full path of the data file</param>
        /// <param name="suffix">The suffix appended to the file name</param>
        /// <returns>The full path of the csv file</returns>
        public static string ToCsvFilePath(string fileFullPath, string suffix)
        {
            // Keeps the folder and base name, appends the suffix and replaces only the last
            // extension. E.g. C:\Data\Run1.tdms with suffix "_A" gives C:\Data\Run1_A.csv.
            var newFileName = LongPath.GetFileNameWithoutExtension(fileFullPath) + suffix;
            return LongPath.Combine(LongPath.GetDirectoryName(fileFullPath), newFileName + ".csv");
        }
    }
}
