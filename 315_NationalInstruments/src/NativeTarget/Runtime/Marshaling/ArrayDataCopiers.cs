/*
 * Builds, for one native array type, delegates that move array data between native buffers,
 * managed arrays and FlatBuffers packed form: a reader, a writer, a packer, an unpacker, and a
 * sub-array reader that follows a pointer to an array. Each factory inspects the element type once
 * and captures what the lambda needs: its native size, the offset of the first element after the
 * rank Int32 sizes, its scalar delegate, and whether it has a fast managed type. At call time the
 * lambda reads or writes the dimension sizes. It then copies the elements either as one memory
 * block when they are blittable, or one at a time through the scalar delegate in row-major order.
 * The nested ArrayReader reuses a previously returned managed array when its element type and
 * every dimension length match, so repeated reads can avoid allocating.
 */
using Google.FlatBuffers;
using NationalInstruments.PackedData;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using NationalInstruments.DataValues;

namespace NationalInstruments.NativeTarget.Runtime.Marshaling
{
    /// <summary>
    /// Helpers for marshaling array data.
    /// </summary>
    internal static partial class ArrayDataCopiers
    {
        /// <summary>
        /// Creates a reader for array data.
        /// </summary>
        /// <param name="marshaler">Marshaler responsible for marshaling the data.</param>
        /// <param name="arrayType">Native array type.</param>
        /// <returns>Array reader.</returns>
        internal static unsafe BufferToDataCopier CreateArrayReader(NativeMarshal marshaler, NativeDataType arrayType)
        {
            // ArrayRank is captured by every lambda below; the native layout of the array begins
            // with rank Int32 sizes, one per dimension.
            var rank = arrayType.ArrayRank;

            bool isClusterArray1D;
            long dataOffset;
            BufferToDataCopier scalarCopier;
            int elementSize;
            bool canFastCopy;
            Type managedElementType;

            using (NativeDataType elementType = marshaler.InteropLibrary.GetNativeDataTypeElementType(arrayType, 0))
            {
                elementSize = marshaler.InteropLibrary.GetNativeDataSize(elementType);
                // Offset of the first element from the start of the array data, computed for this
                // element type after rank * 4 bytes of sizes; the size block and the element data
                // are both addressed from that one origin.
                dataOffset = marshaler.InteropLibrary.GetNativeDataSpaceAlignmentOffset(elementType, sizeof(int) * rank);
                scalarCopier = marshaler.GetReader(elementType);

                // A non-null fast managed type marks the elements as copyable as raw memory;
                // otherwise the general managed type is used and elements go through scalarCopier.
                var fastManagedType = marshaler.GetManagedType(elementType, true);
                canFastCopy = fastManagedType != null;
                managedElementType = fastManagedType ?? marshaler.GetManagedType(elementType, false);

                // One-dimensional arrays of clusters take a separate path that returns a
                // ClusterFieldCollection rather than a managed Array.
                isClusterArray1D = managedElementType == typeof(ICluster) && rank == 1;
            }

            BufferToDataCopier read = (void* buffer, object data, NativeDataUpdateState dataUpdateState) =>
            {
                Debug.Assert(sizeof(int) * rank < Int32.MaxValue);

                bool arrayIsReused;
                
                object currentData = data;

                // When the update state carries cluster field data, the value to reuse comes from
                // that collection at ElementIndex instead of from data, which is expected to be
                // null here; the entry is cast to ReusableData, so it must be stored wrapped.
                if (dataUpdateState?.ClusterFieldData != null)
                {
                    Debug.Assert(dataUpdateState.ElementIndex >= 0);
                    Debug.Assert(data == null);

                    ClusterFieldCollection clusterFieldData = dataUpdateState.ClusterFieldData;
                    int elementIndex = dataUpdateState.ElementIndex;
                    
                    if (clusterFieldData[elementIndex] == null)
                    {
                        // A null entry is reported in debug builds, and the read continues as if
                        // there were no previous value.
                        Trace.Fail("native data update state can't reuse null cluster-field data");
                        arrayIsReused = false;
                        currentData = null;
                    }
                    else 
                    {
                        currentData = ((ReusableData)(object)clusterFieldData[elementIndex]).Value;
                        arrayIsReused = true;
                    }
                }
                else
                {
                    // Outside a cluster field, reuse is offered only when the caller passed a
                    // ReusableData that is marked reusable.
                    arrayIsReused = currentData is ReusableData && ((ReusableData)currentData).IsReusable; 
                }

                // Get packed data offset.
                var packedData = (byte*)buffer + (*(PackedDataOffset*)buffer).Value;

                // Get array sizes.
                int[] sizes = new int[rank];
                // The packed data begins with rank Int32 dimension sizes, which are copied into
                // sizes; the packed data itself is found through the PackedDataOffset at the very
                // start of the buffer.
                Marshal.Copy((IntPtr)packedData, sizes, 0, rank);
                // Element data begins dataOffset bytes after the start of the packed data, past
                // the sizes and any alignment padding.
                var dataStart = (IntPtr)packedData + (Int32)dataOffset;
                // Counts the size entries whose value, read as a PackedDataOffset, is below
                // dataOffset, and places the first element (count - 1) elements past dataStart, or
                // at dataStart when the count is 0 or 1; for example, rank 2 with both values
                // below dataOffset starts one elementSize past dataStart.
                var countOfSizeTDReadSoFar = 0;
                for (var i = 0; i < rank; i++)
                    if ((*(PackedDataOffset*)((IntPtr)packedData + sizeof(int) * i)).Value < dataOffset)
                        countOfSizeTDReadSoFar++;
                var currentElement = dataStart + elementSize * Math.Max(0, countOfSizeTDReadSoFar - 1);

                // Reuse current data where possible.
                bool reuseArrayElements = arrayIsReused && !isClusterArray1D;
                // Returns the previous managed array when its rank, element type and every
                // dimension length match sizes; otherwise it allocates a new one.
                var array = ArrayReader.ReuseOrCreateArray(currentData, managedElementType, sizes, out arrayIsReused);

                // If it's a cluster array, create a new collection.
                if (isClusterArray1D)
                {
                    // One-dimensional cluster arrays are always read into a new collection with
                    // one cluster per element, and the result is never wrapped as ReusableData.
                    return ArrayReader.GetOptimizedClusterFieldCollection(sizes[0], scalarCopier, (byte*) currentElement, elementSize);
                }

                // Allow fast copying regardless of reuse.
                if (canFastCopy)
                {
                    // The whole array is copied as one block only for rank 1 when elementSize
                    // equals dataOffset. Otherwise, or when pinning fails, a subset copy is tried,
                    // and if that also fails, the loop below copies each element.
                    if (rank == 1 && elementSize == dataOffset && ArrayReader.TryCopyEntireArrayAtOnce(array, currentElement, elementSize))
                        return reuseArrayElements ? ReusableData.Wrap(array) : array;

                    if (ArrayReader.TryCopySubsetOfArray(managedElementType, array, currentElement, elementSize, sizes))
                        return reuseArrayElements ? ReusableData.Wrap(array) : array;
                }

                // Copy one array element at a time.
                reuseArrayElements &= !ListHelper.IsReadOnly(array); // ReusableData can't be wrapped if array is read-only
                // Elements are visited in row-major order; with reuse, each existing element is
                // passed to scalarCopier wrapped, so the scalar reader may reuse it.
                ArrayReader.CopyArrayOneElementAtATime(array, scalarCopier, (byte*) currentElement, elementSize, sizes, reuseArrayElements);

                return reuseArrayElements ? ReusableData.Wrap(array) : array;
            };
            return new BufferToDataCopier(read);
        }

