namespace NationalInstruments.CBSCommon
{
    /// <summary>
    /// Manages a collection of application configurations.
    /// </summary>
    public interface IApplicationConfigurationAggregator
    {
        /// <summary>
        /// Sets the application configuration identifier to add configurations for.
        /// </summary>
        /// <param name="identifier">The application configuration identifier.</param>
        void SetApplicationConfigurationIdentifier(string identifier);

        /// <summary>
        /// Attaches a configuration.
        /// </summary>
        /// <param name="configuration">The configuration to attach.</param>
        void AttachService(IApplicationConfiguration configuration);

        /// <summary>
        /// Removes a configuration that is attached.
        /// </summary>
        /// <param name="configuration">The configuration to remove.</param>
        void RemoveService(IApplicationConfiguration configuration);

        /// <summary>
        /// Sets a configuration.
        /// </summary>
        /// <typeparam name="T">A configuration derived object.</typeparam>
        /// <param name="configuration">The configuration to set.</param>
        void SetService<T>(T configuration) where T : IApplicationConfiguration;

        /// <summary>
        /// Queries for a configuration derived object.
        /// </summary>
        /// <typeparam name="T">A configuration derived object.</typeparam>
        /// <returns>A configuration derived object.</returns>
        T QueryService<T>() where T : IApplicationConfiguration;
    }
}
