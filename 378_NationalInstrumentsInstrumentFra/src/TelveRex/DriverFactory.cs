using System.Linq;
using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal;
using NationalInstruments.InstrumentFramework.MICapabilities.Common;
using NationalInstruments.InstrumentFramework.Converters;
using NationalInstruments.InstrumentFramework.TelveRex.Internal;

namespace NationalInstruments.InstrumentFramework.TelveRex
{
    /// <summary>
    /// Factory class used as an entry point in to the TelveRex Driver package.
    /// </summary>
    [ExportDriverFactory("NationalInstruments.InstrumentFramework.Scope", "NI-SCOPE", "18.1",
        "ni-scope-runtime-core",
        supportsSimulatedDevices: true,
        registryLocations: new[] { RegistryLocationForDaqmxRunTime, RegistryLocationFor5164RunTime, RegistryLocationFor5170RunTime })]
    public sealed class DriverFactory : BaseDriverFactory
    {
        // Declared but not referenced in this class.
        private const bool SupportsOfflineDevices = true;

        private const string RegistryLocationForDaqmxRunTime = "NI-SCOPE\\Run-Time";
        private const string RegistryLocationFor5164RunTime = "NI-SCOPE_5164\\NI PXIe-5164";
        private const string RegistryLocationFor5170RunTime = "NI-SCOPE_5170\\NI PXIe-5170";

        /// <summary>
        /// Driver created uses driver utility's device capability which takes in GetOpenSessionsInformation of native class.
        /// </summary>
        /// <remarks>The driver utility for the Scope driver is static with the driver factory.  The driver operations may be created once
        /// per task.  The information provided by the NI-SCOPE runtime is static enough that creation of multiple instance of driver utility
        /// are unnecessary.  </remarks>
        public override IDriverUtility DriverUtility { get; } = new MIDriverUtility(ScopeNativeMethods.GetOpenSessionsInformation,
            "NationalInstruments.InstrumentFramework.Scope");

        /// <summary>Returns the device operations instance implemented by the driver.</summary>
        public override IDriverOperations CreateDriverOperations(IDeviceManager deviceManger,
            IInstrumentNotificationCollection notificationCollection)
            => new DriverOperations(deviceManger, (MIDriverUtility)DriverUtility, notificationCollection);

        /// <summary>
        /// Returns the name validator instance implemented by the driver.
        /// </summary>
        /// <returns>A null value represents this driver does not provide a name validator.  Device and source are already handled.</returns>
        public override INameValidator CreateNameValidator() => null;

        /// <summary>Returns the driver exception translator instance that produces user-facing exception information from driver
        /// exceptions.</summary>
        public override IExceptionTranslator CreateDriverExceptionTranslator() => new DriverExceptionTranslator();

        /// <summary>Creates a script to create the required steps to merge the diagram</summary>
        public override string CreateDiagramMergeScript(string taskName, string configuration) => string.Empty;

        /// <summary>Creates a script to create the required steps to merge the panel.</summary>
        public override string CreatePanelMergeScript(string taskName, string configuration) => string.Empty;

        /// <summary>
        /// Returns the driver deployment instance implemented by the driver. TelveRex driver does not
        /// provide a driver deployment.
        /// </summary>
        public override IDriverDeployment CreateDriverDeployment() => null;

        /// <summary>Returns the device name and product Id for displaying in demo mode.</summary>
        public override bool TryGetDemoModeDeviceInformation(out string deviceName, out ulong productId)
        {
            // The product identifier comes from a stored preference keyed by this factory type,
            // with the demo constant as fallback; this always reports demo information as
            // available.
            productId = GetProductIdentifierPreferenceForDemoMode(typeof(DriverFactory),
                Internal.Constants.DeviceNameForDemoModeProductId.Item1);
            deviceName = Internal.Constants.DeviceNameForDemoModeProductId.Item2;
            return true;
        }

        protected override IDeviceCapabilities CreateDeviceCapabilities(IDeviceManager deviceManager,
            IDeviceCreationInformation deviceCreationInformation) =>
            new DeviceCapabilities(deviceManager, deviceCreationInformation);
    }
}
