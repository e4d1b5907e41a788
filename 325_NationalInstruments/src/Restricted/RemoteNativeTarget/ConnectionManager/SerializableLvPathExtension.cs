/*
 * Formats a SerializableLvPath as an absolute path string for Windows or for Linux. Both methods
 * build an absolute NIPath from the path's components and let that platform's parser singleton
 * turn it into text.
 */
using NationalInstruments.Core;
using NationalInstruments.DataValues;
using System.ComponentModel.Composition;
using System.Linq;
using System.Net.NetworkInformation;

namespace NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager
{
    internal static class SerializableLvPathExtension
    {
        public static string GetAbsolutePathInWindowsFormat(this SerializableLvPath serializableLvPath)
        {
            NIPath nIPath = new NIPath(NIPathType.Absolute, serializableLvPath.Components.ToArray());
            return WindowsPathParser.Instance.ToString(nIPath);
        }

        public static string GetAbsolutePathInLinuxFormat(this SerializableLvPath serializableLvPath)
        {
            // Same construction as the Windows method; only the parser that formats the result
            // differs.
            NIPath nIPath = new NIPath(NIPathType.Absolute, serializableLvPath.Components.ToArray());
            return LinuxPathParser.Instance.ToString(nIPath);
        }
    }
}
