using NationalInstruments.Composition;

namespace NationalInstruments.CBSCommon
{
    /// <summary>
    /// Extensions to <see cref="ICompositionHost"/> for <see cref="IApplicationConfiguration"/>.
    /// </summary>
    public static class ApplicationConfigurationExtensions
    {
        /// <summary>
        /// Queries the application service configuration to return a service of type <typeparamref name="T"/>.
        /// </summary>
        /// <typeparam name="T">Configuration type.</typeparam>
        /// <param name="host">The host to query the service from.</param>
        /// <returns>The service of type <typeparamref name="T"/>.</returns>
        public static T QueryApplicationConfiguration<T>(this ICompositionHost host)
            where T : IApplicationConfiguration
        {
            // Resolves the shared aggregator on every call, so all callers on the same host see
            // the same active set.
            return host.GetSharedExportedValue<IApplicationConfigurationAggregator>().QueryService<T>();
        }

        /// <summary>
        /// Sets an application configuration service.
        /// </summary>
        /// <typeparam name="T">Configuration type.</typeparam>
        /// <param name="host">The host to set the service on.</param>
        /// <param name="configuration">The service to set.</param>
        public static void SetApplicationConfigurationService<T>(this ICompositionHost host, T configuration)
            where T : IApplicationConfiguration
        {
            // The service is forced active even if its identifier differs, until the identifier is
            // next changed.
            host.GetSharedExportedValue<IApplicationConfigurationAggregator>().SetService(configuration);
        }

        /// <summary>
        /// Sets the application configuration identifier.
        /// </summary>
        /// <param name="host">The host with the aggregator.</param>
        /// <param name="identifier">The identifier to set.</param>
        public static void SetApplicationConfigurationIdentifier(this ICompositionHost host, string identifier)
        {
            // Rebuilds the active set on the shared aggregator from every attached service.
            host.GetSharedExportedValue<IApplicationConfigurationAggregator>().SetApplicationConfigurationIdentifier(identifier);
        }
    }
}
