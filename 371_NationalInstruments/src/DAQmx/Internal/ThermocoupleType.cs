namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the type of thermocouple.
    /// </summary>
    internal enum ThermocoupleType
    {
        /// <summary>
        /// The codes are not alphabetical or contiguous, for example B = 10047 and E = 10055. Map
        /// each thermocouple type by name.
        /// </summary>
        J = 10072,
        K = 10073,
        N = 10077,
        R = 10082,
        S = 10085,
        T = 10086,
        B = 10047,
        E = 10055
    }
}
