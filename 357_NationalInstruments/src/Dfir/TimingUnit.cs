namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Ordinal selector only; the values are not scale factors between units.
    /// </summary>
    public enum TimingUnit
    {
        Milliseconds = 0,
        Microseconds = 1,
        Ticks = 2,
        // named by 133's timing node converter; number not in the tree
        Nanoseconds,
    }
}
