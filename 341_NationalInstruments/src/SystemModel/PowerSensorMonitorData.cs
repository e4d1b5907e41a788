using System;
using System.Linq;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Container for data about power sensors.
    /// </summary>
    public sealed class PowerSensorMonitorData
    {
        /// <summary>
        /// Creates a new instance of the <see cref="PowerSensorMonitorData"/> class.
        /// </summary>
        /// <param name="name">Name of the Power Sensor, from a FriendlyName on the device.</param>
        /// <param name="reading">24-bit floating-point sensor reading, in watts.</param>
        /// <param name="upperCriticalRange">Upper critical range of the <see cref="PowerSensorMonitorData"/>.</param>
        public PowerSensorMonitorData(string name, double reading, double upperCriticalRange)
        {
            // The values are stored exactly as given, with no range or null check. Reading can
            // exceed UpperCriticalRange, and Name can be null.
            Name = name;
            Reading = reading;
            UpperCriticalRange = upperCriticalRange;
        }

        /// <summary> Friendly name of power sensor. </summary>
        public string Name
        {
            get;
        }

        /// <summary> Reading of power sensor.</summary>
        public double Reading
        {
            get;
        }

        /// <summary> Critical range of power sensor</summary>
        /// <remarks> Units will need to be provided by driver or data source. Needed to pass value to front panel control and configure its Upper Critical Range</remarks>
        public double UpperCriticalRange
        {
            get;
        }
    }
}
