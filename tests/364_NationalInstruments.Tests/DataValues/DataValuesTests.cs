/*
 * Tests of data values. They cover how Number converts to double, how ArrayElementIndex is parsed
 * and used to address arrays and lists, read and write locking with versions on
 * NativeDataWrapperArray2D, splitting a 2-D array into buffers through its type descriptor, and
 * packing values into shared memory and reading them back. DecomposeWithDescriptor and
 * PackAndUnpack are the shared paths: the first looks up the descriptor for the value's type, and
 * the second packs into a SharedMemoryAllocator and unpacks from the returned position.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Numerics;
using NationalInstruments.Core;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataTypes;
using NationalInstruments.PackedData;
using Xunit;

namespace NationalInstruments.DataValues.Tests
{
    /// <summary>
    /// The data values of the core: numbers of any precision, array indices, lockable native data and its
    /// decomposition into buffers, and values packed into flat buffers for the browser controls.
    /// </summary>
    public class DataValuesTests
    {
        [Fact]
        public void ANumberConvertsToTheNearestDoubleKeepingTheSpecialValues()
        {
            // Ordinary, tiny, huge and infinite doubles must survive conversion to Number and back
            // exactly.
            foreach (var value in new[] { 0.1, -1e300, double.Epsilon, double.PositiveInfinity, double.NegativeInfinity })
            {
                Assert.Equal(value, ((Number)value).ToDouble());
            }
            Assert.True(double.IsNaN(((Number)double.NaN).ToDouble()));
            // Negative zero keeps its sign: 1 divided by the converted value is negative infinity.
            Assert.Equal(double.NegativeInfinity, 1 / ((Number)(-0.0)).ToDouble());

            // 2^53 + 1 lies halfway between two doubles and rounds to the even one; 2^53 + 3 rounds up.
            var twoTo53 = BigInteger.Pow(2, 53);
            Assert.Equal(9007199254740992.0, ((Number)(twoTo53 + 1)).ToDouble());
            Assert.Equal(9007199254740996.0, ((Number)(twoTo53 + 3)).ToDouble());
            // Dividing Numbers 1 by 3 must give the same double as dividing the doubles directly.
            Assert.Equal(1.0 / 3.0, ((Number)1 / (Number)3).ToDouble());
            // Adding the Numbers for 0.1 and 0.2 gives the same result as double addition,
            // 0.30000000000000004.
            Assert.Equal(0.30000000000000004, ((Number)0.1 + (Number)0.2).ToDouble());
            Assert.Equal(0.5, Convert.ToDouble((Number)0.5));
        }

        [Fact]
        public void AnArrayElementIndexIsConvertedToTextAndBackAndAddressesArraysAndLists()
        {
            // The converter comes from TypeDescriptor, so text such as "1,2" converts both ways
            // through the standard component-model API.
            var converter = TypeDescriptor.GetConverter(typeof(ArrayElementIndex));
            var index = (ArrayElementIndex)converter.ConvertFromInvariantString("1,2");
            Assert.Equal(new[] { 1, 2 }, index.IndexData);
            Assert.Equal("1,2", converter.ConvertToInvariantString(index));
            // An empty component between two commas is rejected with NotSupportedException.
            Assert.Throws<NotSupportedException>(() => converter.ConvertFromInvariantString("1,,2"));

            var matrix = new int[2, 3];
            // In a 2 by 3 matrix, {1, 2} is the last element, which GetLastIndex also returns. Row
            // 2 is out of range, and a one-part index does not match the rank of 2.
            Assert.True(index.IsIndexInArray(matrix));
            index.SetArrayValue(matrix, 7);
            Assert.Equal(7, matrix[1, 2]);
            Assert.Equal(new[] { 1, 2 }, ArrayElementIndex.GetLastIndex(matrix).IndexData);
            Assert.False(new ArrayElementIndex(new[] { 2, 0 }).IsIndexInArray(matrix));
            Assert.False(new ArrayElementIndex(new[] { 1 }).IsIndexInArray(matrix));

            var list = new List<string> { "a", "b" };
            // A list is addressed by a single index, so the two-part index does not fit it.
            Assert.True(new ArrayElementIndex(new[] { 1 }).IsIndexInArray(list));
            Assert.Equal("b", new ArrayElementIndex(new[] { 1 }).GetArrayValue(list));
            Assert.False(index.IsIndexInArray(list));

            // A block is enumerated row by row.
            var block = ArrayElementIndex.EnumerateIndexBlock(new ArrayElementIndex(new[] { 0, 1 }), new ArrayElementIndex(new[] { 1, 2 }));
            // Both corners are included, so the block from 0,1 to 1,2 holds four indices.
            Assert.Equal(new[] { "0,1", "0,2", "1,1", "1,2" }, block.Select(item => item.ToString()));
            // A start column of 5 after the end column of 2 is rejected.
            Assert.ThrowsAny<ArgumentException>(() => ArrayElementIndex.EnumerateIndexBlock(new ArrayElementIndex(new[] { 0, 5 }), new ArrayElementIndex(new[] { 1, 2 })));
        }

        [Fact]
        public void NativeDataIsReadBySeveralOrWrittenByOneAndEachWriteMakesANewVersion()
        {
            var data = new NativeDataWrapperArray2D<int>(new[,] { { 1, 2 } });
            // The write attempt below fails only because copyReader is still open.
            var copy = data.CreateShallowCopy();
            uint version;
            // A shallow copy shares the lock: its reader keeps the original from being written.
            var copyReader = copy.GetReadLockedDataView();
            Assert.True(data.IsReadLockHeld);
            using (var first = data.GetReadLockedDataView())
            {
                // The version is read while the first view is open and is compared after one write
                // below.
                version = ((IReadLockedArrayView)first).Version;
            }
            // With the 50 ms timeout, TryGetWriteLockedDataView returns false instead of waiting
            // for the copy's reader to go away.
            Assert.False(data.TryGetWriteLockedDataView(50, out IWriteLockedDataView<int[,]> _));
            copyReader.Dispose();
            using (var writer = data.GetWriteLockedDataView())
            {
                writer.Value[0, 1] = 5;
                // While the writer is open, even a read is refused.
                Assert.False(data.TryGetReadLockedDataView(50, out IReadLockedDataView<int[,]> _));
            }
            using (var reader = data.GetReadLockedDataView())
            {
                Assert.Equal(5, reader.Value[0, 1]);
                // One write raised the version by exactly one.
                Assert.Equal(version + 1, ((IReadLockedArrayView)reader).Version);
            }
            Assert.False(data.IsReadLockHeld);
        }

        /// <summary>
        /// The descriptor registered for T is cast to IOpMultiSample to reach Decompose, and null
        /// is passed as its second argument.
        /// </summary>
        private static IList<IBuffer> DecomposeWithDescriptor<T>(T value) where T : class
        {
            var descriptor = (IOpMultiSample<T>)DataTypeDescriptors.GetDescriptorInstance<T>();
            return descriptor.Decompose(value, null);
        }

        [Fact]
        public void A2DArrayDecomposesIntoRowAndColumnIndicesAndItsData()
        {
            // The 2 by 3 array gives three buffers: the row index of each element, its column
            // index, and the values in row-major order.
            var buffers = DecomposeWithDescriptor(new NativeDataWrapperArray2D<double>(new[,] { { 1.0, 2.0, 3.0 }, { 4.0, 5.0, 6.0 } }));
            Assert.Equal(3, buffers.Count);
            Assert.Equal(new[] { 0, 0, 0, 1, 1, 1 }, (IList<int>)buffers[0]);
            Assert.Equal(new[] { 0, 1, 2, 0, 1, 2 }, (IList<int>)buffers[1]);
            Assert.Equal(new[] { 1.0, 2.0, 3.0, 4.0, 5.0, 6.0 }, (IList<double>)buffers[2]);
            Assert.All(buffers.Take(2), buffer => Assert.Contains(IndexBufferTrait.Instance, buffer.Traits));
        }

        /// <summary>
        /// Packing returns the start position inside allocator.Buffer, and the packed value runs
        /// from there to the end of the buffer, so the span covers exactly that part.
        /// </summary>
        private static T PackAndUnpack<T>(T value)
        {
            var allocator = new SharedMemoryAllocator();
            int position = NIPackedDataAdaptor.PackDataIntoSharedMemory(allocator, value);
            return NIPackedDataAdaptor.UnpackValue<T>(new Span<byte>(allocator.Buffer, position, allocator.Buffer.Length - position));
        }

        [Fact]
        public void ValuesPackedIntoSharedMemoryAreReadBack()
        {
            // Larger than the allocator's first block, so the memory grows at its front while building.
            var large = Enumerable.Range(0, 1000).ToArray();
            Assert.Equal(large, PackAndUnpack(large));
            Assert.Equal(new[,] { { 1.5, 2.5 }, { 3.5, 4.5 }, { 5.5, 6.5 } }, PackAndUnpack(new[,] { { 1.5, 2.5 }, { 3.5, 4.5 }, { 5.5, 6.5 } }));
            // A non-ASCII character checks that strings read back unchanged.
            Assert.Equal("héllo", PackAndUnpack("héllo"));
            Assert.Equal(new[] { "a", "bc" }, PackAndUnpack(new[] { "a", "bc" }));
            Assert.Equal(-7L, PackAndUnpack(-7L));

            var allocator = new SharedMemoryAllocator();
            int position = NIPackedDataAdaptor.PackDataIntoSharedMemory(allocator, 2.25);
            // The root is read straight from the FlatBuffers ByteBuffer at the same position and
            // unpacked against the Double type of SolvaNia.Factory.
            var packed = PackedDataValue.GetRootAsPackedDataValue(new Google.FlatBuffers.ByteBuffer(allocator.Buffer, position));
            Assert.Equal(2.25, NIPackedDataAdaptor.UnpackValue(packed, SolvaNia.Factory.Double));
        }
    }
}