        /// <summary>
        /// Creates a packer for array data.
        /// </summary>
        /// <param name="marshaler">Marshaler responsible for marshaling the data.</param>
        /// <param name="arrayType">Native array type.</param>
        /// <returns>Array packer.</returns>
        internal static unsafe NativeDataPacker CreatePacker(NativeMarshal marshaler, NativeDataType arrayType)
        {
            var rank = arrayType.ArrayRank;

            long dataOffset;
            NativeDataPacker scalarPacker;
            int elementSize;
            bool canFastCopy;
            bool isClusterArray1D;

            using (NativeDataType elementType = marshaler.InteropLibrary.GetNativeDataTypeElementType(arrayType, 0))
            {
                elementSize = marshaler.InteropLibrary.GetNativeDataSize(elementType);
                dataOffset = marshaler.InteropLibrary.GetNativeDataSpaceAlignmentOffset(elementType, sizeof(int) * rank);
                scalarPacker = marshaler.GetPacker(elementType);

                var fastManagedType = marshaler.GetManagedType(elementType, true);
                canFastCopy = fastManagedType != null;

                var itemType = fastManagedType ?? marshaler.GetManagedType(elementType, false);
                isClusterArray1D = itemType == typeof(ICluster) && rank == 1;
            }

            // The force, customProperties and packingState arguments are not used here; the result
            // depends only on the native data.
            PackDataProcedure pack = (builder, force, nativeData, customProperties, packingState) =>
            {
                // SizeTs are stored as Int32's
                var sizes = new int[rank];
                // Reads the rank dimension sizes from the first rank Int32 values at nativeData;
                // the elements start dataOffset bytes after nativeData.
                for (var i = 0; i < rank; i++)
                    sizes[i] = ((int*)nativeData)[i];
                var firstElementOffset = dataOffset;
                var dataStart = (byte*) nativeData + firstElementOffset;

                if (canFastCopy)
                {
                    // Fast-copyable elements are packed as a blittable value, in the
                    // one-dimensional form when rank is 1 and elementSize equals dataOffset; any
                    // other element type is packed element by element through scalarPacker.
                    if (rank == 1 && elementSize == dataOffset)
                        return PackBlittable1DArray(builder, dataStart, elementSize, sizes);
                    return PackBlittableArray(builder, rank, dataStart, elementSize, sizes);
                }
                return PackArray(builder, scalarPacker, rank, dataStart, elementSize, sizes);
            };
            return new NativeDataPacker(true) {Pack = pack};
        }

