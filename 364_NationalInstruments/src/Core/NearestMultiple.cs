namespace NationalInstruments.Core
{
    /// <summary>
    /// Which multiple a value is rounded to.
    /// </summary>
    public enum NearestMultiple
    {
        Closest = 0,
        Previous,
        Next,
    }
}
