using System.ComponentModel;
using Xunit;

namespace NationalInstruments.MeasurementStudio.Tools.Visa.Tests
{
    public class VisaProviderTests
    {
        [Fact]
        public void WithoutTheVisaLibrary_NoBusIsListed_AndTheProviderStillShowsItsEntry()
        {
            // Each bus's search goes to the native VISA library; without it every bus is dropped, not the provider.
            var provider = new VisaResourcesProvider();

            Assert.Empty(provider.GetProperties());
            PropertyDescriptor entry = provider.Descriptor;
            Assert.Equal("VISA", entry.Name);
        }
    }
}
