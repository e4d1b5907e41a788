namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// User interaction event of the connection helper
    /// </summary>
    public enum ConnectionHelperUserInteractionEvent
    {
        /// <summary>
        /// User interaction started
        /// </summary>
        Start,
        /// <summary>
        /// User interaction ended
        /// </summary>
        End,
        /// <summary>
        /// An atomic action completed
        /// </summary>
        AtomicActionComplete
    }
}
