using System;
using System.Linq;

namespace NationalInstruments.PackageManagement
{
    /// <summary>
    /// A reference to an add-on package by what it provides rather than by a file: the URI
    /// <c>ref://company/product/feature-qualifier/version</c>, which is also the add-on's folder path below an add-on
    /// location. Two references are equal when their URIs are.
    /// </summary>
    public sealed class AbstractedPackageReference : IEquatable<AbstractedPackageReference>
    {
        /// <summary>The number of elements of the URI (company, product, feature-qualifier, version).</summary>
        public const int UriElementCount = 4;

        private const string UriScheme = "ref://";

        /// <summary>Creates the reference from its URI.</summary>
        /// <param name="uri">The URI; further path elements after the version are ignored.</param>
        /// <exception cref="ArgumentException"><paramref name="uri"/> is not a package reference URI.</exception>
        public AbstractedPackageReference(string uri)
        {
            var elements = SplitUri(uri);
            if (elements == null)
            {
                throw new ArgumentException("Not a package reference: " + uri, nameof(uri));
            }
            Company = elements[0];
            Product = elements[1];
            var featureAndQualifier = elements[2];
            var hyphen = featureAndQualifier.LastIndexOf('-');
            Feature = hyphen < 0 ? featureAndQualifier : featureAndQualifier.Substring(0, hyphen);
            Qualifier = hyphen < 0 ? string.Empty : featureAndQualifier.Substring(hyphen + 1);
            Version = new PackageVersion(elements[3]);
            Uri = UriScheme + string.Join("/", elements);
        }

        /// <summary>Gets the reference's URI.</summary>
        public string Uri { get; }

        /// <summary>Gets the company.</summary>
        public string Company { get; }

        /// <summary>Gets the product.</summary>
        public string Product { get; }

        /// <summary>Gets the feature.</summary>
        public string Feature { get; }

        /// <summary>Gets the qualifier (the part of the third element after its last hyphen).</summary>
        public string Qualifier { get; }

        /// <summary>Gets the version.</summary>
        public PackageVersion Version { get; }

        /// <summary>
        /// Gets what the package provides, whatever its version: company, product and feature-qualifier as the URI names
        /// them (the add-on column of the package references shows it; references are grouped by it across versions).
        /// </summary>
        public string Provides => string.Join("/", Company, Product, string.IsNullOrEmpty(Qualifier) ? Feature : Feature + "-" + Qualifier);

        /// <summary>
        /// Gets the name of the package that the package manager installs: company, product, feature, qualifier and
        /// the major version joined by hyphens, without spaces or underscores, in lower case (as a distribution's
        /// package name is made). Another major version is another package.
        /// </summary>
        public string VelleviaPackageName =>
            string.Join("-", Company, Product, Feature, Qualifier, Version.Upstream.Split('.')[0]).Replace(" ", string.Empty).Replace("_", string.Empty).ToLowerInvariant();

        /// <summary>Reads a reference from its URI.</summary>
        /// <param name="uri">The text.</param>
        /// <param name="reference">The reference, or null.</param>
        /// <returns>Whether <paramref name="uri"/> is a package reference URI.</returns>
        public static bool TryParse(string uri, out AbstractedPackageReference reference)
        {
            reference = SplitUri(uri) != null ? new AbstractedPackageReference(uri) : null;
            return reference != null;
        }

        /// <summary>Returns whether both reference the same package (any version of its major version).</summary>
        /// <param name="other">The other reference.</param>
        /// <returns>Whether both name one package.</returns>
        public bool DoesProvideSame(AbstractedPackageReference other) =>
            other != null && string.Equals(VelleviaPackageName, other.VelleviaPackageName, StringComparison.OrdinalIgnoreCase);

        /// <summary>Returns whether the reference of a URI names the same package.</summary>
        /// <param name="uri">The other reference's URI.</param>
        /// <returns>Whether both name one package; false when the URI is not a reference.</returns>
        public bool DoesProvideSame(string uri) => TryParse(uri, out var other) && DoesProvideSame(other);

        /// <inheritdoc />
        public bool Equals(AbstractedPackageReference other) => other != null && string.Equals(Uri, other.Uri, StringComparison.OrdinalIgnoreCase);

        /// <inheritdoc />
        public override bool Equals(object obj) => Equals(obj as AbstractedPackageReference);

        /// <inheritdoc />
        public override int GetHashCode() => StringComparer.OrdinalIgnoreCase.GetHashCode(Uri);

        /// <inheritdoc />
        public override string ToString() => Uri;

        private static string[] SplitUri(string uri)
        {
            if (uri == null || !uri.StartsWith(UriScheme, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            var elements = uri.Substring(UriScheme.Length).Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries);
            return elements.Length >= UriElementCount && PackageVersion.IsValid(elements[3]) ? elements.Take(UriElementCount).ToArray() : null;
        }
    }
}
