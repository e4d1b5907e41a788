using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// A Deployed component that contains a package that can be activated
    /// </summary>
    public sealed class NativeDeployedComponentPackage : IDeployedPackage
    {
        /// <summary>
        /// Constructs a native deployed component package
        /// </summary>
        /// <param name="runtimeEntityIdentity">This packages's runtime identity.</param>
        /// <param name="deployedComponent">The instance of the executable component.</param>
        public NativeDeployedComponentPackage(IRuntimeEntityIdentity runtimeEntityIdentity, ExecutableComponentToken deployedComponent)
        {
            // Holds references only; constructing the package neither creates nor activates the
            // component.
            DeployedComponent = deployedComponent;
            DeployedPackageIdentity = runtimeEntityIdentity;
        }

        /// <summary>
        /// The instance of an Executable Component that represents the deployed item
        /// </summary>
        public ExecutableComponentToken DeployedComponent
        {
            // The setter is private and used only by the constructor, so the component stays fixed
            // after construction.
            get; private set;
        }

        /// <summary>
        /// This packages identifier within the process model for reference
        /// </summary>
        public IRuntimeEntityIdentity DeployedPackageIdentity { get; }
    }
}
