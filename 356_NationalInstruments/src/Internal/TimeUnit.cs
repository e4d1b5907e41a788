namespace NationalInstruments.Internal
{
    /// <summary>The units in which precision times and spans are built and read.</summary>
    internal enum TimeUnit
    {
        Years,
        Months,
        Days,
        Hours,
        Minutes,
        Seconds,
        Milliseconds,
    }
}
