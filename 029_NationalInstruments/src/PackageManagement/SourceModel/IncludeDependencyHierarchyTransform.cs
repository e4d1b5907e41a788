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
    /// Adds to a result the packages its packages depend on, as the package manager resolves them (the whole hierarchy).
    /// </summary>
    public class IncludeDependencyHierarchyTransform : IPackageDependencyCalculationResultTransform
    {
        private readonly ICompositionHost _host;

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="host">The host that serves the package manager.</param>
        public IncludeDependencyHierarchyTransform(ICompositionHost host)
        {
            _host = host;
        }

        /// <inheritdoc />
        public async Task TransformResultAsync(PackageDependencyCalculationResult packageDependencyCalculationResult, CancellationToken cancellationToken)
        {
            var packages = packageDependencyCalculationResult.Dependencies.ToList();
            if (packages.Any())
            {
                var packageManager = _host.GetSharedExportedValue<PackageManagerWrapper>();
                try
                {
                    packageDependencyCalculationResult.Dependencies.AddRange(await packageManager.RetrievePackageDependenciesAsync(packages, cancellationToken));
                }
                catch (PackageManagerExecutionException e)
                {
                    // The packages found so far stay; the failure is reported on the result.
                    var message = string.Format(CultureInfo.CurrentCulture,
                                                LocalizedStrings.PackageDependencyCalculation_FailedToGetDependenciesFromVellevia,
                                                e.UserVisibleErrorMessage);
                    packageDependencyCalculationResult.Messages.Add(new PackageDependencyMessage(PackageDependencyMessageSeverity.Error, LocalizedStrings.PackageDependencyCalculation_VelleviaErrorSource, message));
                }
            }
            cancellationToken.ThrowIfCancellationRequested();
        }
    }
}
