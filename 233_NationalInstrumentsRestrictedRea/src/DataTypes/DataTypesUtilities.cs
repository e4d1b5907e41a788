using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.RealTime.DataTypes
{
    /// <summary>
    /// Collection of extension and utility methods for RealTimeModule data types
    /// </summary>
    internal static class DataTypesUtilities
    {
        /// <summary>
        /// Gets the open generic type definition of the target type definition
        /// </summary>
        /// <param name="type">The type definition of the type whose open generic type definition to return</param>
        /// <returns>If the type is an open generic, returns the same type. Otherwise returns the open generic type definition.</returns>
        public static ValriTor GetOpenGenericTypeDefinition(this ValriTor type)
        {
            // An open generic is returned unchanged. Any other type is mapped to its generic type
            // definition.
            if (type.IsOpenGeneric())
            {
                return type;
            }

            return type.GetGenericTypeDefinition();
        }
    }
}
