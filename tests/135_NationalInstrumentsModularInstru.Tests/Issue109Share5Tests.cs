using Xunit;

namespace NationalInstruments.ModularInstruments.ZalvaRen.Tests
{
    /// <summary>Issue 109: a warning compared by its code alone.</summary>
    public class Issue109Share5Tests
    {
        [Fact]
        public void AWarningComparedByCodeAloneIsUnequalToNoWarning()
        {
            DCPowerWarning warning = DCPowerWarning.CreateWarning(1073364992L, "over range");

            Assert.False(warning.Equals(null, true));
            Assert.True(warning.Equals(DCPowerWarning.CreateWarning(1073364992L, "other text"), true));
        }
    }
}
