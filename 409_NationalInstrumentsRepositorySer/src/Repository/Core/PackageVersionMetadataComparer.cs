using System.Collections.Generic;
using static System.StringComparison;

namespace NationalInstruments.RepositoryService.WebApi.Repository.Core
{
    /// <summary>
    /// Orders entries by parsed version, and treats entries as equal only when versions and
    /// checksums both match.
    /// </summary>
    internal class PackageVersionMetadataComparer : IComparer<PackageVersionMetadata>
    {
        public int Compare(PackageVersionMetadata? x, PackageVersionMetadata? y)
        {
            // An unparsable version on x always sorts first, even against another unparsable one,
            // so this order is not symmetric.
            if (!PackageVersion.TryParse(x!.Version, out var xVersion))
                return -1;

            if (!PackageVersion.TryParse(y!.Version, out var yVersion))
                return 1;

            if (xVersion > yVersion)
                return 1;

            // Different checksums on the same version give -1 whichever side is first, so both
            // copies stay in a SortedSet.
            bool equal = (xVersion == yVersion && x.Checksum.Equals(y.Checksum, Ordinal));
            if (equal)
                return 0;

            return -1;
        }
    }
}
