namespace NationalInstruments.CBSCommon.MeasurementValueFormatter
{
    /// <summary>
    /// Interface defining a service which converts a unit.
    /// </summary>
    public interface IUnitConverter
    {
        /// <summary>
        /// Converts a value from a unit to another.
        /// </summary>
        /// <param name="fromUnit">The unit to convert from.</param>
        /// <param name="toUnit">The unit to convert to.</param>
        /// <param name="value">The value to convert.</param>
        /// <returns>The converted value.</returns>
        double Convert(Unit fromUnit, Unit toUnit, double value);
    }
}
