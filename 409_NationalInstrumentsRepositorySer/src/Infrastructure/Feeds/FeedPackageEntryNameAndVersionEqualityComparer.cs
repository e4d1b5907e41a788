/*
 * Decides whether two feed package entries describe the same package, looking only at the
 * package's name, version and Provides list and ignoring the feed Uri. Name and version compare
 * case-insensitively, while Provides must match element by element, in order, with default string
 * equality. GetHashCode mixes in the same fields with the same comparers, so entries that are
 * equal here also hash alike.
 */
namespace NationalInstruments.RepositoryService.WebApi.Infrastructure.Feeds
{
    public class FeedPackageEntryNameAndVersionEqualityComparer : System.Collections.Generic.IEqualityComparer<FeedPackageEntry>
    {
        /// <inheritdoc />
        public bool Equals(FeedPackageEntry x, FeedPackageEntry y)
        {
            if (x == null && y == null)
            {
                return true;
            }

            if (x == null || y == null)
            {
                return false;
            }

            // For example "Foo" 1.0 and "foo" 1.0 are equal only if their Provides lists hold the
            // same strings in the same order; ["a","b"] against ["b","a"] makes them unequal.
            if (System.String.Equals(x.Package.Name, y.Package.Name, System.StringComparison.OrdinalIgnoreCase) &&
                System.String.Equals(x.Package.Version, y.Package.Version, System.StringComparison.OrdinalIgnoreCase) &&
                SequenceEqual(x.Package.Provides, y.Package.Provides))
            {
                return true;
            }

            return false;
        }

        /// <inheritdoc />
        public int GetHashCode(FeedPackageEntry obj)
        {
            var hashCode = new System.HashCode();

            hashCode.Add(obj.Package.Name, System.StringComparer.OrdinalIgnoreCase);
            hashCode.Add(obj.Package.Version, System.StringComparer.OrdinalIgnoreCase);

            // A null Provides hashes like an empty one; Equals still tells them apart, which only
            // gives them a shared hash, not equality.
            foreach (var provide in obj.Package.Provides ?? System.Linq.Enumerable.Empty<string>())
            {
                hashCode.Add(provide);
            }

            return hashCode.ToHashCode();
        }

        private static bool SequenceEqual<T>(
            System.Collections.Generic.IEnumerable<T> sequence,
            System.Collections.Generic.IEnumerable<T> otherSequence)
        {
            if (sequence == null && otherSequence == null)
            {
                return true;
            }

            return sequence != null && otherSequence != null && System.Linq.Enumerable.SequenceEqual(sequence, otherSequence);
        }
    }
}
