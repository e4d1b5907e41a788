using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.ExecutionFramework
{
    /// <summary>
    /// A built package that knows how to deploy itself to an execution target and to unload itself from it; a target's
    /// deployer records it and calls it.
    /// </summary>
    public abstract class SelfDeployingBuiltPackage : IBuiltPackage
    {
        /// <inheritdoc />
        public abstract IRuntimeEntityIdentity RuntimeEntityIdentity { get; }

        /// <inheritdoc />
        public abstract QualifiedName TargetIdentity { get; }

        /// <inheritdoc />
        public BuiltPackageToken Token { get; set; }

        /// <inheritdoc />
        public abstract IEnumerable<IRuntimeEntityIdentity> GetDependencies();

        /// <summary>
        /// Puts the package onto the target.
        /// </summary>
        public abstract void Deploy(ExecutionTarget executionTarget);

        /// <summary>
        /// Takes back what <see cref="Deploy"/> did.
        /// </summary>
        public abstract void Unload(ExecutionTarget executionTarget);
    }
}
