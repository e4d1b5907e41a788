using System;

namespace NationalInstruments.PackedData
{
    /// <summary>
    /// Which .NET types pack as raw memory.
    /// </summary>
    internal static class PackedDataTypeUtils
    {
        /// <summary>
        /// A primitive type, or an array of one, is blittable: its values are copied as they lie in memory.
        /// </summary>
        internal static bool IsBlittableType(Type type)
        {
            if (type != null && type.IsArray)
            {
                type = type.GetElementType();
            }
            return type != null && type.IsPrimitive;
        }
    }
}
