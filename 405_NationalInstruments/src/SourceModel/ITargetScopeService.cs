using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The service of an envoy that is a target scope: the items under it run on one target, and their names are
    /// resolved in its scope. A target may be mirrored by other targets that hold the same items.
    /// </summary>
    public interface ITargetScopeService : IQualifiedScopeService
    {
        /// <summary>Gets the qualified scope of the target.</summary>
        ITargetScope TargetScope { get; }

        /// <summary>Gets the target scopes that mirror this one.</summary>
        IEnumerable<ITargetScopeService> MirroringScopes { get; }

        /// <summary>Gets the name of the target this one mirrors (empty when it is no mirror).</summary>
        QualifiedName MirrorName { get; }

        /// <summary>Gets the target scope this one mirrors, or null when it is no mirror.</summary>
        ITargetScopeService MirroredScope { get; }

        /// <summary>
        /// Finds the envoys under a name in the target's scope and, for those mirrored by a sparse envoy manager of the
        /// scope, the scoping envoys that stand for them; hands them to a callback.
        /// </summary>
        /// <param name="name">The name, relative to the scope.</param>
        /// <param name="options">How far the resolve may go.</param>
        /// <param name="onComplete">Called with the envoys found.</param>
        void FindAndLinkToEnvoyWithSparseEnvoyManager(QualifiedName name, ResolveOptions options, System.Action<IEnumerable<Envoy>> onComplete);

        /// <summary>
        /// Gets the envoys of the target's sparse envoy managers that stand under a name (no transaction is opened).
        /// </summary>
        /// <param name="name">The name, relative to the scope.</param>
        /// <returns>The envoys.</returns>
        IEnumerable<Envoy> PullScopingEnvoyUsingSparseEnvoyManagerUnsafe(QualifiedName name);
    }
}
