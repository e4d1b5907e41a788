namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies whether regeneration of old data is possible. Regeneration is the 
    /// process of reoutputting samples that were already generated.
    /// </summary>
    internal enum RegenerationMode
    {
        /// <summary>
        /// Specifies that regeneration is possible.
        /// </summary>
        AllowRegeneration = 10097,

        /// <summary>
        /// Specifies that regeneration is not possible.
        /// </summary>
        DontAllowRegeneration = 10158,

        /// <summary>
        /// Pause the generation after new data is written once and 
        /// until more new data is available.
        /// </summary>
        PauseAfterOneGeneration = 10381
    }
}
