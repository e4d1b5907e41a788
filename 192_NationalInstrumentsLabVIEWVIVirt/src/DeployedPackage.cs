using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Target
{
    /// <summary>
    /// A package deployed on the LabVIEW execution and debug target.
    /// </summary>
    public class DeployedPackage : IDeployedPackage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeployedPackage"/> class.
        /// </summary>
        /// <param name="package">The package deploy.</param>
        public DeployedPackage(BuiltPackage package)
        {
            this.Package = package;
        }

        /// <summary>
        /// Gets the name of the deployed executable (top level VI).
        /// </summary>
        public string DeployedExecutableName
        {
            // Reads the built package's identity name, so this throws if the package is null.
            get { return this.Package.BuiltPackageIdentity.Name; }
        }

        /// <summary>
        /// Gets the package that has been deployed.
        /// </summary>
        public BuiltPackage Package { get; private set; }

        /// <summary>
        /// Gets an execution VI with the given runs on the execution and debug target.
        /// </summary>
        /// <param name="viName">The VI to execute</param>
        /// <param name="debTarget">The target on which to run the VI</param>
        /// <returns>An execution VI.</returns>
        public IExecutionVI GetExecutionVI(string viName, DeployExecutionAndDebugTarget debTarget)
        {
            // Only the top-level VI of the package can be executed; names are compared with
            // ordinal, case-sensitive string equality.
            if (viName == this.Package.TopViName)
            {
                // A new execution VI is created on every matching call; nothing is cached here.
                return new ExecutionAndDebugVI(this, debTarget);
            }
            else
            {
                return null;
            }
        }
    }
}
