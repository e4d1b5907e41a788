namespace NationalInstruments.SystemConfiguration
{
    /// <summary>
    /// Encapsulates information about an individual LED on a hardware resource.
    /// </summary>
    public sealed class Led
    {
        private readonly HardwareResource _resource;
        private readonly int _index;

        /// <summary>
        /// Holds only the resource and index. Each property read goes to the driver, so values are
        /// always live and fail once the resource is disposed.
        /// </summary>
        internal Led(HardwareResource resource, int index)
        {
            _resource = resource;
            _index = index;
        }

        /// <summary>Specifies the unique name for the LED.</summary>
        public string Name 
        {
            get { return _resource.GetStringProperty(Restricted.SystemConfiguration.NISysCfgResourcePropertyStringIndexed.NISysCfgResourcePropertyUserLEDName, _index); }
        }

        /// <summary>Specifies the state of the LED.</summary>
        public LedState State
        {
            get { return (LedState)_resource.GetIntegerProperty(Restricted.SystemConfiguration.NISysCfgResourcePropertyU32Indexed.NISysCfgResourcePropertyUserLEDState, _index); }

            // LED states are written through the non-indexed setter. The id is the indexed base id
            // plus the LED index, so LED 2 writes to base + 2. This relies on the driver numbering
            // per-LED ids consecutively.
            set { _resource.SetProperty((Restricted.SystemConfiguration.NISysCfgResourcePropertyU32)(Restricted.SystemConfiguration.NISysCfgResourcePropertyU32Indexed.NISysCfgResourcePropertyUserLEDState + _index), System.Convert.ToInt32(value)); }
        }
    }
}
