using NationalInstruments.Conversion.SourceMapping;
using Xunit;

namespace NationalInstruments.Conversion.Tests
{
    public class SourceMappingTests
    {
        // A mapping file's version range may give the year form of a version; it counts by its last two digits.
        [Fact]
        public void AVersionRangeWithAYearStartIsRead()
        {
            VersionRange range;
            Assert.True(VersionRange.TryParseVersionRange("2015:", out range));
            Assert.Equal(15, range.Start);
            Assert.Equal(VersionRange.MaxVersion, range.End);
        }
    }
}
