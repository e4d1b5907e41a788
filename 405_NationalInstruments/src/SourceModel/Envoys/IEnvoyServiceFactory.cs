namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Creates the service of an envoy. Exported with <see cref="ExportEnvoyServiceFactoryAttribute"/>; the envoy asks
    /// each factory whose metadata matches it.
    /// </summary>
    public interface IEnvoyServiceFactory
    {
        /// <summary>
        /// Creates the service for an envoy.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The service, or null when the factory does not serve this envoy.</returns>
        EnvoyService BindToEnvoy(Envoy envoy);

        /// <summary>
        /// Gets a factory for another project: a copy, or this one when it holds no state.
        /// </summary>
        /// <returns>The factory.</returns>
        IEnvoyServiceFactory Clone();
    }
}
