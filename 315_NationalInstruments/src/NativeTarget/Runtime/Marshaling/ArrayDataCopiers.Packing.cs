using System;
using System.Linq;
using System.Runtime.InteropServices;
using Google.FlatBuffers;
using NationalInstruments.PackedData;

namespace NationalInstruments.NativeTarget.Runtime.Marshaling
{
    /// <summary>
    /// The array pack and unpack routines of <see cref="ArrayDataCopiers"/>. A native array is a handle to a block that
    /// holds one 32-bit size per dimension and then, from the aligned data offset, the elements in row-major order.
    /// </summary>
    internal static partial class ArrayDataCopiers
    {
        /// <summary>
        /// Packs a dense 1D array of blittable elements as its raw bytes.
        /// </summary>
        private static unsafe PackedDataOffset PackBlittable1DArray(FlatBufferBuilder builder, byte* dataStart, int elementSize, int[] sizes)
        {
            var values = PackBytes(builder, dataStart, sizes[0] * elementSize);
            return new PackedDataOffset(PackedBlittable1DArrayValue.CreatePackedBlittable1DArrayValue(builder, sizes[0], values).Value);
        }

        /// <summary>
        /// Packs an array of blittable elements of any rank as its sizes and raw bytes.
        /// </summary>
        private static unsafe PackedDataOffset PackBlittableArray(FlatBufferBuilder builder, int rank, byte* dataStart, int elementSize, int[] sizes)
        {
            var values = PackBytes(builder, dataStart, ElementCount(sizes) * elementSize);
            var dimensions = PackedBlittableArrayValue.CreateDimensionsVector(builder, sizes);
            return new PackedDataOffset(PackedBlittableArrayValue.CreatePackedBlittableArrayValue(builder, dimensions, values).Value);
        }

        /// <summary>
        /// Packs an array as its sizes and one packed table per element.
        /// </summary>
        private static unsafe PackedDataOffset PackArray(FlatBufferBuilder builder, NativeDataPacker scalarPacker, int rank, byte* dataStart, int elementSize, int[] sizes)
        {
            var values = PackArrayElements(builder, scalarPacker, dataStart, elementSize, sizes);
            var dimensions = PackedArrayValue.CreateDimensionsVector(builder, sizes);
            return new PackedDataOffset(PackedArrayValue.CreatePackedArrayValue(builder, dimensions, values).Value);
        }

        private static unsafe VectorOffset PackBytes(FlatBufferBuilder builder, byte* data, int byteCount)
        {
            var bytes = new byte[byteCount];
            Marshal.Copy((IntPtr)data, bytes, 0, byteCount);
            builder.StartVector(1, byteCount, 1);
            builder.Add(bytes);
            return builder.EndVector();
        }

        private static unsafe void UnpackFromPackedBlittable1DArray(NativeMarshal marshaler, NativeDataType arrayType, long sizeOfRankSizes, int elementSize, long dataOffset, byte*** dataPointer, PackedBlittable1DArrayValue packedData)
        {
            var dataStart = PrepareArrayHandle(marshaler, dataPointer, new[] { packedData.Length }, dataOffset, elementSize);
            UnpackBytes(dataStart, packedData.GetValueArray());
        }

        private static unsafe void UnpackFromPackedBlittableArray(NativeMarshal marshaler, NativeDataType arrayType, int rank, long sizeOfRankSizes, int elementSize, long dataOffset, byte*** dataPointer, PackedBlittableArrayValue packedData)
        {
            var dataStart = PrepareArrayHandle(marshaler, dataPointer, packedData.GetDimensionsArray(), dataOffset, elementSize);
            UnpackBytes(dataStart, packedData.GetValueArray());
        }

        private static unsafe void UnpackFromPackedArray(NativeMarshal marshaler, NativeDataType arrayType, int rank, long sizeOfRankSizes, int elementSize, long dataOffset, byte*** dataPointer, NativeDataUnpacker scalarCopier, PackedArrayValue packedData)
        {
            var sizes = packedData.GetDimensionsArray();
            var dataStart = PrepareArrayHandle(marshaler, dataPointer, sizes, dataOffset, elementSize);
            var source = new PackedArrayValueUnpackingSource { PackedData = packedData };
            for (var i = 0; i < ElementCount(sizes); i++)
            {
                source.Index = i;
                scalarCopier.UnpackFromSource(dataStart + i * elementSize, source);
            }
        }

        private static unsafe void UnpackBytes(byte* dataStart, sbyte[] bytes)
        {
            fixed (sbyte* source = bytes)
            {
                Buffer.MemoryCopy(source, dataStart, bytes.Length, bytes.Length);
            }
        }

        private static int ElementCount(int[] sizes) => sizes.Aggregate(1, (count, size) => count * size);

        /// <summary>
        /// Sizes the array handle that <paramref name="dataPointer"/> points at for <paramref name="sizes"/> (a null
        /// handle is allocated), writes the sizes, clears the elements it grew by and returns where the elements start.
        /// </summary>
        private static unsafe byte* PrepareArrayHandle(NativeMarshal marshaler, byte*** dataPointer, int[] sizes, long dataOffset, int elementSize)
        {
            var byteCount = dataOffset + (long)ElementCount(sizes) * elementSize;
            long usedByteCount = 0;
            if (*dataPointer == null)
            {
                *dataPointer = (byte**)marshaler.InteropLibrary.DSNewHandle((UIntPtr)(ulong)byteCount);
            }
            else
            {
                var oldSizes = new int[sizes.Length];
                Marshal.Copy((IntPtr)(**dataPointer), oldSizes, 0, sizes.Length);
                usedByteCount = dataOffset + (long)ElementCount(oldSizes) * elementSize;
                marshaler.InteropLibrary.DSSetHandleSize((IntPtr)(*dataPointer), (UIntPtr)(ulong)byteCount);
            }

            var block = **dataPointer;
            if (byteCount > usedByteCount)
            {
                new Span<byte>(block + usedByteCount, (int)(byteCount - usedByteCount)).Clear();
            }

            Marshal.Copy(sizes, 0, (IntPtr)block, sizes.Length);
            return block + dataOffset;
        }

        private static partial class ArrayReader
        {
            /// <summary>
            /// Copies a blittable array of any rank at once, where the managed elements have the native element size:
            /// both lie in row-major order.
            /// </summary>
            public static bool TryCopySubsetOfArray(Type managedElementType, Array managedArray, IntPtr currentElement, int elementSize, int[] sizes)
            {
                return managedArray != null
                    && Marshal.SizeOf(managedElementType) == elementSize
                    && TryCopyEntireArrayAtOnce(managedArray, currentElement, elementSize);
            }
        }
    }
}
