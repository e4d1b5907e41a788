/*
 * Calls the marshaling copiers on native-layout data held in pinned arrays or HGlobal memory.
 * Copier binds non-public static copiers to the private delegates by name. Root finishes a
 * FlatBufferBuilder and opens its root table, so each packed value can be read back. Strings use
 * NativeString's slot, handle and block chain. Arrays are packed raw, per element, or copied at
 * once. Timestamps go through the native layout and the packed form. A type description built
 * bottom-up is converted to an NI type.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using Google.FlatBuffers;
using NationalInstruments.DataTypes;
using NationalInstruments.NativeTarget.Runtime.Marshaling;
using NationalInstruments.PackedData;
using Xunit;

namespace NationalInstruments.NativeTarget.Runtime.Tests
{
    /// <summary>
    /// The marshaling copiers on native-layout data held in managed memory: strings, arrays and timestamps packed into
    /// flat buffers and read back, and packed type descriptions read back as NI types.
    /// </summary>
    public unsafe class MarshalingTests
    {
        /// <summary>
        /// These four delegates mirror the signatures of non-public copier methods so Copier can
        /// bind to them.
        /// </summary>
        private delegate PackedDataOffset PackBlittable1D(FlatBufferBuilder builder, byte* dataStart, int elementSize, int[] sizes);
        private delegate PackedDataOffset PackBlittable(FlatBufferBuilder builder, int rank, byte* dataStart, int elementSize, int[] sizes);
        private delegate PackedDataOffset PackElements(FlatBufferBuilder builder, NativeDataPacker scalarPacker, int rank, byte* dataStart, int elementSize, int[] sizes);
        private delegate bool CopySubset(Type managedElementType, Array managedArray, IntPtr currentElement, int elementSize, int[] sizes);

        /// <summary>
        /// Finds a static method by name, public or not, and binds it to T. The detour through
        /// object lets the Delegate result be cast to the type parameter.
        /// </summary>
        private static T Copier<T>(Type type, string name) where T : class
        {
            return (T)(object)Delegate.CreateDelegate(typeof(T), type.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static));
        }

        /// <summary>
        /// Finish writes the root offset at the buffer's current Position. Reading that int and
        /// adding Position gives the root table's absolute index. Call it once per builder, after
        /// everything has been added.
        /// </summary>
        private static T Root<T>(FlatBufferBuilder builder, int offset) where T : struct, IFlatbufferObject
        {
            builder.Finish(offset);
            var buffer = builder.DataBuffer;
            var root = new T();
            root.__init(buffer.GetInt(buffer.Position) + buffer.Position, buffer);
            return root;
        }

        /// <summary>
        /// A native string: a handle to a block of a 32-bit byte count and the UTF-8 bytes.
        /// </summary>
        private static IntPtr[] NativeString(string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text);
            var block = Marshal.AllocHGlobal(sizeof(int) + bytes.Length);
            Marshal.WriteInt32(block, bytes.Length);
            Marshal.Copy(bytes, 0, block + sizeof(int), bytes.Length);
            // The handle points at the block, and the slot holds the handle's address.
            var handle = Marshal.AllocHGlobal(IntPtr.Size);
            Marshal.WriteIntPtr(handle, block);
            var slot = Marshal.AllocHGlobal(IntPtr.Size);
            Marshal.WriteIntPtr(slot, handle);
            // Returned as slot, handle, block: the copiers take the slot (native[0]) as their
            // buffer, and the caller frees all three.
            return new[] { slot, handle, block };
        }

        [Fact]
        public void StringsPackAsATableOrAsAClusterField()
        {
            var native = NativeString("Spannung µV");
            try
            {
                var builder = new FlatBufferBuilder(64);
                // With true, the string is packed as its own PackedStringValue table, which can
                // serve as a root.
                var table = ScalarDataCopiers.PackString(builder, true, native[0].ToPointer(), null, null);
                Assert.Equal("Spannung µV", Root<PackedStringValue>(builder, table.Value).Value);

                // Inside a cluster the string is packed bare and its offset stored in the field.
                builder = new FlatBufferBuilder(64);
                // With false, only the string is written; its offset becomes field 0 of a
                // one-field cluster.
                var bare = ScalarDataCopiers.PackString(builder, false, native[0].ToPointer(), null, null);
                PackedClusterValue.StartPackedClusterValue(builder, 1);
                PackedClusterValue.AddString(builder, new StringOffset(bare.Value), 0);
                var cluster = PackedClusterValue.EndPackedClusterValue(builder);
                Assert.Equal("Spannung µV", Root<PackedClusterValue>(builder, cluster.Value).GetString(0));
            }
            finally
            {
                native.ToList().ForEach(Marshal.FreeHGlobal);
            }
        }

        [Fact]
        public void BlittableArraysPackTheirElementsAsRawBytes()
        {
            var samples = new[] { 1.5, -2.25, 1e300 };
            var matrix = new[] { 1, 2, 3, 4, 5, 6 };
            fixed (double* sampleData = samples)
            fixed (int* matrixData = matrix)
            {
                var builder = new FlatBufferBuilder(64);
                // Three 8-byte elements, so 24 raw bytes are copied.
                var packed1D = Copier<PackBlittable1D>(typeof(ArrayDataCopiers), "PackBlittable1DArray")(builder, (byte*)sampleData, sizeof(double), new[] { 3 });
                Assert.Equal(samples, Root<PackedBlittable1DArrayValue>(builder, packed1D.Value).GetTypedArrayForPrimitiveTypes<double>());

                builder = new FlatBufferBuilder(64);
                // Rank 2 with sizes {2, 3} covers six 4-byte ints.
                var packed2D = Copier<PackBlittable>(typeof(ArrayDataCopiers), "PackBlittableArray")(builder, 2, (byte*)matrixData, sizeof(int), new[] { 2, 3 });
                var value = Root<PackedBlittableArrayValue>(builder, packed2D.Value);
                Assert.Equal(new[] { 2, 3 }, value.GetDimensionsArray());
                var unpacked = new int[6];
                // GetValueArray returns bytes; copying 24 of them (6 × 4) turns them back into the
                // six ints.
                Buffer.BlockCopy(value.GetValueArray(), 0, unpacked, 0, 24);
                Assert.Equal(matrix, unpacked);
            }
        }

        [Fact]
        public void OtherArraysPackOneTablePerElement()
        {
            // Elements 8 bytes apart (as in a cluster-aligned block), each packed by the element type's packer.
            var elements = new long[] { 7, 0, -9 };
            fixed (long* data = elements)
            {
                var builder = new FlatBufferBuilder(64);
                var intPacker = new NativeDataPacker(false, NativeDataPacker.PackInt);
                // The stride comes from elementSize (8), independent of the packer the elements
                // are handed to.
                var packed = Copier<PackElements>(typeof(ArrayDataCopiers), "PackArray")(builder, intPacker, 1, (byte*)data, sizeof(long), new[] { 3 });
                var array = Root<PackedArrayValue>(builder, packed.Value);

                Assert.Equal(new[] { 3 }, array.GetDimensionsArray());
                // Each element is its own table; .Value.Value unwraps the nullable table, then
                // reads its value.
                Assert.Equal(new[] { 7, 0, -9 }, Enumerable.Range(0, 3).Select(i => array.GetArrayElement<PackedInt32Value>(i).Value.Value));
            }
        }

        [Fact]
        public void ArraysOfAnyRankAreReadAtOnceWhenTheElementSizesMatch()
        {
            // ArrayReader is nested and non-public, so it is reached by reflection.
            var readerType = typeof(ArrayDataCopiers).GetNestedType("ArrayReader", BindingFlags.NonPublic);
            var copy = Copier<CopySubset>(readerType, "TryCopySubsetOfArray");
            var native = new short[] { 1, 2, 3, 4, 5, 6 };
            fixed (short* data = native)
            {
                var matrix = new short[2, 3];
                // The element sizes match (2 and 2), so the block is copied at once in row-major
                // order: 1..6 fills the rows {1,2,3} and {4,5,6}.
                Assert.True(copy(typeof(short), matrix, (IntPtr)data, sizeof(short), new[] { 2, 3 }));
                Assert.Equal(new short[,] { { 1, 2, 3 }, { 4, 5, 6 } }, matrix);

                // Native elements of another size than the managed ones are left to the element-wise copy.
                var wider = new short[3];
                // A native size of 4 against a managed short of 2 makes it return false without
                // touching the array, which stays all zeros.
                Assert.False(copy(typeof(short), wider, (IntPtr)data, sizeof(int), new[] { 3 }));
                Assert.Equal(new short[3], wider);
            }
        }

        [Fact]
        public void TimestampsRoundTripThroughTheNativeLayoutAndThePackedForm()
        {
            var time = new PrecisionDateTime(new DateTime(2024, 2, 29, 13, 45, 10, DateTimeKind.Utc)).AddSeconds(0.25);
            var buffer = Marshal.AllocHGlobal(16);
            var copy = Marshal.AllocHGlobal(16);
            try
            {
                MeasurementDataCopiers.WriteTimestamp(buffer.ToPointer(), time);
                // The fractions lie in the first 8 bytes, the seconds in the next 8.
                Assert.Equal(1UL << 62, (ulong)Marshal.ReadInt64(buffer));
                Assert.Equal(time, MeasurementDataCopiers.ReadTimestamp(buffer.ToPointer(), null, null));

                var builder = new FlatBufferBuilder(64);
                var packed = Copier<PackDataProcedure>(typeof(MeasurementDataCopiers), "PackTimestampForPacker")(builder, true, buffer.ToPointer(), null, null);
                var unpacker = new NativeDataUnpacker(Copier<UnpackProcedure>(typeof(MeasurementDataCopiers), "UnpackTimestamp"), null);
                // The unpacked copy lands in a second buffer, so reading it back proves the packed
                // form alone carries the value.
                unpacker.UnpackFromNonRootSource(copy.ToPointer(), Root<PackedTimeStampValue>(builder, packed.Value));
                Assert.Equal(time, MeasurementDataCopiers.ReadTimestamp(copy.ToPointer(), null, null));
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
                Marshal.FreeHGlobal(copy);
            }
        }

        [Fact]
        public void PackedTypeDescriptionsReadBackAsNITypes()
        {
            var builder = new FlatBufferBuilder(128);
            // FlatBuffers needs children written before parents: the int32 scalar first, then a
            // rank-2 array of it, the string scalar, and the cluster last.
            var element = PackedDataType.CreatePackedDataType(builder, AnyPackedType.PackedScalarType, PackedScalarType.CreatePackedScalarType(builder, AnyValue.PackedInt32Value).Value);
            var array = PackedDataType.CreatePackedDataType(builder, AnyPackedType.PackedArrayType, PackedArrayType.CreatePackedArrayType(builder, 2, true, element).Value);
            var text = PackedDataType.CreatePackedDataType(builder, AnyPackedType.PackedScalarType, PackedScalarType.CreatePackedScalarType(builder, AnyValue.PackedStringValue).Value);
            var fields = PackedClusterType.CreateFieldTypesVector(builder, new[] { array, text });
            var cluster = PackedDataType.CreatePackedDataType(builder, AnyPackedType.PackedClusterType, PackedClusterType.CreatePackedClusterType(builder, fields).Value);

            var type = Root<PackedDataType>(builder, cluster.Value).ToValriTor();

            Assert.True(type.IsCluster());
            var fieldTypes = type.GetFields().Select(field => field.GetDataType()).ToList();
            Assert.Equal(2, fieldTypes.Count);
            Assert.True(fieldTypes[0].IsArray());
            Assert.Equal(2, fieldTypes[0].GetRank());
            // The field order given to CreateFieldTypesVector is kept: the array first, the string
            // second.
            Assert.Equal(SolvaNia.Int32, fieldTypes[0].GetElementType());
            Assert.Equal(SolvaNia.String, fieldTypes[1]);
        }
    }
}