        /// <summary>
        /// Packs every element of a flattened array through scalarPacker, in memory order, and
        /// returns a FlatBuffers vector of the resulting tables. The element count is the product
        /// of sizes seeded with 1, so sizes [2, 3] gives 6 elements and an empty sizes array gives
        /// 1.
        /// </summary>
        private static unsafe VectorOffset PackArrayElements(FlatBufferBuilder builder, NativeDataPacker scalarPacker, byte* dataStart, int elementSize, int[] sizes)
        {
            var numberOfElements = sizes.Aggregate(1, (count, size) => count * size);
            var currentElement = dataStart;

            // Build an array containing all the array elements
            var elements = new Offset<PackedClusterValue>[numberOfElements];
            for (var i = 0; i < numberOfElements; i++)
            {
                // Each element is packed with force set and no custom properties or state, and its
                // offset is reinterpreted as a PackedClusterValue table offset for the vector.
                var dataOffset = scalarPacker.Pack(builder, true, currentElement, null, null);
                elements[i] = new Offset<PackedClusterValue>(dataOffset.Value);
                currentElement += elementSize;
            }

            // Now create the array vector
            return builder.CreateVectorOfTables(elements);
        }

        /// <summary>
        /// Serializes the array's type description as a PackedArrayType that holds the rank,
        /// whether the elements are fast-copyable, and the packed element type.
        /// </summary>
        internal static Offset<PackedArrayType> PackType(NativeMarshal marshaler, FlatBufferBuilder builder, NativeDataType arrayType)
        {
            var rank = arrayType.ArrayRank;

            Offset<PackedDataType> elementTypeOffset;
            bool isFastManagedType;
            using (NativeDataType elementType = marshaler.InteropLibrary.GetNativeDataTypeElementType(arrayType, 0))
            {
                // The element type is packed before the array table is created, because a
                // FlatBuffers table can only reference objects already written to the builder.
                elementTypeOffset = marshaler.PackType(builder, elementType);
                isFastManagedType = marshaler.GetManagedType(elementType, true) != null;
            }
            return PackedArrayType.CreatePackedArrayType(builder, rank, isFastManagedType, elementTypeOffset);
        }

