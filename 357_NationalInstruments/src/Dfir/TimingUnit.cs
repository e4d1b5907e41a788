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
    }
}
