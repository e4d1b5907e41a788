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
    }
}
