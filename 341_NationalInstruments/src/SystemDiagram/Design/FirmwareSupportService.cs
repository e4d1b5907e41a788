using System;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Contains firmware support hints about what a device supports
    /// </summary>
    public class FirmwareSupportService
    {
        /// <summary>
        /// Uri for a browser-accessible webpage for finding firmware
        /// </summary>
        public Uri? FindFirmwareUrl { get; }

        /// <summary>
        /// Does this device support network login?
        /// </summary>
        public bool SupportsNetworkLogin { get; }

        /// <summary>
        /// Does this device support erase functionality?
        /// </summary>
        public bool SupportsErase { get; }

        /// <summary>
        /// Does this device support file-based firmware upgrades?
        /// </summary>
        public bool SupportsFileUpgrade { get; }

        /// <summary>
        /// Default instance.
        /// </summary>
        public static readonly FirmwareSupportService Default = new FirmwareSupportService();

        /// <summary>
        /// Creates an instance, every parameter here is optional and default values will be used.
        /// </summary>
        public FirmwareSupportService(
            Uri? findFirmwareUrl = null,
            bool supportsNetworkLogin= false,
            bool supportsErase = false,
            bool supportsFileUpgrade = true)
        {
            FindFirmwareUrl = findFirmwareUrl;
            SupportsNetworkLogin = supportsNetworkLogin;
            SupportsErase = supportsErase;
            SupportsFileUpgrade = supportsFileUpgrade;
        }
    }
}
