namespace NationalInstruments.SourceModel.Envoys
{
    // Written new (no part declares it): the base of the name scoping services of the document types (351's VI, 238's
    // multirate diagram, 023's, 279's and 325's), which give their language name and, where they differ, the target
    // scope's display name and visibility.

    /// <summary>
    /// Envoy service base that tells how the target scope of its envoy is named and shown, and the language name of its
    /// documents.
    /// </summary>
    public abstract class ProvideNameScopingInfo : EnvoyService, IProvideNameScopingInfo
    {
        /// <summary>Gets the name of the language the envoy's documents are written in.</summary>
        public abstract string DocumentLanguageName { get; }

        /// <summary>Gets the name the target scope is shown by: by default the last segment of the envoy's name.</summary>
        public virtual string TargetScopeDisplayName => AssociatedEnvoy?.Name.Last ?? string.Empty;

        /// <summary>Gets whether the target scope is hidden from the user: by default it is shown.</summary>
        public virtual bool IsTargetScopeHidden => false;
    }
}
