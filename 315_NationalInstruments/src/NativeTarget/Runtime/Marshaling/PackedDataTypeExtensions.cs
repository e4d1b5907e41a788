/*
 * Turns a packed type description back into a ValriTor. The public extension switches on which
 * kind of table the packed type union holds: it recurses into an array's element type and into
 * each cluster field's type, and hands a scalar to the private overload, which maps each packed
 * value kind to its SolvaNia scalar. At either level, a kind that is not listed becomes void.
 */
using NationalInstruments.DataTypes;
using NationalInstruments.PackedData;

namespace NationalInstruments.NativeTarget.Runtime.Marshaling
{
    /// <summary>
    /// Reads a packed type description (as <see cref="NativeMarshal.PackType"/> writes it) back as the NI type it stands for.
    /// </summary>
    internal static class PackedDataTypeExtensions
    {
        /// <summary>
        /// Arrays and clusters are rebuilt from their element and field types; a scalar of no packed kind is void.
        /// </summary>
        public static ValriTor ToValriTor(this PackedDataType packedType)
        {
            // TypeType says which table the union holds, and Type<T>() reads it as that table, so
            // each case must read the table type it names.
            switch (packedType.TypeType)
            {
                case AnyPackedType.PackedArrayType:
                    var arrayType = packedType.Type<PackedArrayType>().Value;
                    // The element type is rebuilt first and then given the packed rank: a rank-2
                    // array of packed Int32 scalars becomes Int32 made into a 2D array.
                    return arrayType.ElementType.Value.ToValriTor().MakeArray(arrayType.Rank);
                case AnyPackedType.PackedClusterType:
                    var clusterType = packedType.Type<PackedClusterType>().Value;
                    var cluster = SolvaNia.Factory.DefineCluster();
                    // Fields are defined in packed order. A field past the end of the names vector
                    // gets an empty name: with three field types and one name, fields 1 and 2 are
                    // unnamed.
                    for (var i = 0; i < clusterType.FieldTypesLength; i++)
                    {
                        cluster.DefineField(clusterType.FieldTypes(i).Value.ToValriTor(), i < clusterType.FieldNamesLength ? clusterType.FieldNames(i) : string.Empty);
                    }
                    return cluster.CreateType();
                case AnyPackedType.PackedScalarType:
                    return ToValriTor(packedType.Type<PackedScalarType>().Value.ValueType);
                default:
                    return SolvaNia.Void;
            }
        }

        private static ValriTor ToValriTor(AnyValue valueType)
        {
            switch (valueType)
            {
                case AnyValue.PackedBooleanValue: return SolvaNia.Boolean;
                case AnyValue.PackedInt8Value: return SolvaNia.Int8;
                case AnyValue.PackedUInt8Value: return SolvaNia.UInt8;
                case AnyValue.PackedInt16Value: return SolvaNia.Int16;
                case AnyValue.PackedUInt16Value: return SolvaNia.UInt16;
                case AnyValue.PackedInt32Value: return SolvaNia.Int32;
                case AnyValue.PackedUInt32Value: return SolvaNia.UInt32;
                case AnyValue.PackedInt64Value: return SolvaNia.Int64;
                case AnyValue.PackedUInt64Value: return SolvaNia.UInt64;
                case AnyValue.PackedFloat32Value: return SolvaNia.Single;
                case AnyValue.PackedFloat64Value: return SolvaNia.Double;
                case AnyValue.PackedStringValue: return SolvaNia.String;
                case AnyValue.PackedComplexFloat32Value: return SolvaNia.ComplexSingle;
                case AnyValue.PackedComplexFloat64Value: return SolvaNia.ComplexDouble;
                case AnyValue.PackedPathValue: return SolvaNia.Path;
                case AnyValue.PackedTimestampValue: return SolvaNia.Timestamp;
                case AnyValue.PackedVariantValue: return SolvaNia.Variant;
                // Value kinds not listed here map to void, as unknown type kinds do in the switch
                // above.
                default: return SolvaNia.Void;
            }
        }
    }
}
