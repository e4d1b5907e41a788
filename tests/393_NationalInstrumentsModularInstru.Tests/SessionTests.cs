using System;
using Xunit;

namespace NationalInstruments.ModularInstruments.GaldaLor.Tests
{
    /// <summary>Opening GaldaLor sessions where the native driver library is not installed.</summary>
    public class SessionTests
    {
        [Fact]
        public void OpeningAResourceWithoutTheDriverReportsTheMissingLibrary()
        {
            Assert.Throws<DllNotFoundException>(() => new GaldaLor("PXI1Slot2", false, false));
        }

        [Fact]
        public void OpeningWithATopologyWithoutTheDriverReportsTheMissingLibrary()
        {
            Assert.Throws<DllNotFoundException>(() => new GaldaLor("PXI1Slot2", SwitchDeviceTopology.DeviceConfiguredTopology, true, false));
        }

        [Fact]
        public void AHandleWhoseDriverPrefixCannotBeReadIsRejectedAsInvalid()
        {
            // The prefix query fails (here: no driver library), and that failure counts as a foreign handle; the
            // message comes from the driver's string table.
            var e = Assert.Throws<ArgumentException>(() => new GaldaLor(new IntPtr(42)));

            Assert.Equal("instrumentHandle", e.ParamName);
            Assert.StartsWith("GaldaLor: The instrument handle is not an open GaldaLor session.", e.Message);
            Assert.IsType<DllNotFoundException>(e.InnerException);
        }
    }
}
