namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Extension methods for VelleviaPackageInstallerDistributionOutputType class.
    /// </summary>
    public static class VelleviaPackageInstallerDistributionOutputTypeHelpers
    {
        /// <summary>
        /// Gets whether the dependencies will be included in the installer.
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        /// <returns>True if the dependencies are to be included in the installer, false otherwise.</returns>
        public static bool GetIncludeDependenciesInInstaller(this DistributionOutput distributionOutput)
        { return distributionOutput.GetAttachedPropertyValue<bool>(VelleviaPackageInstallerDistributionOutputType.IncludeDependenciesInInstallerPropertySymbol); }

        /// <summary>
        /// Sets whether the dependencies are to be included in the installer.
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        /// <param name="includeDependencies">True if the dependencies should be included in the installer, false otherwise.</param>
        public static void SetIncludeDependenciesInInstaller(this DistributionOutput distributionOutput, bool includeDependencies)
        { distributionOutput.SetAttachedPropertyValue(VelleviaPackageInstallerDistributionOutputType.IncludeDependenciesInInstallerPropertySymbol, includeDependencies); }

        /// <summary>
        /// Gets whether the NI Certificates package is included.
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        /// <returns>True if the NI Certificates package is included, false otherwise.</returns>
        public static bool GetIncludeNiCertificatesPackage(this DistributionOutput distributionOutput)
        { return distributionOutput.GetAttachedPropertyValue<bool>(VelleviaPackageInstallerDistributionOutputType.IncludeNiCertificatesPackagePropertySymbol); }

        /// <summary>
        /// Sets whether the NI Certificates package is included.
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        /// <param name="includeNiCertificatesPackage">True if the NI Certificates package should be included, false otherwise.</param>
        public static void SetIncludeNiCertificatesPackage(this DistributionOutput distributionOutput, bool includeNiCertificatesPackage)
        { distributionOutput.SetAttachedPropertyValue(VelleviaPackageInstallerDistributionOutputType.IncludeNiCertificatesPackagePropertySymbol, includeNiCertificatesPackage); }
    }
}
