namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies a digital output level.
    /// </summary>
    internal enum Level
    {
        /// <summary>
        /// Logical 1, high voltage.
        /// </summary>
        High = 10192,

        /// <summary>
        /// Logical 0, low voltage.
        /// </summary>
        Low = 10214,

        /// <summary>
        /// Retains the current output state in all available lines in your task.
        /// </summary>
        NoChange = 10160,

        /// <summary>
        /// Disables the voltage driver circuit.
        /// </summary>
        Tristate = 10310
    }
}
