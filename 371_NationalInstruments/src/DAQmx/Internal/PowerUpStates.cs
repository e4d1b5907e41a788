namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Defines the resting state of the lines after power up.
    /// </summary>
    internal enum PowerUpStates
    {
        /// <summary>
        /// The lines are high after power up.
        /// </summary>
        High = 10192,

        /// <summary>
        /// The lines are low after power up.
        /// </summary>
        Low = 10214,

        /// <summary>
        /// Tristate specifies high impedance.
        /// </summary>
        Tristate = 10310
    }
}
