/*
 * Checks how ContentId reads and writes its hex text, how ids compare and equate, and how the
 * GUID-id toggle is scoped. Each test builds its own ids with Parse, TryParse or NewContentId. The
 * toggle test relies on the toggle being off at start and back off after its using block.
 */
using System;
using NationalInstruments.FeatureToggles;
using NationalInstruments.Restricted.Core;
using Xunit;

namespace NationalInstruments.Core.Tests
{
    /// <summary>
    /// Content identifiers: their short text form, their order and the numeric value read while GUID ids are off.
    /// </summary>
    public class ContentIdTests
    {
        [Fact]
        public void AShortIdIsPaddedWhenReadAndWrittenWithoutItsLeadingZeros()
        {
            // "1a" is hex 0x1a, which is 26. The uppercase, zero-padded "0000001A" below must
            // parse to the same id, so parsing ignores case and leading zeros.
            var id = ContentId.Parse("1a");

            Assert.Equal("1a", id.ToParsableString());
            Assert.Equal(0x1au, id.IdValue);
            Assert.Equal(0x1au, ContentIdTemporaryExtensions.GetIdValueFromContentId(id));
            Assert.Equal(id, ContentId.Parse("0000001A"));
            // Order follows the numeric value: 0x1a (26) is less than 0x1b (27).
            Assert.True(id < ContentId.Parse("1b"));
        }

        [Fact]
        public void EmptyTextIsTheEmptyIdAndTooLongOrNonHexTextIsRefused()
        {
            // Empty text is accepted and gives the default id. That id prints as empty through
            // IdToString but as "0" through ToParsableString.
            Assert.True(ContentId.TryParse("", out var empty));
            Assert.True(empty.IsDefault());
            Assert.Equal(string.Empty, empty.IdToString());
            Assert.Equal("0", empty.ToParsableString());

            // Thirty-three digits are refused without an exception, while Parse on non-hex text
            // throws.
            Assert.False(ContentId.TryParse(new string('1', 33), out _));
            Assert.Throws<ArgumentException>(() => ContentId.Parse("xyz"));
        }

        [Fact]
        public void ANewIdIsNeverTheInvalidIdAndComparingWithAnotherTypeFails()
        {
            var id = ContentId.NewContentId();

            Assert.NotEqual(ContentId.InvalidId, id);
            Assert.NotEqual(id, id.GetNextId());
            // A null comparand counts as smaller (result 1). Equals with an object of another type
            // throws rather than returning false.
            Assert.Equal(1, id.CompareTo(null));
            Assert.False(id.Equals(null));
            Assert.Throws<ArgumentException>(() => id.Equals("1a"));
        }

        [Fact]
        public void GuidContentIdsAreOffUntilTheirToggleIsEnabled()
        {
            Assert.False(RuntimeSerializationFeatureToggles.IsContentIdAsGuidEnabled);
            // Disposing the using scope turns the toggle off again, which the assertion after the
            // block checks.
            using (FeatureToggleSupport.TemporarilyEnableFeature(RuntimeSerializationFeatureToggles.ContentIdAsGuid))
            {
                Assert.True(RuntimeSerializationFeatureToggles.IsContentIdAsGuidEnabled);
            }
            Assert.False(RuntimeSerializationFeatureToggles.IsContentIdAsGuidEnabled);
        }
    }
}
