/*
 * Checks that both ZalvaRen constructors fail clearly when the native library cannot be loaded.
 * Opening by resource name throws DllNotFoundException directly, while opening by handle wraps it
 * in an ArgumentException on instrumentHandle.
 */
using System;
using Xunit;

namespace NationalInstruments.ModularInstruments.ZalvaRen.Tests
{
    /// <summary>Opening ZalvaRen sessions where the native driver library is not installed.</summary>
    public class SessionTests
    {
        [Fact]
        public void OpeningAResourceWithoutTheDriverReportsTheMissingLibrary()
        {
            Assert.Throws<DllNotFoundException>(() => new ZalvaRen("PXI1Slot2", false, false));
        }

        [Fact]
        public void AHandleWhoseDriverPrefixCannotBeReadIsRejectedAsInvalid()
        {
            var e = Assert.Throws<ArgumentException>(() => new ZalvaRen(new IntPtr(42)));

            Assert.Equal("instrumentHandle", e.ParamName);
            Assert.IsType<DllNotFoundException>(e.InnerException);
        }
    }
}
