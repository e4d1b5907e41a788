using System.Reflection;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// The method types of calls into built-in .NET methods: function types converted from a .NET method in this session
    /// (so the method itself, with its attributes, can be looked at).
    /// </summary>
    internal static class BuiltinMethodType
    {
        /// <summary>Gets whether <paramref name="methodType"/> was converted from a .NET method.</summary>
        /// <param name="methodType">A method type.</param>
        /// <returns>Whether it is a built-in method's type.</returns>
        public static bool IsBuiltinMethodType(ValriTor methodType)
        {
            return GetMethodBase(methodType) != null;
        }

        /// <summary>Gets the .NET method <paramref name="methodType"/> was converted from, or null.</summary>
        /// <param name="methodType">A method type.</param>
        /// <returns>The method.</returns>
        public static MethodBase GetMethodBase(ValriTor methodType)
        {
            if (methodType.IsUnset() || !methodType.IsFunction())
            {
                return null;
            }
            return DotNetTypeParseHelperDeprecated.GetMethodIfPreviouslyConverted(methodType.GetTypeWithoutAttribute());
        }
    }
}
