namespace NationalInstruments.X3.Base.View
{
    /// <summary>
    /// Standard letter size dimensions, in WPF units (which are 1/96ths of an inch).
    /// </summary>
    public class LetterSize
    {
        /// <summary>
        /// Letter size width in WPF units.
        /// </summary>
        public const double Width = 11 * 96.0f;

        /// <summary>
        /// Letter size height in WPF units.
        /// </summary>
        public const double Height = 8.5f * 96.0f;
    }
}
