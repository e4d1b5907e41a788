namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the units of torque.
    /// </summary>
    internal enum TorqueUnits
    {
        /// <summary>
        /// The order is not by code: InchOunces is the lowest of the four physical units at 15882.
        /// </summary>
        NewtonMeters = 15881,
        FootPounds = 15884,
        InchPounds = 15883,
        InchOunces = 15882,
        FromCustomScale = 10065
    }
}
