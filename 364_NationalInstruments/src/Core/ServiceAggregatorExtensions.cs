namespace NationalInstruments.Core
{
    /// <summary>
    /// Utility extension methods for <see cref="IServiceAggregator"/>.
    /// </summary>
    public static class ServiceAggregatorExtensions
    {
        /// <summary>
        /// Removes all services from an aggregator.
        /// </summary>
        public static void ClearServices(this IServiceAggregator aggregator)
        {
            // Every service matches, so the aggregator is left empty.
            aggregator.RemoveAll(_ => true); // using a non-capturing lambda so no allocation
        }
    }
}
