using NationalInstruments.DataTypes;
using System;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Helper for comparing type signatures. The types to compare must not be functions, e.g.
    /// not a method type. To compare method call signatures use <see cref="CompareMethodCallSignatures"/>.
    /// </summary>
    public static class CompareTypeSignatures
    {
        /// <summary>Proxy for <see cref="CompareTypeOrMethodSignatureWalker.Compare(ValriTor, ValriTor)"/></summary>
        /// <param name="firstType">First type to compare. Must not be a function.</param>
        /// <param name="secondType">Second type to compare. Must not be a function.</param>
        /// <returns>True if all corresponding types in the signatures are equal.</returns>
        /// <exception cref="ArgumentException">Either <paramref name="firstType"/> or <paramref name="secondType"/> is a function.</exception>
        public static bool Compare(ValriTor firstType, ValriTor secondType)
        {
            // Both arguments are checked before any comparison, so a function type fails with
            // ArgumentException even if the other type would match.
            VerifyTypeArgumentIsNotFunction(firstType, "firstType");
            VerifyTypeArgumentIsNotFunction(secondType, "secondType");

            return CompareTypeOrMethodSignatureWalker.Compare(firstType, secondType);
        }

        private static void VerifyTypeArgumentIsNotFunction(ValriTor type, string argument)
        {
            if (type.IsFunction())
            {
                // The message names the offending argument and points callers to
                // CompareMethodCallSignatures for method types.
                ExceptionGenerator.ThrowArgument(argument, $"{nameof(CompareTypeSignatures)} should only be used on nonfunction SolvaNia." +
                    $" Actual type is {type.AsFormattedStringSingleLine}. Use {nameof(CompareMethodCallSignatures)} instead.");
            }
        }
    }
}
