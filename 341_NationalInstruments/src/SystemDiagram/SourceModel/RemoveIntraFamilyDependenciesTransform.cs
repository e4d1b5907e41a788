using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.PackageManagement;
using NationalInstruments.PackageManagement.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// This transform removes intra-"family" dependencies from the given <see cref="PackageDependencyCalculationResult"/>. This is
    /// determined by looking at the dependencies used by a "Family" of packages (packages whose names start with the same 2 words,
    /// for example System-Core-2015). If a package in the "Family" depends on one of the "Family"'s dependendcies, then the package
    /// does not need to have that dependency added to it, since it is a good faith assumption that that dependency is being installed
    /// by another feed we are supporting. When we tell a user to remove a feed, if we remove a package because it is missing a dependendency
    /// that we did not add originally, this will hopefully bring everything back into a good place after a repair step
    /// </summary>
    internal sealed class RemoveIntraFamilyDependenciesTransform : IPackageDependencyCalculationResultTransform
    {
        private static readonly char[] _packageListSeparators = { ',', '|' };
        private static readonly char[] _dependencyQualifierSeparators = { ' ', '(', '[' };

        /// <inheritdoc/>
        public async Task TransformResultAsync(PackageDependencyCalculationResult packageDependencyCalculationResult, CancellationToken cancellationToken)
        {
            // Cancellation is checked once, before the dependency list is cleared, so a cancelled
            // call leaves the result unchanged.
            cancellationToken.ThrowIfCancellationRequested();
            var originalPackages = packageDependencyCalculationResult.Dependencies.ToList();
            // Cleared and refilled in place, so holders of the list see the filtered packages.
            packageDependencyCalculationResult.Dependencies.Clear();
            var packagesWithStrippedDependencies = originalPackages
                .GroupBy(p => GetPackageFamily(p.PackageName))
                .SelectMany(g => RemoveIntraFamilyDependencies(g));
            packageDependencyCalculationResult.Dependencies.AddRange(packagesWithStrippedDependencies);
        }

        private string GetPackageFamily(string packageName)
        {
            // The family is the first two dash parts. Example: "System-Core-2015" gives
            // "System-Core", and a name with no dash is its own family.
            var splitName = packageName.Split('-').Take(2);
            return string.Join("-", splitName);
        }

        private IEnumerable<Package> RemoveIntraFamilyDependencies(IEnumerable<Package> packageFamily)
        {
            // Dependencies of every package in the family are pooled, so dependencies a package
            // lists on itself count too.
            var allPackageDependencies = packageFamily.SelectMany(GetPackageDependencies).ToHashSet();
            // A package is dropped when any member of its own family depends on it.
            return packageFamily.Where(p => !allPackageDependencies.Contains(p.PackageName));
        }

        private IEnumerable<string> GetPackageDependencies(Package package)
        {
            // A package with no "Depends" attribute adds no dependencies.
            return ((package.Attributes.TryGetValue("Depends", out IEnumerable<string> dependsListValue) ? dependsListValue : Enumerable.Empty<string>())
                .SelectMany(v => v.Split(_packageListSeparators, StringSplitOptions.RemoveEmptyEntries))
                .Select(ExtractPackageNameFromDependency));
        }

        private string ExtractPackageNameFromDependency(string dependency)
        {
            // Leading spaces are trimmed so the first qualifier separator marks the end of the
            // name. Example: " foo (>= 1.0)" gives "foo".
            var trimmedDependency = dependency.TrimStart(' ');
            var separatorIndex = trimmedDependency.IndexOfAny(_dependencyQualifierSeparators);
            return separatorIndex != -1 ? trimmedDependency.Substring(0, separatorIndex) : trimmedDependency;
        }
    }
}
