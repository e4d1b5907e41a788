namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Constants for weighted kinds.
    /// </summary>
    public static class WeightedKindService
    {
        /// <summary>
        /// The weight used when none is specified.
        /// </summary>
        public const double DefaultWeight = 0.5;
    }
}