        /// <summary>
        /// Creates an unpacker for array data.
        /// </summary>
        /// <param name="marshaler">Marshaler responsible for marshaling the data.</param>
        /// <param name="arrayType">Native array type.</param>
        /// <returns>Array unpacker.</returns>
        internal static unsafe NativeDataUnpacker CreateUnpacker(NativeMarshal marshaler, NativeDataType arrayType)
        {
            var rank = arrayType.ArrayRank;
            // GetArrayInfo also returns the element type through its out parameter; that type is
            // disposed by the using block below once its size, offset and unpacker are taken.
            NativeDataLibrary.DimInfo[] dimInfos = marshaler.InteropLibrary.GetArrayInfo(arrayType, out var elementType);
            long sizeOfRankSizes = rank * sizeof(int);

            long dataOffset;
            NativeDataUnpacker scalarCopier;
            int elementSize;
            Type fastCopyType;
            using (elementType)
            {
                elementSize = marshaler.InteropLibrary.GetNativeDataSize(elementType);
                dataOffset = marshaler.InteropLibrary.GetNativeDataSpaceAlignmentOffset(elementType, sizeOfRankSizes);
                scalarCopier = marshaler.GetUnpacker(elementType);

                fastCopyType = marshaler.GetManagedType(elementType, true);
            }

            //If none of the dimensions were seen as fixed, ignore the dimInfo
            if (dimInfos.All(info => info.ArrayType == NativeDataLibrary.ArrayType.Variable))
                dimInfos = null;

            // The packed form is chosen from the element type alone: a PackedBlittable1DArrayValue
            // for rank 1 with a fast type, a PackedBlittableArrayValue for other ranks with a fast
            // type, and a PackedArrayValue otherwise. The source must hold that same form.
            UnpackProcedure unpack = (void* nativeData, IUnpackingSource data) =>
            {
                // nativeData is read as a byte***, so the helpers receive the address where the
                // array handle is stored.
                var dataPointer = (byte***) nativeData;

                if (rank == 1 && fastCopyType != null)
                {
                    var packedData = data.Value<PackedBlittable1DArrayValue>().Value;
                    UnpackFromPackedBlittable1DArray(
                        marshaler,
                        arrayType,
                        sizeOfRankSizes,
                        elementSize,
                        dataOffset,
                        dataPointer,
                        packedData);
                }
                else if (fastCopyType != null)
                {
                    var packedData = data.Value<PackedBlittableArrayValue>().Value;
                    UnpackFromPackedBlittableArray(
                        marshaler, 
                        arrayType, 
                        rank, 
                        sizeOfRankSizes, 
                        elementSize, 
                        dataOffset, 
                        dataPointer, 
                        packedData);
                }
                else
                {
                    var packedData = data.Value<PackedArrayValue>().Value;
                    UnpackFromPackedArray(
                        marshaler,
                        arrayType,
                        rank,
                        sizeOfRankSizes,
                        elementSize,
                        dataOffset,
                        dataPointer,
                        scalarCopier,
                        packedData);
                }
            };
            
            // Makes the same choice of form as unpack, but reads the packed array from element i
            // of a packed cluster, for arrays held as cluster fields.
            UnpackFromClusterProcedure unpackFromCluster = (void* nativeData, PackedClusterValue data, int i) =>
            {
                var dataPointer = (byte***) nativeData;
                if (rank == 1 && fastCopyType != null)
                {
                    var packedData = data.GetClusterElement<PackedBlittable1DArrayValue>(i).Value;
                    UnpackFromPackedBlittable1DArray(
                        marshaler,
                        arrayType,
                        sizeOfRankSizes,
                        elementSize,
                        dataOffset,
                        dataPointer,
                        packedData);
                }
                else if (fastCopyType != null)
                {
                    var packedData = data.GetClusterElement<PackedBlittableArrayValue>(i).Value;
                    UnpackFromPackedBlittableArray(
                        marshaler, 
                        arrayType, 
                        rank, 
                        sizeOfRankSizes, 
                        elementSize, 
                        dataOffset, 
                        dataPointer,
                        packedData);
                }
                else
                {
                    var packedData = data.GetClusterElement<PackedArrayValue>(i).Value;
                    UnpackFromPackedArray(
                        marshaler,
                        arrayType,
                        rank,
                        sizeOfRankSizes,
                        elementSize,
                        dataOffset,
                        dataPointer,
                        scalarCopier,
                        packedData);
                }
            };
            // The unpacker carries both procedures, so the array can be unpacked either as a
            // top-level value or as a field of a cluster.
            return new NativeDataUnpacker(unpack, unpackFromCluster);
        }

