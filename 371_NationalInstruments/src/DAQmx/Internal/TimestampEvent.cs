namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the event that is timestamped.
    /// </summary>
    internal enum TimestampEvent
    {
        /// <summary>
        /// The trigger members reuse codes from TriggerUsage. FirstSample is separate.
        /// </summary>
        StartTrigger = 12491,
        ReferenceTrigger = 12490,
        ArmStartTrigger = 14641,
        FirstSample = 16130
    }
}
