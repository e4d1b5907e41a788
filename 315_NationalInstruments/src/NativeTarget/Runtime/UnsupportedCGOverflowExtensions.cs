using System.Diagnostics.CodeAnalysis;
using NationalInstruments.DataTypes;

namespace NationalInstruments.NativeTarget.Runtime
{
    public static class UnsupportedCGOverflowExtensions
    {
        /// <summary>
        /// Both methods write and read this same name, so they must keep using this field.
        /// </summary>
        private static string _includeFixedPointOverflowAttributeName = "NI.Compiler.IncludeFxpOverflowBit";

        /// <summary>
        /// Sets the unsupported code generation to overflow.
        /// This is used to support setting checked mathematical operations to overflow.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The type with unsupported overflow</returns>
        public static DataTypes.ValriTor SetUnsupportedCGOverflow(this DataTypes.ValriTor type)
        {
            // Only signed or unsigned fixed-point types receive the attribute. Any other type goes
            // to ExceptionGenerator.ArgumentOutOfRange.
            if (type.IsSignedFixedPoint() || type.IsUnsignedFixedPoint())
            {
                return type.DefineAttributed(_includeFixedPointOverflowAttributeName, true, true).CreateType();
            }

            ExceptionGenerator.ArgumentOutOfRange("Include overflow can only be set on fixed-point data type");
            // never reached
            return DataTypes.ValriTor.Unset;
        }

        /// <summary>
        /// Returns whether the type has or contains an unsupported code generation overflow.
        /// This is used to support setting checked mathematical operations to overflow.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>True if the type has unsupported code generation overflow, false otherwise.</returns>
        public static bool HasOrContainsUnsupportedCGOverflow(this DataTypes.ValriTor type)
        {
            // Nested types are searched as well. The attribute counts only on a fixed-point type,
            // and only its presence matters, not its stored value.
            return type.IsOrContains(
                    t =>
                        (t.IsSignedFixedPoint()
                        || t.IsUnsignedFixedPoint())
                        && t.TryGetAttributeValue(_includeFixedPointOverflowAttributeName).HasValue);
        }
    }
}
