/*
 * Builds the names and description shown for a standalone USB DAQmx device, reading the device
 * name, serial number, product name and simulation state from the module model.
 */
using System.Globalization;
using NationalInstruments.Lumberjack.Core.HardwareTopology;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    internal class UsbDeviceDisplayStrategy : DAQmxHardwareDisplayStrategy, IModuleDisplayStrategy
    {
        public UsbDeviceDisplayStrategy(HardwareModel hardwareModel) : base(hardwareModel)
        {
        }

        protected new DAQmxModuleModel Model
        {
            // The cast throws if the strategy was built for a hardware model that is not a
            // DAQmxModuleModel.
            get { return (DAQmxModuleModel)base.Model; }
        }

        public override string DisplayName
        {
            get
            {
                // Real devices show the device name and serial number; simulated ones show only
                // the device name with the simulated label.
                if (!Model.IsSimulated)
                {
                    return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.USBCompactDAQChassisLabel, Model.DeviceName, Model.SerialNumber);
                }

                return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.SimulatedChassisLabel, Model.DeviceName);
            }
        }

        public override string ShortDisplayName
        {
            get { return Model.DeviceName; }
        }

        public string DisplayNameWithChassis
        {
            get { return Model.DeviceName + " - " + Model.ProductName; }
        }

        public string Category
        {
            get { return Model.DeviceName; }
        }

        public override string DisplayDescription
        {
            get
            {
                string accessoryDescription;
                var modelDescription = Model.ProductName + " (" + MarketingName + ")";

                // The result is ProductName (MarketingName), with " - " and the accessory
                // description appended only when one is found.
                return ModuleDisplayStrategy.TryGetAccessoryDescription(Model, out accessoryDescription) ? modelDescription + " - " + accessoryDescription : modelDescription;
            }
        }
    }
}
