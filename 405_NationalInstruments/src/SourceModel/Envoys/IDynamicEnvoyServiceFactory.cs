using System;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Makes an envoy service of a requested interface for an envoy when no statically bound factory provides one,
    /// with the metadata it is bound under (written new from its implementer, the system designer's process-backed
    /// envoy service factory, which the caches export under this contract; the envoy counterpart of
    /// <see cref="IDynamicProjectServiceFactory"/>).
    /// </summary>
    public interface IDynamicEnvoyServiceFactory
    {
        /// <summary>Makes the service of <typeparamref name="T"/> for <paramref name="envoy"/>, or answers null.</summary>
        Tuple<EnvoyService, IEnvoyServiceMetadataView> CreateService<T>(Envoy envoy) where T : class;
    }
}
