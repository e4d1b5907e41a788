using System.Collections.Generic;
using NationalInstruments.PackageManagement;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Provides extensions for <see cref="AbstractedPackageReference"/>.
    /// </summary>
    public static class AbstractedPackageReferenceExtensions
    {
        /// <summary>
        /// Returns a custom enumeration of the Uri elements of a given <see cref="AbstractedPackageReference"/>.
        /// </summary>
        /// <param name="abstractedPackageReference">A package reference.</param>
        /// <returns>The Uri elements of the package reference.</returns>
        public static IEnumerable<string> GetPackageReferenceUriElements(this AbstractedPackageReference abstractedPackageReference)
        {
            yield return abstractedPackageReference.Company;
            yield return abstractedPackageReference.Product;
            // Feature and qualifier are joined by a hyphen into one element, e.g. feature "core"
            // and qualifier "x64" give "core-x64".
            yield return $"{abstractedPackageReference.Feature}-{abstractedPackageReference.Qualifier}";
            // Four elements are always returned in this order: company, product,
            // feature-qualifier, version.
            yield return abstractedPackageReference.Version.ToString();
        }
    }
}
