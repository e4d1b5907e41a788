/*
 * Lists the signals that can be exported or routed, each as an integer code. Several codes
 * reappear in other enums of this namespace, so those members convert between the enums by number.
 */
namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies a signal that can be exported or routed.
    /// </summary>
    internal enum Signal
    {
        AIConvertClock = 12484,
        Signal10MHzRefClock = 12536,
        Signal20MHzTimebaseClock = 12486,
        SampleClock = 12487,
        /// <summary>
        /// The advance, pause, reference and start triggers use 12488 to 12491. SoftwareTrigger and
        /// TriggerUsage use the same codes.
        /// </summary>
        AdvanceTrigger = 12488,
        PauseTrigger = 12489,
        ReferenceTrigger = 12490,
        StartTrigger = 12491,
        /// <summary>
        /// StopTrigger is 14833 here but 14834 in SoftwareTrigger, so the two don't match by value.
        /// </summary>
        StopTrigger = 14833,
        AdvCmpltEvent = 12492,
        AIHoldCmpltEvent = 12493,
        CounterOutputEvent = 12494,
        ReferenceClock = 12498,
        ScriptTrigger = 12499,
        DataValidEvent = 12500,
        ReadyForStartEvent = 12501,
        MarkerEvent = 12502,
        ASyncReferenceTrigger = 12503,
        ChangeDetectionEvent = 12511,
        WatchdogTimerExpiredEvent = 12512,
        StartedEvent = 12520,
        DoneEvent = 12521,
        SampleComplete = 12530,
        EndOfRecEvent = 12564,
        RdyForStartOrAdvEvent = 12565,
        RdyForAdvEvent = 12566,
        RdyForRefEvent = 14640,
        DataMarkerEvent = 14638,
        SampleClockTimebase = 14639
    }
}
