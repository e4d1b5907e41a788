using NationalInstruments.DataTypes;

namespace NationalInstruments.ExternalCode.DotNetInterface.SourceModel
{
    /// <summary>
    /// Extension methods on the <see cref="NIFunctionBuilder"/> and <see cref="ValriTor"/> classes for assisting in the creation of interface data type signature functions.
    /// </summary>
    public static class DotNetEntryPointFunctionSignatureCreationExtensions
    {
        /// <summary>
        /// These strings are the attribute keys that the readers below look up, so a signature is
        /// only recognized if it was written with the same keys.
        /// </summary>
        private const string ActualDotNetFunctionNameAttributeName = "ActualDotNetFunctionNameAttribute";
        private const string DotNetFunctionDeclaringTypeNameAttributeName = "DotNetFunctionDeclaringTypeName";

        /// <summary>
        /// Adds the required attributes to the <paramref name="functionBuilder"/> for use as .NET interface signature types.  This is mandatory to use function signature types in the .NET Interface Task.
        /// </summary>
        /// <param name="functionBuilder">The function builder in which to add the entry point attributes. This must be a .NET function signature.</param>
        /// <param name="actualFunctionName">This is the actual function name for the .NET function.</param>
        /// <param name="declaringTypeName">The fully qualified name of the type that contains the static .NET function.</param>
        public static void AddAttributesForDotNetEntryPointSignatureType(this NIFunctionBuilder functionBuilder, string actualFunctionName, string declaringTypeName)
        {
            // Both names must be non-empty, or neither attribute is added, so a signature never
            // carries just one. Empty input is silently ignored, and IsDotNetFunctionType then
            // stays false for this signature.
            if (!string.IsNullOrEmpty(actualFunctionName) && !string.IsNullOrEmpty(declaringTypeName))
            {
                functionBuilder.AddAttribute(ActualDotNetFunctionNameAttributeName, actualFunctionName, true);
                functionBuilder.AddAttribute(DotNetFunctionDeclaringTypeNameAttributeName, declaringTypeName, true);
            }
        }

        /// <summary>
        /// Retrieves the native function name from the given <paramref name="signatureType"/>.
        /// </summary>
        /// <param name="signatureType">The .NET function signature from which to retrieve the native function name.</param>
        /// <param name="actualFunctionName">The variable that will hold the native function name.</param>
        /// <returns>
        /// True if the native function name was able to be retrieved from the function signature.
        /// </returns>
        public static bool TryGetActualDotNetFunctionName(this ValriTor signatureType, out string actualFunctionName)
        {
            // Callers get an empty string rather than null when the attribute is absent.
            actualFunctionName = string.Empty;

            var attributeValue = signatureType.TryGetAttributeValue(ActualDotNetFunctionNameAttributeName);
            if (attributeValue.HasValue)
            {
                // The cast assumes a string value was stored under this key. Any other value type
                // throws InvalidCastException.
                actualFunctionName = (string)attributeValue.Value.Value;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Retrieves the declaring type name from the given <paramref name="signatureType"/>.
        /// </summary>
        /// <param name="signatureType">The .NET function signature from which to retrieve the name of the declaring type.</param>
        /// <param name="declaringTypeName">The variable that will hold the declaring type name.</param>
        /// <returns>
        /// True if the declaring type name was able to be retrieved from the function signature.
        /// </returns>
        public static bool TryGetDeclaringTypeName(this ValriTor signatureType, out string declaringTypeName)
        {
            // Callers get an empty string rather than null when the attribute is absent.
            declaringTypeName = string.Empty;

            var attributeValue = signatureType.TryGetAttributeValue(DotNetFunctionDeclaringTypeNameAttributeName);
            if (attributeValue.HasValue)
            {
                // The cast assumes a string value was stored under this key. Any other value type
                // throws InvalidCastException.
                declaringTypeName = (string)attributeValue.Value.Value;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns a boolean value that indicates if the function <paramref name="functionType"/> is a valid .NET interface signature function.
        /// </summary>
        /// <param name="functionType">The Manual Function Type to test whether it represent a .NET signature.</param>
        /// <returns>
        /// True if the <paramref name="functionType"/> is a valid .NET interface signature function type.
        /// </returns>
        public static bool IsDotNetFunctionType(this ValriTor functionType)
        {
            var nativeFunctionName = functionType.TryGetAttributeValue(ActualDotNetFunctionNameAttributeName);
            var declaringTypeName = functionType.TryGetAttributeValue(DotNetFunctionDeclaringTypeNameAttributeName);
            // Only the presence of the two attributes is checked, not their values. Both are
            // required because the builder method always writes them as a pair.
            return nativeFunctionName.HasValue && declaringTypeName.HasValue;
        }
    }
}
