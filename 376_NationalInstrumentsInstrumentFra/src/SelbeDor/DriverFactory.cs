/*
 * Registers the SELBEDOR driver factory and supplies the objects the framework asks for: driver
 * operations, an exception translator and device capabilities. Its DriverUtility is an
 * MIDriverUtility built around DmmNativeMethods.GetOpenSessionsInformation, wrapped as a
 * GetSessionInfoDelegate. That is the callback shape
 * SessionInformationUtility.GetSessionInformationFromDriver expects. Name validation and
 * deployment return null, and both merge scripts are empty.
 */
using NationalInstruments.InstrumentFramework.MICapabilities.Common;
using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal;
using NationalInstruments.InstrumentFramework.SelbeDor.Internal;

namespace NationalInstruments.InstrumentFramework.SelbeDor
{
    [ExportDriverFactory("NationalInstruments.InstrumentFramework.Dmm", "SELBEDOR", "18.1", "selbedor-runtime-core", true, new[] { "SELBEDOR\\Runtime", "SELBEDOR\\408x" })]
    public sealed class DriverFactory : BaseDriverFactory
    {
        private const bool SupportsOfflineDevices = true;

        private const string RegistryLocationForDaqmxRunTime = "SELBEDOR\\Runtime";
        private const string RegistryLocationFor408xRunTime = "SELBEDOR\\408x";

        public override IDriverOperations CreateDriverOperations(IDeviceManager deviceManager, IInstrumentNotificationCollection notificationCollection)
        {
            // The as-cast yields the MIDriverUtility created for DriverUtility, since this sealed
            // class sets that property only once, to that instance.
            return new DriverOperations(deviceManager, DriverUtility as MIDriverUtility, notificationCollection);
        }

        public override INameValidator CreateNameValidator()
        {
            return null;
        }

        public override string CreateDiagramMergeScript(string taskName, string configuration)
        {
            return string.Empty;
        }

        public override string CreatePanelMergeScript(string taskName, string configuration)
        {
            return string.Empty;
        }

        public override IExceptionTranslator CreateDriverExceptionTranslator()
        {
            return new DriverExceptionTranslator();
        }

        public override IDriverDeployment CreateDriverDeployment()
        {
            return null;
        }

        // Created once per factory instance and shared by every DriverOperations that instance
        // creates.
        public override IDriverUtility DriverUtility { get; } = new MIDriverUtility(new NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal.SessionInformationUtility.GetSessionInfoDelegate(DmmNativeMethods.GetOpenSessionsInformation), "NationalInstruments.InstrumentFramework.Dmm");

        public override bool TryGetDemoModeDeviceInformation(out string deviceName, out ulong productId)
        {
            // Always returns true. The product ID is the stored preference looked up with the
            // first item of Constants.DeviceNameForDemoModeProductId, and the device name is its
            // second item.
            productId = GetProductIdentifierPreferenceForDemoMode(typeof(DriverFactory), Constants.DeviceNameForDemoModeProductId.Item1);
            deviceName = Constants.DeviceNameForDemoModeProductId.Item2;
            return true;
        }

        protected override IDeviceCapabilities CreateDeviceCapabilities(IDeviceManager deviceManager, IDeviceCreationInformation deviceCreationInformation)
        {
            return new DeviceCapabilities(deviceManager, deviceCreationInformation);
        }
    }
}
