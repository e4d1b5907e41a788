using System.Collections.Generic;
using System.IO;
using System.Linq;
using static System.StringComparison;

namespace NationalInstruments.RepositoryService.WebApi.Repository.Core
{
    /// <summary>
    /// Groups package versions by name and architecture, each group kept in ascending version order
    /// so the last element is the newest.
    /// </summary>
    public class PackageVersionGrouper
    {
        private readonly PackageVersionMetadataComparer _packageVersionMetadataComparer;
        /// <summary>
        /// Sets are ordered by PackageVersionMetadataComparer, so two entries count as the same
        /// only when both version and checksum match.
        /// </summary>
        public Dictionary<PackageClassIdentifierModel, SortedSet<PackageVersionMetadata>> PackagesGroupedByVersion { get; private set; }

        public PackageVersionGrouper()
        {
            PackagesGroupedByVersion = new Dictionary<PackageClassIdentifierModel, SortedSet<PackageVersionMetadata>>();
            _packageVersionMetadataComparer = new PackageVersionMetadataComparer();
        }

        /// <summary>
        /// Only the file name part of the stored path is kept, so "pool/main/a_1.0_x64.ipk" becomes
        /// "a_1.0_x64.ipk".
        /// </summary>
        public void AddPackage(PackageModel package)
        {
            AddPackage(new PackageVersionMetadata(
                package.Metadata.Architecture,
                package.Metadata.PackageName,
                Path.GetFileName(package.Metadata.FileName),
                package.Metadata.Version,
                package.Uri,
                package.Id,
                PackageSubsystem.GetChecksum(package.Metadata?.Attributes)));
        }

        /// <summary>
        /// Adding a version and checksum pair that is already in the group leaves the set
        /// unchanged.
        /// </summary>
        public void AddPackage(PackageVersionMetadata packageDescriptor)
        {
            var packageClassIdentifier = new PackageClassIdentifierModel(packageDescriptor.PackageName,
                packageDescriptor.Architecture);

            SortedSet<PackageVersionMetadata>? packageVersionMetadataSet;
            if (!PackagesGroupedByVersion.TryGetValue(packageClassIdentifier, out packageVersionMetadataSet))
            {
                packageVersionMetadataSet =
                    new SortedSet<PackageVersionMetadata>(_packageVersionMetadataComparer) { packageDescriptor };
                PackagesGroupedByVersion.Add(packageClassIdentifier, packageVersionMetadataSet);
            }
            else
                packageVersionMetadataSet.Add(packageDescriptor);
        }

        /// <summary>
        /// Returns the packages of this grouper that the destination lacks, where a match means the
        /// same name, architecture, version and checksum.
        /// </summary>
        public PackageVersionGrouper GetUniquePackages(PackageVersionGrouper destination)
        {
            var uniquePackages = new PackageVersionGrouper();

            foreach (var packageClassIdentifier in PackagesGroupedByVersion)
            {
                // If the destination does not contain a package with the given class identifier add all the packages
                // from the source.
                // Else, we need to remove common elements.
                if (destination.PackagesGroupedByVersion.TryGetValue(packageClassIdentifier.Key, out var destinationPackages))
                {
                    foreach (var sourcePackage in packageClassIdentifier.Value)
                    {
                        // Contains goes through the set's comparer, so a copy with the same
                        // version and a different checksum still counts as unique.
                        if (!destinationPackages.Contains(sourcePackage))
                            uniquePackages.AddPackage(sourcePackage);
                    }
                }
                else
                {
                    foreach (var sourcePackage in packageClassIdentifier.Value)
                        uniquePackages.AddPackage(sourcePackage);
                }
            }

            return uniquePackages;
        }

        /// <summary>
        /// Returns the ids of all but the most recent version of each package.
        /// </summary>
        /// <returns><see cref="List{String}"/></returns>
        public List<string> GetDuplicatePackageIds()
        {
            var packages = new List<string>();
            foreach (var package in PackagesGroupedByVersion.Values)
            {
                // With versions 1.0, 1.1 and 2.0 in a group, this takes 1.0 and 1.1 and leaves out
                // 2.0.
                var classGroupedByMostRecent = package.Take(package.Count - 1);
                packages.AddRange(classGroupedByMostRecent.Select(t => t.PackageId));
            }

            return packages;
        }

        /// <summary>
        /// Returns a subset of package versions that should be moved to the corrupted packages collection.
        /// </summary>
        public PackageVersionGrouper GetMostRecentVersions()
        {
            var mostRecentVersions = new PackageVersionGrouper();
            foreach (var packageEntry in PackagesGroupedByVersion)
            {
                foreach (var package in packageEntry.Value)
                {
                    // This scan is quadratic in the size of the group.
                    if (packageEntry.Value.Any(t => t.Version.Equals(package.Version, Ordinal) &&
                                                 !string.Equals(t.Checksum, package.Checksum, Ordinal)))
                    {
                        // Same version, different checksum detected
                        mostRecentVersions.AddPackage(package);
                    }
                }

                // Always move the most recent version out of the DB with RescueLostRecords annotation.
                // In the case where we have multiple versions of a package and the most recent version is
                // corrupted, we need it in the corrupted packages collection so it is not deleted.
                mostRecentVersions.AddPackage(packageEntry.Value.Last());
            }
            return mostRecentVersions;
        }

        /// <summary>
        /// The newest versions and conflicting copies of this grouper that the other grouper does
        /// not hold already.
        /// </summary>
        public PackageVersionGrouper GetLatestVersionsOfUniquePackages(PackageVersionGrouper other)
        {
            var mostRecent = GetMostRecentVersions();
            var unique = mostRecent.GetUniquePackages(other);
            return unique;
        }

        public List<string> GetPackageIds()
        {
            var packageIds = new List<string>();
            foreach (var packageEntry in PackagesGroupedByVersion.Values)
            {
                packageIds.AddRange(packageEntry.Select(package => package.PackageId));
            }
            return packageIds;
        }

        public List<string> GetPackageUris()
        {
            var packageUris = new List<string>();
            foreach (var packageEntry in PackagesGroupedByVersion.Values)
            {
                packageUris.AddRange(packageEntry.Select(package => package.PackageUri));
            }
            return packageUris;
        }

        public bool Any()
        {
            return PackagesGroupedByVersion.Any();
        }

        /// <summary>
        /// A missing group takes the other grouper's set object itself, so the two groupers then
        /// share it and later changes to one show in the other.
        /// </summary>
        public void UnionWith(PackageVersionGrouper other)
        {
            foreach (var packageClassIdentifier in other.PackagesGroupedByVersion)
            {
                if (!PackagesGroupedByVersion.ContainsKey(packageClassIdentifier.Key))
                {
                    // If the destination does not contain a package with the given class identifier add all the packages
                    // from the other.
                    PackagesGroupedByVersion.Add(packageClassIdentifier.Key, packageClassIdentifier.Value);
                }
                else
                {
                    foreach (var sourcePackage in packageClassIdentifier.Value)
                    {
                        AddPackage(sourcePackage);
                    }
                }
            }
        }

        /// <summary>
        /// Drops whole groups, and a key that is not present is ignored.
        /// </summary>
        public void Remove(IEnumerable<PackageClassIdentifierModel> keys)
        {
            foreach (var key in keys)
            {
                PackagesGroupedByVersion.Remove(key);
            }
        }
    }
}
