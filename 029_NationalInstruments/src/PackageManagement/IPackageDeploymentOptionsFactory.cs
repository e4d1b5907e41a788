using NationalInstruments.Composition;
using NationalInstruments.PackageManagement.Deployment;

namespace NationalInstruments.PackageManagement
{
    /// <summary>
    /// Creates the options used to deploy packages.
    /// </summary>
    internal interface IPackageDeploymentOptionsFactory
    {
        /// <summary>
        /// Creates the package deployment options.
        /// </summary>
        /// <param name="host">The host interface that provide various services.</param>
        /// <param name="partialPackageManagerPackages">Whether the package manager packages are deployed partially.</param>
        /// <returns>The package deployment options.</returns>
        PackageDeploymentOptions Create(ICompositionHost host, bool partialPackageManagerPackages);
    }
}
