namespace NationalInstruments.DAQmx.Datasheet.Internal
{
    /// <summary>
    /// Represents the error that occurs when a product identifier doesn't exist under 
    /// hardware.supported_devices.allDevices property of JSON datasheet.
    /// </summary>
    internal sealed class DeviceNotFoundException : DatasheetException
    {
        /// <summary>
        /// Initializes a new instance of the DAQmx.Datasheet.DeviceNotFoundException class.
        /// </summary>
        /// <param name="productIdentifier">Product identifier of missing device.</param>
        public DeviceNotFoundException(ulong productIdentifier)
        {
            // Stored as ulong although the factory passes uint values; the widening conversion is
            // implicit.
            this.ProductIdentifier = productIdentifier;
        }

        /// <summary>
        /// Initializes a new instance of the DAQmx.Datasheet.DeviceNotFoundException class
        /// with a product identitifer of missing device.
        /// </summary>
        /// <param name="productIdentifier">Product identifier of missing device.</param>
        /// <param name="message">Custom message to display.</param>
        public DeviceNotFoundException(ulong productIdentifier, string message)
        : base(message)
        {
            // The message overload lets callers replace the base message while keeping the
            // identifier available for handling code.
            this.ProductIdentifier = productIdentifier;
        }

        /// <summary>
        /// Gets the product identifier of missing device.
        /// </summary>
        public ulong ProductIdentifier { get; }
    }
}
