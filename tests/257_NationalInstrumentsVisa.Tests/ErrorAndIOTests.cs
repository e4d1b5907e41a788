/*
 * Calls the VISA error checker, the message-based session's timeout check, the version decoder and
 * the Disposable base directly with fixed inputs, without opening any session, and checks what
 * each returns or throws.
 */
using System;
using Ivi.Visa;
using NationalInstruments.Visa.Internal;
using Xunit;

namespace NationalInstruments.Visa.Tests
{
    /// <summary>Status checks, argument checks, timeouts and the values decoded from native attributes.</summary>
    public class ErrorAndIOTests
    {
        [Fact]
        public void CheckStatusAndThrow_PassesSuccessAndWarningCodes_AndThrowsOnErrors()
        {
            // A zero status and the sync success code both pass without throwing.
            ErrorChecker.CheckStatusAndThrow(0);
            ErrorChecker.CheckStatusAndThrow(ErrorChecker.VisaSuccessSyncCode);

            // An error status is described by the native library; without it the failure still surfaces as a VisaException.
            Assert.ThrowsAny<VisaException>(() => ErrorChecker.CheckStatusAndThrow(VisaStatusCode.ErrorTimeout));
        }

        [Fact]
        public void CheckBufferCapacityAndThrow_NamesTheArgumentThatDoesNotFit()
        {
            var buffer = new byte[10];
            // Index 2 plus count 8 ends exactly at the buffer's length of 10, so it fits.
            ErrorChecker.CheckBufferCapacityAndThrow(buffer, 2, "index", 8);

            // Count 9 from index 2 runs to 11, past 10, and the error names "count". An index of
            // 10 is past the end even with count 0, and that error takes the name passed in.
            var tooLong = Assert.Throws<ArgumentOutOfRangeException>(() => ErrorChecker.CheckBufferCapacityAndThrow(buffer, 2, "index", 9));
            Assert.Equal("count", tooLong.ParamName);
            var pastEnd = Assert.Throws<ArgumentOutOfRangeException>(() => ErrorChecker.CheckBufferCapacityAndThrow(buffer, 10, "index", 0));
            Assert.Equal("index", pastEnd.ParamName);
        }

        [Fact]
        public void CheckTimeoutAndThrow_OnATimeout_CarriesTheBytesReceivedFromTheIndex()
        {
            // The two 9 bytes before index 2 and the trailing 0 lie outside the received range, so
            // ReceivedData must be exactly bytes 2 and 3.
            var buffer = new byte[] { 9, 9, (byte)'4', (byte)'2', 0 };

            var timeout = Assert.Throws<IOTimeoutException>(() => MessageBasedSessionImpl.CheckTimeoutAndThrow(VisaStatusCode.ErrorTimeout, buffer, 2, 2));

            Assert.Equal(2, timeout.ActualCount);
            Assert.Equal(new byte[] { (byte)'4', (byte)'2' }, timeout.ReceivedData);
        }

        [Fact]
        public void CheckTimeoutAndThrow_WithNothingReceived_HasNoData_AndIgnoresOtherStatuses()
        {
            var timeout = Assert.Throws<IOTimeoutException>(() => MessageBasedSessionImpl.CheckTimeoutAndThrow(VisaStatusCode.ErrorTimeout, new byte[4], 0, 0));
            Assert.Null(timeout.ReceivedData);

            // 0x3FFF0005, the status ReadStatusMap reads as a termination character, is not a
            // timeout and does not throw.
            MessageBasedSessionImpl.CheckTimeoutAndThrow(0x3FFF0005, new byte[4], 0, 3);
        }

        [Fact]
        public void FormatVersion_UnpacksMajorMinorAndBuild()
        {
            // The top 12 bits are the major number, the next 12 the minor and the low 8 the build.
            // For example, 0x00500100 gives major 5, minor 0x001 and build 0x00.
            Assert.Equal(new Version(5, 1, 0), Session.FormatVersion(0x00500100));
            Assert.Equal(new Version(0x123, 0x456, 0x78), Session.FormatVersion(0x12345678));
            // A value with the top bit set must not sign-extend into the major number.
            Assert.Equal(new Version(0xFFF, 0, 0), Session.FormatVersion(unchecked((int)0xFFF00000)));
        }

        [Fact]
        public void Disposable_ReleasesOnce_AndRefusesUseAfterwards()
        {
            var resource = new CountingDisposable();
            resource.CheckDisposedAndThrow();

            // The second Dispose must not run DisposeManagedResources again, which the count of 1
            // confirms.
            resource.Dispose();
            resource.Dispose();

            Assert.Equal(1, resource.Released);
            Assert.True(resource.IsDisposed);
            Assert.Throws<ObjectDisposedException>(() => resource.CheckDisposedAndThrow());
        }

        private sealed class CountingDisposable : Disposable
        {
            public int Released;

            protected override void DisposeManagedResources()
            {
                Released++;
            }
        }
    }
}
