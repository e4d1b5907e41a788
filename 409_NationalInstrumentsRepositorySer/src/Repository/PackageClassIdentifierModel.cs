/*
 * Identifies a package by name and architecture, both stored in uppercase. Equals and GetHashCode
 * are overridden together so equal identifiers behave as one key in hash-based collections.
 */
using System;
using MongoDB.Bson.Serialization.Attributes;
namespace NationalInstruments.RepositoryService.WebApi.Repository
{
    public class PackageClassIdentifierModel
    {
        [BsonElement]
        public string PackageName { get; }
        [BsonElement]
        public string Architecture { get; }

        [BsonConstructor]
        public PackageClassIdentifierModel(string packageName, string architecture)
        {
            // Uppercasing here makes comparison case-insensitive: "foo"/"x64" equals "FOO"/"X64".
            // A null argument throws.
            PackageName = packageName.ToUpperInvariant();
            Architecture = architecture.ToUpperInvariant();
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (obj is not PackageClassIdentifierModel compareId)
            {
                return false;
            }
            // An ordinal comparison is enough because both sides were already normalized in the
            // constructor.
            return PackageName.Equals(compareId.PackageName, StringComparison.Ordinal)
                && Architecture.Equals(compareId.Architecture, StringComparison.Ordinal);
        }
        public override int GetHashCode()
        {
            return HashCode.Combine(PackageName, Architecture);
        }
    }
}
