using System;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// This class contains input arguments for firmware upgrade.
    /// </summary>
    public class FirmwareUpgradeInput
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FirmwareUpgradeInput"/> class.
        /// </summary>
        /// <param name="firmware">The firmware string.</param>
        /// <param name="alwaysOverwrite">Whether firmware should be overwritten or not.</param>
        /// <param name="progress">Used to report progress back to UI.</param>
        public FirmwareUpgradeInput(string firmware, bool alwaysOverwrite, IProgress<FirmwareDeploymentResult> progress)
        {
            // Values are stored as given and are not validated. A null progress is accepted.
            Firmware = firmware;
            AlwaysOverwrite = alwaysOverwrite;
            Progress = progress;
        }

        /// <summary>
        /// The firmware string.
        /// </summary>
        public string Firmware { get; }

        /// <summary>
        /// The flag that decides whether to overwrite existing firmware.
        /// </summary>
        public bool AlwaysOverwrite { get; }

        /// <summary>
        /// Used to report progress back to UI.
        /// </summary>
        public IProgress<FirmwareDeploymentResult> Progress { get; }
    }
}
