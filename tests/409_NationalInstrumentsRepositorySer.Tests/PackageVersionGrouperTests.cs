using System.Linq;
using NationalInstruments.RepositoryService.WebApi.Repository.Core;
using Xunit;

namespace NationalInstruments.RepositoryService.Tests
{
    /// <summary>
    /// The grouping of package versions that the feed clean, import and check-for-updates jobs rest on.
    /// </summary>
    public class PackageVersionGrouperTests
    {
        private static PackageVersionMetadata Package(string version, string checksum) =>
            new PackageVersionMetadata("x64", "toolkit", $"toolkit_{version}_x64.ipk", version, $"pool/toolkit_{version}_x64.ipk", checksum);

        [Fact]
        public void GroupedVersions_WithoutChecksum_OrWithSeveralCopiesOfOneVersion_AreGroupedAndMatched()
        {
            // A package read without a checksum still yields its most recent version.
            var withoutChecksum = new PackageVersionGrouper();
            withoutChecksum.AddPackage(Package("1.0.0", null));
            Assert.Equal(new[] { "1.0.0" }, withoutChecksum.GetMostRecentVersions().PackagesGroupedByVersion.Values.Single().Select(p => p.Version));

            // Three copies of one version that the destination holds as well are none of them unique.
            var source = new PackageVersionGrouper();
            var destination = new PackageVersionGrouper();
            foreach (var checksum in new[] { "a1", "b2", "c3" })
            {
                source.AddPackage(Package("2.0.0", checksum));
                destination.AddPackage(Package("2.0.0", checksum));
            }

            Assert.Equal(3, destination.PackagesGroupedByVersion.Values.Single().Count);
            Assert.Empty(source.GetUniquePackages(destination).PackagesGroupedByVersion);
        }
    }
}
