using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.PackageManagement.Resources;
using NationalInstruments.SCT;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.PackageManagement.SourceModel
{
    /// <summary>
    /// A <see cref="IPackageDependencyCalculationResultTransform"/> which modifies the package list
    /// such that it contains the runtime package dependencies for those packages
    /// </summary>
    public class RuntimePackageDependencyTransform : IPackageDependencyCalculationResultTransform
    {
        /// <summary>
        /// The attribute on packages in the package manager which says if that package is a visible for deployment package,
        /// meaning it should be included as a dependency in our dependency calculations
        /// </summary>
        public static readonly string RuntimePackageAttribute = "VisibleForDeployment";

        /// <summary>
        /// The attribute on a package in the package manager which specifies that installing this package should also install
        /// the packages which provide a given capability (common interface) as part of installation
        /// </summary>
        public static readonly string DependsOnProvidesAttribute = "ImplicitDependencyOnProvides";

        private readonly ICompositionHost _host;

        /// <summary>
        /// Creates a new <see cref="RuntimePackageDependencyTransform"/> that uses the package manager obtained from
        //  <paramref name="host"/> to resolve runtime dependencies
        /// </summary>
        /// <param name="host">The <see cref="ICompositionHost"/> that will be used to resolve a package manager</param>
        public RuntimePackageDependencyTransform(ICompositionHost host)
        {
            _host = host;
        }

        /// <summary>
        /// <see cref="IPackageDependencyCalculationResultTransform.TransformResultAsync(PackageDependencyCalculationResult, CancellationToken)"/>
        /// Modifies the resulting dependencies so that the dependencies listed contain the union of all runtime dependencies
        /// for the depdendency resolution
        /// </summary>
        /// <remarks>
        /// The package manager API supports determining the runtime dependencies of a package. Furthermore, the interface that
        /// is returned is an enumerable over package, so we may determine the runtime dependencies of a package in parallel.
        /// As such, we take the list of packages inside the result, make a call to get runtime dependenices, then collect these
        /// into a list which can then be returned from our <see cref="IPackageDependencyCalculationResult"/>
        /// </remarks>
        public async Task TransformResultAsync(PackageDependencyCalculationResult packageDependencyCalculationResult, CancellationToken cancellationToken)
        {
            var packageManager = _host.GetSharedExportedValue<PackageManagerWrapper>();
            var sourcePackageDependencies = new List<Package>(packageDependencyCalculationResult.Dependencies);
            // The input list is copied before clearing, so Dependencies holds only the transformed
            // result; on an exception it stays empty rather than keeping the original packages.
            packageDependencyCalculationResult.Dependencies.Clear();
            // With no source packages the package manager is never queried and the result stays
            // empty.
            if (sourcePackageDependencies.Any())
            {
                try
                {
                    var resultingPackages = await packageManager.RetrievePackageDependenciesAsync(sourcePackageDependencies, cancellationToken);
                    // The source packages are concatenated with their retrieved dependencies so
                    // that capability lookups also run on the starting packages themselves.
                    var explicitDependenciesOfVisiblePackages = await IncludeDependsOnProvidesAsync(packageManager, sourcePackageDependencies.Concat(resultingPackages), cancellationToken);
                    // Filtering happens last, so packages without the deployment attribute still
                    // contribute the dependencies and capability providers they pull in.
                    var visiblePackages = FilterToRuntimeDependencies(explicitDependenciesOfVisiblePackages);
                    packageDependencyCalculationResult.Dependencies.AddRange(visiblePackages);
                }
                catch (PackageManagerExecutionException e)
                {
                    // Package manager failures become an error message on the result instead of
                    // propagating; any other exception type still escapes.
                    var message = String.Format(CultureInfo.CurrentCulture,
                                                LocalizedStrings.PackageDependencyCalculation_FailedToGetDependenciesFromVellevia,
                                                e.UserVisibleErrorMessage);
                    packageDependencyCalculationResult.Messages.Add(new PackageDependencyMessage(PackageDependencyMessageSeverity.Error, LocalizedStrings.PackageDependencyCalculation_VelleviaErrorSource, message));
                }
            }
            // Cancellation is checked even after an empty or failed run, so a cancelled caller
            // always sees OperationCanceledException.
            cancellationToken.ThrowIfCancellationRequested();
        }

        /// <summary>
        /// Breadth-first closure: each package that names capabilities adds their providers plus
        /// those providers' dependencies, which are processed in turn. The set guards against
        /// revisiting, so cyclic provides chains end.
        /// </summary>
        private async Task<IEnumerable<Package>> IncludeDependsOnProvidesAsync(PackageManagerWrapper packageManager, IEnumerable<Package> packages, CancellationToken cancellationToken)
        {
            var packagesIncludingOnProvidesDependencies = new HashSet<Package>();
            var queue = new Queue<Package>(packages);
            while (queue.Count != 0)
            {
                cancellationToken.ThrowIfCancellationRequested();
                var package = queue.Dequeue();
                // A duplicate in the queue is skipped here rather than when it is enqueued, so the
                // same package may be queued several times but is expanded only once.
                if (!packagesIncludingOnProvidesDependencies.Contains(package))
                {
                    var dependsOnProvidesDependencies = (await GetDependsOnProvidesDependenciesOfPackageAsync(packageManager, package, cancellationToken)).ToList();
                    if (dependsOnProvidesDependencies.Any())
                        queue.EnqueueRange(dependsOnProvidesDependencies.Concat(await packageManager.RetrievePackageDependenciesAsync(dependsOnProvidesDependencies, cancellationToken)));
                    packagesIncludingOnProvidesDependencies.Add(package);
                }
            }
            return packagesIncludingOnProvidesDependencies;
        }

        private async Task<IEnumerable<Package>> GetDependsOnProvidesDependenciesOfPackageAsync(PackageManagerWrapper packageManager, Package package, CancellationToken cancellationToken)
        {
            const string capabilitySeparator = ",";
            IEnumerable<string> dependsOnProvidesValue;
            if (package.Attributes.TryGetValue(DependsOnProvidesAttribute, out dependsOnProvidesValue))
            {
                var dependencies = new HashSet<Package>();
                string capabilitiesSeparatedByComma;
                // The attribute must hold exactly one value; several capabilities go on one
                // comma-separated line, e.g. "a, b" yields "a" and "b".
                if (!dependsOnProvidesValue.TryGetSingleElement(out capabilitiesSeparatedByComma))
                {
                    Log.ReportErrorInternal(239148972u,
                        DependsOnProvidesAttribute + " expected to be a single line key-value attribute. " +
                        "Multiple values should be put on a single comma separated line. " +
                        $"Package: {package.PackageName}, {DependsOnProvidesAttribute}: {capabilitiesSeparatedByComma}");
                    // A malformed attribute is logged and contributes no providers instead of
                    // failing the whole calculation.
                    return dependencies;
                }
                // StringSplitOptions.None keeps empty entries, so a trailing comma produces an
                // empty capability name that is still queried.
                var capabilityNames = capabilitiesSeparatedByComma.Split(new[] { capabilitySeparator }, StringSplitOptions.None).Select(s => s.Trim());
                foreach (var capabilityName in capabilityNames)
                {
                    dependencies.AddRange(await packageManager.RetrievePackagesWithProvidesAsync(capabilityName, cancellationToken));
                }
                return dependencies;
            }
            return Enumerable.Empty<Package>();
        }

        private IEnumerable<Package> FilterToRuntimeDependencies(IEnumerable<Package> packagesToFilter)
        {
            // Only the presence of the VisibleForDeployment key counts; its value is not
            // inspected.
            return packagesToFilter.Where(pkg => pkg.Attributes.ContainsKey(RuntimePackageAttribute));
        }
    }
}