        // try to get the specialized access to the source and target array
        private static UnpackArrayFromArraySegmentDelegate GetDelegatetoUnpackArrayFromArraySegment(Type fastCopyType)
        {
            // Maps each of the twelve listed primitive and complex element types to the matching
            // ArraySegment unwrapper. Any other type gives null, and the writer then treats data
            // that is not an IList as empty.
            UnpackArrayFromArraySegmentDelegate unpackArrayFromArraySegment;
            if (fastCopyType == typeof (float))
                unpackArrayFromArraySegment = UnpackArrayFromArraySegment<float>;
            else if (fastCopyType == typeof (double))
                unpackArrayFromArraySegment = UnpackArrayFromArraySegment<double>;
            else if (fastCopyType == typeof (sbyte))
                unpackArrayFromArraySegment = UnpackArrayFromArraySegment<sbyte>;
            else if (fastCopyType == typeof (short))
                unpackArrayFromArraySegment = UnpackArrayFromArraySegment<short>;
            else if (fastCopyType == typeof (int))
                unpackArrayFromArraySegment = UnpackArrayFromArraySegment<int>;
            else if (fastCopyType == typeof (long))
                unpackArrayFromArraySegment = UnpackArrayFromArraySegment<long>;
            else if (fastCopyType == typeof (byte))
                unpackArrayFromArraySegment = UnpackArrayFromArraySegment<byte>;
            else if (fastCopyType == typeof (ushort))
                unpackArrayFromArraySegment = UnpackArrayFromArraySegment<ushort>;
            else if (fastCopyType == typeof (uint))
                unpackArrayFromArraySegment = UnpackArrayFromArraySegment<uint>;
            else if (fastCopyType == typeof (ulong))
                unpackArrayFromArraySegment = UnpackArrayFromArraySegment<ulong>;
            else if (fastCopyType == typeof (ComplexSingle))
                unpackArrayFromArraySegment = UnpackArrayFromArraySegment<ComplexSingle>;
            else if (fastCopyType == typeof (ComplexDouble))
                unpackArrayFromArraySegment = UnpackArrayFromArraySegment<ComplexDouble>;
            else
                unpackArrayFromArraySegment = null;
            return unpackArrayFromArraySegment;
        }

