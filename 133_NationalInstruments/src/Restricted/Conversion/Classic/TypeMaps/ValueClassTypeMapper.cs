/*
 * A type mapper for value-class types. It never reports conversion to a valid type-definition type
 * and ignores incoming classic data, always producing the converted type's default value. Type
 * conversion and dependency computation are inherited unchanged from TypeMapper.
 */
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.Conversion.Classic.TypeMaps
{
    internal class ValueClassTypeMapper : TypeMapper
    {
        public ValueClassTypeMapper(BaseType baseType)
            : base(baseType)
        {
        }

        internal override bool ConvertsToValidTypeDefinitionType(ICompositionHost host)
        {
            return false;
        }
        
        /// <summary>
        /// Unlike the base class, it never inspects the data, runs no type conversion and logs no
        /// message.
        /// </summary>
        internal override Task<object> SanitizeDataAsync(ValueConversionContext context, ValriTor convertedType, ClassicValue data)
        {
            // Always return the default value for value class data.
            return Task.FromResult<object>(convertedType.CreateDefaultValue());
        }
    }
}
