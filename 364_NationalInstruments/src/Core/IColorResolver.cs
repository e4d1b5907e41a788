namespace NationalInstruments.Core
{
    /// <summary>
    /// Resolves named colors to brushes.
    /// </summary>
    public interface IColorResolver
    {
        /// <summary>
        /// Resolves a color name to a brush.
        /// </summary>
        PlatformBrush ResolveBrush(string color);
    }
}
