namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// The envoy service that sets up the envoys mirroring its envoy's model under other parents (written new from its
    /// implementer, the system diagram target model's mirroring service).
    /// </summary>
    public interface IInitializeMirroringEnvoys
    {
        /// <summary>Gets whether the envoy's model is mirrored under <paramref name="potentialParent"/>.</summary>
        bool ShouldMirror(Envoy potentialParent);

        /// <summary>Sets up <paramref name="mirroringEnvoy"/>, an envoy that mirrors the model.</summary>
        void Initialize(Envoy mirroringEnvoy);
    }
}
