/*
 * Holds a name and four readings, all set once by the constructor and read-only from outside.
 */
namespace NationalInstruments.SystemModel
{
    public sealed class VoltageSensorMonitorData
    {
        /// <summary>
        /// Nothing is checked: a null name, NaN, or a lower bound above the upper bound is stored
        /// as given.
        /// </summary>
        public VoltageSensorMonitorData(string name, double reading, double nominal, double lowerCriticalRange, double upperCriticalRange)
        {
            Name = name;
            Reading = reading;
            Nominal = nominal;
            LowerCriticalRange = lowerCriticalRange;
            UpperCriticalRange = upperCriticalRange;
        }

        public string Name { get; private set; }
        public double Reading { get; private set; }
        public double Nominal { get; private set; }
        public double LowerCriticalRange { get; private set; }
        public double UpperCriticalRange { get; private set; }
    }
}
