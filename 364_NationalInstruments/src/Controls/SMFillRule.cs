namespace NationalInstruments.Controls
{
    /// <summary>
    /// Fill rule of a path geometry.
    /// </summary>
    public enum SMFillRule
    {
        EvenOdd = 0,
        Nonzero = 1,
    }
}
