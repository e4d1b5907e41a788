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

        /// <summary>
        /// Sets the service as the one of its own type (see <see cref="IServiceAggregator.SetService{T}"/>).
        /// </summary>
        public static void SetService<T>(this IServiceAggregator aggregator, T service) where T : class
        {
            aggregator.SetService<T>((object)service);
        }
    }
}
