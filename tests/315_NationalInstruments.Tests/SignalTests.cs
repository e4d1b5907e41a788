/*
 * Reads SignalDataInfo the way the runtime hands it over: three pointers in one structure, passed
 * by address. FromNative writes RawSignalData into HGlobal memory and reads it back as
 * SignalDataInfo, so both must share one field layout. The test checks that the id pointer decodes
 * as UTF-8 text. Equality follows the pointer values: an equal string at another address compares
 * unequal. A zero tdr pointer reports null.
 */
using System;
using System.Runtime.InteropServices;
using NationalInstruments.Restricted.NativeTarget.Runtime;
using Xunit;

namespace NationalInstruments.NativeTarget.Runtime.Tests
{
    /// <summary>
    /// Signal data handed over by the runtime: three native pointers, read and compared as the callbacks do.
    /// </summary>
    public class SignalTests
    {
        /// <summary>
        /// Sequential layout, so the three pointers sit in order: id, data, tdr.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct RawSignalData
        {
            public IntPtr SignalId;
            public IntPtr Data;
            public IntPtr Tdr;
        }

        private static SignalDataInfo FromNative(IntPtr signalId, IntPtr data, IntPtr tdr)
        {
            // The runtime passes the structure by pointer; it is read the way the marshaler reads it.
            var raw = Marshal.AllocHGlobal(Marshal.SizeOf<RawSignalData>());
            try
            {
                // False because raw is freshly allocated and holds no old structure to release.
                Marshal.StructureToPtr(new RawSignalData { SignalId = signalId, Data = data, Tdr = tdr }, raw, false);
                return Marshal.PtrToStructure<SignalDataInfo>(raw);
            }
            finally
            {
                Marshal.FreeHGlobal(raw);
            }
        }

        [Fact]
        public void SignalsAreComparedByAddressAndTheirIdIsDecoded()
        {
            var id = Utf8Marshaler.GetInstance(string.Empty).MarshalManagedToNative("Température");
            // Same text in a separate allocation, so address equality and text equality can be
            // told apart.
            var sameText = Utf8Marshaler.GetInstance(string.Empty).MarshalManagedToNative("Température");
            try
            {
                var signal = FromNative(id, new IntPtr(0x1000), new IntPtr(0x2000));

                Assert.Equal("Température", signal.MarshalSignalId());
                Assert.True(signal == FromNative(id, new IntPtr(0x1000), new IntPtr(0x2000)));
                Assert.Equal(signal.GetHashCode(), FromNative(id, new IntPtr(0x1000), new IntPtr(0x2000)).GetHashCode());
                // Equal text at a different address is unequal, so ids compare by pointer, not by
                // content.
                Assert.False(signal.Equals(FromNative(sameText, new IntPtr(0x1000), new IntPtr(0x2000))));
                // Differs only by one in the tdr pointer, which is enough to make them unequal.
                Assert.True(signal != FromNative(id, new IntPtr(0x1000), new IntPtr(0x2001)));
                Assert.False(signal.DataTdr.IsNull());
                Assert.True(FromNative(id, IntPtr.Zero, IntPtr.Zero).DataTdr.IsNull());
            }
            finally
            {
                Marshal.FreeHGlobal(id);
                Marshal.FreeHGlobal(sameText);
            }
        }
    }
}
