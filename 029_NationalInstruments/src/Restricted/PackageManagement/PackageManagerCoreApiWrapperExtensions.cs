/*
 * Adds convenience overloads to the package manager wrapper. Each turns a single value or a
 * parameter array into the enumerable form the wrapper's own method takes, then forwards the call
 * with the other arguments unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.PackageManagement;
using NationalInstruments.PackageManagement.Core;

namespace NationalInstruments.Restricted.PackageManagement
{
    internal static class PackageManagerCoreApiWrapperExtensions
    {
        #region CreateDeploymentAsync

        public static Task CreateDeploymentAsync(this IPackageManagerCoreApiWrapper packageManager, Package basePackage, string basePackageFilePath, IEnumerable<Package> availablePackages, string exportSuiteDirectory, PackageDeploymentCreationOptions deploymentCreationOptions, CancellationToken cancellationToken)
        {
            // The single file path becomes a one-item sequence through ToEnumerable before the
            // call is forwarded.
            return packageManager.CreateDeploymentAsync(basePackage, basePackageFilePath.ToEnumerable(), availablePackages, exportSuiteDirectory, deploymentCreationOptions, cancellationToken);
        }
        #endregion

        #region Query

        public static Task<IEnumerable<Package>> QueryPackageDependenciesAsync(this IPackageManagerCoreApiWrapper packageManager, params string[] packageNames)
        {
            // This overload always passes CancellationToken.None, so a caller that needs
            // cancellation must call the wrapper method directly.
            return packageManager.QueryPackageDependenciesAsync(packageNames.AsEnumerable(), CancellationToken.None);
        }

        #endregion
    }
}
