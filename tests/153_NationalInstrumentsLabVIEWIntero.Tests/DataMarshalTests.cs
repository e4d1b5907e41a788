/*
 * Exercises DataMarshal against native memory built by hand. DataSpace allocates the record, a
 * VIParam array and one zeroed data block per terminal, and the Handle helpers build
 * pointer-to-block handles for strings and arrays. Each test either writes inputs through
 * DataMarshal and reads the raw bytes, or writes raw bytes and reads them back through
 * DataMarshal's output methods, so the layout is checked in both directions. Every block comes
 * from Alloc and is recorded in _blocks, and xUnit disposes the class after each test, which frees
 * them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using NationalInstruments.LabVIEW.Interop;
using Xunit;

namespace NationalInstruments.LabVIEW.Interop.Tests
{
    /// <summary>
    /// Drives DataMarshal as a generated client does, on a VI dataspace laid out here in native
    /// memory the way the runtime fills it: the type descriptor table, then one VIParam (data
    /// pointer, flags) per terminal, each terminal's data in its own zeroed block.
    /// </summary>
    public sealed class DataMarshalTests : IDisposable
    {
        /// <summary>
        /// Pointer width of the running process; every offset that depends on 4- versus 8-byte
        /// pointers is derived from it.
        /// </summary>
        private static readonly int PointerSize = IntPtr.Size;
        /// <summary>
        /// Every native block allocated by this test instance, freed only in Dispose, so handles
        /// stay valid for the whole test.
        /// </summary>
        private readonly List<IntPtr> _blocks = new List<IntPtr>();

        public void Dispose()
        {
            foreach (IntPtr block in _blocks)
                Marshal.FreeHGlobal(block);
        }

        /// <summary>
        /// AllocHGlobal leaves contents undefined, so the block is zeroed by copying a fresh byte
        /// array over it; the tests rely on unwritten terminals and handles reading as zero.
        /// </summary>
        private IntPtr Alloc(int size)
        {
            IntPtr block = Marshal.AllocHGlobal(size);
            Marshal.Copy(new byte[size], 0, block, size);
            _blocks.Add(block);
            return block;
        }

        /// <summary>Returns the dataspace; data[i] is terminal i's data, params its VIParam array.</summary>
        private IntPtr DataSpace(int terminals, out IntPtr[] data, out IntPtr parameters)
        {
            IntPtr dataSpace = Alloc(Marshal.SizeOf(typeof(EntryPointDSRec)));
            // Each VIParam takes two pointer widths, a data pointer then a flags word, so 3
            // terminals on 64-bit take 48 bytes.
            parameters = Alloc(terminals * 2 * PointerSize);
            // The record's first pointer field gets a zeroed table with one pointer slot per
            // terminal.
            Marshal.WriteIntPtr(dataSpace, Alloc(terminals * PointerSize));
            // Parameter is located with OffsetOf so the offset matches EntryPointDSRec on either
            // pointer width.
            Marshal.WriteIntPtr(dataSpace, Marshal.OffsetOf(typeof(EntryPointDSRec), "Parameter").ToInt32(), parameters);
            data = new IntPtr[terminals];
            for (int i = 0; i < terminals; i++)
            {
                // 128 bytes covers the largest layout used here, the waveform: 16-byte timestamp,
                // 8-byte dt, Y handle, then the error cluster.
                data[i] = Alloc(128);
                Marshal.WriteIntPtr(parameters, i * 2 * PointerSize, data[i]);
                // Flags start at 1 so the input tests can see them cleared to 0.
                Marshal.WriteInt32(parameters, i * 2 * PointerSize + PointerSize, 1);
            }
            return dataSpace;
        }

        /// <summary>A native handle: a pointer to a block holding bytes.</summary>
        private IntPtr Handle(byte[] bytes)
        {
            IntPtr block = Alloc(bytes.Length);
            Marshal.Copy(bytes, 0, block, bytes.Length);
            IntPtr handle = Alloc(PointerSize);
            Marshal.WriteIntPtr(handle, block);
            return handle;
        }

        private IntPtr StringHandle(string text)
        {
            // A string handle holds an Int32 length followed by the ASCII bytes with no
            // terminator; "Read.vi" becomes 7, then seven bytes.
            var bytes = new List<byte>(BitConverter.GetBytes(text.Length));
            bytes.AddRange(System.Text.Encoding.ASCII.GetBytes(text));
            return Handle(bytes.ToArray());
        }

        /// <summary>An array handle: one Int32 per dimension, elements aligned to their size on 64-bit.</summary>
        private IntPtr ArrayHandle(int[] dimensions, int elementSize, byte[] elements)
        {
            var bytes = new List<byte>();
            foreach (int length in dimensions)
                bytes.AddRange(BitConverter.GetBytes(length));
            // On 64-bit the dimension words are padded to a multiple of the element size: a 1D
            // double array has 4 bytes of dimension, so 4 zero bytes are added before the data. On
            // 32-bit the elements follow immediately.
            while (PointerSize == 8 && bytes.Count % elementSize != 0)
                bytes.Add(0);
            bytes.AddRange(elements);
            return Handle(bytes.ToArray());
        }

        private static byte[] Bytes(double[] values)
        {
            var bytes = new byte[values.Length * 8];
            // BlockCopy takes the doubles' in-memory bytes, so element order and byte order match
            // what the native side reads.
            Buffer.BlockCopy(values, 0, bytes, 0, bytes.Length);
            return bytes;
        }

        [Fact]
        public void ScalarInputsReachTheirTerminalsAndOutputsReadBack()
        {
            IntPtr[] data;
            IntPtr parameters;
            IntPtr dataSpace = DataSpace(4, out data, out parameters);

            DataMarshal.MarshalInputInt32(dataSpace, -5, 0);
            DataMarshal.MarshalInputDbl(dataSpace, 2.5, 1);
            DataMarshal.MarshalInputFxp(dataSpace, 1.5m, 2);
            DataMarshal.MarshalInputEnum16(dataSpace, DayOfWeek.Friday, 3);

            Assert.Equal(-5, Marshal.ReadInt32(data[0]));
            // The raw read shows fixed-point 1.5 stored in the 64-bit slot as 15000; it reads back
            // as 1.5 below.
            Assert.Equal(15000L, Marshal.ReadInt64(data[2]));
            Assert.Equal(-5, DataMarshal.MarshalOutputInt32(dataSpace, 0));
            Assert.Equal(2.5, DataMarshal.MarshalOutputDbl(dataSpace, 1));
            Assert.Equal(1.5m, DataMarshal.MarshalOutputFxp(dataSpace, 2));
            // The enum output needs the target type to turn the stored 16-bit value back into
            // DayOfWeek.
            Assert.Equal(DayOfWeek.Friday, DataMarshal.MarshalOutputEnum16(dataSpace, typeof(DayOfWeek), 3));
            // Passing an input clears its flags; reading an output leaves them.
            Assert.Equal(0, Marshal.ReadInt32(parameters, PointerSize));
            // Terminal 0's flags are set back to 1 so the next read can show that output
            // marshalling leaves them.
            Marshal.WriteInt32(parameters, PointerSize, 1);
            DataMarshal.MarshalOutputInt32(dataSpace, 0);
            Assert.Equal(1, Marshal.ReadInt32(parameters, PointerSize));
        }

        [Fact]
        public void TimestampsAreSecondsAndFractionSince1904Utc()
        {
            IntPtr[] data;
            IntPtr parameters;
            IntPtr dataSpace = DataSpace(2, out data, out parameters);
            DateTime halfPast = new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(0.5);
            // halfPast has a half-second fraction; before1904 lies just before the epoch in the
            // test name, so its whole seconds are negative.
            DateTime before1904 = new DateTime(1903, 12, 31, 23, 59, 59, DateTimeKind.Utc).AddTicks(2500000);

            DataMarshal.MarshalInputDateTime(dataSpace, halfPast, 0);
            DataMarshal.MarshalInputDateTime(dataSpace, before1904, 1);

            // The timestamp is a 64-bit unsigned fraction at offset 0 and a 64-bit signed seconds
            // count at offset 8, read here as little-endian words; halfPast's seconds, 3029529600,
            // fit in the low word, so the high word is 0.
            Assert.Equal(0L, Marshal.ReadInt32(data[0], 12));
            Assert.Equal(3029529600u, (uint)Marshal.ReadInt32(data[0], 8));
            // 0.5 s is 2^63 in units of 2^-64 s, so the fraction's high word is 0x80000000 and its
            // low word 0.
            Assert.Equal(0x80000000u, (uint)Marshal.ReadInt32(data[0], 4));
            Assert.Equal(0, Marshal.ReadInt32(data[0]));
            // A negative seconds count makes the high word of before1904's seconds all ones, -1.
            Assert.Equal(-1, Marshal.ReadInt32(data[1], 12));
            // Converting to UTC makes the comparison independent of the Kind the output returns.
            Assert.Equal(halfPast, DataMarshal.MarshalOutputDateTime(dataSpace, 0).ToUniversalTime());
            Assert.Equal(before1904, DataMarshal.MarshalOutputDateTime(dataSpace, 1).ToUniversalTime());
        }

        [Fact]
        public void ArrayOutputsKeepEveryElementOfEveryDimension()
        {
            IntPtr[] data;
            IntPtr parameters;
            IntPtr dataSpace = DataSpace(3, out data, out parameters);
            // A 2 by 3 double array: 8 bytes of dimensions need no padding, then six elements in
            // row-major order.
            Marshal.WriteIntPtr(data[0], ArrayHandle(new[] { 2, 3 }, 8, Bytes(new double[] { 1, 2, 3, 4, 5, 6 })));
            // Three UInt16 values as little-endian bytes; FF FF must come back as 65535, not as a
            // signed -1.
            Marshal.WriteIntPtr(data[2], ArrayHandle(new[] { 3 }, 2, new byte[] { 1, 0, 0xFF, 0xFF, 3, 0 }));
            // A digital table: transitions, then samples by signal.
            Marshal.WriteIntPtr(data[1], ArrayHandle(new[] { 2 }, 4, new byte[] { 0, 0, 0, 0, 1, 0, 0, 0 }));
            // The digital table's second field, one pointer width into the terminal data, holds
            // the 2 by 2 byte sample handle.
            Marshal.WriteIntPtr(data[1], PointerSize, ArrayHandle(new[] { 2, 2 }, 1, new byte[] { 0, 1, 1, 0 }));

            var matrix = (double[,])DataMarshal.MarshalOutputArray(dataSpace, typeof(double[,]), 0, IntPtr.Zero);
            DigitalTable table = DataMarshal.MarshalOutputDigitalTable(dataSpace, 1);
            var unsigned = (ushort[])DataMarshal.MarshalOutputArray(dataSpace, typeof(ushort[]), 2, IntPtr.Zero);

            Assert.Equal(new double[,] { { 1, 2, 3 }, { 4, 5, 6 } }, matrix);
            Assert.Equal(new[] { 0, 1 }, table.Transitions);
            Assert.Equal(new byte[,] { { 0, 1 }, { 1, 0 } }, table.YData);
            Assert.Equal(new ushort[] { 1, 65535, 3 }, unsigned);
        }

        [Fact]
        public void EmptyArrayHandlesGiveEmptyArraysOfTheRank()
        {
            IntPtr[] data;
            IntPtr parameters;
            IntPtr dataSpace = DataSpace(2, out data, out parameters);
            // Terminal 0 is left as a null handle; terminal 1 gets a handle whose first dimension
            // is 0 and which carries no elements.
            Marshal.WriteIntPtr(data[1], ArrayHandle(new[] { 0, 4 }, 4, new byte[0]));

            var none = (int[,])DataMarshal.MarshalOutputArray(dataSpace, typeof(int[,]), 0, IntPtr.Zero);
            var zeroRows = (int[,])DataMarshal.MarshalOutputArray(dataSpace, typeof(int[,]), 1, IntPtr.Zero);

            Assert.Empty(none);
            // The zero-length first dimension still yields a 0 by 4 array, so the second dimension
            // is kept.
            Assert.Equal(new[] { 0, 4 }, new[] { zeroRows.GetLength(0), zeroRows.GetLength(1) });
        }

        [Fact]
        public void ArrayInputsWriteDimensionsThenAlignedElements()
        {
            // InitMarshalArrayIn takes a slot holding a handle and writes into the handle's
            // 64-byte zeroed block.
            IntPtr handle = Handle(new byte[64]);
            IntPtr slot = Alloc(PointerSize);
            Marshal.WriteIntPtr(slot, handle);
            IntPtr block = Marshal.ReadIntPtr(handle);

            // For a 1D double array the call writes the length and every element, and returns the
            // address just past the dimension word and padding.
            IntPtr end = DataMarshal.InitMarshalArrayIn(slot, new double[] { 7, 8 }, DataMarshal.Marshal1DArray.Double);
            Assert.Equal(2, Marshal.ReadInt32(block));
            // Elements start at 8 on 64-bit, where the 4-byte length is padded to the double size,
            // and at 4 on 32-bit.
            int first = PointerSize == 8 ? 8 : 4;
            Assert.Equal(block.ToInt64() + first, end.ToInt64());
            Assert.Equal(8.0, BitConverter.Int64BitsToDouble(Marshal.ReadInt64(block, first + 8)));

            // Other ranks get their dimensions only; the elements go through the element writers.
            IntPtr element = DataMarshal.InitMarshalArrayIn(slot, new short[1, 2], DataMarshal.Marshal1DArray.Int16);
            // Each element write stores one Int16 and moves the pointer on by the given size, 2,
            // so the two values land at offsets 8 and 10.
            DataMarshal.MarshalElementInt16(ref element, 2, 11);
            DataMarshal.MarshalElementInt16(ref element, 2, -12);
            Assert.Equal(new[] { 1, 2 }, new[] { Marshal.ReadInt32(block), Marshal.ReadInt32(block, 4) });
            // Two Int32 dimensions make 8 bytes, already a multiple of 2, so the elements start at
            // offset 8 with no padding.
            Assert.Equal(new short[] { 11, -12 }, new[] { Marshal.ReadInt16(block, 8), Marshal.ReadInt16(block, 10) });

            IntPtr reader = new IntPtr(block.ToInt64() + 8);
            var read = new short[1, 2];
            // InitArrayIndex turns linear positions 0 and 1 into the indices [0,0] and [0,1] of
            // the 1 by 2 target.
            DataMarshal.MarshalOutputInt16InArray(ref reader, read, DataMarshal.InitArrayIndex(new[] { 1, 2 }, 2, 0), 2);
            DataMarshal.MarshalOutputInt16InArray(ref reader, read, DataMarshal.InitArrayIndex(new[] { 1, 2 }, 2, 1), 2);
            Assert.Equal(new short[,] { { 11, -12 } }, read);
        }

        [Fact]
        public void InitArrayIndexCountsRowMajor()
        {
            // Row-major with dimensions 2 by 3: linear 4 gives row 4 / 3 = 1 and column 4 % 3 = 1.
            Assert.Equal(new[] { 1, 1 }, DataMarshal.InitArrayIndex(new[] { 2, 3 }, 2, 4));
            // For 2 by 3 by 4: 15 / 12 = 1 remainder 3, then 3 / 4 = 0 remainder 3, giving 1, 0,
            // 3.
            Assert.Equal(new[] { 1, 0, 3 }, DataMarshal.InitArrayIndex(new[] { 2, 3, 4 }, 3, 15));
        }

        /// <summary>Lays out a double waveform: timestamp, dt, Y handle, error cluster, attributes.</summary>
        private IntPtr WaveformDataSpace(bool errorStatus)
        {
            IntPtr[] data;
            IntPtr parameters;
            IntPtr dataSpace = DataSpace(1, out data, out parameters);
            // The timestamp fills bytes 0 to 15, dt follows at 16 and the Y handle at 24.
            DataMarshal.MarshalInputDateTime(dataSpace, new DateTime(2020, 5, 1, 12, 0, 0, DateTimeKind.Utc), 0);
            Marshal.WriteInt64(data[0], 16, BitConverter.DoubleToInt64Bits(0.25));
            Marshal.WriteIntPtr(data[0], 24, ArrayHandle(new[] { 2 }, 8, Bytes(new double[] { 1.5, -1.5 })));
            // The error cluster starts right after the Y handle pointer with its status byte, code
            // and source handle; the field after it is never written and stays zero.
            int error = 24 + PointerSize;
            Marshal.WriteByte(data[0], error, (byte)(errorStatus ? 1 : 0));
            Marshal.WriteInt32(data[0], error + 4, 42);
            Marshal.WriteIntPtr(data[0], error + (PointerSize == 8 ? 8 : 5), StringHandle("Acquire.vi"));
            return dataSpace;
        }

        [Fact]
        public void WaveformOutputCarriesTimingAndSamples()
        {
            DoubleWaveform waveform = DataMarshal.MarshalOutputWaveform<double, DoubleWaveform>(WaveformDataSpace(false), 0);

            Assert.Equal(new DateTime(2020, 5, 1, 12, 0, 0, DateTimeKind.Utc), waveform.StartTime.ToUniversalTime());
            Assert.Equal(0.25, waveform.DeltaT);
            Assert.Equal(new[] { 1.5, -1.5 }, waveform.YData);
            Assert.Equal(42, waveform.WaveformError.Code);
            // The attributes field was never written, so its zero pointer yields null.
            Assert.Null(waveform.WaveformAttributes);
        }

        [Fact]
        public void WaveformWithErrorStatusIsRaised()
        {
            // With the status byte set, the output call raises the embedded error instead of
            // returning a waveform, and the message carries the code and the source.
            var e = Assert.Throws<VIAssemblyException>(() => DataMarshal.MarshalOutputWaveform<double, DoubleWaveform>(WaveformDataSpace(true), 0));

            Assert.Contains("42", e.Message);
            Assert.Contains("Acquire.vi", e.Message);
        }

        [Fact]
        public void ErrorClusterOutputReadsStatusCodeAndSource()
        {
            IntPtr[] data;
            IntPtr parameters;
            IntPtr dataSpace = DataSpace(1, out data, out parameters);
            // Status byte at offset 0; on 64-bit the code is aligned to 4 and the source handle to
            // 8, while on 32-bit they are packed at 1 and 5.
            Marshal.WriteByte(data[0], 1);
            Marshal.WriteInt32(data[0], PointerSize == 8 ? 4 : 1, -1074);
            Marshal.WriteIntPtr(data[0], PointerSize == 8 ? 8 : 5, StringHandle("Read.vi"));

            ErrorCluster error = DataMarshal.MarshalOutputErrorClusterNew(dataSpace, 0);
            var element = new ErrorCluster();
            // MarshalClusterFromLV returns the bytes the cluster occupies: 16 on 64-bit, and 1 + 4
            // + 4 = 9 on 32-bit.
            int size = element.MarshalClusterFromLV(data[0]);

            Assert.True(error.Status);
            Assert.Equal(-1074, error.Code);
            Assert.Equal("Read.vi", error.Source);
            Assert.Equal("Read.vi", element.Source);
            Assert.Equal(PointerSize == 8 ? 16 : 9, size);
        }

        [Fact]
        public void MissingDataSpaceOrRuntimeIsReportedWithItsMessage()
        {
            // A zero data space pointer is rejected with the same exception type and message as
            // the runtime constructor below.
            var noDataSpace = Assert.Throws<VIAssemblyException>(() => DataMarshal.MarshalInputInt32(IntPtr.Zero, 1, 0));
            var noRuntime = Assert.Throws<VIAssemblyException>(() => new LVRuntime(new[] { "Main.vi" }, "Client.dll", "24.0", false));

            Assert.Equal(Exceptionstrings.FailedinInitLVClient, noDataSpace.Message);
            Assert.False(string.IsNullOrEmpty(noDataSpace.Message));
            Assert.Equal(Exceptionstrings.FailedinInitLVClient, noRuntime.Message);
        }
    }
}
