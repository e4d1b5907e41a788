/*
 * Turns a value into an array: SanitizeDataAsArray converts the data from the converted form of
 * the original type to an array of the given type with DataServices.ConvertData.
 */
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Restricted.Conversion.Classic.TypeMaps;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.Conversion.Classic.TypeMaps
{
    internal class ExpressTypeMapper : TypeMapper, IScalarToArrayTypeMapper
    {
        internal ExpressTypeMapper(BaseType baseType) : base(baseType)
        { }

        public object SanitizeDataAsArray(ValueConversionContext context, ValriTor convertedType, object data)
        {
            // The source type is whatever the context converts the original type to.
            ValriTor scalarType = context.TryConvertType(OriginalType).ConvertedType;
            ValriTor arrayType = convertedType.MakeArray();
            return DataServices.ConvertData(scalarType, data, arrayType);
        }
    }
}
