using System;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.RealTime.IpkPackageBuilder
{
    /// <summary>
    /// Extension methods on <see cref="ControlScriptFileType"/>
    /// </summary>
    public static class ControlScriptFileTypeExtension
    {
        /// <summary>
        /// Gets the control script file name.
        /// </summary>
        /// <param name="controlScriptFileType">Type of the control script file.</param>
        /// <returns>The file name of the control script.</returns>
        public static string GetControlScriptFileName(this ControlScriptFileType controlScriptFileType)
        {
            // Each known type maps to a distinct lowercase file name, and
            // ControlScriptFilesDefinition depends on that for equality and hashing.
            switch (controlScriptFileType)
            {
                case ControlScriptFileType.PreInstallation: return "preinst";
                case ControlScriptFileType.PostInstallation: return "postinst";
                case ControlScriptFileType.PreRemoval: return "prerm";
                case ControlScriptFileType.PostRemoval: return "postrm";
                case ControlScriptFileType.ConfigurationFile: return "conffiles";
                // Any other value, such as an integer cast to the enum, logs an error and yields
                // an empty file name instead of throwing.
                default:
                    Log.ReportError(1992151119u, "Parameter must be ControlScriptFileType");
                    return string.Empty;
            }
        }
    }
}
