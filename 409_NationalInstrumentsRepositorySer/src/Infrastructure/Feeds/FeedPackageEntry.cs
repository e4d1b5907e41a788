/*
 * Pairs a URI string with a package description and gives the pair value semantics: two entries
 * are equal when the URIs match exactly and the packages compare equal property by property, and
 * the hash mixes both parts.
 */
using System;

namespace NationalInstruments.RepositoryService.WebApi.Infrastructure.Feeds
{
    public class FeedPackageEntry : ICloneable, IEquatable<FeedPackageEntry>
    {
        public FeedPackageEntry(string uri, PackageEntry package)
        {
            Uri = uri;
            Package = package;
        }

        public string Uri { get; set; }
        
        public PackageEntry Package { get; set; }

        /// <summary>
        /// The copy shares the same PackageEntry instance, so changes to that package's properties
        /// show through both entries.
        /// </summary>
        public object Clone() => new FeedPackageEntry(Uri, Package);

        public bool Equals(FeedPackageEntry other)
        {
            return other != null &&
                   Uri == other.Uri &&
                   Package.Equals(other.Package);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as FeedPackageEntry);
        }

        public override int GetHashCode()
        {
            var hashCode = -291313313;
            hashCode = hashCode * -152113234 + (Uri != null ? Uri.GetHashCode(StringComparison.InvariantCulture) : 0);
            hashCode = hashCode * -152113234 + (Package != null ? Package.GetHashCode() : 0);
            return hashCode;
        }
    }
}
