/*
 * Converts refnum types and values. ConvertTypeAsync keeps the base conversion, except that a
 * failed strict VI reference result is swapped for the generic placeholder type, keeping its
 * errors. SanitizeDataAsync checks cases in order. A data log refnum value going to a 32-bit
 * integer becomes its numeric value. A user-defined tag refnum with a found converter is handed to
 * that converter. A tag refnum value going to a type with no refnum attribute, or one marked
 * Refnum, is logged as unsupported and replaced by the default. Everything else, including missing
 * values, goes to the base.
 */
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Restricted.Conversion.Classic.TypeMaps;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.VI.DataTypes;

using DataLogRefnumType = NationalInstruments.Conversion.Classic.Types.DataLogRefnumType;
using NationalInstruments.VI;
namespace NationalInstruments.Restricted.Conversion.Classic.TypeMaps
{
    internal class RefnumTypeMapper : TypeMapper
    {
        internal RefnumTypeMapper(BaseType baseType) : base(baseType)
        { }

        internal override Task<TypeConversionResult> ConvertTypeAsync(ValueConversionContext context)
        {
            return ConvertTypeInternalAsync(context);
        }

        private async Task<TypeConversionResult> ConvertTypeInternalAsync(ValueConversionContext context)
        {
            var result = await base.ConvertTypeAsync(context);
            //We need to check if convertedType failed or not. If failed, replace it with GenericPlaceHolder and return it.
            if (result.ConvertedType.IsStrictVIReference() && !result.Success)
            {
                // Other failed results, and all successful ones, are returned unchanged below.
                return new TypeConversionResult(TypeConverter.GenericPlaceholderType, result.Errors);
            }
            return result;
        }

        internal override Task<object> SanitizeDataAsync(ValueConversionContext context, ValriTor convertedType, ClassicValue data)
        {
            object value;
            if (data.TryGetValue(out value))
            {
                var originalType = OriginalType;
                if (originalType is DataLogRefnumType && value is Refnum && convertedType.IsInt32())
                {
                    // Special case: DataLog and LabVIEW refnums are both 32-bit integers, so we can convert the value directly
                    Refnum refnumValue = (Refnum)value;
                    return Task.FromResult<object>((int)refnumValue.Value);
                }

                UserDefinedTagRefnumType userDefinedTagRefnum = originalType as UserDefinedTagRefnumType;
                IRefnumConverter refnumConverter;
                // Tried only when the data log case did not match; without a found converter the
                // value falls through to the tag check.
                if (userDefinedTagRefnum != null &&
                    TypeConverter.TryFindRefnumConverter(context.Host, userDefinedTagRefnum, out refnumConverter))
                {
                    return Task.FromResult(refnumConverter.ConvertRefnumValue(context, value));
                }

                if (value is TagRefnum)
                {
                    // A tag refnum going to a type marked as a tag skips this and reaches the base
                    // sanitizing.
                    if (!convertedType.HasRefnumAttribute() || convertedType.GetRefnumOrTag() == RefnumOrTag.Refnum)
                    {
                        context.ErrorLog.LogMessage(ConversionMessageFactory.ValueOfTypedefNotSupported(convertedType.AsFormattedStringSingleLine));
                        return Task.FromResult(convertedType.CreateDefaultValue());
                    }
                }
            }
            return base.SanitizeDataAsync(context, convertedType, data);
        }
    }
}
