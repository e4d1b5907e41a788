using System;
using NationalInstruments.InstrumentFramework.Fgen;
using NationalInstruments.InstrumentFramework.MICapabilities.Common;
using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal;
using NationalInstruments.InstrumentFramework.DrateMex.Internal;

namespace NationalInstruments.InstrumentFramework.DrateMex
{
    /// <summary>
    /// The two registry locations are alternative places where a run-time install may be found; the
    /// driver is accepted when either is present.
    /// </summary>
    [ExportDriverFactory("NationalInstruments.InstrumentFramework.Fgen", "NI-FGEN",
        "18.1", "ni-fgen-runtime-core",
        SupportsOfflineDevices, RegistryLocationForDaqmxRunTime, RegistryLocationFor5433RunTime)]
    public sealed class DriverFactory : BaseDriverFactory
    {
        private const bool SupportsOfflineDevices = true;
        private const string RegistryLocationForDaqmxRunTime = @"NI-FGEN\Run-Time";
        private const string RegistryLocationFor5433RunTime = @"NI-FGEN\5433";

        /// <summary>
        /// Creates driver operations for the NI-FGEN plug in.
        /// </summary>
        /// <param name="deviceManager">Device manager instance.</param>
        /// <param name="notificationCollection">Instrument notification collection instance.</param>
        /// <returns>Driver operations instance for the plug in.</returns>
        public override IDriverOperations CreateDriverOperations(IDeviceManager deviceManager, IInstrumentNotificationCollection notificationCollection)
        {
            // The notification collection is not passed on to the driver operations.
            return new DriverOperations(deviceManager);
        }

        /// <summary>
        /// Creates Name Validator for the NI-FGEN plug in.
        /// </summary>
        /// <returns> Name Validator Interface </returns>
        public override INameValidator CreateNameValidator()
        {
            // Returning null means no name validation is offered for this driver.
            return null;
        }

        /// <summary>
        /// Task-specific cleanup of the driver stuff.
        /// </summary>
        public override string CreateDiagramMergeScript(string taskName, string configuration)
        {
            // No merge script is produced; an empty string means nothing to merge.
            return string.Empty;
        }

        /// <summary>
        /// Task-specific movement of the driver stuff.
        /// </summary>
        public override string CreatePanelMergeScript(string taskName, string configuration)
        {
            return string.Empty;
        }

        #region Exception translation

        /// <summary>
        /// Creates driver exception translator for the NI-FGEN plug in.
        /// </summary>
        /// <returns>Driver exception translator.</returns>
        public override IExceptionTranslator CreateDriverExceptionTranslator()
        {
            return new DriverExceptionTranslator();
        }

        #endregion

        #region Driver Deployment

        /// <summary>
        /// Creates IDriverDeployment implementation for the plug-in.
        /// </summary>
        public override IDriverDeployment CreateDriverDeployment()
        {
            // Null means this plug-in provides no deployment step.
            return null;
        }

        #endregion

        #region Demo mode

        /// <summary>
        /// Returns the productId and deviceName corresponding to demo module.
        /// </summary>
        /// <param name="deviceName">Device name.</param>
        /// <param name="productId">ProductId of the instrument device.</param>
        /// <returns>True if device name and product Id is fetched else false.</returns>
        public override bool TryGetDemoModeDeviceInformation(out string deviceName, out ulong productId)
        {
            // The stored preference, keyed by this factory type, can override the default product
            // id used for demo mode.
            productId = GetProductIdentifierPreferenceForDemoMode(typeof(DriverFactory), Constants.DeviceNameForDemoModeProductId.Item1);
            deviceName = Constants.DeviceNameForDemoModeProductId.Item2;

            // Demo mode information is always available for this driver, so this never reports
            // failure.
            return true;
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Creates device capabilities for the MDE
        /// </summary>
        /// <param name="deviceManager">Device manager instance.</param>
        /// <param name="deviceCreationInformation">creation information about the device.</param>
        /// <returns>Device capabilities instance for the device.</returns>
        protected override IDeviceCapabilities CreateDeviceCapabilities(IDeviceManager deviceManager, IDeviceCreationInformation deviceCreationInformation)
        {
            return new DeviceCapabilities(deviceManager, deviceCreationInformation);
        }

        /// <summary>
        /// Gets driver utility instance for NI-FGEN.
        /// </summary>
        public override IDriverUtility DriverUtility { get; } = new MIDriverUtility(FgenNativeMethods.GetOpenSessionsInformation, "NationalInstruments.InstrumentFramework.Fgen");

        #endregion
    }
}
