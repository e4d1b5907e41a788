namespace NationalInstruments.PackageManagement
{
    /// <summary>
    /// Attribute constants used in package manifest files (i.e. options.xml) for attributing packages.
    /// Attributing packages according to targets determines when they are visible.
    /// </summary>
    public static class RuntimeDeploymentPackageAttributeConstants
    {
        /// <summary>
        /// When a package is attributed with this, it can contain files targeted for runtime deployment localized in their destinations
        /// (i.e. files that are to be deployed in directory relative to NIPkgsInfoDirPath).
        /// </summary>
        [System.Obsolete("Use NXGAutomaticDeploymentDependencyTarget instead.", false)]
        public static readonly string VisibleForDeploymentAttribute = "VisibleForDeployment";

        /// <summary>
        /// By attributing a package with this attribute, it is 'visible' to applicable application's packages to load and make the applicable application
        /// activate the package.
        /// </summary>
        public static readonly string AutomaticDeploymentDependencyTarget = "NXGAutomaticDeploymentDependencyTarget";

        /// <summary>
        /// When a package is attributed with this, it can contain files targeted for runtime deployment localized in their destinations
        /// (i.e. files that are to be deployed in directory relative to NIPkgsInfoDirPath).
        /// </summary>
        public static readonly string VisibleForRuntimeDeploymentAttribute = "VisibleForRuntimeDeployment";
    }
}
