namespace NationalInstruments.PackageManagement
{
    /// <summary>
    /// How a deployment of packages is made.
    /// </summary>
    public sealed class PackageDeploymentCreationOptions
    {
        /// <summary>Gets or sets what the deployment carries of the packages' dependencies.</summary>
        public DeploymentOutputType OutputType { get; set; }

        /// <summary>Gets or sets whether the product depends on the exact versions of its packages.</summary>
        public bool ForceStrictVersions { get; set; }
    }
}
