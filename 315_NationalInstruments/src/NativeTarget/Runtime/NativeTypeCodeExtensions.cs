/*
 * Classifies native type codes with two extension methods: one tests membership in a fixed set of
 * primitive codes, the other tests for fixed-point codes and reports through an out flag whether
 * the match is the complex form.
 */
using NationalInstruments.DataValues;

namespace NationalInstruments.NativeTarget.Runtime
{
    public static class NativeTypeCodeExtensions
    {
        /// <summary>
        /// Returns true only for the fourteen listed codes; any other value, including codes not in
        /// the enum, falls to the default and yields false.
        /// </summary>
        public static bool IsPrimitive(this NativeTypeCode typeCode)
        {
            switch (typeCode)
            {
                case NativeTypeCode.Int8Code:
                case NativeTypeCode.Int16Code:
                case NativeTypeCode.Int32Code:
                case NativeTypeCode.Int64Code:
                case NativeTypeCode.UInt8Code:
                case NativeTypeCode.UInt16Code:
                case NativeTypeCode.UInt32Code:
                case NativeTypeCode.UInt64Code:
                case NativeTypeCode.SingleCode:
                case NativeTypeCode.DoubleCode:
                case NativeTypeCode.cXs:
                case NativeTypeCode.cXd:
                case NativeTypeCode.cXq:
                case NativeTypeCode.booleanCode:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The out flag is assigned on every path, so callers may read it after a false result,
        /// where it is always false.
        /// </summary>
        public static bool IsAnyFixedPointType(this NativeTypeCode typeCode, out bool isComplexFixedPoint)
        {
            switch (typeCode)
            {
                case NativeTypeCode.cX:
                case NativeTypeCode.FixedPointCode:
                    isComplexFixedPoint = false;
                    return true;
                case NativeTypeCode.cfpCode:
                    isComplexFixedPoint = true;
                    return true;
                default:
                    isComplexFixedPoint = false;
                    return false;
            }
        }
    }
}
