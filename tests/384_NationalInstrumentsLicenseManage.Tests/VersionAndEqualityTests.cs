/*
 * Tests the value behaviour of the public Version, CheckoutRequest, SerialNumberInfo and
 * VlaPolicyResult types: how Version reads dotted text, and which fields equality and hash codes
 * take into account, including case and null against zero.
 */
using NationalInstruments.LicenseManagement;
using Xunit;

namespace NationalInstruments.LicenseManagement.Tests
{
    public class VersionAndEqualityTests
    {
        /// <summary>
        /// Two or three dotted parts parse; a trailing dot, a major of 123, plain words and null
        /// all give 0.0.0 instead of throwing, while a major of 12 is accepted.
        /// </summary>
        [Theory]
        [InlineData("3.1", 3, 1, 0)]
        [InlineData("12.0.1", 12, 0, 1)]
        [InlineData("3.1.", 0, 0, 0)]
        [InlineData("123.1", 0, 0, 0)]
        [InlineData("not a version", 0, 0, 0)]
        [InlineData(null, 0, 0, 0)]
        public void Version_ParsesDottedText_AndBadTextIsZero(string text, short major, short minor, short tiny)
        {
            Assert.Equal(new Version(major, minor, tiny), new Version(text));
        }

        [Fact]
        public void CheckoutRequest_WithoutClientId_EqualsOneWithEmptyId()
        {
            var withoutId = new CheckoutRequest("Core", new Version(1, 0, 0));
            var emptyId = new CheckoutRequest("Core", new Version(1, 0, 0), string.Empty);

            // Leaving out the client id behaves like passing an empty string, for both == and the
            // hash code, while a different request type makes the requests unequal.
            Assert.True(withoutId == emptyId);
            Assert.Equal(withoutId.GetHashCode(), emptyId.GetHashCode());
            Assert.NotEqual(withoutId, new CheckoutRequest("Core", new Version(1, 0, 0), RequestType.Family));
        }

        [Fact]
        public void SerialNumberInfo_DisplayNameIgnoresCase_SerialDoesNot()
        {
            // The display name is compared without regard to case and the hash code agrees; the
            // serial number is compared with case, so a lower-case serial makes the infos unequal.
            var info = new SerialNumberInfo("Core", new Version(1, 0, 0), "M12X34567", "Core Suite");

            var otherCase = new SerialNumberInfo("Core", new Version(1, 0, 0), "M12X34567", "CORE SUITE");
            Assert.True(info == otherCase);
            Assert.Equal(info.GetHashCode(), otherCase.GetHashCode());
            Assert.True(info != new SerialNumberInfo("Core", new Version(1, 0, 0), "m12x34567", "Core Suite"));
        }

        [Fact]
        public void VlaPolicyResult_NullAndZeroDiffer()
        {
            var none = new VlaPolicyResult("server", null, null, "x", VlaPolicyStatus.Success);

            // Each optional number keeps null apart from zero, so a result without a value differs
            // from one holding 0.
            Assert.True(none != new VlaPolicyResult("server", 0, null, "x", VlaPolicyStatus.Success));
            Assert.True(none != new VlaPolicyResult("server", null, 0, "x", VlaPolicyStatus.Success));
            Assert.True(none == new VlaPolicyResult("server", null, null, "x", VlaPolicyStatus.Success));
        }
    }
}
