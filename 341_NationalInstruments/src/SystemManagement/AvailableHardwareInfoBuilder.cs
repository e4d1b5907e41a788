using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Simplifies the creation of the immutable type <see cref="AvailableHardwareInfo"/>.
    /// </summary>
    public sealed class AvailableHardwareInfoBuilder
    {
        /// <summary>
        /// An explicit identifier always takes precedence over the vendor and model names.
        /// </summary>
        private HardwareIdentifier _identifier;
        /// <summary>
        /// Vendor, model, serial number, display name and comment default to empty strings.
        /// Miscellaneous information and network address default to null.
        /// </summary>
        private string _vendorName = string.Empty;
        private string _modelName = string.Empty;
        private string _serialNumber = string.Empty;
        private string _displayName = string.Empty;
        private string _comment = string.Empty;
        private string _miscellaneousInformation;
        private string _networkConnectionAddress;

        /// <summary>
        /// Sets the <see cref="AvailableHardwareInfo.Identifier"/> in an <see cref="AvailableHardwareInfo"/>.
        /// </summary>
        public AvailableHardwareInfoBuilder WithHardwareIdentifier(HardwareIdentifier identifier)
        {
            _identifier = identifier;
            return this;
        }

        /// <summary>
        /// Sets the <see cref="AvailableHardwareInfo.Identifier"/> based on the
        /// <see cref="HardwareIdentifier.VendorName"/> in an <see cref="AvailableHardwareInfo"/>.
        /// </summary>
        public AvailableHardwareInfoBuilder WithVendorName(string vendorName)
        {
            _vendorName = vendorName;
            return this;
        }

        /// <summary>
        /// Sets the <see cref="AvailableHardwareInfo.Identifier"/> based on the
        /// <see cref="HardwareIdentifier.ModelName"/> in an <see cref="AvailableHardwareInfo"/>.
        /// </summary>
        public AvailableHardwareInfoBuilder WithModelName(string modelName)
        {
            _modelName = modelName;
            return this;
        }

        /// <summary>
        /// Sets the <see cref="AvailableHardwareInfo.SerialNumber"/> in an <see cref="AvailableHardwareInfo"/>.
        /// </summary>
        public AvailableHardwareInfoBuilder WithSerialNumber(string serialNumber)
        {
            _serialNumber = serialNumber;
            return this;
        }

        /// <summary>
        /// Sets the <see cref="AvailableHardwareInfo.DisplayName"/> in an <see cref="AvailableHardwareInfo"/>.
        /// </summary>
        public AvailableHardwareInfoBuilder WithDisplayName(string displayName)
        {
            _displayName = displayName;
            return this;
        }

        /// <summary>
        /// Sets the <see cref="AvailableHardwareInfo.Comment"/> in an <see cref="AvailableHardwareInfo"/>.
        /// </summary>
        public AvailableHardwareInfoBuilder WithComment(string comment)
        {
            _comment = comment;
            return this;
        }

        /// <summary>
        /// Sets the <see cref="AvailableHardwareInfo.MiscellaneousInformation"/> in an <see cref="AvailableHardwareInfo"/>.
        /// </summary>
        public AvailableHardwareInfoBuilder WithMiscellaneousInformation(string miscellaneousInfo)
        {
            _miscellaneousInformation = miscellaneousInfo;
            return this;
        }

        /// <summary>
        /// Sets the <see cref="AvailableHardwareInfo.NetworkConnectionAddress"/> in an <see cref="AvailableHardwareInfo"/>.
        /// </summary>
        public AvailableHardwareInfoBuilder WithNetworkConnectionAddress(string networkConnectionAddress)
        {
            _networkConnectionAddress = networkConnectionAddress;
            return this;
        }

        /// <summary>
        /// Constructs a new <see cref="AvailableHardwareInfo"/>> instance based on the given information.
        /// </summary>
        public AvailableHardwareInfo Build()
        {
            // An identifier is derived from vendor and model only when none was set and both names
            // pass validation; otherwise a null identifier is passed on. The derived identifier is
            // stored in the field, so later WithVendorName or WithModelName calls do not change
            // the result of a later Build.
            if (_identifier == null && HardwareIdentifier.AreValidNameIdentifiers(_vendorName, _modelName))
            {
                _identifier = new HardwareIdentifier(_vendorName, _modelName);
            }

            return new AvailableHardwareInfo(_identifier, _serialNumber, _displayName, _comment, _miscellaneousInformation, _networkConnectionAddress);
        }
    }
}
