using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.PackageManagement.Resources;

namespace NationalInstruments.PackageManagement.SourceModel
{
    /// <summary>
    /// Replaces each package of a result by the installed package it stands for, so that the transforms after it see the
    /// installed package's attributes (a dependency found in source names a package, often without its attributes).
    /// </summary>
    public class InflatePackageAttributesTransform : IPackageDependencyCalculationResultTransform
    {
        private readonly ICompositionHost _host;
        private readonly Func<Package, Package, bool> _isSamePackage;

        /// <summary>
        /// Initializes a new instance matching packages by name and version.
        /// </summary>
        /// <param name="host">The host that serves the package manager.</param>
        public InflatePackageAttributesTransform(ICompositionHost host)
            : this(host, (dependency, installed) => dependency.Equals(installed))
        {
        }

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="host">The host that serves the package manager.</param>
        /// <param name="isSamePackage">Tells whether an installed package (second argument) stands for a dependency (first argument).</param>
        public InflatePackageAttributesTransform(ICompositionHost host, Func<Package, Package, bool> isSamePackage)
        {
            _host = host;
            _isSamePackage = isSamePackage;
        }

        /// <inheritdoc />
        public async Task TransformResultAsync(PackageDependencyCalculationResult packageDependencyCalculationResult, CancellationToken cancellationToken)
        {
            if (!packageDependencyCalculationResult.Dependencies.Any())
            {
                return;
            }

            var packageManager = _host.GetSharedExportedValue<PackageManagerWrapper>();
            IEnumerable<Package> installedPackages;
            try
            {
                installedPackages = (await packageManager.RetrieveAllInstalledPackagesAsync(cancellationToken)).ToList();
            }
            catch (PackageManagerExecutionException e)
            {
                // The packages stay as they are, and the failure is reported on the result.
                var message = string.Format(CultureInfo.CurrentCulture,
                                            LocalizedStrings.PackageDependencyCalculation_FailedToGetDependenciesFromVellevia,
                                            e.UserVisibleErrorMessage);
                packageDependencyCalculationResult.Messages.Add(new PackageDependencyMessage(PackageDependencyMessageSeverity.Error, LocalizedStrings.PackageDependencyCalculation_VelleviaErrorSource, message));
                return;
            }

            // A dependency with no installed counterpart is kept as it was found.
            var inflated = packageDependencyCalculationResult.Dependencies
                .Select(dependency => installedPackages.FirstOrDefault(installed => _isSamePackage(dependency, installed)) ?? dependency)
                .ToList();
            packageDependencyCalculationResult.Dependencies.Clear();
            packageDependencyCalculationResult.Dependencies.AddRange(inflated);
            cancellationToken.ThrowIfCancellationRequested();
        }
    }
}
