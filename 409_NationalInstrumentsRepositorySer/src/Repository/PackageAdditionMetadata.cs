/*
 * Collects the ids and name/architecture identifiers of compatible packages, and the file names of
 * incompatible ones, across package additions. Partial results from separate additions are merged
 * with Combine.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.RepositoryService.WebApi.Repository.Messages;
namespace NationalInstruments.RepositoryService.WebApi.Repository
{
    public class PackageAdditionMetadata
    {
        public HashSet<string> PackageIds { get;  }
        public List<PackageClassIdentifierModel> PackageClassIdentifiers { get; }
        public List<string> IncompatiblePackageFileNames { get; }
        /// <summary>
        /// Empty when either compatible collection is empty. Incompatible file names do not count,
        /// so metadata holding only incompatible packages is empty.
        /// </summary>
        public bool IsEmpty => !PackageIds.Any() || !PackageClassIdentifiers.Any();

        public PackageAdditionMetadata()
        {
            PackageIds = new HashSet<string>();
            PackageClassIdentifiers = new List<PackageClassIdentifierModel>();
            IncompatiblePackageFileNames = new List<string>();
        }

        public void AddCompatiblePackageMetadata(PackageModel package)
        {
            // The set ignores a repeated id but the identifier list still grows, so adding one
            // package twice leaves one id and two identifiers.
            PackageIds.Add(package.Id);
            PackageClassIdentifiers.Add(new PackageClassIdentifierModel(package.Metadata.PackageName, package.Metadata.Architecture));
        }

        public void Combine(PackageAdditionMetadata other)
        {
            if (other != null)
            {
                // Ids merge as a set, while identifiers and file names are appended, so those
                // lists can hold duplicates.
                PackageIds.UnionWith(other.PackageIds);
                PackageClassIdentifiers.AddRange(other.PackageClassIdentifiers);
                IncompatiblePackageFileNames.AddRange(other.IncompatiblePackageFileNames);
            }
        }

        public void AddIncompatiblePackageMetadata(PackageModel package) 
        {
            IncompatiblePackageFileNames.Add(package.Metadata.FileName);
        }
    }
}
