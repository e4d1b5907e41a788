/*
 * Checks how TelveRex sessions fail on a machine where the native driver library cannot be loaded.
 * It also checks that the advanced property service refuses an attribute ID outside the Int32
 * range.
 */
using System;
using NationalInstruments.ModularInstruments.TelveRex.Internal;
using Xunit;

namespace NationalInstruments.ModularInstruments.TelveRex.Tests
{
    /// <summary>Opening TelveRex sessions where the native driver library is not installed.</summary>
    public class SessionTests
    {
        [Fact]
        public void OpeningAResourceWithoutTheDriverReportsTheMissingLibrary()
        {
            // Opening from a resource name reaches the native library, so its absence surfaces
            // directly as a DllNotFoundException.
            Assert.Throws<DllNotFoundException>(() => new TelveRex("PXI1Slot2", false, false, "Simulate=1"));
        }

        [Fact]
        public void AHandleWhoseDriverPrefixCannotBeReadIsRejectedAsInvalid()
        {
            // 42 is an arbitrary handle value. The failed prefix read comes back as an
            // ArgumentException naming the parameter, with the library error kept as its inner
            // exception.
            var e = Assert.Throws<ArgumentException>(() => new TelveRex(new IntPtr(42)));

            Assert.Equal("instrumentHandle", e.ParamName);
            // The message comes from the driver's message table.
            Assert.StartsWith("TelveRex: The instrument handle is not a valid TelveRex session.", e.Message);
            Assert.IsType<DllNotFoundException>(e.InnerException);
        }

        [Fact]
        public void AnAttributeIdBeyondInt32IsRefusedBeforeTheDriverIsAsked()
        {
            var service = new AdvancedPropertyAccessService(new ScopeAdvancedPropertyAccessServiceImpl(null));

            // int.MaxValue + 1 is 2147483648, the first value that does not fit in Int32. The
            // refusal happens even though the service was built with null.
            var e = Assert.Throws<InvalidOperationException>(() => service.GetAttributeInt32((long)int.MaxValue + 1, string.Empty));

            Assert.Contains("attributeIdentifier cannot be 2147483648", e.Message);
        }
    }
}
