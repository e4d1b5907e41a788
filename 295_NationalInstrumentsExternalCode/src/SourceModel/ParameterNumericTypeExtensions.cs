/*
 * Converts a ParameterNumericType into the SolvaNia ValriTor for that numeric parameter, using a
 * single switch with one case per handled member. Signed and unsigned integers from 8 to 64 bits,
 * Single, Double and the three complex types each map to the SolvaNia member of the same name. A
 * value with no case throws InvalidEnumArgumentException built from the parameter name, the raw
 * integer and the enum type, so a new enum member needs its own case here.
 */
using NationalInstruments.DataTypes;
using System;
using System.ComponentModel;

namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary>
    /// Maps each numeric choice to its ValriTor. PointerSizedInt maps to IntPtr and
    /// UnsignedPointerSizedInt maps to UIntPtr.
    /// </summary>
    public static class ParameterNumericTypeExtensions
    {
        public static ValriTor ToValriTor(this ParameterNumericType dataType)
        {
            switch (dataType)
            {
                case ParameterNumericType.Int8:
                    return SolvaNia.Int8;
                case ParameterNumericType.Int16:
                    return SolvaNia.Int16;
                case ParameterNumericType.Int32:
                    return SolvaNia.Int32;
                case ParameterNumericType.Int64:
                    return SolvaNia.Int64;
                case ParameterNumericType.UInt8:
                    return SolvaNia.UInt8;
                case ParameterNumericType.UInt16:
                    return SolvaNia.UInt16;
                case ParameterNumericType.UInt32:
                    return SolvaNia.UInt32;
                case ParameterNumericType.UInt64:
                    return SolvaNia.UInt64;
                case ParameterNumericType.Single:
                    return SolvaNia.Single;
                case ParameterNumericType.Double:
                    return SolvaNia.Double;
                case ParameterNumericType.ComplexSingle:
                    return SolvaNia.ComplexSingle;
                case ParameterNumericType.ComplexDouble:
                    return SolvaNia.ComplexDouble;
                case ParameterNumericType.ComplexExtended:
                    return SolvaNia.ComplexExtended;
                case ParameterNumericType.PointerSizedInt:
                    return SolvaNia.IntPtr;
                case ParameterNumericType.UnsignedPointerSizedInt:
                    return SolvaNia.UIntPtr;
                // This branch is reached by any value without a case above, such as an integer
                // cast to ParameterNumericType that matches no member. That integer is what the
                // exception reports.
                default:
                    throw new InvalidEnumArgumentException(nameof(dataType), (int) dataType, typeof(ParameterNumericType));
            }
        }
    }
}