        /// <summary>
        /// Unboxes data as ArraySegment&lt;T&gt; and exposes its backing array, start offset and
        /// element count; data of any other type makes the unboxing cast throw
        /// InvalidCastException.
        /// </summary>
        private static void UnpackArrayFromArraySegment<T>(object data, out IList list, out int offset, out long count)
        {
            var segment = (ArraySegment<T>) data;
            list = segment.Array;
            offset = segment.Offset;
            count = segment.Count;
        }

        /// <summary>
        /// Creates a writer for array data.
        /// </summary>
        /// <param name="marshaler">Marshaler responsible for marshaling the data.</param>
        /// <param name="arrayType">Native array type.</param>
        /// <returns>Array writer.</returns>
        internal static unsafe DataToBufferCopier CreateArrayWriter(NativeMarshal marshaler, NativeDataType arrayType)
        {
            var rank = arrayType.ArrayRank;
            // Hold onto array type that isn't disposed until writer is disposed
            var dimInfos = marshaler.InteropLibrary.GetArrayInfo(arrayType, out var elementType);

            // In the native block the rank Int32 sizes come first, and the elements begin
            // dataOffset bytes from the start.
            long sizeOfRankSizes = rank * sizeof(int);
            long dataOffset;
            DataToBufferCopier scalarCopier;
            int elementSize;
            Type fastCopyType;
            
            UnpackArrayFromArraySegmentDelegate unpackArrayFromArraySegment = null;
            using (elementType)
            {
                elementSize = marshaler.InteropLibrary.GetNativeDataSize(elementType);
                dataOffset = marshaler.InteropLibrary.GetNativeDataSpaceAlignmentOffset(elementType, sizeOfRankSizes);
                scalarCopier = marshaler.GetWriter(elementType);

                fastCopyType = marshaler.GetManagedType(elementType, true);
            }

            //If none of the dimensions were seen as fixed, ignore the dimInfo
            if (dimInfos.All(info => info.ArrayType == NativeDataLibrary.ArrayType.Variable))
                dimInfos = null;

            // try to get the specialized access to the source and target array
            if (fastCopyType != null)
            {
                // Only fast-copyable element types are accepted wrapped in an ArraySegment.
                unpackArrayFromArraySegment = GetDelegatetoUnpackArrayFromArraySegment(fastCopyType);
            }
            // The array handle at the buffer is sized for the array and gets its sizes; blittable elements of the
            // managed size are copied at once, others one at a time in row-major order.
            DataToBufferCopier write = (void* buffer, object data) =>
            {
                // An IList is used whole, and a supported ArraySegment gives its backing array,
                // start and count; null or any other data yields a count of 0.
                IList list = data as IList;
                int start = 0;
                long count = list?.Count ?? 0;
                if (list == null && data != null && unpackArrayFromArraySegment != null)
                {
                    unpackArrayFromArraySegment(data, out list, out start, out count);
                }

                var sizes = new int[rank];
                for (var i = 0; i < rank; i++)
                {
                    // A multidimensional Array of the same rank supplies each dimension's length,
                    // and any other input sets every dimension to count. For example, a
                    // double[2,3] gives sizes [2, 3] and count 6, since an Array's IList count is
                    // its total length.
                    sizes[i] = rank > 1 && list is Array array && array.Rank == rank ? array.GetLength(i) : (int)count;
                }

                // The handle is prepared from sizes before the empty check, so sizes are passed to
                // PrepareArrayHandle even for empty or null input.
                var dataStart = PrepareArrayHandle(marshaler, (byte***)buffer, sizes, dataOffset, elementSize);
                if (count == 0)
                {
                    return;
                }

                // A block copy needs the managed element size to equal the native one. Then count
                // * elementSize bytes are copied from start elements into the pinned backing
                // array; for example, a segment of 8-byte doubles at offset 2 begins 16 bytes in.
                if (fastCopyType != null && Marshal.SizeOf(fastCopyType) == elementSize)
                {
                    var pinned = PinArray(list);
                    // Pinning fails for arrays such as string[], and those fall through to the
                    // element loop.
                    if (pinned.IsAllocated)
                    {
                        try
                        {
                            NativeMethods.CopyMemory((IntPtr)dataStart, pinned.AddrOfPinnedObject() + start * elementSize, (IntPtr)(count * elementSize));
                            return;
                        }
                        finally
                        {
                            // The handle is freed even if the copy throws, so the array is not
                            // left pinned.
                            pinned.Free();
                        }
                    }
                }

                var element = dataStart;
                // Elements are written in enumeration order, which is row-major for a
                // multidimensional Array, skipping to start and taking count items as a segment
                // requires.
                foreach (var item in list.Cast<object>().Skip(start).Take((int)count))
                {
                    scalarCopier(element, item);
                    element += elementSize;
                }
            };
            return new DataToBufferCopier(write);
        }

