namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the source terminal of the timebase to use for the analog-to-digital converter 
    /// sample clock.
    /// </summary>
    internal enum MIOAIConvertTimebaseSource
    {
        /// <summary>
        /// Uses the sample clock timebase.
        /// </summary>
        SampleTimebase = 10284,

        /// <summary>
        /// Uses the 8 MHz timebase.
        /// </summary>
        MIOAIConvertTimebaseSource8MHzTimebase = 16023,

        /// <summary>
        /// Uses the 100 MHz timebase.
        /// </summary>
        MIOAIConvertTimebase100MHzTimebase = 15857,

        /// <summary>
        /// Uses the master timebase.
        /// </summary>
        MasterTimebase = 10282,

        /// <summary>
        /// Uses the 20 MHz timebase.
        /// </summary>
        MIOAIConvertTimebase20MHzTimebase = 12537,

        /// <summary>
        /// Uses the 80 MHz timebase.
        /// </summary>
        MIOAIConvertTimebase80MHzTimebase = 14636
    }
}
