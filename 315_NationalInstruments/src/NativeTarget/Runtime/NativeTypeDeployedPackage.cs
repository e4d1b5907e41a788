using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// The additional exports related to enumerated or typed enums. The exported value is indexed by IRuntimeEntityIdentity.
    /// </summary>
    public sealed class NativeTypeDeployedPackage : IDeployedPackage
    {
        /// <summary>
        /// The identity is stored as given, and no null check is made here.
        /// </summary>
        public NativeTypeDeployedPackage(IRuntimeEntityIdentity runtimeEntityIdentity)
        {
            DeployedPackageIdentity = runtimeEntityIdentity;
        }

        public IRuntimeEntityIdentity DeployedPackageIdentity { get; }
    }
}