        /// <summary>
        /// Returns a pinned handle to the array, or an unallocated default handle when pinning
        /// throws ArgumentException; callers check IsAllocated and free only allocated handles.
        /// </summary>
        [DebuggerStepThrough]
        private static GCHandle PinArray(IList array)
        {
            try
            {
                return GCHandle.Alloc(array, GCHandleType.Pinned);
            }
            catch (ArgumentException) // Can't pin array type 'System.String[]'.
            {
                return new GCHandle();
            }
        }

        /// <summary>
        /// Reads a sub-array by following the pointer stored in the buffer to a full array and
        /// reading that array with an ordinary array reader.
        /// </summary>
        internal static unsafe BufferToDataCopier CreateSubArrayReader(NativeMarshal marshaler, NativeDataType nativeSubArrayType)
        {
            // The sub-array type is checked into the TdrCache's permanent types before the full
            // array type is derived from it.
            var permanentSubArrayType = marshaler.TdrCache.CheckInPermanentType(nativeSubArrayType);

            BufferToDataCopier arrayReader;
            using (NativeDataType nativeArrayType = marshaler.InteropLibrary.GetArrayTypeFromSubArrayType(permanentSubArrayType))
            {
                // The array reader's lambda does not capture the array type, so disposing it right
                // after this call does not affect later reads.
                arrayReader = CreateArrayReader(marshaler, nativeArrayType);
            }

            return new BufferToDataCopier(
                (void* nativeData, object data, NativeDataUpdateState updateState) =>
                {
                    var arraysFromPointer = (IntPtr*)nativeData; // Get the pointer from the buffer that points to the array
                    return arrayReader((void*)*arraysFromPointer, data, updateState);
                });
        }

        internal static DataToBufferCopier CreateSubArrayWriter(NativeDataType nativeType)
        {
            // Every call throws, so sub-array types have no writer.
            throw new NativeMarshalException("Can't write sub-arrays.");
        }

        /// <summary>
        /// Presents one element of a PackedArrayValue as an unpacking source; Value returns the
        /// table at Index, so Index must be set to the wanted element before each call.
        /// </summary>
        private class PackedArrayValueUnpackingSource : IUnpackingSource
        {
            public PackedArrayValue PackedData { get; set; }
            public int Index { get; set; }

            public Nullable<TTable> Value<TTable>() where TTable : struct, IFlatbufferObject
            {
                return PackedData.GetArrayElement<TTable>(Index);
            }
        }

        /// <summary>
        /// Signature shared by the ArraySegment unwrappers: the segment's backing list, its start
        /// offset and its element count.
        /// </summary>
        private delegate void UnpackArrayFromArraySegmentDelegate(object data, out IList list, out int offset, out long count);

        private static partial class ArrayReader
        {
            /// <summary>
            /// Retrieves an optimized cluster field collection, if possible.
            /// </summary>
            public static unsafe ClusterFieldCollection GetOptimizedClusterFieldCollection(int length, BufferToDataCopier scalarCopier, byte* currentElement, int elementSize)
            {
                var array = new ClusterFieldCollection(length);

                for (var i = 0; i < length; i++)
                {
                    // Each cluster is read fresh, with no existing data or update state, and the
                    // cast requires the scalar reader to return an ICluster.
                    var x = scalarCopier(currentElement, null, null);
                    array[i] = (ICluster)x;
                    currentElement += elementSize;
                }

                return array;
            }

