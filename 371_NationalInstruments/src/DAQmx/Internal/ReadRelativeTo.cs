namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Selects the starting point in the buffer when the Read position starts increasing.
    /// </summary>
    internal enum ReadRelativeTo
    {
        /// <summary>
        /// Reads relative to the first sample.
        /// </summary>
        FirstSample = 10424,

        /// <summary>
        /// The property is first configured to read relative to pretrigger. Then subsequent 
        /// reads are configured to start to read relative to current read position.
        /// </summary>
        FirstPretriggerSampleForFirstReadThenCurrentReadPosition = 12578,

        /// <summary>
        /// The property is first configured to read relative to first sample. Then subsequent 
        /// reads are configured to read relative to current read position.
        /// </summary>
        FirstSampleForFirstReadThenCurrentReadPosition = 12579,

        /// <summary>
        /// Reads relative to the current read position.
        /// </summary>
        CurrentReadPosition = 10425,

        /// <summary>
        /// Reads relative to the reference trigger.
        /// </summary>
        ReferenceTrigger = 10426,

        /// <summary>
        /// Reads relative to the first pretrigger sample.
        /// </summary>
        FirstPretriggerSample = 10427,

        /// <summary>
        /// This property node is first configured to read relative to the most recent sample in 
        /// the onboard memory of the device.
        /// </summary>
        MostRecentSample = 10428
    }
}
