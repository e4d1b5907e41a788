/*
 * A type mapper for typedefs that wraps an optional element mapper. Converting the type first
 * converts the element type through the context, then converts the typedef itself. Sanitizing
 * checks the data against the typedef's value type, then hands the data to the element mapper with
 * the typedef layer removed from the target type.
 */
using System;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.Conversion.Classic.TypeMaps
{
    internal class TypedefTypeMapper : TypeMapper
    {
        private readonly TypeMapper _elementTypeMapper;

        internal TypedefTypeMapper(BaseType baseType, TypeMapper elementTypeMapper)
            : base(baseType)
        {
            _elementTypeMapper = elementTypeMapper;
        }

        internal override bool ConvertsToValidTypeDefinitionType(ICompositionHost host)
        {
            // Always answers false, whatever the host, unlike the base class, which asks
            // OriginalType.
            return false;
        }

        internal override async Task<TypeConversionResult> ConvertTypeAsync(ValueConversionContext context)
        {
            // The element conversion's result is discarded; only its effect on the context matters
            // here, and it always runs before the typedef's own conversion.
            if (_elementTypeMapper != null)
            {
                // Convert the element type.
                await context.ConvertTypeAsync(_elementTypeMapper);
            }

            return await base.ConvertTypeAsync(context);
        }

        /// <summary>
        /// Typedefs only present their underlying data.
        /// </summary>
        internal override async Task<object> SanitizeDataAsync(ValueConversionContext context, ValriTor convertedType, ClassicValue data)
        {
            if (data.TryGetValue(out var value))
            {
                var originalTypeResult = await ConvertTypeForValueAsync(context, OriginalType);
                if (CanSanitizeData(value, originalTypeResult, convertedType))
                {
                    // A typedef target is reduced to its underlying type; any other target is
                    // passed through unchanged.
                    ValriTor unwrappedType = convertedType.IsTypedef() ? convertedType.GetUnderlyingType() : convertedType;
                    // The original ClassicValue is passed on, not the extracted value, so the
                    // element mapper extracts the value itself.
                    return await _elementTypeMapper.SanitizeDataAsync(context, unwrappedType, data);
                }

                context.ErrorLog.LogMessage(ConversionMessageFactory.ValueOfTypedefNotSupported(convertedType.AsFormattedStringSingleLine));
            }

            return convertedType.CreateDefaultValue();
        }
    }
}
