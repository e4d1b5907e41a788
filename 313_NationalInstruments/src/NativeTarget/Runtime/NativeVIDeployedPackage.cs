using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// IDeployedPackage for native VIs.
    /// </summary>
    public sealed class NativeVIDeployedPackage : IDeployedPackage
    {
        /// <summary>
        /// Class constructor.
        /// </summary>
        public NativeVIDeployedPackage(IRuntimeEntityIdentity runtimeEntityIdentity, VIReference deployedVI, string frontPanel)
        {
            // Holds the deployed VI reference and its front panel string together with the
            // identity of the deployed package.
            DeployedVI = deployedVI;
            FrontPanel = frontPanel;
            DeployedPackageIdentity = runtimeEntityIdentity;
        }

        /// <summary>
        /// Deployed vi.
        /// </summary>
        public VIReference DeployedVI { get; private set; }

        /// <summary>
        /// FrontPanel.
        /// </summary>
        public string FrontPanel { get; private set; }

        /// <inheritdoc />
        public IRuntimeEntityIdentity DeployedPackageIdentity { get; }
    }
}
