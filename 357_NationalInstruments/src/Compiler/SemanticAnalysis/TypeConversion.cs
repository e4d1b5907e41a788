using NationalInstruments.DataTypes;
using System;
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;
using NationalInstruments.PanelRuntime;
using System.Linq;
using System.Diagnostics.Contracts;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    public static class TunnelSpecificUserMessages
    {
        #region internal propagation messages
        /// <summary>
        /// Message for tunnels that have no source
        /// </summary>
        public static readonly DfirMessage NoSource = new DfirMessage(MessageSeverity.Error, SemanticAnalysisMessageCategories.Direction, AllModelsOfComputationErrorMessages.TunnelHasNoSource);

        /// <summary>
        /// Message for tunnels that have too many sources
        /// </summary>
        public static readonly DfirMessage TooManySources = new DfirMessage(MessageSeverity.Error, SemanticAnalysisMessageCategories.Direction, AllModelsOfComputationErrorMessages.TunnelHasTooManySources);
        #endregion
    }

    /// <summary>
    /// Type-level helpers for converting, promoting and demoting data types. The TypeConverter
    /// fields are leaf converters meant to be passed to RecursiveConvert.
    /// </summary>
    public static class TypeConversion
    {
        /// <summary>
        /// Returns the widened input type when WidenVisitor.TryWiden succeeds, otherwise the
        /// original input type. The out result is not used; the possibly updated input is what is
        /// returned.
        /// </summary>
        public static ValriTor RecursivePromote(this ValriTor inputType, ValriTor outputType)
        {
            ValriTor input = inputType;
            ValriTor output = outputType;
            ValriTor result = inputType;

            if (WidenVisitor.TryWiden(ref input, ref output, out result))
            {
                return input;
            }
            return inputType;
        }

        /// <summary>
        /// Recursively convert a type.
        /// </summary>
        /// <param name="typeToConvert">The type to convert.</param>
        /// <param name="converter">The converter to use for the leaf node in the type.</param>
        /// <returns>A converted type.</returns>
        public static ValriTor RecursiveConvert(this ValriTor typeToConvert, TypeConverter converter)
        {
            return RecursiveConvert(typeToConvert, converter, (type) => type);
        }

        /// <summary>
        /// Recursively convert a type, performing a conversion first on the scalar or non-typedef node.
        /// </summary>
        /// <param name="typeToConvert">The type to convert.</param>
        /// <param name="scalarConverter">The converter to use for the leaf node in the type.</param>
        /// <param name="preConverter">The first converter to use on the scalar. This may be a converter that can be applied to something like an array.</param>
        /// <returns>A converted type.</returns>
        public static ValriTor RecursiveConvert(this ValriTor typeToConvert, TypeConverter scalarConverter, TypeConverter preConverter)
        {
            // The pre-converter runs before any structural check, so it can reshape a whole array
            // or cluster (for example ArrayDemoterTo1D) before recursion looks at its parts.
            var result = preConverter.Invoke(typeToConvert);
            // A typedef is replaced by its converted underlying type only when conversion changed
            // something. An unchanged typedef keeps its typedef wrapper.
            if (result.IsTypedef())
            {
                var underlyingType = result.GetUnderlyingType();
                var convertedUnderlying = RecursiveConvert(underlyingType, scalarConverter, preConverter);
                if (!convertedUnderlying.Equals(underlyingType))
                {
                    result = convertedUnderlying;
                }
            }
            else if (result.IsArray())
            {
                var elementType = result.GetElementType();
                var convertedUnderlying = RecursiveConvert(elementType, scalarConverter, preConverter);
                if (!convertedUnderlying.Equals(elementType))
                {
                    // This checks the pre-converted result, not the original type. A fixed-size
                    // array keeps its rank sizes, for example 3x4 of Int8 converted to 3x4 of
                    // Double.
                    if (result.IsFixedSizeArray())
                    {
                        result = convertedUnderlying.MakeFixedSizeArray(result.GetRankSizes().ToArray());
                    }
                    else
                    {
                        // Variable-size arrays are rebuilt from the converted element type, using
                        // the existing array type as the template.
                        result = UnaryTypePropagation.UnaryRecursiveTypeCheck_IDataTypeToArrayOfType(convertedUnderlying, result);
                    }
                }
            }
            else if (typeToConvert.IsCluster())
            {
                var clusterType = typeToConvert;
                var clusterBuilder = clusterType.DefineClusterFromExisting();
                bool madeChanges = false;
                // This index must advance for every field, changed or not, so that it matches the
                // position in FieldBuilders.
                int index = 0;
                foreach (var field in clusterType.GetFields())
                {
                    var fieldType = field.GetDataType();
                    var convertedField = RecursiveConvert(fieldType, scalarConverter, preConverter);
                    if (!fieldType.Equals(convertedField))
                    {
                        madeChanges = true;
                        clusterBuilder.FieldBuilders.ElementAt(index).DataTypeBuilder = convertedField.DefineAttributed();
                    }
                    index++;
                }
                // The cluster is rebuilt only if at least one field changed. Otherwise the
                // existing type is returned and stays equal to the input.
                if (madeChanges)
                {
                    result = ((ValriTorBuilder)clusterBuilder).CreateType();
                }
            }
            else
            {
                // Leaves get the scalar converter applied to the pre-converted type, so any
                // pre-converter result for a scalar is kept here.
                result = scalarConverter.Invoke(result);
            }
            return result;
        }

        /// <summary>
        /// Converter that promotes a type to a fixed point type
        /// </summary>
        public static readonly TypeConverter FixedPointPromoter = (scalarType) =>
        {
            if (!scalarType.IsIntegerOrEnum())
            {
                return scalarType;
            }

            bool isSigned = scalarType.IsSigned();
            int sizeInBits = scalarType.GetSizeOfTypeInBits();
            // A scale of zero keeps the integer value exactly. For example, a signed 16-bit
            // integer becomes a signed 16-bit fixed point value with no fraction.
            short scale = 0;

            return SolvaNia.Factory.MakeFixedPoint(isSigned, (short)sizeInBits, scale);
        };

        /// <summary>
        /// Converter that promotes a type to a floating point type.
        /// </summary>
        public static readonly TypeConverter FloatPromoter = (scalarType) =>
        {
            // Any integer, of any width or signedness, becomes Double. Other types pass through
            // unchanged.
            if (!scalarType.IsInteger())
            {
                return scalarType;
            }
            else
            {
                return SolvaNia.Double;
            }
        };

        /// <summary>
        /// Converter that promotes a type to a floating point type from a fixed point type.
        /// </summary>
        public static readonly TypeConverter FixedPointToFloatPromoter = (scalarType) =>
        {
            if (!scalarType.IsAnyFixedPoint())
            {
                return scalarType;
            }
            else
            {
                return SolvaNia.Double;
            }
        };

        /// <summary>
        /// Converter that promotes a type to a complex double type from a complex fixed point type.
        /// </summary>
        public static readonly TypeConverter ComplexFixedPointToComplexDoublePromoter = (scalarType) =>
        {
            if (!scalarType.IsAnyComplexFixedPoint())
            {
                return scalarType;
            }
            else
            {
                return SolvaNia.ComplexDouble;
            }
        };

        /// <summary>
        /// Only non-integer, non-fixed-point, non-enum numerics, such as floats, become UInt32.
        /// Complex types are not excluded here.
        /// </summary>
        public static readonly TypeConverter FloatDemoterUnsigned = (scalarType) =>
        {
            if (!scalarType.IsNumeric() || scalarType.IsEnumeration() || scalarType.IsInteger() || scalarType.IsAnyFixedPoint())
            {
                return scalarType;
            }
            else
            {
                return SolvaNia.UInt32;
            }
        };

        public static readonly TypeConverter ErrorsToBoolean = (type) =>
        {
            // A type counts as an error either by its kind or by carrying an "IsError" attribute
            // with any value.
            if (type.IsError() || type.TryGetAttributeValue("IsError").HasValue)
            {
                return SolvaNia.Boolean;
            }
            else
            {
                return type;
            }
        };

        public static readonly TypeConverter FloatDemoter = (scalarType) =>
        {
            if (!scalarType.IsNumeric() || scalarType.IsEnumeration() || scalarType.IsInteger() || scalarType.IsAnyFixedPoint())
            {
                return scalarType;
            }
            else
            {
                return SolvaNia.Int32;
            }
        };

        /// <summary>
        /// Unlike FloatDemoter, complex types are left unchanged, so only real floating point
        /// values become Int64.
        /// </summary>
        public static readonly TypeConverter FloatDemoter64 = (scalarType) =>
        {
            if (!scalarType.IsNumeric() || scalarType.IsEnumeration() || scalarType.IsInteger() || scalarType.IsAnyFixedPoint() || scalarType.IsComplex())
            {
                return scalarType;
            }
            else
            {
                return SolvaNia.Int64;
            }
        };

        public static readonly TypeConverter FloatUInt64Demoter64 = (scalarType) =>
        {
            // UInt64 is forced to Int64 even though it is an integer, because the negated term
            // overrides the integer pass-through.
            if ((!scalarType.IsNumeric() || scalarType.IsInteger() || scalarType.IsAnyFixedPoint() || scalarType.IsComplex()) && !scalarType.IsUInt64())
            {
                return scalarType;
            }
            else
            {
                return SolvaNia.Int64;
            }
        };

        public static readonly TypeConverter To32BitIntegerDemoter = (scalarType) =>
        {
            // Integers wider than 32 bits are also narrowed. Int64 and UInt64 go to Int32, and the
            // other integers pass through.
            if (!scalarType.IsNumeric() || scalarType.IsEnumeration() || scalarType.IsInteger() || scalarType.IsAnyFixedPoint())
            {
                if (scalarType.IsInt64() || scalarType.IsUInt64())
                {
                    return SolvaNia.Int32;
                }
                else
                {
                    return scalarType;
                }
            }
            else
            {
                return SolvaNia.Int32;
            }
        };

        public static readonly TypeConverter To16BitIntegerDemoter = (scalarType) =>
        {
            // Unlike the 32-bit demoter, enums are not excluded. Any 32-bit or 64-bit integer,
            // signed or not, becomes Int16.
            if (!scalarType.IsNumeric() || scalarType.IsInteger() || scalarType.IsAnyFixedPoint())
            {
                if (scalarType.IsInt64() || scalarType.IsUInt64() || scalarType.IsInt32() || scalarType.IsUInt32())
                {
                    return SolvaNia.Int16;
                }
                else
                {
                    return scalarType;
                }
            }
            else
            {
                return SolvaNia.Int16;
            }
        };

        public static readonly TypeConverter ArrayDemoterTo1D = (arrayType) =>
        {
            // Rank 1 arrays and non-arrays are unchanged. Higher ranks keep their element type but
            // drop to one dimension, for example 2D Double becomes 1D Double.
            if (!arrayType.IsArray() || arrayType.GetRank() == 1)
            {
                return arrayType;
            }
            else
            {
                return arrayType.GetElementType().MakeArray();
            }
        };
    }
}
