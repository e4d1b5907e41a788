namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the units of temperature.
    /// </summary>
    internal enum TemperatureUnits
    {
        /// <summary>
        /// K and FromCustomScale are outside the run of Celsius, Fahrenheit and Rankine codes.
        /// </summary>
        DegC = 10143,
        DegF = 10144,
        K = 10325,
        DegR = 10145,
        FromCustomScale = 10065
    }
}
