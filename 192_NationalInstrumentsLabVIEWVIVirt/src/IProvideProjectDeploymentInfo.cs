namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Target
{
    /// <summary>
    /// Defines the interface that the project must implement to support specifying a deployment folder name.
    /// </summary>
    public interface IProvideProjectDeploymentInfo
    {
        /// <summary>
        /// Gets the deployment folder name for the project.
        /// </summary>
        /// <value>The string name for the deployment folder.</value>
        string DeploymentFolderName { get; }
    }
}
