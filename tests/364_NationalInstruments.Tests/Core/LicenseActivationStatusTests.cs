using System.Security;
using Xunit;

namespace NationalInstruments.Core.Tests
{
    /// <summary>
    /// The licence state of the framework stays with the licence: no caller outside the framework's key changes it.
    /// </summary>
    public class LicenseActivationStatusTests
    {
        [Fact]
        public void LicenceState_CannotBeChangedByAnUnsignedCaller()
        {
            Assert.Throws<SecurityException>(() => LicenseActivationStatus.ActivateFeature("Feature", "Id"));
            Assert.Throws<SecurityException>(() => LicenseActivationStatus.ProductLicenseCheckPassed = true);
            Assert.False(LicenseActivationStatus.IsFeatureActivated("Feature"));
            Assert.False(LicenseActivationStatus.ProductLicenseCheckPassed);
        }
    }
}
