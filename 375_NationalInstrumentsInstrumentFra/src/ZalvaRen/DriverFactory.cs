using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Resources;
using System.Runtime.CompilerServices;
using NationalInstruments.Core;
using NationalInstruments.InstrumentFramework.MICapabilities.Common;
using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal;
using NationalInstruments.InstrumentFramework.ZalvaRen.Internal;

namespace NationalInstruments.InstrumentFramework.ZalvaRen
{
    /// <summary>
    /// Provides instances of the IViDriverOperations and IViDeviceCapabilities services.
    /// </summary>
    [ExportDriverFactory(
        "NationalInstruments.InstrumentFramework.Vps",
        "NI-DCPower",
        "18.1",
        "ni-dcpower-runtime-core",
        SupportsOfflineDevices,
        new[] { RegistryLocationForDaqmxRunTime, RegistryLocationFor416xRunTime })]
    public sealed class DriverFactory : BaseDriverFactory
    {
        // Referenced by the export attribute, so these must remain compile-time constants.
        private const bool SupportsOfflineDevices = true;
        private const string RegistryLocationForDaqmxRunTime = @"NI-DCPower\Run-Time";
        private const string RegistryLocationFor416xRunTime = @"NI-DCPower\416x";

        /// <summary>
        /// Gets the driver utility instance that provides access to driver wide functionality.
        /// </summary>
        public override IDriverUtility DriverUtility { get; } =
            new MIDriverUtility(DcPowerNativeMethods.GetOpenSessionsInformation, "NationalInstruments.InstrumentFramework.Vps");

        /// <summary>
        /// Creates a new instance of an object that implements the <c>IDriverOperations</c> interface.
        /// </summary>
        /// <param name="deviceManager">Device manager used to identify a device.</param>
        /// <param name="notificationCollection">The instrument notification collection.</param>
        /// <returns>The instance of the object implementing <c>IDriverOperations</c>.</returns>
        public override IDriverOperations CreateDriverOperations(
            IDeviceManager deviceManager,
            IInstrumentNotificationCollection notificationCollection)
        {
            return new DriverOperations(deviceManager, (MIDriverUtility)DriverUtility, notificationCollection);
        }

        /// <summary>
        /// Creates a new instance of the object that implements <c>INameValidator</c>
        /// </summary>
        /// <returns>The instance of the object implementing <c>INameValidator</c></returns>
        public override INameValidator CreateNameValidator()
        {
            return null;
        }

        /// <summary>
        /// Creates the diagram merge script.
        /// </summary>
        /// <param name="taskName">Name of the task.</param>
        /// <param name="configuration">The configuration.</param>
        /// <returns>System.String.</returns>
        override public string CreateDiagramMergeScript(string taskName, string configuration)
        {
            return string.Empty;
        }

        /// <summary>
        /// Creates the panel merge script.
        /// </summary>
        /// <param name="taskName">Name of the task.</param>
        /// <param name="configuration">The configuration.</param>
        /// <returns>System.String.</returns>
        override public string CreatePanelMergeScript(string taskName, string configuration)
        {
            return string.Empty;
        }

        /// <summary>
        /// Creates a new instance of an object that implements the <c>IExceptionTranslator</c> interface.
        /// </summary>
        /// <returns>The instance of the object implementing <c>IExceptionTranslator</c>.</returns>
        public override IExceptionTranslator CreateDriverExceptionTranslator()
        {
            return new DriverExceptionTranslator();
        }

        /// <summary>
        /// Creates the driver deployment.
        /// </summary>
        /// <returns>Returns a new driver deployment object</returns>
        public override IDriverDeployment CreateDriverDeployment()
        {
            return null;
        }

        /// <summary>
        /// Provides device name and product identifier to be enumerated in RSE.
        /// </summary>
        /// <param name="deviceName">Name of device to be enumerated in RSE.</param>
        /// <param name="productId">Product identifier of the device to be enumerated in RSE.</param>
        /// <returns>True if a device should be shown in RSE; otherwise false.</returns>
        public override bool TryGetDemoModeDeviceInformation(out string deviceName, out ulong productId)
        {
            // The demo-mode product identifier comes from a stored preference keyed on this
            // factory type, while the device name is fixed.
            productId = GetProductIdentifierPreferenceForDemoMode(
                typeof (DriverFactory),
                Constants.DeviceNameForDemoModeProductId.Item1);
            deviceName = Constants.DeviceNameForDemoModeProductId.Item2;
            return true;
        }

        /// <summary>
        /// Creates the device capabilities.
        /// </summary>
        /// <param name="deviceManager">The device manager.</param>
        /// <param name="deviceCreationInformation">The device creation information.</param>
        /// <returns>a device capabilities object.</returns>
        override protected IDeviceCapabilities CreateDeviceCapabilities(IDeviceManager deviceManager, IDeviceCreationInformation deviceCreationInformation)
        {
            return new DeviceCapabilities(deviceManager, (MIDriverUtility)DriverUtility, deviceCreationInformation);
        }       
    }
}
