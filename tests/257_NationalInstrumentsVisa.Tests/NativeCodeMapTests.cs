/*
 * Checks, value by value, that each map turns the standard enumerations into native VISA codes and
 * back. It also checks that BidirectionalMap refuses any key that would break its two-way lookup.
 */
using System;
using System.Collections.Generic;
using Ivi.Visa;
using NationalInstruments.Visa.Internal;
using Xunit;

namespace NationalInstruments.Visa.Tests
{
    /// <summary>The translation between the standard enumerations and the native VISA codes.</summary>
    public class NativeCodeMapTests
    {
        [Fact]
        public void IOBuffersMap_DiscardingSelectsTheDiscardCodes()
        {
            // Read alone gives 16. The flag argument decides whether Read with Write gives 48 or
            // the discard code 192.
            Assert.Equal(16, IOBuffersMap.ToNative(IOBuffers.Read));
            Assert.Equal(48, IOBuffersMap.ToNative(IOBuffers.Read | IOBuffers.Write, false));
            Assert.Equal(192, IOBuffersMap.ToNative(IOBuffers.Read | IOBuffers.Write, true));
        }

        [Fact]
        public void AccessModesMap_CombinesFlagsAndRefusesUnknownOnes()
        {
            // 5 combines both flags' codes, LoadConfig being 4 as the reverse lookup shows. A flag
            // value with no entry throws KeyNotFoundException rather than passing through.
            Assert.Equal(5, AccessModesMap.ToNative(AccessModes.ExclusiveLock | AccessModes.LoadConfig));
            Assert.Equal(AccessModes.LoadConfig, AccessModesMap.ToStandard(4));
            Assert.Throws<KeyNotFoundException>(() => AccessModesMap.ToNative((AccessModes)2));
        }

        [Fact]
        public void ReadStatusMap_TellsWhyAReadCompleted()
        {
            // A zero status reads as EndReceived, and two success codes tell a termination
            // character apart from a full buffer.
            Assert.Equal(ReadStatus.EndReceived, ReadStatusMap.ToStandard(0));
            Assert.Equal(ReadStatus.TerminationCharacterEncountered, ReadStatusMap.ToStandard(0x3FFF0005));
            Assert.Equal(ReadStatus.MaximumCountReached, ReadStatusMap.ToStandard(0x3FFF0006));
        }

        [Fact]
        public void EventQueueStatusMap_ReadsTheQueueEmptySuccessCode()
        {
            Assert.Equal(EventQueueStatus.QueueEmpty, EventQueueStatusMap.ToStandard(0x3FFF0004));
        }

        [Fact]
        public void RemoteLocalModeMap_KeepsTheCodesOfEachKindOfSessionApart()
        {
            // The same member name maps to different codes in different enumerations: 3 for a
            // session's remote mode and 2 for a GPIB instrument's.
            Assert.Equal(3, RemoteLocalModeMap.ToNative(RemoteLocalMode.ConnectRemoteMode));
            Assert.Equal(2, RemoteLocalModeMap.ToNative(GpibInstrumentRemoteLocalMode.ConnectRemoteMode));
            Assert.Equal(4, RemoteLocalModeMap.ToNative(GpibInterfaceRemoteLocalMode.GpibControl));
        }

        [Fact]
        public void SerialStopBitsModeMap_RoundTripsTheTenthsOfABitCode()
        {
            // Stop bits are coded in tenths of a bit, so 1.5 is 15 and 2 is 20.
            Assert.Equal(15, SerialStopBitsModeMap.ToNative(SerialStopBitsMode.OneAndOneHalf));
            Assert.Equal(SerialStopBitsMode.Two, SerialStopBitsModeMap.ToStandard(20));
        }

        [Fact]
        public void FastDataChannelUseStreamingMap_StartsItsCodesAtOne()
        {
            // false is 1 and true is 2, so 0 has no entry and throws.
            Assert.Equal(2, FastDataChannelUseStreamingMap.ToNative(true));
            Assert.False(FastDataChannelUseStreamingMap.ToStandard(1));
            Assert.Throws<KeyNotFoundException>(() => FastDataChannelUseStreamingMap.ToStandard(0));
        }

        [Fact]
        public void BidirectionalMap_RefusesADuplicateOnEitherSideWithoutAHalfInsert()
        {
            var map = new BidirectionalMap<string, int> { { "a", 1 } };

            // Each failed Add leaves nothing on the other side: neither "b" nor 2 can be looked up
            // afterwards, and "a" still maps from 1.
            Assert.Throws<ArgumentException>(() => map.Add("b", 1));
            Assert.Throws<ArgumentException>(() => map.Add("a", 2));
            Assert.Throws<KeyNotFoundException>(() => map["b"]);
            Assert.Throws<KeyNotFoundException>(() => map[2]);
            Assert.Throws<ArgumentNullException>(() => map.Add(null, 3));
            Assert.Equal("a", map[1]);
        }
    }
}
