/*
 * Maps source-model data types onto a small set of X3 type categories and back, and decides from
 * that mapping whether one type may feed another. GetX3TypeFromDataType checks the sequence wire
 * type first, then classifies arrays by their element type and scalars by TypeCode.
 * GetDataTypeFromX3Type returns one representative builtin type per category. IsDataTypeCompatable
 * classifies both sides with the first method, then applies widening rules that depend on the
 * source category.
 */
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.X3.Model
{
    public static class X3DataTypeHelper
    {
        /// <summary>
        /// Null yields X3Unknown instead of throwing, so IsDataTypeCompatable can pass missing
        /// types straight through and get false.
        /// </summary>
        public static X3Type GetX3TypeFromDataType(IDataType dataType)
        {
            if (dataType == null)
            {
                return X3Type.X3Unknown;
            }

            // This check runs before the array and TypeCode checks, so the sequence wire type
            // never falls through to TypeCode classification.
            if (dataType == NationalInstruments.SourceModel.DataTypes.X3SequenceWireDataType.DataType)
            {
                return X3Type.X3Sequence;
            }

            if (dataType.IsArray)
            {
                // Only numeric or boolean element types give an array category. For an array of
                // arrays of Int32, the inner call returns X3NumericArray, which hits the default
                // case, so the result is X3Unknown.
                switch (GetX3TypeFromDataType(dataType.GetElementType()))
                {
                    case X3Type.X3Numeric:
                        return X3Type.X3NumericArray;
                    case X3Type.X3Boolean:
                        return X3Type.X3BooleanArray;
                    default:
                        return X3Type.X3Unknown;

                }
            }

            // Every integer and floating-point TypeCode collapses to X3Numeric. Other codes, such
            // as Char or Object, become X3Unknown.
            switch (dataType.TypeCode)
            {
                case System.TypeCode.Boolean:
                    return X3Type.X3Boolean;
                case System.TypeCode.String:
                    return X3Type.X3String;
                case System.TypeCode.Single:
                case System.TypeCode.Double:
                case System.TypeCode.Decimal:
                case System.TypeCode.Int16:
                case System.TypeCode.Int32:
                case System.TypeCode.Int64:
                case System.TypeCode.SByte:
                case System.TypeCode.UInt16:
                case System.TypeCode.UInt32:
                case System.TypeCode.UInt64:
                case System.TypeCode.Byte:
                    return X3Type.X3Numeric;
                default:
                    return X3Type.X3Unknown;
            }
        }

        /// <summary>
        /// The mapping is not an exact inverse. Int32 maps to X3Numeric, which maps back to Single.
        /// X3Unknown gives null.
        /// </summary>
        public static IDataType GetDataTypeFromX3Type(X3Type x3Type)
        {
            switch (x3Type)
            {
                case X3Type.X3Numeric:
                    return BuiltinDataType.Single;
                case X3Type.X3String:
                    return BuiltinDataType.String;
                case X3Type.X3Boolean:
                    return BuiltinDataType.Boolean;
                case X3Type.X3Sequence:
                    return X3SequenceWireDataType.DataType;
                case X3Type.X3NumericArray:
                    return BuiltinDataType.SingleArray1D;
                case X3Type.X3BooleanArray:
                    return BuiltinDataType.BooleanArray1D;
                case X3Type.X3Unknown:
                default:
                    return null;
            }
        }


        public static bool IsDataTypeCompatable(IDataType sourceType, IDataType destinationType)
        {
            X3Type sourceX3Type = GetX3TypeFromDataType(sourceType);
            X3Type destinationX3Type = GetX3TypeFromDataType(destinationType);

            // An unknown type on either side rejects the pair before any rule is applied.
            if (sourceX3Type == X3Type.X3Unknown || destinationX3Type == X3Type.X3Unknown)
                return false;

            switch (sourceX3Type)
            {
                case X3Type.X3Unknown:
                    return false;
                case X3Type.X3Numeric:
                    // A numeric source widens to a numeric array or a string. Boolean to numeric
                    // is allowed, but numeric to boolean is not.
                    return destinationX3Type == X3Type.X3Numeric || destinationX3Type == X3Type.X3NumericArray || destinationX3Type == X3Type.X3String;
                case X3Type.X3String:
                    return destinationX3Type == X3Type.X3String;
                case X3Type.X3Boolean:
                    return destinationX3Type == X3Type.X3Boolean
                           || destinationX3Type == X3Type.X3Numeric
                           || destinationX3Type == X3Type.X3String
                           || destinationX3Type == X3Type.X3BooleanArray;
                default:
                    // Sequence and array sources must match exactly, so NumericArray to
                    // NumericArray is true and NumericArray to Numeric is false.
                    return sourceX3Type == destinationX3Type;
            }
        }
    }
}
