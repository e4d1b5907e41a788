namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// A copy of device data stored inside the unmanaged session.
    /// </summary>
    internal class DeviceInfo : IComparable<DeviceInfo>
    {
        /// <summary>
        /// These fields are set only in the constructor, so each instance is a fixed snapshot taken
        /// at refresh time.
        /// </summary>
        private string deviceName;
        private bool supportsOnBoardClock;
        private List<Terminal> publicTerminals;
        private List<Terminal> advancedTerminals;

        /// <summary>
        /// Constructor for DeviceInfo
        /// </summary>
        /// <param name="name">Name of device.</param>
        /// <param name="supportsClock">
        /// Boolean value which indicates whether the device supports the /OnboardClock terminal.
        /// </param>
        /// <param name="publicTerminalNames">
        /// The public terminals belonging to the device.
        /// </param>
        /// <param name="advancedTerminalNames">
        /// The advanced terminals belonging to the device.
        /// </param>
        internal DeviceInfo(string name, bool supportsClock, IEnumerable<string> publicTerminalNames, IEnumerable<string> advancedTerminalNames)
        {
            this.deviceName = name;
            this.supportsOnBoardClock = supportsClock;
            // Both lists are built eagerly, so the enumerables passed in can be discarded after
            // construction.
            this.publicTerminals = new List<Terminal>(publicTerminalNames.Select(term => 
                new Terminal(name, term)));
            // Advanced terminals get the same "/device/term" qualified form as public ones.
            this.advancedTerminals = new List<Terminal>(advancedTerminalNames.Select(term =>
                new Terminal(name, term)));
        }

        /// <summary>
        /// Gets the device name.
        /// </summary>
        public string DeviceName
        {
            get { return this.deviceName; }
        }

        /// <summary>
        /// Gets a value indicating whether the device supports the OnboardClock terminal.
        /// </summary>
        public bool SupportsOnBoardClock
        {
            get { return this.supportsOnBoardClock; }
        }

        /// <summary>
        /// Gets a list of strings of the terminal names for this device
        /// </summary>
        public IList<Terminal> PublicTerminals
        {
            // The live list is returned, so a caller that changes it also changes the copy held in
            // the session's cache.
            get { return this.publicTerminals; }
        }

        /// <summary>
        /// Gets a list of strings of the advanced terminal names for this device
        /// </summary>
        public IList<Terminal> AdvancedTerminals
        {
            get { return this.advancedTerminals; }
        }

        /// <inheritdoc />
        public int CompareTo(DeviceInfo other)
        {
            // SortedSet orders devices by this comparison, and two devices with the same name
            // count as duplicates, so only the first one added is kept. A null deviceName here
            // throws.
            return this.deviceName.CompareTo(other.deviceName);
        }
    }
}
