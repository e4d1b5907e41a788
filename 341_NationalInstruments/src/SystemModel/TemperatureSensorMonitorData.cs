using System;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// TemperatureSensorMonitorData class.
    /// </summary>
    public sealed class TemperatureSensorMonitorData
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name">Name of the temperature sensor.</param>
        /// <param name="reading">Value of the temperature sensor reading.</param>
        /// <param name="lowerCriticalRange">Temp Sensor's lower critical range.</param>
        /// <param name="upperCriticalRange">Temp Sensor's upper critical range.</param>
        public TemperatureSensorMonitorData(String name, Double reading, Double lowerCriticalRange, Double upperCriticalRange)
        {
            // A plain value holder set once here; no check is made that the reading or the two
            // ranges are ordered or finite.
            Name = name;
            Reading = reading;
            LowerCriticalRange = lowerCriticalRange;
            UpperCriticalRange = upperCriticalRange;
        }

        /// <summary>
        /// Gets the temperature sensor's name.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets the temperature sensor's reading.
        /// </summary>
        public Double Reading { get; private set; }

        /// <summary>
        /// Gets the temperature sensor's lower critical range.
        /// </summary>
        public Double LowerCriticalRange { get; private set; }

        /// <summary>
        /// Gets the temperature sensor's upper critical range.
        /// </summary>
        public Double UpperCriticalRange { get; private set; }
    }
}
