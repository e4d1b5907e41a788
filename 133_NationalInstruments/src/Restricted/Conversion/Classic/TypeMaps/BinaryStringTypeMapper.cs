/*
 * Turns a string value into bytes for a fixed target type. The type conversion always reports the
 * target type given at construction, together with a TypeReplacedWithDifferentType entry.
 * SanitizeDataAsync sends the string through SanitizeDataAsArray to get ASCII bytes. It then
 * returns a single byte only when exactly one byte came out and the target is not an array;
 * otherwise it returns the whole array. Data without a value yields the target type's default.
 */
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Restricted.Conversion.Classic.TypeMaps;
using NationalInstruments.DataTypes;
using System.Text;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.Conversion.Classic.TypeMaps
{
    internal class BinaryStringTypeMapper : TypeMapper, IScalarToArrayTypeMapper
    {
        /// <summary>
        /// Reported as the converted type on every call, whatever the original type is.
        /// </summary>
        private readonly ValriTor _overridingTargetType;

        internal BinaryStringTypeMapper(BaseType baseType, ValriTor overridingTargetType) : base(baseType)
        {
            _overridingTargetType = overridingTargetType;
        }

        internal override bool ConvertsToValidTypeDefinitionType(NationalInstruments.Composition.ICompositionHost host)
        {
            return true;
        }

        internal override Task<TypeConversionResult> ConvertTypeAsync(ValueConversionContext context)
        {
            return Task.FromResult(new TypeConversionResult(_overridingTargetType, new TypeReplacedWithDifferentType().ToEnumerable()));
        }

        internal override Task<object> SanitizeDataAsync(ValueConversionContext context, ValriTor convertedType, ClassicValue data)
        {
            object value;
            if (data.TryGetValue(out value))
            {
                // A one-character string converted to a scalar byte type gives that byte.
                var bytes = (byte[])SanitizeDataAsArray(context, convertedType, value);
                // Only a length of exactly one collapses, so "AB" stays {65, 66} and "" stays an
                // empty array even for a scalar target.
                return Task.FromResult<object>(bytes.Length == 1 && !convertedType.IsArray() ? (object)bytes[0] : bytes);
            }

            return Task.FromResult<object>(convertedType.CreateDefaultValue());
        }

        public object SanitizeDataAsArray(ValueConversionContext context, ValriTor convertedType, object data)
        {
            // The cast throws if the data is not a string, and Encoding.ASCII turns each non-ASCII
            // character into '?'.
            byte[] asciiString = Encoding.ASCII.GetBytes((string)data);
            // A one-character string returns a one-element array, e.g.
            // "A" gives {65} and "AB" gives {65, 66}. An empty string gives an empty array.
            return asciiString;
        }
    }
}
