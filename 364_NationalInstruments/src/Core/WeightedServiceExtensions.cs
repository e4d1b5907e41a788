namespace NationalInstruments.Core
{
    /// <summary>
    /// Helpers for weighted services.
    /// </summary>
    public static class WeightedServiceExtensions
    {
        /// <summary>
        /// The weight used when a service does not specify one.
        /// </summary>
        public const double DefaultWeight = 0.5;
    }
}
