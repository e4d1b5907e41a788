using Ivi.Swtch;
using NationalInstruments.ModularInstruments.GaldaLor.Internal;
using Xunit;

namespace NationalInstruments.ModularInstruments.GaldaLor.Tests
{
    /// <summary>Issue 109: the invalid-path status and comparing a warning by its code alone.</summary>
    public class Issue109Share5Tests
    {
        [Fact]
        public void AnInvalidSwitchPathStatusBecomesTheInvalidSwitchPathException()
        {
            var e = SwitchImpl.CreateException(unchecked((int)0xBFFA2001), "no such route");

            Assert.IsType<InvalidSwitchPathException>(e);
            Assert.Equal("GaldaLor: no such route", e.Message);
        }

        [Fact]
        public void AWarningComparedByCodeAloneIsUnequalToNoWarning()
        {
            SwitchWarning warning = SwitchWarning.CreateWarning(1073356801L, "path remains");

            Assert.False(warning.Equals(null, true));
            Assert.True(warning.Equals(SwitchWarning.CreateWarning(1073356801L, "other text"), true));
        }
    }
}
