/*
 * Reads one native value through an unmanaged pointer and writes it into a FlatBuffers builder.
 * Each static Pack method takes the same parameters and chooses between two outputs. With the
 * table flag set, it builds a standalone packed-value table and returns that table's offset.
 * Otherwise it adds the raw scalar at the builder's current position and returns
 * PackedDataOffset.Zero, so the caller must already be building the enclosing object.
 * NativeDataPacker instances pair a PackDataProcedure with a flag telling whether that procedure
 * creates a table.
 */
using Google.FlatBuffers;
using NationalInstruments.PackedData;

namespace NationalInstruments.NativeTarget.Runtime
{
    public unsafe class NativeDataPacker
    {
        /// <summary>
        /// This constructor leaves Pack null until it is assigned through the property.
        /// </summary>
        internal NativeDataPacker(bool alwaysCreatesTable)
        {
            AlwaysCreatesTable = alwaysCreatesTable;
        }

        internal NativeDataPacker(bool alwaysCreatesTable, PackDataProcedure packDataProcedure)
        {
            AlwaysCreatesTable = alwaysCreatesTable;
            Pack = packDataProcedure;
        }

        /// <summary>
        /// Publicly settable, so a packer's table behaviour can change after construction and may
        /// then differ from what its Pack procedure actually does.
        /// </summary>
        public bool AlwaysCreatesTable { get; set; }

        internal PackDataProcedure Pack { get; set; }

        /// <summary>
        /// The buffer must point to at least one readable byte, which is read as a signed value.
        /// For example, a stored 0xFB packs as -5.
        /// </summary>
        internal static PackedDataOffset PackSbyte(FlatBufferBuilder builder, bool alwaysPackAsTable, void* buffer, object currentData, NativeDataUpdateState dataUpdateState)
        {
            if (alwaysPackAsTable)
            {
                // CreatePackedInt8Value finishes a table on the builder. Only its numeric offset
                // is kept, wrapped in PackedDataOffset.
                return new PackedDataOffset(PackedInt8Value.CreatePackedInt8Value(builder, *((sbyte*)buffer)).Value);
            }
            else
            {
                // AddSbyte writes the bare value with no vtable entry. It only makes sense while
                // the caller is writing the fields of an enclosing struct or vector.
                builder.AddSbyte(*((sbyte*)buffer));
                // Zero tells the caller that no table offset exists for this value, because the
                // data already sits inline in the builder.
                return PackedDataOffset.Zero;
            }
        }

        internal static PackedDataOffset PackShort(FlatBufferBuilder builder, bool alwaysPackAsTable, void* buffer, object currentData, NativeDataUpdateState dataUpdateState)
        {
            if (alwaysPackAsTable)
            {
                return new PackedDataOffset(PackedInt16Value.CreatePackedInt16Value(builder, *((short*)buffer)).Value);
            }
            else
            {
                builder.AddShort(*((short*)buffer));
                return PackedDataOffset.Zero;
            }
        }

        /// <summary>
        /// Reads four bytes in the process's native byte order. The other scalar methods follow the
        /// same pattern at their own widths.
        /// </summary>
        internal static PackedDataOffset PackInt(FlatBufferBuilder builder, bool alwaysPackAsTable, void* buffer, object currentData, NativeDataUpdateState dataUpdateState)
        {
            if (alwaysPackAsTable)
            {
                return new PackedDataOffset(PackedInt32Value.CreatePackedInt32Value(builder, *((int*)buffer)).Value);
            }
            else
            {
                builder.AddInt(*((int*)buffer));
                return PackedDataOffset.Zero;
            }
        }

        /// <summary>
        /// The buffer must hold eight readable bytes.
        /// </summary>
        internal static PackedDataOffset PackLong(FlatBufferBuilder builder, bool alwaysPackAsTable, void* buffer, object currentData, NativeDataUpdateState dataUpdateState)
        {
            if (alwaysPackAsTable)
            {
                return new PackedDataOffset(PackedInt64Value.CreatePackedInt64Value(builder, *((long*)buffer)).Value);
            }
            else
            {
                builder.AddLong(*((long*)buffer));
                return PackedDataOffset.Zero;
            }
        }

        internal static PackedDataOffset PackByte(FlatBufferBuilder builder, bool alwaysPackAsTable, void* buffer, object currentData, NativeDataUpdateState dataUpdateState)
        {
            if (alwaysPackAsTable)
            {
                return new PackedDataOffset(PackedUInt8Value.CreatePackedUInt8Value(builder, *((byte*)buffer)).Value);
            }
            else
            {
                builder.AddByte(*((byte*)buffer));
                return PackedDataOffset.Zero;
            }
        }

