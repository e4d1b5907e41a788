/*
 * Checks that the licensed types refuse construction with a LicenseException naming the type whose
 * license was checked.
 */
using System.ComponentModel;
using Xunit;
using WebDataSource = NationalInstruments.NetworkVariable.WebForms.NetworkVariableDataSource;
using FormsDataSource = NationalInstruments.NetworkVariable.WindowsForms.NetworkVariableDataSource;

namespace NationalInstruments.NetworkVariable.Tests
{
    /// <summary>
    /// The readers, writers, subscribers and both data sources check their license before they touch the network
    /// variable engine; no license is found, so each is refused.
    /// </summary>
    public class NetworkVariableLicenseTests
    {
        [Fact]
        public void AReaderIsRefusedWithoutALicense()
        {
            LicenseException e = Assert.Throws<LicenseException>(() => new NetworkVariableReader<double>(@"\\localhost\system\double"));
            // The reader's refusal names NetworkVariableManager, not the reader type.
            Assert.Equal(typeof(NetworkVariableManager), e.LicensedType);
        }

        [Fact]
        public void TheWindowsFormsDataSourceIsRefusedWithoutALicense()
        {
            LicenseException e = Assert.Throws<LicenseException>(() => new FormsDataSource());
            // Each data source names itself as the licensed type.
            Assert.Equal(typeof(FormsDataSource), e.LicensedType);
        }

        [Fact]
        public void TheWebDataSourceIsRefusedWithoutALicense()
        {
            LicenseException e = Assert.Throws<LicenseException>(() => new WebDataSource());
            Assert.Equal(typeof(WebDataSource), e.LicensedType);
        }

        [Fact]
        public void AQuietLicenseCheckAnswersNotLicensed()
        {
            // LicenseManager.IsValid returns false instead of throwing.
            Assert.False(LicenseManager.IsValid(typeof(NetworkVariableManager)));
        }
    }
}
