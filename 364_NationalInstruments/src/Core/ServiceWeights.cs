namespace NationalInstruments.Core
{
    /// <summary>
    /// Common weight values used to rank services against each other.
    /// </summary>
    public static class ServiceWeights
    {
        /// <summary>
        /// The lowest weight.
        /// </summary>
        public const double Lowest = 0d;

        /// <summary>
        /// A very low weight.
        /// </summary>
        public const double VeryLow = 0.1;

        /// <summary>
        /// A low weight.
        /// </summary>
        public const double Low = 0.25;

        /// <summary>
        /// The normal weight.
        /// </summary>
        public const double Normal = 0.5;

        /// <summary>
        /// A high weight.
        /// </summary>
        public const double High = 0.75;

        /// <summary>
        /// A very high weight.
        /// </summary>
        public const double VeryHigh = 0.9;

        /// <summary>
        /// The highest weight.
        /// </summary>
        public const double Highest = 1d;
    }
}
