namespace NationalInstruments.Dfir
{
    /// <summary>
    /// LastValue is zero, so an unset tunnel mode means last value.
    /// </summary>
    public enum TunnelMode
    {
        LastValue = 0,
        AutoIndexing = 1,
        Concatenating = 2,
    }
}
