namespace NationalInstruments.Dfir
{
    /// <summary>
    /// uint-backed with explicit values; Reserved takes zero, so no real mode is zero.
    /// </summary>
    public enum NativeTimedLoopMode : uint
    {
        Reserved = 0,
        ProcessMissedPeriodsMaintainOriginalPhase = 1,
        DiscardMissedPeriodsMaintainOriginalPhase = 2,
        ProcessMissedPeriodsIgnoreOriginalPhase = 3,
        DiscardMissedPeriodsIgnoreOriginalPhase = 4,
        // Named by the native target's timed loop data: its default mode, and "leave the mode unchanged".
        TimingLoop = 5,
        DoNotChange = 6,
    }
}
