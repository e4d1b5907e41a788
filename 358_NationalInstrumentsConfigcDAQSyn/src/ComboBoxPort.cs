namespace NationalInstruments.Config.cDAQSync
{
    /// <summary>
    /// Represents a wrapper class around a cDAQ device to bind to a ComboBox.
    /// </summary>
    public class ComboBoxPort
	{
        /// <summary>
        /// Gets or sets the name of the device.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the presence of the port.
        /// </summary>
        public DevicePresence Presence { get; set; }
	}
}
