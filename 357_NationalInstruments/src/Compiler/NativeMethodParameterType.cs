using System;
using System.Linq;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// The parameter types of a native method (see <see cref="NativeMethodType"/>) that say how a value is passed to the
    /// library rather than only what it is: a type attributed with the kind of passing. The instance data pointer is
    /// supplied by the call itself (no terminal); an adapt-to-type parameter takes the type wired to it.
    /// </summary>
    public static class NativeMethodParameterType
    {
        /// <summary>The attribute naming the kind of passing of a parameter type.</summary>
        public const string KindAttributeName = "NativeMethodParameterType.Kind";

        /// <summary>The kind of the instance data pointer.</summary>
        public const string InstanceDataPointerKind = "InstanceDataPointer";

        /// <summary>The beginning of the kinds of the adapt-to-type parameters (by value, pointer to handle, array data pointer...).</summary>
        public const string AdaptToTypeKindPrefix = "AdaptToType";

        private static readonly Lazy<ValriTor> _instanceDataPointer =
            new Lazy<ValriTor>(() => SolvaNia.UIntPtr.DefineAttributed(KindAttributeName, InstanceDataPointerKind, true).CreateType());

        /// <summary>Gets the parameter through which the call passes its instance data (a pointer-sized integer).</summary>
        public static ValriTor InstanceDataPointer => _instanceDataPointer.Value;

        /// <summary>Gets whether <paramref name="parameterType"/> is an adapt-to-type parameter (its terminal takes the wired type).</summary>
        /// <param name="parameterType">A parameter type.</param>
        /// <returns>Whether it adapts to the wired type.</returns>
        public static bool IsAdaptToType(this ValriTor parameterType)
        {
            var kind = GetKind(parameterType);
            return kind != null && kind.StartsWith(AdaptToTypeKindPrefix, StringComparison.Ordinal);
        }

        /// <summary>
        /// Gets the type of the terminal of a parameter of <paramref name="parameterType"/>: the type under the
        /// call-library and passing-kind attributes (the parameter type itself when it has none).
        /// </summary>
        /// <param name="parameterType">A parameter type.</param>
        /// <returns>The terminal's type.</returns>
        public static ValriTor GetTerminalTypeFromParameterType(ValriTor parameterType)
        {
            var type = parameterType;
            if (!type.IsUnset() && type.IsCallLibraryAttributedLayerCreated() && type.IsAttributed() && type.GetAttributeValues().Any())
            {
                type = type.GetAttributedType();
            }
            if (GetKind(type) != null && type.GetAttributeValues().Any(value => value.Name == KindAttributeName))
            {
                type = type.GetAttributedType();
            }
            return type;
        }

        private static string GetKind(ValriTor type)
        {
            return type.IsUnset() ? null : type.TryGetAttributeValue(KindAttributeName)?.Value as string;
        }
    }
}
