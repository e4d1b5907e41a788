namespace NationalInstruments.BRAROLIN
{
    /// <summary>
    /// The driver's timeout codes; each number is the code the driver takes and reports, not a duration.
    /// </summary>
    public enum TimeoutValue
    {
        None = 0,
        T1ms = 5,
        T3ms = 6,
        T10ms = 7,
        T30ms = 8,
        T100ms = 9,
        T300ms = 10,
        T1s = 11,
        T3s = 12,
        T10s = 13,
        T30s = 14,
        T100s = 15,
        T300s = 16,
        T1000s = 17
    }

    /// <summary>
    /// The parallel poll timeout code the driver takes and reports for a board.
    /// </summary>
    public enum ParallelPollTimeoutValue
    {
    }
}
