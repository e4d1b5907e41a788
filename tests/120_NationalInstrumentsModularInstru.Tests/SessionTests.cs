/*
 * Constructs SelbeDor sessions where the native driver library is absent. The tests check which
 * arguments are refused before the driver is called, and that the missing library surfaces as
 * DllNotFoundException. Both the resource-name constructor and the instrument-handle constructor
 * are covered.
 */
using System;
using Xunit;

namespace NationalInstruments.ModularInstruments.SelbeDor.Tests
{
    /// <summary>Opening SelbeDor sessions where the native driver library is not installed.</summary>
    public class SessionTests
    {
        [Fact]
        public void OpeningAResourceWithoutTheDriverReportsTheMissingLibrary()
        {
            Assert.Throws<DllNotFoundException>(() => new SelbeDor("PXI1Slot3", false, false));
        }

        [Fact]
        public void AnEmptyResourceNameIsRejectedBeforeTheDriverIsAsked()
        {
            // An empty resource name is reported as ArgumentNullException, not as
            // ArgumentException, and the test checks it names resourceName.
            var e = Assert.Throws<ArgumentNullException>(() => new SelbeDor(string.Empty, false, false));

            Assert.Equal("resourceName", e.ParamName);
        }

        [Fact]
        public void ANullOptionStringIsRejectedBeforeTheDriverIsAsked()
        {
            var e = Assert.Throws<ArgumentNullException>(() => new SelbeDor("PXI1Slot3", false, false, null));

            Assert.Equal("optionString", e.ParamName);
        }

        [Fact]
        public void AZeroInstrumentHandleIsRejected()
        {
            // A zero handle is refused as an ArgumentException naming instrumentHandle, before any
            // prefix query.
            var e = Assert.Throws<ArgumentException>(() => new SelbeDor(IntPtr.Zero));

            Assert.Equal("instrumentHandle", e.ParamName);
        }

        [Fact]
        public void AHandleWhoseDriverPrefixCannotBeReadCannotBeAdopted()
        {
            // The prefix query fails (here: no driver library), and the failure is passed on as the cause.
            var e = Assert.Throws<InvalidOperationException>(() => new SelbeDor(new IntPtr(42)));

            Assert.IsType<DllNotFoundException>(e.InnerException);
        }
    }
}
