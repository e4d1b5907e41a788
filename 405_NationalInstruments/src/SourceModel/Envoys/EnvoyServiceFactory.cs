namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Creates the service of each envoy it binds to.
    /// </summary>
    public abstract class EnvoyServiceFactory : IEnvoyServiceFactory
    {
        /// <summary>
        /// Gets or sets the composition host that composed the factory, through which the services are created.
        /// </summary>
        [System.ComponentModel.Composition.Import(AllowDefault = true)]
        public NationalInstruments.Composition.ICompositionHost Host { get; set; }

        /// <inheritdoc />
        public virtual EnvoyService BindToEnvoy(Envoy envoy)
        {
            return VerifyBinding(envoy) ? CreateService() : null;
        }

        /// <inheritdoc />
        public virtual IEnvoyServiceFactory Clone()
        {
            return (IEnvoyServiceFactory)MemberwiseClone();
        }

        /// <summary>
        /// Creates a service.
        /// </summary>
        /// <returns>The service.</returns>
        protected abstract EnvoyService CreateService();

        /// <summary>
        /// Decides whether the factory serves an envoy; all of them, unless overridden.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>Whether a service is created for it.</returns>
        protected virtual bool VerifyBinding(Envoy envoy)
        {
            return true;
        }
    }
}
