using NationalInstruments.Restricted.SystemConfiguration;

namespace NationalInstruments.SystemConfiguration
{
    /// <summary>
    /// Read-only class used to verify the <see cref="VoltageSensor.Name"/>, <see cref="VoltageSensor.Reading"/>,
    /// <see cref="VoltageSensor.Nominal"/>, <see cref="VoltageSensor.LowerCritical"/>, and <see cref="VoltageSensor.UpperCritical"/> of a voltage sensor.
    /// </summary>
    /// <remarks>
    /// Call <see cref="NationalInstruments.SystemConfiguration.ProductResourceBase.QueryVoltageSensors"/> to create an array of these.
    /// </remarks>
    public sealed class VoltageSensor
    {
        // Members
        private readonly ProductResourceBase _resource;
        private readonly int _index;

        // For the cached ScanList timestamp measurements
        private readonly string _cachedName;
        private readonly double _cachedReading;
        private readonly double _cachedNominal;
        private readonly double _cachedLowerCritical;
        private readonly double _cachedUpperCritical;

        /// <summary>
        /// Live form: each property is read from the device at this index on every access.
        /// </summary>
        internal VoltageSensor(ProductResourceBase resource, int index)
        {
            _resource = resource;
            _index = index;
        }

        // Constructor for cached timestamp measurements in the scanList
        internal VoltageSensor(string name, double reading, double nominal, double lowerCritical, double upperCritical)
        {
            _cachedName = name;
            _cachedReading = reading;
            _cachedNominal = nominal;
            _cachedLowerCritical = lowerCritical;
            _cachedUpperCritical = upperCritical;
        }

        /// <summary>
        /// Gets the name of the voltage sensor.
        /// </summary>
        public string Name
        {
            get
            {
                // A null resource marks the cached form, so the stored values are returned without
                // a device read.
                if (_resource == null)
                    return _cachedName;
                return _resource.GetStringProperty(SystemProperties.VoltageSensorsName, _index);
            }
        }

        /// <summary>
        /// Gets the value of the voltage sensor in volts.
        /// </summary>
        public double Reading
        {
            get
            {
                if (_resource == null)
                    return _cachedReading;
                return _resource.GetDoubleProperty(SystemProperties.VoltageSensorsReading, _index);
            }
        }

        /// <summary>
        /// Gets the value that is considered the voltage sensor's nominal voltage in volts.
        /// </summary>
        public double Nominal
        {
            get
            {
                if (_resource == null)
                    return _cachedNominal;
                return _resource.GetDoubleProperty(SystemProperties.VoltageSensorsNominal, _index);
            }
        }

        /// <summary>
        /// Gets the value which, if the reading is below, should be considered critical in volts.
        /// </summary>
        public double LowerCritical
        {
            get
            {
                if (_resource == null)
                    return _cachedLowerCritical;
                return _resource.GetDoubleProperty(SystemProperties.VoltageSensorsLowerCritical, _index);
            }
        }

        /// <summary>
        /// Gets the value which, if the reading is above, should be considered critical in volts.
        /// </summary>
        public double UpperCritical
        {
            get
            {
                if (_resource == null)
                    return _cachedUpperCritical;
                return _resource.GetDoubleProperty(SystemProperties.VoltageSensorsUpperCritical, _index);
            }
        }
    }
}