        /// <summary>
        /// Reads two bytes as unsigned, so 0xFFFF packs as 65535 rather than -1.
        /// </summary>
        internal static PackedDataOffset PackUshort(FlatBufferBuilder builder, bool alwaysPackAsTable, void* buffer, object currentData, NativeDataUpdateState dataUpdateState)
        {
            if (alwaysPackAsTable)
            {
                return new PackedDataOffset(PackedUInt16Value.CreatePackedUInt16Value(builder, *((ushort*)buffer)).Value);
            }
            else
            {
                builder.AddUshort(*((ushort*)buffer));
                return PackedDataOffset.Zero;
            }
        }

        internal static PackedDataOffset PackUint(FlatBufferBuilder builder, bool alwaysPackAsTable, void* buffer, object currentData, NativeDataUpdateState dataUpdateState)
        {
            if (alwaysPackAsTable)
            {
                return new PackedDataOffset(PackedUInt32Value.CreatePackedUInt32Value(builder, *((uint*)buffer)).Value);
            }
            else
            {
                builder.AddUint(*((uint*)buffer));
                return PackedDataOffset.Zero;
            }
        }

        internal static PackedDataOffset PackUlong(FlatBufferBuilder builder, bool alwaysPackAsTable, void* buffer, object currentData, NativeDataUpdateState dataUpdateState)
        {
            if (alwaysPackAsTable)
            {
                // The eight bytes are read as a long and then cast to ulong. In an unchecked
                // context this keeps the bit pattern, so a stored -1 becomes 18446744073709551615.
                return new PackedDataOffset(PackedUInt64Value.CreatePackedUInt64Value(builder, (ulong)(*((long*)buffer))).Value);
            }
            else
            {
                // The inline path uses the same long-to-ulong reinterpretation as the table path,
                // so both produce identical values.
                builder.AddUlong((ulong)(*((long*)buffer)));
                return PackedDataOffset.Zero;
            }
        }

        /// <summary>
        /// Reads four bytes as an IEEE single. NaN and infinity pass through unchanged.
        /// </summary>
        internal static PackedDataOffset PackFloat(FlatBufferBuilder builder, bool alwaysPackAsTable, void* buffer, object currentData, NativeDataUpdateState dataUpdateState)
        {
            if (alwaysPackAsTable)
            {
                return new PackedDataOffset(PackedFloat32Value.CreatePackedFloat32Value(builder, *((float*)buffer)).Value);
            }
            else
            {
                builder.AddFloat(*((float*)buffer));
                return PackedDataOffset.Zero;
            }
        }

        internal static PackedDataOffset PackDouble(FlatBufferBuilder builder, bool alwaysPackAsTable, void* buffer, object currentData, NativeDataUpdateState dataUpdateState)
        {
            if (alwaysPackAsTable)
            {
                return new PackedDataOffset(PackedFloat64Value.CreatePackedFloat64Value(builder, *((double*)buffer)).Value);
            }
            else
            {
                builder.AddDouble(*((double*)buffer));
                return PackedDataOffset.Zero;
            }
        }

        /// <summary>
        /// Native booleans are read as one byte.
        /// </summary>
        internal static PackedDataOffset PackBoolean(FlatBufferBuilder builder, bool alwaysPackAsTable, void* buffer, object currentData, NativeDataUpdateState dataUpdateState)
        {
            if (alwaysPackAsTable)
            {
                // Any non-zero byte maps to true, so 0x01 and 0x02 both pack as true. Only 0x00
                // gives false.
                return new PackedDataOffset(PackedBooleanValue.CreatePackedBooleanValue(builder, *((byte*)buffer) != 0).Value);
            }
            else
            {
                builder.AddBool(*((byte*)buffer) != 0);
                return PackedDataOffset.Zero;
            }
        }

        /// <summary>
        /// The flag is not consulted here: complex values always become a table, so this method
        /// never returns Zero. The buffer must hold two consecutive floats, real part first, eight
        /// bytes in all.
        /// </summary>
        internal static PackedDataOffset PackComplexSingle(FlatBufferBuilder builder, bool alwaysPackAsTable, void* buffer, object currentData, NativeDataUpdateState dataUpdateState)
        {
            float* floatBufferPtr = (float*)buffer;
            float real = (float)*floatBufferPtr;
            // Adding 1 to a float pointer advances four bytes, to the imaginary part.
            float imaginary = (float)*(floatBufferPtr + 1);
            return new PackedDataOffset(PackedComplexFloat32Value.CreatePackedComplexFloat32Value(builder, real, imaginary).Value);
        }

        /// <summary>
        /// Same layout as the single-precision case but with doubles: sixteen bytes, real part
        /// first, and a table is always built.
        /// </summary>
        internal static PackedDataOffset PackComplexDouble(FlatBufferBuilder builder, bool alwaysPackAsTable, void* buffer, object currentData, NativeDataUpdateState dataUpdateState)
        {
            double* doubleBufferPtr = (double*)buffer;
            double real = (double)*doubleBufferPtr;
            // Adding 1 to a double pointer advances eight bytes.
            double imaginary = (double)*(doubleBufferPtr + 1);
            return new PackedDataOffset(PackedComplexFloat64Value.CreatePackedComplexFloat64Value(builder, real, imaginary).Value);
        }
    }
}
