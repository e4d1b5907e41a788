namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    using System.ComponentModel.Composition;
    using System.Globalization;
    using System.Linq;
    using Lumberjack.Core.HardwareTopology;
    using Resources;

    /// <summary>
    /// Provider class which just creates UsbCdaqChassisDisplayStrategy class.
    /// </summary>
    [Export(typeof(IHardwareDisplayStrategyProvider))]
    public class UsbCdaqChassisDisplayStrategyProvider : IHardwareDisplayStrategyProvider
    {
        /// <summary>
        /// Win32 USB provider for Compact DAQ Chassis
        /// </summary>
        public string UniqueId => nameof(UsbCdaqChassisDisplayStrategyProvider);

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

            // A chassis reporting any IP address belongs to the network cDAQ provider instead,
            // which keeps the two providers from overlapping.
            if (hardwareInformation.IpAddresses.Any())
            {
                return false;
            }

            // The family check separates cDAQ chassis without addresses from other families
            // without addresses, such as FieldDAQ.
            return hardwareInformation.DeviceFamily == DeviceFamily.CompactDAQ;
        }

        /// <summary>
        /// This creates a new instance of the IHardwareDisplayStrategy that supports the specified hardware device.
        /// </summary>
        /// <param name="hardware">The hardware device to create an instance of the <see cref="IHardwareDisplayStrategy"/> for</param>
        /// <returns>A new instance of UsbCdaqChassisDisplayStrategy</returns>
        public IHardwareDisplayStrategy CreateDisplayStrategy(HardwareModel hardware)
        {
            // The cast assumes IsSupported accepted a chassis.
            return new UsbCdaqChassisDisplayStrategy((ChassisModel)hardware);
        }
    }

    /// <summary>
    /// This class defines the display strategy for USB cDAQ chassis that appear under the Measurement and Automation System Devices and Interfaces node in the LabVIEW
    /// project tree; they look like this: cDAQ1-23CA64F.
    /// </summary>
    public class UsbCdaqChassisDisplayStrategy : DAQmxHardwareDisplayStrategy
    {
        /// <summary>
        /// The ChassisModel instance that initializes our instance of the display strategy
        /// </summary>
        protected new ChassisModel Model => (ChassisModel)base.Model;

        /// <summary>
        /// The label uses the device name and serial number but never an address, since USB chassis
        /// were selected for having none.
        /// </summary>
        internal UsbCdaqChassisDisplayStrategy([IL.NotNull]ChassisModel chassis)
            : base(chassis)
        {
            // no op
        }

        /// <summary>
        /// The display name for the hardware
        /// </summary>
        public override string DisplayName => Model.IsSimulated ? string.Format(CultureInfo.CurrentCulture, LocalizedStrings.SimulatedChassisLabel, Model.DeviceName) : string.Format(CultureInfo.CurrentCulture, LocalizedStrings.USBCompactDAQChassisLabel, Model.DeviceName, Model.SerialNumber);

        /// <summary>
        /// The short display name for the hardware. This name is used within the configuration tree controls like the project explorer
        /// </summary>
        public override string ShortDisplayName => Model.DeviceName;

        /// <summary>
        /// A long description of the hardware device.
        /// </summary>
        public override string DisplayDescription => string.Format(CultureInfo.CurrentCulture, LocalizedStrings.UsbCompactDAQChassisSubLabel, Model.ProductName, Model.NumberOfSlots);
    }
}
