/*
 * Converts .NET arrays and other enumerables into packed-array FlatBuffer tables, and reads them
 * back into .NET arrays. On the packing side, values of a primitive element type go into one raw
 * vector in a blittable table. Other values are packed one at a time through NIPackedDataAdaptor
 * and collected as a vector of offsets next to a dimensions vector. On the unpacking side, the
 * requested array type T selects which of the three table layouts to read. The whole array is then
 * rebuilt with its original shape, recursing through reflection for jagged arrays. Every vector is
 * finished before its table is started, because a FlatBuffer table cannot be built while another
 * object is open.
 */
using Google.FlatBuffers;
using NationalInstruments.PackedData;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace NationalInstruments.Core
{
    internal static class NIPackedArrayDataAdaptor
    {
        /// <summary>
        /// Packs a sequence whose length is not known in advance, so it records exactly one
        /// dimension. For example, a list of 3 ints gives dimensions [3] and a value vector of 3
        /// offsets. An empty sequence gives dimensions [0] and an empty value vector.
        /// </summary>
        internal static PackedDataOffset PackDataValue(FlatBufferBuilder builder, IEnumerable enumerable)
        {
            var packedValues = new List<Offset<PackedDataValue>>();
            var dimensions = new List<int>();
            int dimension = 0;
            var enumerableItr = enumerable.GetEnumerator();
            // Each element is packed as its own object before any vector is opened. An element of
            // an unsupported type comes back as offset 0 and is still added.
            while(enumerableItr.MoveNext())
            {
                var value = NIPackedDataAdaptor.PackDataValue(builder, enumerableItr.Current);
                packedValues.Add(new Offset<PackedDataValue>((int)value.Value));
                dimension++;
            }

            dimensions.Add(dimension);
            VectorOffset valuesOffset = PackedArrayValue.CreateValueVector(builder, packedValues.ToArray());
            VectorOffset dimensionsOffset = PackedArrayValue.CreateDimensionsVector(builder, dimensions.ToArray());

            
            return PackArray(builder, valuesOffset, dimensionsOffset);
	    }

        /// <summary>
        /// The dimensions vector is built first, before any table is started. Only then does the
        /// element type choose between the raw blittable layout and the per-element offset layout.
        /// </summary>
        internal static PackedDataOffset PackDataValue(FlatBufferBuilder builder, Array array)
        {
            var dimensionsOffset = PackDimensions(builder, array);

            if (PackedDataTypeUtils.IsBlittableType(ListHelper.GetElementType(array)))
            {
                return PackBlittableArray(builder, array, dimensionsOffset);
            }

            return PackArray(builder, array, dimensionsOffset);
        }

        /// <summary>
        /// The builder writes back to front, so the lengths are added from the last rank down to
        /// the first. This leaves them in forward order in the finished vector. For example, an
        /// int[2,3] reads back as [2,3].
        /// </summary>
        private static VectorOffset PackDimensions(FlatBufferBuilder builder, Array array)
        {
            int rank = ListHelper.GetRank(array);
            builder.StartVector(sizeof(int), rank, sizeof(int));
            for (int rankIndex = rank - 1; rankIndex >= 0; rankIndex--)
            {
                builder.AddInt(array.GetLength(rankIndex));
            }
            return builder.EndVector();
        }

        /// <summary>
        /// The foreach walks a multi-dimensional array in row-major order. This is the order
        /// GetIndices assumes when the array is rebuilt.
        /// </summary>
        private static PackedDataOffset PackArray(FlatBufferBuilder builder, Array array, VectorOffset dimensionsOffset)
        {
            List<Offset<PackedDataValue>> packedValues = new List<Offset<PackedDataValue>>();
            foreach (var element in array)
            {
                var value = NIPackedDataAdaptor.PackDataValue(builder, element);
                packedValues.Add(new Offset<PackedDataValue>((int)value.Value));
            }

            var valuesOffset = PackedArrayValue.CreateValueVector(builder, packedValues.ToArray());
            return PackArray(builder, valuesOffset, dimensionsOffset);
        }

        /// <summary>
        /// Both vector offsets must already exist, because this call opens the table and only links
        /// the two fields into it.
        /// </summary>
        private static PackedDataOffset PackArray(FlatBufferBuilder builder, VectorOffset valuesOffset, VectorOffset dimensionsOffset)
        {
            PackedArrayValue.StartPackedArrayValue(builder);
            PackedArrayValue.AddDimensions(builder, dimensionsOffset);
            PackedArrayValue.AddValue(builder, valuesOffset);
            return new PackedDataOffset(PackedArrayValue.EndPackedArrayValue(builder).Value);
        }

        /// <summary>
        /// A rank-1 array is stored with its length in the 1D table, and any higher rank uses the
        /// dimensions vector. UnpackDataValue makes the same split based on the rank of T.
        /// </summary>
        private static PackedDataOffset PackBlittableArray(FlatBufferBuilder builder, Array array, VectorOffset dimensionsOffset)
        {
            var valueOffset = GetSpanForArray(array, builder);

            if (ListHelper.GetRank(array) == 1)
            {
                return new PackedDataOffset(PackedBlittable1DArrayValue.CreatePackedBlittable1DArrayValue(builder, array.Length, valueOffset).Value);
            }
            return new PackedDataOffset(PackedBlittableArrayValue.CreatePackedBlittableArrayValue(builder, dimensionsOffset, valueOffset).Value);
        }

        /// <summary>
        /// The array memory is pinned only while builder.Add copies the span into the buffer, and
        /// is unpinned right after. The vector is opened with the element size as its alignment, so
        /// the copied values stay aligned for their type.
        /// </summary>
        private static VectorOffset AddArrayToBuilder<T>(ArrayMemoryManager<T> arrayMemory, FlatBufferBuilder builder) where T : struct
        {
            arrayMemory.Pin();
            var array = arrayMemory.GetSpan();
            int size = ByteBuffer.SizeOf<T>();
            builder.StartVector(size, array.Length * size, size);
            builder.Add(array);
            var valueOffset = builder.EndVector();
            arrayMemory.Unpin();
            return valueOffset;
        }

        /// <summary>
        /// Dispatches on the exact element type to a typed AddArrayToBuilder call. The list of
        /// element types here has to match what IsBlittableType accepts, or PackBlittableArray ends
        /// in this ArgumentException.
        /// </summary>
        private static VectorOffset GetSpanForArray(Array array, FlatBufferBuilder builder)
        {
            var type = ListHelper.GetElementType(array);
            if (type != null)
            {
                if (type == typeof(int))
                {
                    return AddArrayToBuilder<int>(new ArrayMemoryManager<int>(array), builder);
                }
                if (type == typeof(sbyte))
                {
                    return AddArrayToBuilder<sbyte>(new ArrayMemoryManager<sbyte>(array), builder);
                }
                if (type == typeof(short))
                {
                    return AddArrayToBuilder<short>(new ArrayMemoryManager<short>(array), builder);
                }
                if (type == typeof(long))
                {
                    return AddArrayToBuilder<long>(new ArrayMemoryManager<long>(array), builder);
                }
                if (type == typeof(byte))
                {
                    return AddArrayToBuilder<byte>(new ArrayMemoryManager<byte>(array), builder);
                }
                if (type == typeof(ushort))
                {
                    return AddArrayToBuilder<ushort>(new ArrayMemoryManager<ushort>(array), builder);
                }
                if (type == typeof(uint))
                {
                    return AddArrayToBuilder<uint>(new ArrayMemoryManager<uint>(array), builder);
                }
                if (type == typeof(ulong))
                {
                    return AddArrayToBuilder<ulong>(new ArrayMemoryManager<ulong>(array), builder);
                }
                if (type == typeof(float))
                {
                    return AddArrayToBuilder<float>(new ArrayMemoryManager<float>(array), builder);
                }
                if (type == typeof(double))
                {
                    return AddArrayToBuilder<double>(new ArrayMemoryManager<double>(array), builder);
                }
                if (type == typeof(bool))
                {
                    return AddArrayToBuilder<bool>(new ArrayMemoryManager<bool>(array), builder);
                }
            }
            throw new ArgumentException("Type not supported for unpacking");
        }

        /// <summary>
        /// T is the full array type, such as int[] or double[,]. The branch chosen here must match
        /// the layout the packer wrote, because the union carries no type tag to check against.
        /// </summary>
        internal static object UnpackDataValue<T>(PackedDataValue packedValue)
        {
            if (!PackedDataTypeUtils.IsBlittableType(typeof(T)))
            {
                return UnpackArray<T>(packedValue.Value<PackedArrayValue>().Value);
            }
            else if (typeof(T).GetArrayRank() != 1)
            {
                return UnpackBlittableArray<T>(packedValue.Value<PackedBlittableArrayValue>().Value);
            }
            return UnpackBlittableArray<T>(packedValue.Value<PackedBlittable1DArrayValue>().Value);
        }

        /// <summary>
        /// Reads element index of a non-blittable array as a bool, a string, or a nested array. A
        /// nested array applies when the element type is itself an array, as in a jagged array. Any
        /// other element type throws.
        /// </summary>
        private static object UnpackArrayValue<T>(PackedArrayValue packedValue, int index)
        {
            var type = typeof(T).GetElementType();
            if (type == typeof(bool))
            {
                return packedValue.GetArrayElement<PackedBooleanValue>(index).Value.Value;
            }
            else if (type == typeof(string))
            {
                return packedValue.GetArrayElement<PackedStringValue>(index).Value.Value;
            }
            else if (type != null && type.BaseType == typeof(Array))
            {
                // UnpackNestedArrayValue is generic in the element array type, which is only known
                // at runtime here, so it is bound and called through reflection. Renaming it or
                // making it public would break the BindingFlags lookup.
                return typeof(NIPackedArrayDataAdaptor).GetMethod(nameof(UnpackNestedArrayValue), BindingFlags.NonPublic | BindingFlags.Static)
                    .MakeGenericMethod(type).Invoke(null, new object[] { packedValue, index });
            }

            throw new ArgumentException("Type not supported for unpacking");
        }

        /// <summary>
        /// Repeats the three-way layout choice of UnpackDataValue for one element of a jagged
        /// array, so nesting can go to any depth.
        /// </summary>
        private static object UnpackNestedArrayValue<TElement>(PackedArrayValue packedValue, int index)
        {
            if(!PackedDataTypeUtils.IsBlittableType(typeof(TElement)))
            {
                return UnpackArray<TElement>(packedValue.GetArrayElement<PackedArrayValue>(index).Value);
            }
            else if(typeof(TElement).GetArrayRank() != 1)
            {
                return UnpackBlittableArray<TElement>(packedValue.GetArrayElement<PackedBlittableArrayValue>(index).Value);
            }
            return UnpackBlittableArray<TElement>(packedValue.GetArrayElement<PackedBlittable1DArrayValue>(index).Value);
        }

        /// <summary>
        /// Turns a row-major linear position into per-dimension indices, working from the last
        /// dimension to the first. For example, with lengths [2,3] and linearIndex 4: 4 % 3 = 1,
        /// then 4 / 3 = 1, then 1 % 2 = 1, which gives [1,1].
        /// </summary>
        private static int[] GetIndices(Array array, int linearIndex)
        {
            var indices = new int[array.Rank];
            for (int dim = array.Rank - 1; dim >= 0; dim--)
            {
                int length = array.GetLength(dim);
                indices[dim] = linearIndex % length;
                linearIndex /= length;
            }
            return indices;
        }

        /// <summary>
        /// The array is created from the stored dimensions, and element i of the value vector is
        /// placed at its row-major position.
        /// </summary>
        private static object UnpackArray<T>(PackedArrayValue packedDataValue)
        {
            var array = CreateArrayForGivenDimension<T>(packedDataValue.GetDimensionsArray());
            for (int i = 0; i < packedDataValue.ValueLength; i++)
            {
                var element = UnpackArrayValue<T>(packedDataValue, i);
                array.SetValue(element, GetIndices(array, i));
            }
            return array;
        }

        private static object UnpackBlittableArray<T>(PackedBlittableArrayValue packedDataValue)
        {
            Array array = CreateArrayForGivenDimension<T>(packedDataValue.GetDimensionsArray());
            // Buffer.BlockCopy counts in bytes, so ValueLength is used here as the byte length of
            // the stored vector.
            Buffer.BlockCopy(packedDataValue.GetValueArray(), 0, array, 0, packedDataValue.ValueLength);
            return array;
        }

        private static object UnpackBlittableArray<T>(PackedBlittable1DArrayValue packedDataValue)
        {
            // The 1D layout stores only the length, so the array is created directly without a
            // dimensions vector.
            Array array = Array.CreateInstance(typeof(T).GetElementType(), packedDataValue.Length);
            Buffer.BlockCopy(packedDataValue.GetValueArray(), 0, array, 0, packedDataValue.ValueLength);
            return array;
        }

        static Array CreateArrayForGivenDimension<T>(int[] dimensionsArray)
        {
            // The element type comes from T, so T must be an array type. Otherwise GetElementType
            // returns null and CreateInstance fails.
            return Array.CreateInstance(typeof(T).GetElementType(), dimensionsArray);
        }
    }
}
