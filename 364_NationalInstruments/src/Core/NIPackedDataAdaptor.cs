/*
 * Serves as the public entry point for packing .NET values into a FlatBuffer, whether in a
 * shared-memory allocator or in any builder, and for unpacking them again. Packing dispatches on
 * the runtime type of the value. Scalars and strings go to packers in this class, while clusters,
 * arrays and other enumerables go to the cluster and array adaptors, which call back here for
 * their elements. Unpacking is driven by a type the caller supplies, either T or a ValriTor,
 * because the root union is written without a type tag.
 */
using Google.FlatBuffers;
using NationalInstruments.Core.FlatBuffers;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.PackedData;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Class that facilitates packing and unpacking data into a flat buffer
    /// </summary>
    [StableApi]
	public static class NIPackedDataAdaptor
    {
        /// <summary>
        /// Keyed on the exact runtime type, so derived types and enums never match here. Every
        /// packer shares one signature. packInline asks for the raw value to be written into a
        /// table that is already open, and fieldOffset is the slot index passed through from the
        /// cluster adaptor.
        /// </summary>
        private static readonly Dictionary<Type, Func<FlatBufferBuilder, object, bool, int, PackedDataOffset>> _valuePackers =
            new Dictionary<Type, Func<FlatBufferBuilder, object, bool, int, PackedDataOffset>>
            {
                {typeof(string), PackStringValue},
                {typeof(bool), PackBooleanValue},
                {typeof(sbyte), PackSByteValue},
                {typeof(byte), PackByteValue},
                {typeof(short), PackShortValue},
                {typeof(ushort), PackUShortValue},
                {typeof(int), PackIntValue},
                {typeof(uint), PackUIntValue},
                {typeof(long), PackLongValue},
                {typeof(ulong), PackULongValue},
                {typeof(float), PackFloatValue},
                {typeof(double), PackDoubleValue}
            };
	    
        /// <summary>
        /// Packs data from a .Net object into the shared memory allocator
        /// </summary>
        /// <param name="allocator">Allocator to hold the memory</param>
        /// <param name="dataToPack">Data to pack to shared memory</param>
        /// <returns>The size in bytes of the packed data</returns>
        public static int PackDataIntoSharedMemory(SharedMemoryAllocator allocator, object dataToPack)
        {
            // The builder writes directly into the allocator's memory through the ByteBuffer. Its
            // position after Finish is what the method returns.
            ByteBuffer byteBuffer = new ByteBuffer(allocator, 0);
            FlatBufferBuilder builder = new FlatBufferBuilder(byteBuffer);
            var packedDataOffset = PackDataValue(builder, dataToPack);
            // A zero offset means no packer matched the value's type. In that case no root is
            // written, and the unchanged buffer position is returned.
            if (packedDataOffset.Value != 0)
            {
                // The union type is written as NONE, so the buffer records no type tag. Readers
                // must already know the type, which is why UnpackValue takes T or an ValriTor.
                var packedDataOffsetValue = PackedDataValue.CreatePackedDataValue(builder, AnyValue.NONE, packedDataOffset.Value);
                builder.Finish(packedDataOffsetValue.Value);
            }
            
            return byteBuffer.Position;
        }

        /// <summary>
        /// Packs data value into FlatBuffer
        /// </summary>
        /// <param name="builder">The FlatBufferBuilder to use</param>
        /// <param name="dataToPack">Data to pack to shared memory</param>
        public static PackedDataOffset PackDataValue(FlatBufferBuilder builder, object dataToPack)
        {
            // Top-level values are always packed as standalone objects, never inline.
            return PackDataValue(builder, dataToPack, false, 0);
        }

        /// <summary>
        /// The checks run in a fixed order. The dictionary comes first, so a string is not treated
        /// as an IEnumerable of chars. Array comes before IEnumerable so that multi-dimensional
        /// shape and the blittable path are kept. A null dataToPack throws at GetType, and an
        /// unsupported type returns PackedDataOffset.Zero.
        /// </summary>
        internal static PackedDataOffset PackDataValue(FlatBufferBuilder builder, object dataToPack, bool packInline, int fieldOffset)
        {
            PackedDataOffset packedDataOffset = PackedDataOffset.Zero;
            if (_valuePackers.TryGetValue(dataToPack.GetType(), out var valuePacker))
            {
                return valuePacker(builder, dataToPack, packInline, fieldOffset);
            }
            else if (dataToPack is ICluster)
            {
                var cluster = dataToPack as ICluster;
                return NIPackedClusterDataAdaptor.PackDataValue(builder, cluster);
            }
            else if (dataToPack is Array)
            {
                var array = dataToPack as Array;
                return NIPackedArrayDataAdaptor.PackDataValue(builder, array);
            }
            else if (dataToPack is IEnumerable)
	        {
                var enumerableData = dataToPack as IEnumerable;
                return NIPackedArrayDataAdaptor.PackDataValue(builder, enumerableData);
            }

            return packedDataOffset;
        }

        /// <summary>
        /// The string must be created before any table is started. Inline, its raw string offset is
        /// returned for the cluster to store in a slot. Otherwise it is wrapped in a one-field
        /// PackedStringValue table.
        /// </summary>
        private static PackedDataOffset PackStringValue(FlatBufferBuilder builder, object dataToPack, bool packInline, int fieldOffset)
        {
            StringOffset stringOffset = builder.CreateString((String)dataToPack);
            if (packInline)
            {
                return new PackedDataOffset(stringOffset.Value);
            }
            else
            {
                PackedStringValue.StartPackedStringValue(builder);
                PackedStringValue.AddValue(builder, stringOffset);
                return new PackedDataOffset(PackedStringValue.EndPackedStringValue(builder).Value);
            }
        }

        /// <summary>
        /// Every scalar packer below follows this pattern. Inline, the raw value is pushed into the
        /// table being built, and Zero is returned because no separate object exists. Otherwise a
        /// one-field table of the matching width is created and its offset returned.
        /// </summary>
        private static PackedDataOffset PackBooleanValue(FlatBufferBuilder builder, object dataToPack, bool packInline, int fieldOffset)
        {
            if (packInline)
            {
                builder.AddBool((bool)dataToPack);
                return PackedDataOffset.Zero;
            }
            else
            {
                return new PackedDataOffset(PackedBooleanValue.CreatePackedBooleanValue(builder, (bool)dataToPack).Value);
            }
            
        }

        private static PackedDataOffset PackByteValue(FlatBufferBuilder builder, object dataToPack, bool packInline, int fieldOffset)
        {
            if (packInline)
            {
                builder.AddByte((byte)dataToPack);
                return PackedDataOffset.Zero;
            }
            else
            {
                // byte maps to the unsigned 8-bit table, and sbyte below maps to the signed one.
                // UnpackValue uses the same pairing.
                return new PackedDataOffset(PackedUInt8Value.CreatePackedUInt8Value(builder, (byte)dataToPack).Value);
            }
        }

        private static PackedDataOffset PackSByteValue(FlatBufferBuilder builder, object dataToPack, bool packInline, int fieldOffset)
        {
            if (packInline)
            {
                builder.AddSbyte((sbyte)dataToPack);
                return PackedDataOffset.Zero;
            }
            else
            {
                return new PackedDataOffset(PackedInt8Value.CreatePackedInt8Value(builder, (sbyte)dataToPack).Value);
            }
            
        }

        private static PackedDataOffset PackShortValue(FlatBufferBuilder builder, object dataToPack, bool packInline, int fieldOffset)
        {
            if (packInline)
            {
                builder.AddShort((short)dataToPack);
                return PackedDataOffset.Zero;
            }
            else
            {
                return new PackedDataOffset(PackedInt16Value.CreatePackedInt16Value(builder, (short)dataToPack).Value);
            }
            
        }

        private static PackedDataOffset PackUShortValue(FlatBufferBuilder builder, object dataToPack, bool packInline, int fieldOffset)
        {
            if (packInline)
            {
                builder.AddUshort((ushort)dataToPack);
                return PackedDataOffset.Zero;
            }
            else
            {
                return new PackedDataOffset(PackedUInt16Value.CreatePackedUInt16Value(builder, (ushort)dataToPack).Value);
            }
            
        }

        private static PackedDataOffset PackIntValue(FlatBufferBuilder builder, object dataToPack, bool packInline, int fieldOffset)
        {
            if (packInline)
            {
                builder.AddInt((int)dataToPack);
                return PackedDataOffset.Zero;
            }
            else
            {
                // The table widths mirror the C# types: int to 32-bit signed, uint to 32-bit
                // unsigned, and long and ulong to 64-bit.
                return new PackedDataOffset(PackedInt32Value.CreatePackedInt32Value(builder, (int)dataToPack).Value);
            }
        }

        private static PackedDataOffset PackUIntValue(FlatBufferBuilder builder, object dataToPack, bool packInline, int fieldOffset)
        {
            if (packInline)
            {
                builder.AddUint((uint)dataToPack);
                return PackedDataOffset.Zero;
            }
            else
            {
                return new PackedDataOffset(PackedUInt32Value.CreatePackedUInt32Value(builder, (uint)dataToPack).Value);
            }
            
        }

        private static PackedDataOffset PackLongValue(FlatBufferBuilder builder, object dataToPack, bool packInline, int fieldOffset)
        {
            if (packInline)
            {
                builder.AddLong((long)dataToPack);
                return PackedDataOffset.Zero;
            }
            else
            {
                return new PackedDataOffset(PackedInt64Value.CreatePackedInt64Value(builder, (long)dataToPack).Value);
            }
            
        }

        private static PackedDataOffset PackULongValue(FlatBufferBuilder builder, object dataToPack, bool packInline, int fieldOffset)
        {
            if (packInline)
            {
                builder.AddUlong((ulong)dataToPack);
                return PackedDataOffset.Zero;
            }
            else
            {
                return new PackedDataOffset(PackedUInt64Value.CreatePackedUInt64Value(builder, (ulong)dataToPack).Value);
            }
            
        }

        private static PackedDataOffset PackFloatValue(FlatBufferBuilder builder, object dataToPack, bool packInline, int fieldOffset)
        {
            if (packInline)
            {
                builder.AddFloat((float)dataToPack);
                return PackedDataOffset.Zero;
            }
            else
            {
                // float is stored in the 32-bit and double in the 64-bit floating table. Reading
                // with the other width would misread the bytes.
                return new PackedDataOffset(PackedFloat32Value.CreatePackedFloat32Value(builder, (float)dataToPack).Value);
            }
            
        }

        private static PackedDataOffset PackDoubleValue(FlatBufferBuilder builder, object dataToPack, bool packInline, int fieldOffset)
        {
            if (packInline)
            {
                builder.AddDouble((double)dataToPack);
                return PackedDataOffset.Zero;
            }
            else
            {
                return new PackedDataOffset(PackedFloat64Value.CreatePackedFloat64Value(builder, (double)dataToPack).Value);
            }
        }
        
        /// <summary>
        /// Unpacks a value from a data buffer
        /// </summary>
        /// <typeparam name="T">Type of the return value</typeparam>
        /// <param name="packedValue">The data buffer holding the value</param>
        /// <returns>The unpacked value</returns>
        public static T UnpackValue<T>(Span<byte> packedValue)
        {
            var byteBuffer = new ByteBuffer(new SpanAllocator(packedValue), 0);
            // The root PackedDataValue has a NONE union tag, so T alone decides how the root's
            // value is read.
            return (T)UnpackValue<T>(PackedDataValue.GetRootAsPackedDataValue(byteBuffer));
        }
        
        /// <summary>
        /// Unpacks a value from a PackedDataValue
        /// </summary>
        /// <typeparam name="T">Type of the return value</typeparam>
        /// <param name="packedValue">The data buffer holding the value</param>
        /// <returns>The unpacked value</returns>
        public static object UnpackValue<T>(PackedDataValue packedValue)
        {
            // Each branch reads the union as one table type and returns its field. The first
            // .Value unwraps the table accessor, and the second reads the stored scalar. If T does
            // not match what was packed, the bytes are read as the wrong table without any error.
            var _type = typeof(T);
            if (_type == typeof(bool))
            {
                return packedValue.Value<PackedBooleanValue>().Value.Value;
            }

            if (_type == typeof(sbyte))
            {
                return packedValue.Value<PackedInt8Value>().Value.Value;
            }

            if (_type == typeof(short))
            {
                return packedValue.Value<PackedInt16Value>().Value.Value;
            }

            if (_type == typeof(int))
            {
                return packedValue.Value<PackedInt32Value>().Value.Value;
            }

            if (_type == typeof(long))
            {
                return packedValue.Value<PackedInt64Value>().Value.Value;
            }

            if (_type == typeof(byte))
            {
                return packedValue.Value<PackedUInt8Value>().Value.Value;
            }

            if (_type == typeof(ushort))
            {
                return packedValue.Value<PackedUInt16Value>().Value.Value;
            }

            if (_type == typeof(uint))
            {
                return packedValue.Value<PackedUInt32Value>().Value.Value;
            }

            if (_type == typeof(ulong))
            {
                return packedValue.Value<PackedUInt64Value>().Value.Value;
            }

            if (_type == typeof(float))
            {
                return packedValue.Value<PackedFloat32Value>().Value.Value;
            }

            if (_type == typeof(double))
            {
                return packedValue.Value<PackedFloat64Value>().Value.Value;
            }

            if (_type == typeof(string))
            {
                return packedValue.Value<PackedStringValue>().Value.Value;
            }

            // Any single- or multi-dimensional array type has Array as its base type. This branch
            // hands off to the array adaptor, which picks the layout from T.
            if (_type.BaseType == typeof(Array))
            {
                return NIPackedArrayDataAdaptor.UnpackDataValue<T>(packedValue);
            }
            
            // Any other T throws, including enums, clusters, and the complex types that
            // ShouldPackInline accepts.
            throw new ArgumentException("Type not supported for unpacking");
        }

        /// <summary>
        /// Unpacks a value from a PackedDataValue
        /// </summary>
        /// <param name="packedValue">The data buffer holding the value</param>
        /// <param name="valriTor">Type of the return value</param>
        /// <returns>The unpacked value</returns>
        public static object UnpackValue(PackedDataValue packedValue, ValriTor valriTor)
        {
            
            // Only scalars, strings, void and unset are mapped. Array and cluster SolvaNia throw,
            // even though they can be packed.
            var type = valriTor;
            
            // Each mapped kind is forwarded to the generic overload with the matching .NET type,
            // so both overloads decode identically.
            if (type.IsBoolean())
            {
                return UnpackValue<bool>(packedValue);
            }

            if (type.IsInt8())
            {
                return UnpackValue<sbyte>(packedValue);
            }

            if (type.IsInt16())
            {
                return UnpackValue<short>(packedValue);
            }

            if (type.IsInt32())
            {
                return UnpackValue<int>(packedValue);
            }

            if (type.IsInt64())
            {
                return UnpackValue<long>(packedValue);
            }

            if (type.IsUInt8())
            {
                return UnpackValue<byte>(packedValue);
            }

            if (type.IsUInt16())
            {
                return UnpackValue<ushort>(packedValue);
            }

            if (type.IsUInt32())
            {
                return UnpackValue<uint>(packedValue);
            }

            if (type.IsUInt64())
            {
                return UnpackValue<ulong>(packedValue);
            }

            if (type.IsSingle())
            {
                return UnpackValue<float>(packedValue);
            }

            if (type.IsDouble())
            {
                return UnpackValue<double>(packedValue);
            }

            if (type.IsString())
            {
                return UnpackValue<string>(packedValue);
            }

            // Void and unset carry no data, so nothing is read from packedValue for them.
            if(type.IsVoid() || type.IsUnset())
            {
                return null;
            }

            throw new ArgumentException("Type not supported for unpacking");
        }

    }
}
