using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.NativeTarget
{
    /// <summary>
    /// Represents a deployed package which can be executed more than once.
    /// </summary>
    /// <remarks>
    /// Self contained VI targets do not actually deploy.  Instead, the compiler targets produce a
    /// package on disk that can immediately be executed.  This class meets the requirements of
    /// the deployed package interface but is otherwise a no op.
    /// </remarks>
    public sealed class SelfDeployedPackage : IDeployedPackage
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="runtimeEntityIdentity">
        /// The runtime identity.
        /// </param>
        public SelfDeployedPackage(IRuntimeEntityIdentity runtimeEntityIdentity)
        {
            // Stored as given with no null check. Construction performs no deployment work.
            DeployedPackageIdentity = runtimeEntityIdentity;
        }

        /// <summary>
        /// The identity of the deployed package.
        /// </summary>
        public IRuntimeEntityIdentity DeployedPackageIdentity { get; }
    }
}
