/*
 * Checks that the served config's firmware update address is used when it is not empty, and that
 * an empty one falls back to the default's.
 */
using System.Xml.Linq;
using Xunit;

namespace NationalInstruments.X3.Base.Tests
{
    /// <summary>The served app config merged over the bundled default (SafeLegoAppConfig).</summary>
    public sealed class AppConfigMergeTests
    {
        private static LegoAppConfig Config(string firmwareUpdateUrl)
        {
            // The smallest XML these tests pass to the config, with the firmware address then set
            // through the property.
            return new LegoAppConfig(XDocument.Parse("<config><defaults><locale>en-us</locale></defaults><app-specifics /></config>")) { FirmwareUpdateURL = firmwareUpdateUrl };
        }

        [Fact]
        public void TheServedFirmwareAddressWinsOverTheDefaultUnlessEmpty()
        {
            Assert.Equal("http://served.test/fw", new SafeLegoAppConfig(Config("http://served.test/fw"), Config("http://default.test/fw")).FirmwareUpdateURL);
            Assert.Equal("http://default.test/fw", new SafeLegoAppConfig(Config(string.Empty), Config("http://default.test/fw")).FirmwareUpdateURL);
        }
    }
}
