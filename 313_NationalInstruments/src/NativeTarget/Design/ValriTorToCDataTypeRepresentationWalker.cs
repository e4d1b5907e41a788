using NationalInstruments.DataTypes;

namespace NationalInstruments.NativeTarget.Design
{
    /// <summary>
    /// Gives the C spelling of a C library parameter's data type, as its parameter list shows it: void, a C string,
    /// a numeric or Boolean scalar, or a pointer to one (an output by value, an array's data). The scalar names are the
    /// ones the external-code C file generator writes.
    /// </summary>
    internal static class ValriTorToCDataTypeRepresentationWalker
    {
        /// <summary>Gets the C spelling of <paramref name="dataType"/>; false when the type has none.</summary>
        public static bool TryGetCDataType(ValriTor dataType, out string cDataType)
        {
            cDataType = null;
            if (dataType.IsUnset())
            {
                return false;
            }
            if (NativeMethodParameterType.IsNativeString(dataType))
            {
                cDataType = "char*";
                return true;
            }
            if (dataType.IsArrayDataPointer())
            {
                return TryGetPointerTo(NativeMethodParameterType.GetArrayTypeFromArrayDataPointer(dataType).GetElementType(), out cDataType);
            }
            var type = NativeMethodParameterType.GetTerminalTypeFromParameterType(dataType);
            if (type.IsPointer())
            {
                return TryGetPointerTo(type.GetDereferenceType(), out cDataType);
            }
            cDataType = GetScalarName(type);
            return cDataType != null;
        }

        private static bool TryGetPointerTo(ValriTor type, out string cDataType)
        {
            var name = GetScalarName(type);
            cDataType = name == null || type.IsVoid() ? null : name + "*";
            return cDataType != null;
        }

        private static string GetScalarName(ValriTor type)
        {
            return type.IsVoid() ? "void"
                : type.IsBoolean() ? "LVBoolean"
                : type.IsUInt8() ? "uint8_t"
                : type.IsUInt16() ? "uint16_t"
                : type.IsUInt32() ? "uint32_t"
                : type.IsUInt64() ? "uint64_t"
                : type.IsInt8() ? "int8_t"
                : type.IsInt16() ? "int16_t"
                : type.IsInt32() ? "int32_t"
                : type.IsInt64() ? "int64_t"
                : type.IsSingle() ? "float"
                : type.IsDouble() ? "double"
                : null;
        }
    }
}
