using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.DataTypes;
using System;
using System.Collections.Generic;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Defines extension methods for working with the LabVIEW types.
    /// </summary>
    public static class BaseTypeExtensions
    {
        /// <summary>
        /// Determines whether the specified type is analog waveform type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns><c>true</c> if the specified type is analog waveform type; otherwise, <c>false</c>.</returns>
        public static bool IsAnalogWaveform(this BaseType type)
        {
            // Matches AnalogWaveformType of any numeric T by comparing open generic definitions;
            // subclasses of a closed AnalogWaveformType are not matched.
            return type.GetType().IsGenericType && type.GetType().GetGenericTypeDefinition() == typeof(AnalogWaveformType<>);
        }

        /// <summary>
        /// Determines whether the specified type is error cluster type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns><c>true</c> if the specified type is error cluster type; otherwise, <c>false</c>.</returns>
        public static bool IsErrorClusterType(this BaseType type)
        {
            // Anything that is not a cluster is never an error cluster.
            var cluster = type as ClusterType;
            if (cluster == null)
            {
                return false;
            }

            // Recognised only by shape: exactly boolean, int32, string in that order. Any cluster
            // of that layout counts, whatever its name.
            return cluster.Elements.Count == 3
                && cluster.Elements[0] is BooleanType
                && cluster.Elements[1] is Int32Type
                && cluster.Elements[2] is StringType;
        }

        /// <summary>
        /// Determines whether the specified type is digital graph cluster type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns><c>true</c> if the specified type is digital graph cluster type; otherwise, <c>false</c>.</returns>
        public static bool IsDigitalGraphClusterType(this BaseType type)
        {
            var cluster = type as ClusterType;
            if (cluster == null)
            {
                return false;
            }

            // Shape match: two doubles, an array of UInt8, then an int32, exactly four elements in
            // that order.
            return cluster.Elements.Count == 4
                && cluster.Elements[0] is DoubleType
                && cluster.Elements[1] is DoubleType
                && cluster.Elements[2] is ArrayType
                && (cluster.Elements[2] as ArrayType).ElementType is UInt8Type
                && cluster.Elements[3] is Int32Type;
        }

        /// <summary>
        /// Helper to generate an ValriTor for an array.  ValriTorFactory does not support arrays with
        /// elements of rank > 1.  It's this method's goal to work around that limitation.
        /// </summary>
        /// <param name="elementType">Non-array element type.</param>
        /// <returns>An ValriTor for the array.</returns>
        internal static TypeConversionResult MakeValriTorOfArray(this ArrayType type, ValriTor elementType)
        {
            // LabVIEW differentiates between three types of 1-D arrays (corresponding to different bounds checking behavior at runtime):
            //  - variable size arrays:  an int32 value outside the array indices results in lvan allocating memory to make the array big enough
            //  - bounded arrays:  does not automatically resize, but returns a range error when one attempts to access an element outside the array
            //  - fixed size arrays:  per the name, these don't allow insert or delete from the array because it'd violate the fixed size semantic
            if (type.Dimensions.Count == 1 && !elementType.IsArray())
            {
                // A one-dimensional array of non-array elements keeps its bound kind, read from
                // the single dimension value.
                var dimension = type.Dimensions[0];
                if (dimension == -1)
                {
                    // -1 marks a variable-size array with no bound.
                    return new TypeConversionResult(elementType.MakeArray());
                }

                if (dimension < 0)
                {
                    // Other negative values encode a fixed size with the sign bit set; masking it
                    // off gives the size, for example 0x80000005 & int.MaxValue = 5.
                    var size = dimension & int.MaxValue;
                    return new TypeConversionResult(elementType.MakeFixedSizeArray(size));
                }

                // Zero and positive values are bounds; zero gives a bounded array with bound 0.
                return new TypeConversionResult(elementType.MakeBoundedArray(dimension));
            }

            // Nested arrays are flattened into one array of higher rank, because the factory
            // cannot build arrays whose elements have rank above one. The replacement error
            // records that the type changed.
            if (elementType.IsArray())
            {
                // Rank adds the outer dimensions to one for the element array, for example a 2-D
                // array of 1-D arrays becomes 3-D; the element array's own rank is not read, and
                // bounds are lost.
                return new TypeConversionResult(
                    elementType.GetElementType().MakeArray(type.Dimensions.Count + 1),
                    EnumerableHelper.ToEnumerable<TypeConversionError>(new TypeReplacedWithDifferentType()));
            }

            // One or more bounded dimensions.
            return new TypeConversionResult(elementType.MakeArray(type.Dimensions.Count));
        }

        /// <summary>
        /// Determine whether the provided type is a refnum type or an array of refnum types.
        /// </summary>
        /// <returns>True if the provided type is a refnum (including refnum array) type.</returns>
        public static bool IsRefnumOrRefnumArrayType(this BaseType type)
        {
            var asArrayType = type as ArrayType;
            if (asArrayType == null)
            {
                // Non-arrays are tested directly.
                return type is RefnumType;
            }

            // Only one level is inspected; an array of arrays of refnums returns false.
            return asArrayType.ElementType is RefnumType;
        }

        /// <summary>
        /// Determine whether the provided type is an integral type or an array of integral types.
        /// </summary>
        /// <returns>
        /// True if the provided type is an integral type or an array of integral types.
        /// </returns>
        public static bool IsIntegerType(this BaseType type)
        {
            // Unwraps one array level, so arrays of integers also count; a null type gives null
            // and the method returns false.
            var elementType = type.GetElementTypeIfArray();

            return elementType != null &&
                (elementType is UInt8Type ||
                 elementType is Int8Type ||
                 elementType is UInt16Type ||
                 elementType is Int16Type ||
                 elementType is UInt32Type ||
                 elementType is Int32Type ||
                 elementType is UInt64Type ||
                 elementType is Int64Type);
        }

        /// <summary>
        /// Determine whether the provided type is a fixed point type or an array of fixed point types.
        /// </summary>
        /// <returns>
        /// True if the provided type is a fixed point type an array of fixed point types.
        /// </returns>
        public static bool IsFixedPointType(this BaseType type)
        {
            // Null input gives null, which is not a FixedPointType, so the result is false.
            return type.GetElementTypeIfArray() is FixedPointType;
        }

        /// <summary>
        /// Helper to handle types that might or might not be arrays.  If the type is an array, returns its element type,
        /// otherwise just returns the type.
        /// </summary>
        /// <param name="type">A type that may or may not be an array.</param>
        /// <returns>The base element type of an ArrayType */ or the type itself.</returns>
        public static BaseType GetElementTypeIfArray(this BaseType type)
        {
            var asArrayType = type as ArrayType;
            if (asArrayType != null)
            {
                type = asArrayType.ElementType;
            }

            return type;
        }

        /// <summary>
        /// Helper to handle types that might or might not be arrays.
        /// If the argument is an array, returns its element type if there is only one dimension.
        /// If there is more than one dimension, reduce one level and returns that type.
        /// </summary>
        /// <param name="type">A type that may or may not be an array.</param>
        /// <returns>A type that has its dimension reduced if it is an ArrayType */.</returns>
        public static BaseType GetElementTypeOrReduceDimensionForArrayType(this BaseType type)
        {
            var asArrayType = type as ArrayType;
            if (asArrayType != null)
            {
                // The first dimension is dropped; for example dimensions (5,8) leave a 1-D array
                // of 8 with the same element type.
                if (asArrayType.Dimensions.Count > 1)
                {
                    // A new ArrayType is built, so a subclass such as ArrayDataPointerType becomes
                    // a plain ArrayType and type attributes are not copied.
                    ArrayType output = new ArrayType() { ElementType = asArrayType.ElementType };
                    List<int> newlist = new List<int>(asArrayType.Dimensions);
                    newlist.RemoveAt(0);
                    output.Dimensions = newlist;
                    return output;
                }
                else
                {
                    // With one dimension, or with none, the element type itself is returned.
                    return asArrayType.ElementType;
                }
            }
            return type;
        }

        /// <summary>
        /// Creates a fixed point type from an integer type. Returns ValriTor.Unset if the input type is not an integer type.
        /// </summary>
        /// <returns>
        /// The fixed point type or ValriTor.Unset if the input type is not an integer type.
        /// </returns>
        public static ValriTor CreateFixedPointTypeFromInteger(this BaseType type, out PrimitiveId conversionNodeId)
        {
            // Set first so the out value is defined on the not-an-integer path.
            conversionNodeId = PrimitiveId.None;

            if (type is UInt8Type)
            {
                conversionNodeId = PrimitiveId.ToUnsigned8BitInteger;
                // Word length equals integer word length, so the fixed-point value has no
                // fractional bits and holds the integer exactly.
                return SolvaNia.Factory.MakeFixedPointSpecifyWordLength(false, 8, 8);
            }
            else if (type is Int8Type)
            {
                conversionNodeId = PrimitiveId.ToSigned8BitInteger;
                return SolvaNia.Factory.MakeFixedPointSpecifyWordLength(true, 8, 8);
            }
            else if (type is UInt16Type)
            {
                conversionNodeId = PrimitiveId.ToUnsigned16BitInteger;
                return SolvaNia.Factory.MakeFixedPointSpecifyWordLength(false, 16, 16);
            }
            else if (type is Int16Type)
            {
                conversionNodeId = PrimitiveId.ToSigned16BitInteger;
                return SolvaNia.Factory.MakeFixedPointSpecifyWordLength(true, 16, 16);
            }
            else if (type is UInt32Type)
            {
                conversionNodeId = PrimitiveId.ToUnsigned32BitInteger;
                return SolvaNia.Factory.MakeFixedPointSpecifyWordLength(false, 32, 32);
            }
            else if (type is Int32Type)
            {
                conversionNodeId = PrimitiveId.ToSigned32BitInteger;
                return SolvaNia.Factory.MakeFixedPointSpecifyWordLength(true, 32, 32);
            }
            else if (type is UInt64Type)
            {
                conversionNodeId = PrimitiveId.ToUnsigned64BitInteger;
                return SolvaNia.Factory.MakeFixedPointSpecifyWordLength(false, 64, 64);
            }
            else if (type is Int64Type)
            {
                conversionNodeId = PrimitiveId.ToSigned64BitInteger;
                return SolvaNia.Factory.MakeFixedPointSpecifyWordLength(true, 64, 64);
            }
            // Non-integer input returns Unset with PrimitiveId.None; Unset must not reach the
            // TypeConversionResult constructor, which throws on it.
            return ValriTor.Unset;
        }

        /// <summary>
        /// Calculates the default fixed point type from an integer type, when the output is required to
        /// be signed or unsigned. Returns an invalid fixed point type if the input type is not supported.
        /// </summary>
        /// <returns>The fixed point type or an invalid fixed point type if the input type is not supported.</returns>
        public static FixedPointType CalculateFixedPointTypeWithOutputSignBit(this BaseType type, bool isOutputSigned)
        {
            BaseType elementType = type.GetElementTypeIfArray();
            bool isInputSigned = false;
            // Defaults only matter on paths that overwrite them; unsupported inputs return before
            // they are used.
            int inputIntegerWordLength = 1;
            ushort inputWordLength = 1;

            if (elementType is FixedPointType)
            {
                FixedPointType inputElemType = (FixedPointType)elementType;
                isInputSigned = inputElemType.IsSigned;
                inputIntegerWordLength = inputElemType.IntegerWordLength;
                inputWordLength = inputElemType.WordLength;
            }
            else if (elementType is UInt8Type)
            {
                isInputSigned = false;
                inputIntegerWordLength = 8;
                inputWordLength = 8;
            }
            else if (elementType is Int8Type)
            {
                isInputSigned = true;
                inputIntegerWordLength = 8;
                inputWordLength = 8;
            }
            else if (elementType is UInt16Type)
            {
                isInputSigned = false;
                inputIntegerWordLength = 16;
                inputWordLength = 16;
            }
            else if (elementType is Int16Type)
            {
                isInputSigned = true;
                inputIntegerWordLength = 16;
                inputWordLength = 16;
            }
            else if (elementType is UInt32Type)
            {
                isInputSigned = false;
                inputIntegerWordLength = 32;
                inputWordLength = 32;
            }
            else if (elementType is Int32Type)
            {
                isInputSigned = true;
                inputIntegerWordLength = 32;
                inputWordLength = 32;
            }
            else if (elementType is UInt64Type)
            {
                isInputSigned = false;
                inputIntegerWordLength = 64;
                inputWordLength = 64;
            }
            else if (elementType is Int64Type)
            {
                isInputSigned = true;
                inputIntegerWordLength = 64;
                inputWordLength = 64;
            }
            else
            {
                // An all-zero word length marks the unsupported result; callers must check
                // WordLength rather than expect an exception.
                return new FixedPointType() { IntegerWordLength = 0, WordLength = 0 };
            }

            // If output fixed point type is signed and is different from input,
            // increment one for read live diagram types
            if (!isInputSigned && isOutputSigned)
            {
                // Extra sign bit needed: for example UInt8 to signed output gives word length 9
                // and integer length 9, so 255 still fits.
                inputIntegerWordLength++;
                // Both lengths grow together so the fraction stays at zero bits.
                inputWordLength++;
            }

            return new FixedPointType() { Flags = new FixedPointTypeFlags() { DataEncoding = isInputSigned || isOutputSigned ? DataEncoding.Signed : DataEncoding.Unsigned }, IntegerWordLength = inputIntegerWordLength, WordLength = inputWordLength };
        }
    }
}
