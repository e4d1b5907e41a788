namespace NationalInstruments.Core
{
    /// <summary>
    /// Line cap, with the values of the WPF <see cref="System.Windows.Media.PenLineCap"/>.
    /// </summary>
    public enum PlatformLineCapStyle
    {
        Flat = 0,
        Square = 1,
        Round = 2,
        Triangle = 3,
    }
}
