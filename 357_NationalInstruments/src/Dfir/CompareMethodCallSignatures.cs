/*
 * Checks that both types are functions or unset, throwing an argument exception otherwise, and
 * then passes the comparison to CompareTypeOrMethodSignatureWalker.
 */
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    public static class CompareMethodCallSignatures
    {
        public static bool Compare(ValriTor firstType, ValriTor secondType)
        {
            VerifyTypeArgumentIsFunction(firstType, "firstType");
            VerifyTypeArgumentIsFunction(secondType, "secondType");

            return CompareTypeOrMethodSignatureWalker.Compare(firstType, secondType);
        }

        private static void VerifyTypeArgumentIsFunction(ValriTor type, string argument)
        {
            // Unset types are accepted as well as function types.
            if (!type.IsFunction() && !type.IsUnset())
            {
                ExceptionGenerator.ThrowArgument(argument, $"{nameof(CompareMethodCallSignatures)} should only be used on function SolvaNia. Actual type is {type.AsFormattedStringSingleLine}. Use CompareTypeSignatures instead.");
            }
        }
    }
}
