namespace NationalInstruments.VI.FloatToFixed
{
    /// <summary>
    /// Type of rounding to manipulate a float / double into a hardware register
    /// </summary>
    public enum RoundingKind
    {
        /// <summary>
        /// Truncate lower order bits.
        /// </summary>
        Truncate,

        /// <summary>
        /// Round off to nearest.
        /// </summary>
        Nearest
    }
}
