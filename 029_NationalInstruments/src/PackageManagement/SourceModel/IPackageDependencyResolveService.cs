using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Composition;

namespace NationalInstruments.PackageManagement.SourceModel
{
    /// <summary>
    /// Defines a service that executes package dependency resolve operation.
    /// </summary>
    internal interface IPackageDependencyResolveService
    {
        /// <summary>
        /// Gets package manager compatibility version for resolving package dependency.
        /// </summary>
        PackageVersion PackageManagerCompatibilityVersion { get; }

        /// <summary>
        /// Resolves package dependency
        /// </summary>
        /// <param name="host">The host interface that provide various services.</param>
        /// <param name="dependencyContents">The package dependency content.</param>
        /// <param name="velleviaPackageInstallMode">The various install user interface used by package manager.</param>
        /// <returns>The task that represents the resolve.</returns>
        Task ResolveAsync(ICompositionHost host, IEnumerable<PackageDependencyContent> dependencyContents, VelleviaPackageInstallMode velleviaPackageInstallMode = VelleviaPackageInstallMode.Interactive);
    }
}
