namespace NationalInstruments.Core
{
    /// <summary>
    /// Which color of an item a color command sets.
    /// </summary>
    public enum ColorKind
    {
        Foreground = 0,
        Background,
    }
}
