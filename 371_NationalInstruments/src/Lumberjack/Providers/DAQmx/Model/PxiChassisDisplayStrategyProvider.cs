namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    using System.ComponentModel.Composition;
    using System.Globalization;
    using System.Linq;
    using Lumberjack.Core.HardwareTopology;
    using Lumberjack.Core;
    using Resources;
    using SourceModel;
    using SystemManagement;
    using global::NationalInstruments.DAQmx.SystemDesigner.Plugin;
    using LocalizedStrings = Resources.LocalizedStrings;

    /// <summary>
    /// The provider that returns a PXI HardwareDisplayStrategy
    /// </summary>
    [Export(typeof(IHardwareDisplayStrategyProvider))]
    public class PxiChassisDisplayStrategyProvider : IHardwareDisplayStrategyProvider
    {
        /// <summary>
        /// The unique ID of this display strategy provider
        /// </summary>
        public string UniqueId => nameof(PxiChassisDisplayStrategyProvider);

        /// <summary>
        /// This method is called to see if this IHardwareDisplayStrategyProvider supports the specified hardware.
        /// </summary>
        /// <param name="hardwareInformation">Information about the hardware value that the <see cref="IHardwareDisplayStrategy"/> could support</param>
        /// <returns>true if the <see cref="IHardwareDisplayStrategy"/> is appropriate for the specified hardware value</returns>
        public bool IsSupported(HardwareInformation hardwareInformation)
        {
            // Only chassis nodes qualify.
            if (!hardwareInformation.IsChassis)
            {
                return false;
            }

            // PXI is matched by bus type rather than device family, unlike the cDAQ and FieldDAQ
            // providers.
            return hardwareInformation.BusType == BusType.Pxi;
        }

        /// <summary>
        /// This creates a new instance of the IHardwareDisplayStrategy that supports the specified hardware device.
        /// </summary>
        /// <param name="hardware">The hardware device to create an instance of the <see cref="IHardwareDisplayStrategy"/> for</param>
        /// <returns>A new instance of PxiChassisDisplayStrategy</returns>
        public IHardwareDisplayStrategy CreateDisplayStrategy(HardwareModel hardware)
        {
            // The cast relies on IsSupported having accepted a chassis.
            return new PxiChassisDisplayStrategy((ChassisModel)hardware);
        }
    }

    /// <summary>
    /// This class defines the display strategy for PXI chassis models
    /// </summary>
    public class PxiChassisDisplayStrategy : DAQmxHardwareDisplayStrategy
    {
        /// <summary>
        /// The ChassisModel instance that initializes our instance of the display strategy
        /// </summary>
        protected new ChassisModel Model => (ChassisModel)base.Model;

        internal PxiChassisDisplayStrategy([IL.NotNull]ChassisModel chassis)
            : base(chassis)
        {
            // no op
        }

        /// <summary>
        /// The display name for the hardware
        /// </summary>
        public override string DisplayName
        {
            get
            {
                // A simulated chassis short-circuits before any system query or serial number
                // check.
                if (Model.IsSimulated)
                {
                    return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.SimulatedChassisLabel, Model.DeviceName);
                }

                if (Model.IsLocalSystem)
                {
                    // For the local system the label comes from the local controller, not from the
                    // chassis. First() throws if the service returns no system content or no local
                    // controller child is found.
                    var system = Model.QueryService<ISystemModelContent>()
                        .First()
                        .GetChildDevices()
                        .First(DiscoveryUtilities.IsLocalSystemController);
                    return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.PXIChassisWithControllerLabel, system.GetUserAlias(), system.GetModelName());
                }
                // An empty or null serial number selects the unsupported-chassis label, which
                // shows only the device name.
                return string.IsNullOrEmpty(Model.SerialNumber) ?
                    string.Format(CultureInfo.CurrentCulture, LocalizedStrings.PXIUnsupportedChassisLabel, Model.DeviceName) :
                    string.Format(CultureInfo.CurrentCulture, LocalizedStrings.PXIChassisLabel, Model.DeviceName, Model.SerialNumber);
            }
        }

        /// <summary>
        /// The short display name for the hardware. This name is used within the configuration tree controls like the project explorer
        /// </summary>
        public override string ShortDisplayName => Model.DeviceName;

        /// <summary>
        /// A long description of the hardware device.
        /// </summary>
        public override string DisplayDescription => Model.IsLocalSystem ?
            string.Format(CultureInfo.CurrentCulture, LocalizedStrings.PXIChassisWithControllerSubLabel, Model.ProductName, Model.NumberOfSlots, Model.SerialNumber) :
            string.Format(CultureInfo.CurrentCulture, LocalizedStrings.PXIChassisSubLabel, Model.ProductName, Model.NumberOfSlots);
    }
}
