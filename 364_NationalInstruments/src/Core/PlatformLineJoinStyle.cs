namespace NationalInstruments.Core
{
    /// <summary>
    /// Line join, with the values of the WPF <see cref="System.Windows.Media.PenLineJoin"/>.
    /// </summary>
    public enum PlatformLineJoinStyle
    {
        Miter = 0,
        Bevel = 1,
        Round = 2,
    }
}
