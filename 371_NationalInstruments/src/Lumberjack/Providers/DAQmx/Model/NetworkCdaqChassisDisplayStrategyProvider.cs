namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    using System.ComponentModel.Composition;
    using System.Globalization;
    using System.Linq;
    using Lumberjack.Core.HardwareTopology;
    using Resources;

    /// <summary>
    /// Provider class which just creates NetworkCdaqChassisDisplayStrategy class.
    /// </summary>
    [Export(typeof(IHardwareDisplayStrategyProvider))]
    public class NetworkCdaqChassisDisplayStrategyProvider : IHardwareDisplayStrategyProvider
    {
        /// <summary>
        /// Win32 network provider for compact DAQ chassis
        /// </summary>
        public string UniqueId => nameof(NetworkCdaqChassisDisplayStrategy);

        /// <summary>
        /// This method is called to see if this IHardwareDisplayStrategyProvider supports the specified hardware.
        /// </summary>
        /// <param name="hardwareInformation">Information about the hardware value that the <see cref="IHardwareDisplayStrategy"/> could support</param>
        /// <returns>true if the <see cref="IHardwareDisplayStrategy"/> is appropriate for the specified hardware value</returns>
        public bool IsSupported(HardwareInformation hardwareInformation)
        {
            // Only chassis nodes are considered by this provider.
            if (!hardwareInformation.IsChassis)
            {
                return false;
            }

            // The presence of at least one IP address is what separates the network cDAQ chassis
            // from the USB one, which requires none; the two providers therefore never both match
            // the same chassis.
            if (!hardwareInformation.IpAddresses.Any())
            {
                return false;
            }

            // Family is checked last, so hardware with addresses but another family is still
            // rejected.
            return hardwareInformation.DeviceFamily == DeviceFamily.CompactDAQ;
        }

        /// <summary>
        /// This creates a new instance of the IHardwareDisplayStrategy that supports the specified hardware device.
        /// </summary>
        /// <param name="hardware">The hardware device to create an instance of the <see cref="IHardwareDisplayStrategy"/> for</param>
        /// <returns>A new instance of NetworkCdaqChassisDisplayStrategy</returns>
        public IHardwareDisplayStrategy CreateDisplayStrategy(HardwareModel hardware)
        {
            // The cast assumes IsSupported accepted this hardware as a chassis.
            return new NetworkCdaqChassisDisplayStrategy((ChassisModel)hardware);
        }
    }

    /// <summary>
    /// This class defines the display strategy for Network cDAQ chassis that appear under the Measurement and Automation System Devices and Interfaces node in the LabVIEW.
    /// They look like this: cDAQ9172-908E6AF(203.0.113.10).
    /// </summary>
    public class NetworkCdaqChassisDisplayStrategy : DAQmxHardwareDisplayStrategy
    {
        /// <summary>
        /// The ChassisModel instance that initializes our instance of the display strategy
        /// </summary>
        protected new ChassisModel Model => (ChassisModel)base.Model;

        internal NetworkCdaqChassisDisplayStrategy([IL.NotNull]ChassisModel chassis)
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
                // The hostname is preferred, and the device name is used when the hostname is null
                // or empty.
                var deviceName = string.IsNullOrEmpty(Model.Hostname) ? Model.DeviceName : Model.Hostname;

                // First() is safe only because IsSupported required at least one address; a model
                // whose address list is empty later throws here unless it is simulated.
                return Model.IsSimulated ? string.Format(CultureInfo.CurrentCulture, LocalizedStrings.SimulatedChassisLabel, deviceName) : string.Format(CultureInfo.CurrentCulture, LocalizedStrings.NetworkCompactDAQChassisLabel, deviceName, Model.SerialNumber, Model.IpAddresses.First());
            }
        }

        /// <summary>
        /// The short display name for the hardware. This name is used within the configuration tree controls like the project explorer
        /// </summary>
        public override string ShortDisplayName => Model.DeviceName;

        /// <summary>
        /// A long description of the hardware device.
        /// </summary>
        public override string DisplayDescription => string.Format(CultureInfo.CurrentCulture, LocalizedStrings.NetworkCompactDAQChassisSubLabel, Model.ProductName, Model.NumberOfSlots);
    }
}
