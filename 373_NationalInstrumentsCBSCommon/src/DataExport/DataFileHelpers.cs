/*
 * Helpers for export that list the channel group names of a data file and derive a CSV path from a
 * source path.
 */
using NationalInstruments.CBSCommon.UsiDotNetApi;
using NationalInstruments.Core.IO;
using TELRAVIK.USI;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.CBSCommon.DataExport
{
    public static class DataFileHelpers
    {
        public static IEnumerable<string> GetChannelGroupsNames(string filePath)
        {
            using (var inputUsiFile = new UsiFile(filePath, tUsiOpenMode.eUSI_OPENMODE_READONLY))
            {
                return inputUsiFile.GetChannelGroups().Select(g => g.Name);
            }
        }

        public static string ToCsvFilePath(string fileFullPath, string suffix)
        {
            // The suffix goes between the base name and ".csv", so "C:\a\run.tdms" with "_g1"
            // gives "C:\a\run_g1.csv".
            string fileName = LongPath.GetFileNameWithoutExtension(fileFullPath) +
                                   suffix;
            return LongPath.Combine(LongPath.GetDirectoryName(fileFullPath), fileName + ".csv");
        }
    }
}
