using System;
using NationalInstruments.Lumberjack.DAQmx;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using Xunit;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Tests
{
    /// <summary>
    /// A driver return code becomes an exception: success passes, a code with the application's own text throws it
    /// without asking the driver, any other code stops with the driver's own error (the driver is absent here).
    /// </summary>
    public class DAQmxErrorTests
    {
        [Fact]
        public void ReturnCodesThrowWithTheirDescription()
        {
            DAQmxException.ThrowOnError(0, null);

            var moduleMismatch = Assert.Throws<DAQmxException>(() => DAQmxException.ThrowOnError(-201399, null));
            Assert.Equal(-201399, moduleMismatch.Code);
            Assert.Equal(LocalizedStrings.ModuleMismatchErrorMessage, moduleMismatch.Message);

            Assert.Throws<DllNotFoundException>(() => DAQmxException.ThrowOnError(-200000, null));
        }
    }
}
