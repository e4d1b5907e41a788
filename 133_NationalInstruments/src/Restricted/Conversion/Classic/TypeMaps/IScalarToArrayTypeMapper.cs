using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.Conversion.Classic.TypeMaps
{
    /// <summary>
    /// Scalar type map to the array types.
    /// </summary>
    internal interface IScalarToArrayTypeMapper
    {
        /// <summary>
        /// Sanitizes the <paramref name="data"/> as an array if the <paramref name="convertedType"/> is an array
        /// and the remaining <paramref name="data"/> is not.
        /// </summary>
        /// <param name="context">The conversion context.</param>
        /// <param name="convertedType">The ValriTor converted from the source type.</param>
        /// <param name="data">The data, expected to be converted to an appropriate instance of user constant data.</param>
        /// <returns>The data with all arrays converted to the appropriate <see cref="System.Array"/>.</returns>
        object SanitizeDataAsArray(ValueConversionContext context, ValriTor convertedType, object data);
    }
}
