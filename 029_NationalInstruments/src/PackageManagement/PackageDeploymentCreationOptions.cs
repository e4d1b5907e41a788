namespace NationalInstruments.PackageManagement
{
    /// <summary>
    /// How a deployment of packages is made.
    /// </summary>
    public sealed class PackageDeploymentCreationOptions
    {
        /// <summary>Initializes options for a self-contained deployment without strict versions.</summary>
        public PackageDeploymentCreationOptions()
        {
        }

        /// <summary>Initializes options with what the deployment carries and whether its versions are strict (the
        /// distribution builds' installers).</summary>
        public PackageDeploymentCreationOptions(DeploymentOutputType outputType, bool forceStrictVersions)
        {
            OutputType = outputType;
            ForceStrictVersions = forceStrictVersions;
        }

        /// <summary>Gets or sets what the deployment carries of the packages' dependencies.</summary>
        public DeploymentOutputType OutputType { get; set; }

        /// <summary>Gets or sets whether the product depends on the exact versions of its packages.</summary>
        public bool ForceStrictVersions { get; set; }
    }
}
