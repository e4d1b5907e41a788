/*
 * Checks two parts of the feed index code. PackageEntry equality must work when one or both
 * entries leave their list fields unset. The Debian control parser must split a multi-line field
 * into one string per line, trimming each continuation line.
 */
using System.IO;
using System.Linq;
using System.Text;
using NationalInstruments.RepositoryService.WebApi.Infrastructure.Feeds;
using Xunit;

namespace NationalInstruments.RepositoryService.Tests
{
    /// <summary>
    /// The entries of a feed's package index: how they are read from control text and compared.
    /// </summary>
    public class FeedIndexTests
    {
        [Fact]
        public void PackageEntriesWithoutListFields_CompareWithoutThrowing()
        {
            var first = new PackageEntry { Name = "a", Version = "1.0" };
            var same = new PackageEntry { Name = "a", Version = "1.0" };
            var other = new PackageEntry { Name = "a", Version = "1.0", Depends = new[] { "b" } };

            Assert.True(first.Equals(same));
            Assert.False(first.Equals(other));
            // Equality is checked in both directions, so an unset list on either side of the
            // comparison is covered.
            Assert.False(other.Equals(first));
        }

        [Fact]
        public void OneCharacterContinuationLine_LosesItsLeadingSpace()
        {
            var text = "Package: a\nDescription: short\n x\n longer line\n";
            var packages = new DebianControlFileParser().Parse(new MemoryStream(Encoding.UTF8.GetBytes(text))).ToList();

            // The one-character line " x" must come back as "x", trimmed like the longer
            // continuation line.
            Assert.Equal(new[] { "short", "x", "longer line" }, packages.Single()["Description"]);
        }
    }
}
