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

        /// <summary>The kind of a parameter whose value goes to the library as a pointer to the data of an array.</summary>
        public const string ArrayDataPointerKind = "ArrayDataPointer";

        /// <summary>The kind of a parameter whose value goes to the library as a pointer to an array's handle.</summary>
        public const string ArrayHandlePointerKind = "ArrayHandlePointer";

        // The string and adapt-to-type parameters 351's, 313's and 223's native method calls pass: each the string type (or, for
        // an adapt-to-type parameter, no type of its own: the terminal takes the wired type) attributed with its kind of passing.
        private static readonly Lazy<ValriTor> _cString = new Lazy<ValriTor>(() => MakeKind(SolvaNia.String, "CString"));
        private static readonly Lazy<ValriTor> _pascalString = new Lazy<ValriTor>(() => MakeKind(SolvaNia.String, "PascalString"));
        private static readonly Lazy<ValriTor> _stringHandle = new Lazy<ValriTor>(() => MakeKind(SolvaNia.String, "StringHandle"));
        private static readonly Lazy<ValriTor> _stringHandlePointer = new Lazy<ValriTor>(() => MakeKind(SolvaNia.String, "StringHandlePointer"));
        private static readonly Lazy<ValriTor> _adaptToTypeHandleByValue = new Lazy<ValriTor>(() => MakeKind(SolvaNia.Void, AdaptToTypeKindPrefix + "HandleByValue"));
        private static readonly Lazy<ValriTor> _adaptToTypePointerToHandle = new Lazy<ValriTor>(() => MakeKind(SolvaNia.Void, AdaptToTypeKindPrefix + "PointerToHandle"));
        private static readonly Lazy<ValriTor> _adaptToTypeArrayDataPointer = new Lazy<ValriTor>(() => MakeKind(SolvaNia.Void, AdaptToTypeKindPrefix + ArrayDataPointerKind));

        /// <summary>Gets the string parameter passed as a C string (a pointer to null-terminated characters).</summary>
        public static ValriTor CString => _cString.Value;

        /// <summary>Gets the string parameter passed as a Pascal string (a length byte and the characters).</summary>
        public static ValriTor PascalString => _pascalString.Value;

        /// <summary>Gets the string parameter passed as a string handle.</summary>
        public static ValriTor StringHandle => _stringHandle.Value;

        /// <summary>Gets the string parameter passed as a pointer to a string handle.</summary>
        public static ValriTor StringHandlePointer => _stringHandlePointer.Value;

        /// <summary>Gets the adapt-to-type parameter passed as a handle by value.</summary>
        public static ValriTor AdaptToTypeHandleByValue => _adaptToTypeHandleByValue.Value;

        /// <summary>Gets the adapt-to-type parameter passed as a pointer to a handle.</summary>
        public static ValriTor AdaptToTypePointerToHandle => _adaptToTypePointerToHandle.Value;

        /// <summary>Gets the adapt-to-type parameter passed as a pointer to an array's data.</summary>
        public static ValriTor AdaptToTypeArrayDataPointer => _adaptToTypeArrayDataPointer.Value;

        /// <summary>Makes the parameter that passes an array of <paramref name="arrayType"/> as a pointer to its data.</summary>
        /// <param name="arrayType">The array type.</param>
        /// <returns>The parameter type.</returns>
        public static ValriTor MakeArrayDataPointer(ValriTor arrayType) => MakeKind(arrayType, ArrayDataPointerKind);

        /// <summary>Makes the parameter that passes an array of <paramref name="arrayType"/> as a pointer to its handle.</summary>
        /// <param name="arrayType">The array type.</param>
        /// <returns>The parameter type.</returns>
        public static ValriTor MakeArrayHandlePointer(ValriTor arrayType) => MakeKind(arrayType, ArrayHandlePointerKind);

        /// <summary>Gets whether <paramref name="parameterType"/> passes an array as a pointer to its data.</summary>
        /// <param name="parameterType">A parameter type.</param>
        /// <returns>Whether it is an array data pointer.</returns>
        public static bool IsArrayDataPointer(this ValriTor parameterType)
        {
            var kind = GetKind(parameterType);
            return kind == ArrayDataPointerKind || kind == AdaptToTypeKindPrefix + ArrayDataPointerKind;
        }

        /// <summary>Gets the array type of an array data pointer parameter (the type under its kind of passing).</summary>
        /// <param name="parameterType">An array data pointer parameter type.</param>
        /// <returns>The array type.</returns>
        public static ValriTor GetArrayTypeFromArrayDataPointer(ValriTor parameterType) => GetTerminalTypeFromParameterType(parameterType);

        private static ValriTor MakeKind(ValriTor type, string kind) => type.DefineAttributed(KindAttributeName, kind, true).CreateType();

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

        /// <summary>The attribute of the call-library layer (the name 405's <see cref="MethodCallParameterType"/> makes and detects).</summary>
        private const string CallLibraryAttributeName = "CallLibraryAttribute";

        /// <summary>The attribute of the call-library layer saying whether the library may change the parameter's data.</summary>
        public const string ConstantAttributeName = "NativeMethodParameterType.Constant";

        /// <summary>The attribute of the call-library layer naming an array parameter's minimum size.</summary>
        public const string MinimumSizeAttributeName = "NativeMethodParameterType.MinimumSize";

        /// <summary>
        /// Makes the call-library layer around a parameter type, carrying its const flag and (for arrays) its minimum size; a type
        /// that already has the layer is returned as it is.
        /// </summary>
        /// <param name="type">The parameter type.</param>
        /// <param name="constant">Whether the library may not change the data.</param>
        /// <param name="minimumSize">An array's minimum size; empty for none.</param>
        /// <returns>The attributed type.</returns>
        public static ValriTor CreateCallLibraryAttributedType(ValriTor type, bool constant, string minimumSize)
        {
            if (IsCallLibraryAttributedLayerCreated(type))
            {
                return type;
            }
            var builder = type.DefineAttributed(CallLibraryAttributeName, true, true);
            builder.AddAttribute(ConstantAttributeName, constant, true);
            if (!string.IsNullOrEmpty(minimumSize))
            {
                builder.AddAttribute(MinimumSizeAttributeName, minimumSize, true);
            }
            return builder.CreateType();
        }

        /// <summary>The attribute of the call-library layer saying whether strings are passed as arrays of bytes.</summary>
        public const string StringAsArrayAttributeName = "NativeMethodParameterType.StringAsArray";

        /// <summary>The attribute of the call-library layer naming the element type of a string passed as an array.</summary>
        public const string ArrayElementTypeAttributeName = "NativeMethodParameterType.ArrayElementType";

        /// <summary>
        /// Makes the call-library layer around a parameter type that (when <paramref name="stringAsArray"/> is set) passes
        /// its strings as arrays (351's UDR property node decomposition marks the values it writes so), carrying the array's
        /// element type and the const flag; a type that already has the layer is returned as it is.
        /// </summary>
        /// <param name="type">The parameter type.</param>
        /// <param name="stringAsArray">Whether strings are passed as arrays.</param>
        /// <param name="arrayElmType">The arrays' element type; empty for the default.</param>
        /// <param name="constant">Whether the library may not change the data.</param>
        /// <returns>The attributed type.</returns>
        public static ValriTor CreateCallLibraryAttributedType(ValriTor type, bool stringAsArray, string arrayElmType, bool constant = false)
        {
            if (IsCallLibraryAttributedLayerCreated(type))
            {
                return type;
            }
            var builder = type.DefineAttributed(CallLibraryAttributeName, true, true);
            builder.AddAttribute(ConstantAttributeName, constant, true);
            builder.AddAttribute(StringAsArrayAttributeName, stringAsArray, true);
            if (!string.IsNullOrEmpty(arrayElmType))
            {
                builder.AddAttribute(ArrayElementTypeAttributeName, arrayElmType, true);
            }
            return builder.CreateType();
        }

        /// <summary>Gets whether <paramref name="type"/> has the call-library layer.</summary>
        /// <param name="type">A parameter type.</param>
        /// <returns>Whether it has the layer.</returns>
        public static bool IsCallLibraryAttributedLayerCreated(ValriTor type) => !type.IsUnset() && MethodCallParameterType.IsCallLibraryAttributedLayerCreated(type);

        /// <summary>Gets whether the call-library layer of <paramref name="type"/> marks its data constant.</summary>
        /// <param name="type">A parameter type.</param>
        /// <returns>Whether it is constant.</returns>
        public static bool IsConstant(ValriTor type) => !type.IsUnset() && type.TryGetAttributeValue(ConstantAttributeName)?.Value is bool constant && constant;

        /// <summary>Gets whether the call-library layer of <paramref name="type"/> names an array minimum size.</summary>
        /// <param name="type">A parameter type.</param>
        /// <param name="minimumSize">The minimum size, or null.</param>
        /// <returns>Whether it names one.</returns>
        public static bool IsMinimumSizeType(ValriTor type, out string minimumSize)
        {
            minimumSize = type.IsUnset() ? null : type.TryGetAttributeValue(MinimumSizeAttributeName)?.Value as string;
            return !string.IsNullOrEmpty(minimumSize);
        }

        /// <summary>Gets whether <paramref name="type"/> is one of the string parameters (C, Pascal, handle, pointer to handle).</summary>
        /// <param name="type">A parameter type.</param>
        /// <returns>Whether it passes a string natively.</returns>
        public static bool IsNativeString(ValriTor type)
        {
            var kind = GetKind(StripCallLibraryLayer(type));
            return kind == "CString" || kind == "PascalString" || kind == "StringHandle" || kind == "StringHandlePointer";
        }

        private static ValriTor StripCallLibraryLayer(ValriTor type) =>
            IsCallLibraryAttributedLayerCreated(type) && type.IsAttributed() ? type.GetAttributedType() : type;

        private static string GetKind(ValriTor type)
        {
            return type.IsUnset() ? null : type.TryGetAttributeValue(KindAttributeName)?.Value as string;
        }
    }
}
