namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Defines the ReadableResistorState.
    /// </summary>
    internal enum ResistorState
    {
        /// <summary>
        /// pullup resistance.
        /// </summary>
        PullUp = 15950,

        /// <summary>
        /// pulldown resistance.
        /// </summary>
        PullDown = 15951
    }
}
