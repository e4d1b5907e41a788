using NationalInstruments.Restricted.SystemConfiguration;

namespace NationalInstruments.SystemConfiguration
{
    /// <summary>
    /// Read-only class used to verify the <see cref="TemperatureSensor.Name"/>, <see cref="TemperatureSensor.Reading"/>,
    /// <see cref="TemperatureSensor.LowerCritical"/>, and <see cref="TemperatureSensor.UpperCritical"/> of a temperature sensor.
    /// </summary>
    /// <remarks>
    /// Call <see cref="NationalInstruments.SystemConfiguration.ProductResourceBase.QueryTemperatureSensors"/> to create an array of these.
    /// </remarks>
    public sealed class TemperatureSensor
    {
        // Members
        private readonly ProductResourceBase _resource;
        private readonly int _index;

        // For the cached ScanList timestamp measurements
        private readonly string _cachedName;
        private readonly double _cachedReading;
        private readonly double _cachedLowerCritical;
        private readonly double _cachedUpperCritical;

        /// <summary>
        /// Live form: with a resource, each property is read from the device at that index on every
        /// access.
        /// </summary>
        internal TemperatureSensor(ProductResourceBase resource, int index)
        {
            _resource = resource;
            _index = index;
        }

        // Constructor for cached timestamp measurements in the scanList
        internal TemperatureSensor(string name, double reading, double lowerCritical, double upperCritical)
        {
            _cachedName = name;
            _cachedReading = reading;
            _cachedLowerCritical = lowerCritical;
            _cachedUpperCritical = upperCritical;
        }

        /// <summary>
        /// Gets the name of the temperature sensor.
        /// </summary>
        public string Name
        {
            get
            {
                // A null resource marks the cached form, so its stored values are returned without
                // any device read.
                if (_resource == null)
                    return _cachedName;
                return _resource.GetStringProperty(SystemProperties.TemperatureSensorsName, _index);
            }
        }

        /// <summary>
        /// Gets the value of the temperature sensor in celsius.
        /// </summary>
        public double Reading
        {
            get
            {
                if (_resource == null)
                    return _cachedReading;
                return _resource.GetDoubleProperty(SystemProperties.TemperatureSensorsReading, _index);
            }
        }

        /// <summary>
        /// Gets the value which, if the reading is below, should be considered critical in celsius.
        /// </summary>
        public double LowerCritical
        {
            get
            {
                if (_resource == null)
                    return _cachedLowerCritical;
                return _resource.GetDoubleProperty(SystemProperties.TemperatureSensorsLowerCritical, _index);
            }
        }

        /// <summary>
        /// Gets the value which, if the reading is above, should be considered critical in celsius.
        /// </summary>
        public double UpperCritical
        {
            get
            {
                if (_resource == null)
                    return _cachedUpperCritical;
                return _resource.GetDoubleProperty(SystemProperties.TemperatureSensorsUpperCritical, _index);
            }
        }
    }
}