            /// <summary>
            /// Reuses an existing array, if possible.
            /// </summary>
            public static Array ReuseOrCreateArray(object currentData, Type managedElementType, int[] sizes, out bool isReuse)
            {
                var result = ReusableData.UnwrapTo<Array>(currentData);
                // isReuse is true only when the previous array matches in rank, element type and
                // every dimension length.
                isReuse = IsMatch(result, managedElementType, sizes);
                if (!isReuse)
                    return CreateManagedArray(managedElementType, sizes);

                return result;
            }

            /// <summary>
            /// Determines if an array matches the specified type and sizes.
            /// </summary>
            private static bool IsMatch(Array array, Type managedElementType, int[] sizes)
            {
                // A null array, a different rank or a different element type rules out reuse
                // before any length is compared; for example, a previous int[3] against sizes [4]
                // fails only at the length check.
                if (array == null ||
                    sizes.Length != array.Rank ||
                    managedElementType != ListHelper.GetElementType(array))
                    return false;

                for (var i = 0; i < sizes.Length; i++)
                {
                    if (sizes[i] != array.GetLength(i))
                        return false;
                }

                return true;
            }

            private static Array CreateManagedArray(Type managedElementType, int[] sizes)
            {
                try
                {
                    // Returns null instead of throwing when the allocation runs out of memory.
                    return Array.CreateInstance(managedElementType, sizes);
                }
                catch (OutOfMemoryException)
                {
                    return null;
                }
            }

            /// <summary>
            /// Copies managedArray.Length * elementSize bytes from native memory into the pinned
            /// managed array, using the native elementSize for every managed element; returns false
            /// without copying when the array cannot be pinned.
            /// </summary>
            public static bool TryCopyEntireArrayAtOnce(Array managedArray, IntPtr currentElement, int elementSize)
            {
                var gcAlloc = PinArray(managedArray);
                if (gcAlloc.IsAllocated)
                {
                    try
                    {
                        NativeMethods.CopyMemory(gcAlloc.AddrOfPinnedObject(), currentElement, (IntPtr) (managedArray.Length*elementSize));
                        return true;
                    }
                    finally
                    {
                        gcAlloc.Free();
                    }
                }

                return false;
            }

            public static unsafe void CopyArrayOneElementAtATime(Array managedArray, BufferToDataCopier scalarCopier, byte* dataStart, int elementSize, int[] sizes, bool reuseArrayElements)
            {
                var currentElement = dataStart;
                var rank = managedArray.Rank;
                var indices = new int[rank];

                // An array with any zero dimension has Length 0 and returns here; without this
                // check, the do loop would still read one element.
                if (managedArray.Length == 0)
                    return;

                int i;
                do
                {
                    // With reuse, the existing managed element is passed wrapped so the scalar
                    // reader can reuse it; otherwise the reader gets null and creates a new value.
                    var data = reuseArrayElements ? ReusableData.Wrap(managedArray.GetValue(indices)) : null;
                    var x = scalarCopier(currentElement, data, null);
                    managedArray.SetValue(x, indices);
                    currentElement += elementSize;

                    // Advances the indices like an odometer with the last dimension fastest,
                    // matching the row-major native layout. For sizes [2, 3] the order is (0,0),
                    // (0,1), (0,2), (1,0), (1,1), (1,2); after the last one every index wraps, i
                    // reaches -1 and the loop ends.
                    for (i = rank - 1; i >= 0; i--)
                    {
                        if (++indices[i] != sizes[i])
                            break;
                        indices[i] = 0;
                    }
                } while (i >= 0);
            }
        }
    }
}
