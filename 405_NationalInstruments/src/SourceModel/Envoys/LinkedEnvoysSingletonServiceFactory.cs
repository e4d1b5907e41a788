using System.Collections.Generic;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// An envoy service factory whose linked envoys (the envoys of one item in several contexts, see
    /// <see cref="Envoy.LinkId"/>) share one service: the first envoy of a link gets a new service, the others that one.
    /// </summary>
    public abstract class LinkedEnvoysSingletonServiceFactory : EnvoyServiceFactory
    {
        private readonly Dictionary<LinkId, EnvoyService> _services = new Dictionary<LinkId, EnvoyService>();

        /// <inheritdoc />
        public override EnvoyService BindToEnvoy(Envoy envoy)
        {
            if (!VerifyBinding(envoy))
            {
                return null;
            }
            if (envoy.LinkId.IsInvalid)
            {
                return CreateService();
            }
            lock (_services)
            {
                if (!_services.TryGetValue(envoy.LinkId, out var service) || service.AssociatedEnvoy?.Project == null)
                {
                    service = CreateService();
                    _services[envoy.LinkId] = service;
                }
                return service;
            }
        }
    }
}
