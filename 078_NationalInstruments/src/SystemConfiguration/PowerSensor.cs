namespace NationalInstruments.SystemConfiguration
{
     /// <summary>
    /// Encapsulates information about an individual power sensor on a hardware resource.
    /// </summary>
    public sealed class PowerSensor
    {
        private readonly ProductResourceBase _resource;
        private readonly int _index;

        /// <summary>
        /// The cached fields are used only when the sensor was built without a resource, giving a
        /// snapshot with no further driver calls.
        /// </summary>
        private readonly string _cachedName;
        private readonly double _cachedReading;
        private readonly double _cachedUpperCritical;
        internal PowerSensor(ProductResourceBase resource, int index)
        {
            _resource = resource;
            _index = index;
        }

        /// <summary>
        /// Snapshot constructor. _resource stays null, so every property returns the cached value
        /// instead of querying the driver.
        /// </summary>
        internal PowerSensor(string name, double reading, double upperCritical)
        {
            _cachedName = name;
            _cachedReading = reading;
            _cachedUpperCritical = upperCritical;

        }

        /// <summary>Specifies the unique name for the sensor.</summary>
        public string Name
        {
            // A live sensor reads the driver on every access, while a snapshot returns its stored
            // values.
            get { return _resource == null ? _cachedName : _resource.GetStringProperty(Restricted.SystemConfiguration.NISysCfgResourcePropertyStringIndexed.NISysCfgResourcePropertyPowerSensorName, _index); }

        }

        /// <summary>Specifies the value for the sensor on the power budget of the device.</summary>
        public double Reading
        {
            get { return _resource == null ? _cachedReading : _resource.GetDoubleProperty(Restricted.SystemConfiguration.NISysCfgResourcePropertyF64Indexed.NISysCfgResourcePropertyPowerSensorReading, _index); }
            
        }

        /// <summary>Indicates the critical power budget limit for the device.</summary>
        public double UpperCritical
        {
            get { return _resource == null ? _cachedUpperCritical : _resource.GetDoubleProperty(Restricted.SystemConfiguration.NISysCfgResourcePropertyF64Indexed.NISysCfgResourcePropertyPowerSensorReadingUpperCritical, _index); }
            
        }
    }
}
