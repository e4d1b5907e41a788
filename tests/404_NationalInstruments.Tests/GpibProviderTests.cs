using System;
using NationalInstruments.ParameterAssistant.GpibProviders;
using Xunit;

namespace NationalInstruments.ParameterAssistant.GpibProviders.Tests
{
    public class GpibProviderTests
    {
        [Fact]
        public void WithoutTheGpibDriver_MakingTheProviderReportsTheMissingLibrary()
        {
            // The provider asks the native driver for its boards before anything else.
            Assert.Throws<DllNotFoundException>(() => new GpibProvider());
        }
    }
}
