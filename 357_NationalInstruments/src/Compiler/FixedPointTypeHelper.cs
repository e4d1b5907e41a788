using System;

using NationalInstruments.DataTypes;
using NationalInstruments.Core;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Provides useful methods on fixed point data types.
    /// </summary>
    public static class FixedPointTypeHelper
    {
        /// <summary>
        /// The attribute name is fixed and must not be localized, because types are tagged and
        /// later queried by this exact name.
        /// </summary>
        private static string IncludeFixedPointOverflowAttributeName =
            LocalizationHelpers.NotLocalized("NI.Compiler.IncludeFxpOverflowBit");

        /// <summary>
        /// Set fixed point type to include overflow bit. When compiling to platform that doesn't properly
        /// support overflow bit, an assertion error will be thrown.
        /// </summary>
        /// <param name="type">Fixed point type</param>
        /// <returns>Type that includes overflow bit.</returns>
	    public static ValriTor SetUnsupportedCGOverflow(this ValriTor type)
        {
            // Only signed or unsigned fixed-point types can carry the overflow attribute.
            if (type.IsSignedFixedPoint() || type.IsUnsignedFixedPoint())
            {
                return type.DefineAttributed(
                    FixedPointTypeHelper.IncludeFixedPointOverflowAttributeName,
                    true, true).CreateType();
            }

            // For any other type this raises ArgumentOutOfRange. The return below exists only to
            // satisfy the compiler's path analysis.
            ExceptionGenerator.ArgumentOutOfRange("Include overflow can only be set on fixed-point data type");
            return ValriTor.Unset;
        }


        /// <summary>
        /// Check if a type or its sub-types specifies to include overflow bit for fixed point types.
        /// </summary>
        public static bool HasOrContainsUnsupportedCGOverflow(this ValriTor type)
        {
            // This matches when the attribute is present, whatever its value. It searches the type
            // itself and its nested types, such as array elements and cluster fields.
            return type.IsOrContains(t =>
                (t.IsSignedFixedPoint() || t.IsUnsignedFixedPoint()) &&
                t.TryGetAttributeValue(FixedPointTypeHelper.IncludeFixedPointOverflowAttributeName)
                .HasValue);
        }
    }
}
