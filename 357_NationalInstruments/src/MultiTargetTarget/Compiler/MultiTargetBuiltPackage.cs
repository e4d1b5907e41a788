using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.MultiTargetTarget.Compiler
{
    /// <summary>
    /// Record for the multi-target build as a whole: it carries no binary and no dependencies of
    /// its own, since the child targets' dependencies sit in the cache entry built by the compiler.
    /// </summary>
    [System.Serializable]
    internal sealed class MultiTargetBuiltPackage : IBuiltPackage
    {
        public MultiTargetBuiltPackage(IRuntimeEntityIdentity identity, CompileMetadata metadata)
        {
            _identity = identity;
            Metadata = metadata;
        }

        /// <summary>
        /// Always null; a multi-target build produces nothing to load, only the child targets do.
        /// </summary>
        public byte[]? GetBinary() => null;

        public IEnumerable<IRuntimeEntityIdentity> GetDependencies() => Enumerable.Empty<IRuntimeEntityIdentity>();

        /// <summary>
        /// Gets the raw runtime entity identity.
        /// </summary>
        public IRuntimeEntityIdentity RuntimeEntityIdentity => _identity;

        /// <summary>
        /// Gets the token of this <see cref="IBuiltPackage"/>.
        /// </summary>
        public BuiltPackageToken Token { get; set; }

        /// <summary>
        /// Gets the identity of the target that created this <see cref="IBuiltPackage"/>.
        /// </summary>
        public QualifiedName TargetIdentity => QualifiedName.Empty;

        /// <summary>
        /// Gets whether this <see cref="IBuiltPackage"/> is valid, and can be used by execution.
        /// </summary>
        public bool IsPackageValid => true;

        private readonly IRuntimeEntityIdentity _identity;
        public CompileMetadata Metadata { get; }
    }
}
