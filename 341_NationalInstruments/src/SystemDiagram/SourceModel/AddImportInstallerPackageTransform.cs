/*
 * Makes sure a package dependency result includes the hardware configuration importer package. The
 * transform asks the package manager for packages that provide the importer name and adds the
 * first one. If none is found, it adds a package built from the name with a minimum version. If
 * the package manager throws its execution exception, the transform records an error message in
 * the result and rethrows nothing. Cancellation is checked before the query and again after the
 * result has been changed.
 */
using System;
using System.Globalization;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.PackageManagement;
using NationalInstruments.PackageManagement.SourceModel;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    internal class AddImportInstallerPackageTransform : IPackageDependencyCalculationResultTransform
    {
        /// <summary>
        /// Category, name and minimum version are used only when no installed or feed package is
        /// found; the name is also the query key.
        /// </summary>
        private const string ImportInstallerCategory = "Runtime";
        private const string ImportInstallerPackageName = "ni-hardware-configuration-importer";
        private const string ImportInstallerPackageMinimumRequiredVersion = "6.4";
        private readonly ICompositionHost _host;

        public AddImportInstallerPackageTransform(ICompositionHost host)
        {
            _host = host;
        }

        public async Task TransformResultAsync(PackageDependencyCalculationResult packageDependencyCalculationResult, CancellationToken cancellationToken)
        {
            // Fails fast before any package manager call, so a cancelled request leaves the result
            // unchanged.
            cancellationToken.ThrowIfCancellationRequested();
            try
            {
                var packageManagerWrapper = _host.GetSharedExportedValue<PackageManagerWrapper>();
                var packages =
                    await packageManagerWrapper.RetrievePackagesWithProvidesAsync(
                        ImportInstallerPackageName,
                        cancellationToken);

                // Exactly one package is added either way: the first provider returned, or, for an
                // empty query result, the minimum-version package built below.
                packageDependencyCalculationResult.Dependencies.Add(packages.FirstOrDefault() ??
                                                                    GetMinimumRequiredPackage());
            }
            catch (PackageManagerExecutionException packageManagerException)
            {
                AppendError(packageDependencyCalculationResult, packageManagerException);
            }

            // A cancellation that arrives during the query still surfaces here, even though the
            // dependency or message has already been added.
            cancellationToken.ThrowIfCancellationRequested();
        }

        /// <summary>
        /// Builds a user-visible package description from constants alone, so the importer can be
        /// listed without querying the package manager.
        /// </summary>
        private static Package GetMinimumRequiredPackage()
        {
            return Package.CreateBuilder(ImportInstallerPackageName)
                .WithDisplayName(LocalizedStrings.ImportInstallerDisplayName)
                .WithMaintainerName(Core.PublicResources.NationalInstruments)
                .WithCategory(ImportInstallerCategory)
                .WithPackageVersion(ImportInstallerPackageMinimumRequiredVersion)
                .WithUserVisibility(true)
                .Build();
        }

        private static void AppendError(PackageDependencyCalculationResult packageDependencyCalculationResult,
            PackageManagerExecutionException e)
        {
            // The message names the importer package and appends the package manager's
            // user-visible text, formatted for the current UI culture.
            var description = string.Format(
                CultureInfo.CurrentCulture,
                LocalizedStrings.PackageDependencyCalculation_ImportInstallerPackageErrorDescription,
                ImportInstallerPackageName,
                e.UserVisibleMessage);
            packageDependencyCalculationResult.Messages.Add(new PackageDependencyMessage(PackageDependencyMessageSeverity.Error, PackageDependencyMessage.PackageManagerMessageSource, description));
        }
    }
}
