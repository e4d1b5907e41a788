using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.PackageManagement.SourceModel
{
    /// <summary>
    /// Keeps in a result only the packages that have one of the given yes/no attributes set to yes.
    /// </summary>
    public class FilterPackagesByBooleanAttributeTransform : IPackageDependencyCalculationResultTransform
    {
        private readonly IReadOnlyList<string> _attributeKeys;

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="attributeKeys">The attributes; a package is kept when any of them is yes.</param>
        public FilterPackagesByBooleanAttributeTransform(params string[] attributeKeys)
        {
            _attributeKeys = attributeKeys;
        }

        /// <inheritdoc />
        public Task TransformResultAsync(PackageDependencyCalculationResult packageDependencyCalculationResult, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            var dropped = packageDependencyCalculationResult.Dependencies
                .Where(package => !_attributeKeys.Any(key => package.GetBooleanAttribute(key) == true))
                .ToList();
            foreach (var package in dropped)
            {
                packageDependencyCalculationResult.Dependencies.Remove(package);
            }
            return Task.FromResult(0);
        }
    }
}
