using System.ComponentModel.Composition;
using System.Globalization;
using NationalInstruments.Lumberjack.Core.HardwareTopology;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    /// <summary>
    /// Creates an <see cref="IHardwareDisplayStrategy"/> for FieldDAQ Module
    /// </summary>
    [Export(typeof(IHardwareDisplayStrategyProvider))]
    public class FieldDAQBankDisplayStrategyProvider : IHardwareDisplayStrategyProvider
    {
        /// <summary>
        /// Gets the unique ID of this provider.
        /// </summary>
        public string UniqueId => nameof(FieldDAQBankDisplayStrategyProvider);

        /// <summary>
        /// Determines if the hardware is support by <see cref="FieldDAQBankDisplayStrategyProvider"/>.
        /// </summary>
        public bool IsSupported(HardwareInformation hardwareInformation)
        {
            // A FieldDAQ chassis shares the device family with its banks, so it is rejected first;
            // only the non-chassis entries are treated as banks.
            if (hardwareInformation.IsChassis)
            {
                return false;
            }
            // Any non-chassis FieldDAQ hardware is accepted, and CreateDisplayStrategy will later
            // cast it to DAQmxModuleModel.
            return hardwareInformation.DeviceFamily == DeviceFamily.FieldDAQ;
        }

        /// <summary>
        /// Create an <see cref="IHardwareDisplayStrategy"/> instance for <see cref="DAQmxModuleModel"/>.
        /// </summary>
        public IHardwareDisplayStrategy CreateDisplayStrategy(HardwareModel hardware)
        {
            // The cast throws InvalidCastException unless the caller passes a DAQmxModuleModel, so
            // this should only be reached for hardware that IsSupported accepted.
            return new FieldDAQBankDisplayStrategy((DAQmxModuleModel)hardware);
        }
    }

    /// <summary>
    /// Display Strategy for FieldDAQ Module
    /// </summary>
    internal class FieldDAQBankDisplayStrategy : DAQmxHardwareDisplayStrategy, IModuleDisplayStrategy
    {
        /// <summary>
        /// The Model
        /// </summary>
        protected new DAQmxModuleModel Model => (DAQmxModuleModel)base.Model;

        /// <summary>
        /// Creates <see cref="FieldDAQBankDisplayStrategy"/>.
        /// </summary>
        internal FieldDAQBankDisplayStrategy(HardwareModel hardwareModel)
            : base(hardwareModel)
        {
        }

        /// <summary>
        /// Gets the Hardware display name. 
        /// </summary>
        public override string DisplayName
        {
            // The localized format takes the slot as argument {0}, so banks in different chassis
            // can show the same table name.
            get { return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.FieldDAQBankTableDisplayName, Model.Slot); }
        }

        /// <summary>
        /// Gets the short display name  
        /// </summary>
        public override string ShortDisplayName => DisplayName;

        /// <summary>
        /// Gets the display name with chassis, slot and product name.
        /// </summary>
        public string DisplayNameWithChassis
        {
            get
            {
                // Format arguments are chassis {0}, slot {1} and product name {2}; the localized
                // string must keep that order.
                return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.FieldDAQBankDialogName, Model.Chassis, Model.Slot, Model.ProductName);
            }
        }

        /// <summary>
        /// Gets the category of Hardware.
        /// </summary>
        public string Category => Model.Chassis;
    }
}
