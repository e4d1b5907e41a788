using System.Text.RegularExpressions;

namespace NationalInstruments.Restricted.Pxi.Platform.SystemManagement
{
    /// <summary>
    /// Provides utilities to support NI PXI platform services discovery.
    /// </summary>
    internal static class PxiDiscoveryUtilities
    {
        /// <summary>
        /// Maps a discovered chassis name to its link name, for example "PXIChassis3" gives "PXI3".
        /// </summary>
        public static string GetLinkNameFromChassisName(string chassisName)
        {
            // The pattern is unanchored, so the first match anywhere in the name is used.
            var match = Regex.Match(chassisName, @"PXIChassis(\d+)");
            if (!match.Success)
            {
                // Names without the pattern yield an empty string rather than an exception, so
                // callers must check for empty.
                return string.Empty;
            }

            return "PXI" + match.Groups[1].Value;
        }
    }
}
