using System;
using Xunit;

namespace NationalInstruments.ModularInstruments.DrateMex.Tests
{
    /// <summary>Opening DrateMex sessions where the native driver library is not installed.</summary>
    public class SessionTests
    {
        [Fact]
        public void OpeningAResourceWithoutTheDriverReportsTheMissingLibrary()
        {
            Assert.Throws<DllNotFoundException>(() => new DrateMex("PXI1Slot2", false, false));
        }

        [Fact]
        public void AZeroInstrumentHandleIsRejectedBeforeTheDriverIsAsked()
        {
            var e = Assert.Throws<ArgumentException>(() => new DrateMex(IntPtr.Zero));

            Assert.Equal("instrumentHandle", e.ParamName);
            Assert.StartsWith("Invalid instrument handle.", e.Message);
        }

        [Fact]
        public void AHandleWhoseDriverPrefixCannotBeReadIsRejectedAsInvalid()
        {
            // The prefix query fails (here: no driver library), and that failure counts as a foreign handle.
            var e = Assert.Throws<ArgumentException>(() => new DrateMex(new IntPtr(42)));

            Assert.Equal("instrumentHandle", e.ParamName);
            Assert.IsNotType<DllNotFoundException>(e.InnerException);
        }
    }
}
