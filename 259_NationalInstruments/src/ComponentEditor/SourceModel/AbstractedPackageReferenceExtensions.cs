using System.Collections.Generic;
using NationalInstruments.PackageManagement;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Contains extension methods for <see cref="AbstractedPackageReference"/>
    /// </summary>
    public static class AbstractedPackageReferenceExtensions
    {
        /// <summary>
        /// Returns an enumerable of the uri elements that build up the URI for the packageReference
        /// </summary>
        public static IEnumerable<string> GetPackageReferenceUriElements(this AbstractedPackageReference abstractedPackageReference)
        {
            // The parts are yielded in URI order: company, product, feature with qualifier, then
            // version. Callers that join them rely on this order.
            yield return abstractedPackageReference.Company;
            yield return abstractedPackageReference.Product;
            // The feature and qualifier are joined by a hyphen into one element. For example,
            // feature "core" and qualifier "x64" give "core-x64".
            yield return $"{abstractedPackageReference.Feature}-{abstractedPackageReference.Qualifier}";
            yield return abstractedPackageReference.Version.ToString();
        }
    }
}
