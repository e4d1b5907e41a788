/*
 * Exports a single shared factory through composition that builds the package manager's deployment
 * options from a caller's flag for partial package manager packages.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.PackageManagement.Deployment;

namespace NationalInstruments.PackageManagement
{
    /// <summary>
    /// Makes the options with which the package manager exports a deployment.
    /// </summary>
    [Export(typeof(IPackageDeploymentOptionsFactory))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class PackageDeploymentOptionsFactory : IPackageDeploymentOptionsFactory
    {
        /// <inheritdoc/>
        public PackageDeploymentOptions Create(ICompositionHost host, bool partialPackageManagerPackages)
        {
            // Only the partial-packages flag comes from the arguments; every other option keeps
            // the value a new PackageDeploymentOptions starts with.
            return new PackageDeploymentOptions { PartialPackageManagerPackages = partialPackageManagerPackages };
        }
    }
}
