using System;
using System.ComponentModel.Composition;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// Extension methods on the BinaryTypeValidityFlags class
    /// </summary>
    public static class BinaryTypeValidityFlagsExtensions
    {
        /// <summary>
        /// Convenience method for checking a flags variable
        /// to see if all the types are valid.
        /// </summary>
        /// <param name="flags">Flags variable</param>
        /// <returns>True if the flags are valid</returns>
        public static bool IsValid(this BinaryTypeValidityFlags flags)
        {
            // This is an exact equality test, so any bit that is set, including a Coerced bit,
            // makes the flags not valid.
            return flags == BinaryTypeValidityFlags.Valid;
        }

        /// <summary>
        /// True if the flags are valid or coerced
        /// </summary>
        /// <param name="flags">Flags variable</param>
        /// <returns>True if the flags are valid or coerced</returns>
        public static bool IsValidOrCoerced(this BinaryTypeValidityFlags flags)
        {
            // OR-ing in Coerced leaves the value equal to Coerced only when no bits outside
            // Coerced are set. Coercion alone therefore passes, but any invalid or incompatible
            // bit fails.
            return (flags.IsValid()
                || ((flags | BinaryTypeValidityFlags.Coerced) == BinaryTypeValidityFlags.Coerced));
        }

        /// <summary>
        /// Convenience method for checking a flags variable
        /// to see if the X input was invalid.
        /// </summary>
        /// <param name="flags">Flags variable</param>
        /// <returns>True if the X input is invalid</returns>
        public static bool HasInvalidX(this BinaryTypeValidityFlags flags)
        {
            // This tests whether any bit of InvalidX is present, not whether all of them are.
            return (flags & BinaryTypeValidityFlags.InvalidX) != 0;
        }

        /// <summary>
        /// Convenience method for checking a flags variable
        /// to see if the X input was successfully coerced
        /// and is valid.
        /// </summary>
        /// <param name="flags">Flags variable</param>
        /// <returns>True if the X input has been successfully coerced and is valid</returns>
        public static bool HasCoercedX(this BinaryTypeValidityFlags flags)
        {
            // A coerced bit is ignored while the X input is also marked invalid, so a failed
            // coercion never counts as coerced.
            return ((flags & BinaryTypeValidityFlags.CoercedX) != 0 && !flags.HasInvalidX());
        }

        /// <summary>
        /// Convenience method for checking a flags variable
        /// to see if the Y input was invalid.
        /// </summary>
        /// <param name="flags">Flags variable</param>
        /// <returns>True if the Y input is invalid</returns>
        public static bool HasInvalidY(this BinaryTypeValidityFlags flags)
        {
            // This mirrors HasInvalidX for the Y input.
            return (flags & BinaryTypeValidityFlags.InvalidY) != 0;
        }

        /// <summary>
        /// Convenience method for checking a flags variable
        /// to see if the Y input was successfully coerced
        /// and is valid.
        /// </summary>
        /// <param name="flags">Flags variable</param>
        /// <returns>True if the Y input has been successfully coerced and is valid</returns>
        public static bool HasCoercedY(this BinaryTypeValidityFlags flags)
        {
            // A coerced bit is ignored while the Y input is also marked invalid, matching
            // HasCoercedX.
            return ((flags & BinaryTypeValidityFlags.CoercedY) != 0 && !flags.HasInvalidY());
        }

        /// <summary>
        /// Convenience method for checking a flags variable
        /// to see if the inputs are incompatible and could
        /// not be coerced to compatible types.
        /// </summary>
        /// <param name="flags">Flags variable</param>
        /// <returns>True if the inputs are incompatible</returns>
        public static bool IsIncompatible(this BinaryTypeValidityFlags flags)
        {
            // This test is independent of the per-input bits, so the flags can report both an
            // invalid input and incompatibility at once.
            return (flags & BinaryTypeValidityFlags.Incompatible) != 0;
        }
    }
}
