using System.Globalization;
using NationalInstruments.Restricted.SystemDesigner.Resources;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Represents a firmware verison and whether it's currently installed.
    /// </summary>
    public class FirmwareDialogVersionItem
    {
        /// <summary>
        /// Creates an instance.
        /// </summary>
        /// <param name="version">The firmware version.</param>
        /// <param name="currentlyInstalled">The firmware version currently installed on the associated device.</param>
        public FirmwareDialogVersionItem(string version, string currentlyInstalled)
        {
            // Version keeps the raw value for the caller while DisplayVersion may carry the
            // reinstall tag.
            Version = version;

            DisplayVersion = version;
            // Plain ordinal string comparison, so versions that differ only in formatting are not
            // treated as installed.
            if (version == currentlyInstalled)
            {
                DisplayVersion = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.FirmwareVersionDialog_ReinstallTag, version);
            }
        }

        /// <summary>
        /// The firmware version.
        /// </summary>
        public string Version { get; }

        /// <summary>
        /// The version shown in the dialog.
        /// </summary>
        public string DisplayVersion { get; }

        ///<inheritdoc/>
        public override string ToString()
        {
            return DisplayVersion;
        }
    }
}
