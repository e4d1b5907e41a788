namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    using System.ComponentModel.Composition;
    using System.Globalization;
    using System.Linq;
    using Lumberjack.Core.HardwareTopology;
    using Resources;

    /// <summary>
    /// Provider class which just creates FieldDAQDeviceDisplayStrategy class.
    /// </summary>
    [Export(typeof(IHardwareDisplayStrategyProvider))]
    public class FieldDAQDeviceDisplayStrategyProvider : IHardwareDisplayStrategyProvider
    {
        /// <summary>
        /// Win32 FieldDAQ Provider
        /// </summary>
        public string UniqueId => nameof(FieldDAQDeviceDisplayStrategyProvider);

        /// <summary>
        /// This method is called to see if this IHardwareDisplayStrategyProvider supports the specified hardware.
        /// </summary>
        /// <param name="hardwareInformation">Information about the hardware value that the <see cref="IHardwareDisplayStrategy"/> could support</param>
        /// <returns>true if the <see cref="IHardwareDisplayStrategy"/> is appropriate for the specified hardware value</returns>
        public bool IsSupported(HardwareInformation hardwareInformation)
        {
            // Only chassis nodes are considered; non-chassis hardware is never handed to this
            // provider's strategy.
            if (!hardwareInformation.IsChassis)
            {
                return false;
            }

            // Matching on device family alone means a FieldDAQ chassis is claimed whether or not
            // it reports IP addresses.
            return hardwareInformation.DeviceFamily == DeviceFamily.FieldDAQ;
        }

        /// <summary>
        /// This creates a new instance of the IHardwareDisplayStrategy that supports the specified hardware device.
        /// </summary>
        /// <param name="hardware">The hardware device to create an instance of the <see cref="IHardwareDisplayStrategy"/> for</param>
        /// <returns>A new instance of FieldDAQDeviceDisplayStrategy</returns>
        public IHardwareDisplayStrategy CreateDisplayStrategy(HardwareModel hardware)
        {
            // The cast assumes IsSupported accepted this hardware, so it is a ChassisModel; any
            // other HardwareModel throws InvalidCastException here.
            return new FieldDAQDeviceDisplayStrategy((ChassisModel)hardware);
        }        
    }

    /// <summary>
    /// This class defines the display strategy for FieldDAQDevices that appear under chassis nodes.
    /// </summary>
    public class FieldDAQDeviceDisplayStrategy : DAQmxHardwareDisplayStrategy
    {        
        /// <summary>
        /// The ChassisModel instance that initializes our instance of the display strategy
        /// </summary>
        protected new ChassisModel Model => (ChassisModel)base.Model;

        internal FieldDAQDeviceDisplayStrategy([IL.NotNull]ChassisModel chassis)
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
                // The hostname is preferred when present, and the device name is the fallback for
                // an empty or null hostname.
                var deviceName = string.IsNullOrEmpty(Model.Hostname) ? Model.DeviceName : Model.Hostname;

                // A simulated unit shows only the name. Otherwise the first IP address is
                // formatted in, so a real unit with an empty IpAddresses list throws
                // InvalidOperationException from First().
                return Model.IsSimulated ? string.Format(CultureInfo.CurrentCulture, LocalizedStrings.SimulatedChassisLabel, deviceName) : string.Format(CultureInfo.CurrentCulture, LocalizedStrings.FieldDAQDeviceLabel, deviceName, Model.SerialNumber, Model.IpAddresses.First());
            }
        }

        /// <summary>
        /// The short display name for the hardware. This name is used within the configuration tree controls like the project explorer
        /// </summary>
        public override string ShortDisplayName => Model.DeviceName;

        /// <summary>
        /// A long description of the hardware device
        /// </summary>
        public override string DisplayDescription => Model.ProductName + " (" + MarketingName + ")";
    }
}
