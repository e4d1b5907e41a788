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
            // An unparsable version sorts before any parsable one; two unparsable ones are
            // ordered by version text, then by checksum.
            bool xParsed = PackageVersion.TryParse(x!.Version, out var xVersion);
            bool yParsed = PackageVersion.TryParse(y!.Version, out var yVersion);
            if (!xParsed || !yParsed)
            {
                if (xParsed != yParsed)
                    return xParsed ? 1 : -1;
                int byText = string.Compare(x.Version, y!.Version, Ordinal);
                return byText != 0 ? byText : string.Compare(x.Checksum, y.Checksum, Ordinal);
            }

            if (xVersion > yVersion)
                return 1;

            // Different checksums on the same version are ordered by checksum, so both
            // copies stay in a SortedSet.
            if (xVersion == yVersion)
                return string.Compare(x.Checksum, y!.Checksum, Ordinal);

            return -1;
        }
    }
}
