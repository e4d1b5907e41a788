using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.MocCommon.Execution
{
    /// <summary>
    /// IDeployedPackage implementation to encapsulate a list of deployed files.
    /// </summary>
    public class SingleFileDeployedPackage : IDeployedPackage
    {
        /// <summary>
        /// Constructor for a deployed package that represents a single file.
        /// </summary>
        /// <param name="identity">Instance of the identifier that represents the new package.</param>
        /// <param name="targetFilePath">Path to the deployed file, including filename, relative to the runtime directory</param>
        public SingleFileDeployedPackage(IRuntimeEntityIdentity identity, string targetFilePath)
        {
            // The path is stored as given; neither argument is checked for null.
            DeployedFilePath = targetFilePath;
            DeployedPackageIdentity = identity;
        }

        /// <summary>
        /// The identity of the deployed package.
        /// </summary>
        public IRuntimeEntityIdentity DeployedPackageIdentity
        {
            get;
        }

        /// <summary>
        /// The path to the deployed file, relative to the runtime directory.
        /// </summary>
        public string DeployedFilePath
        {
            // Set only in the constructor; the private setter allows no change from outside.
            get; private set;
        }
    }
}
