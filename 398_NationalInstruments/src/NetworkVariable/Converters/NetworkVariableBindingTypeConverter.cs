/*
 * Maps a string to a NetworkVariableBindingType through EnumObject.Parse, with case ignored, and a
 * binding type back to a string through its Name; any other source or destination type goes to the
 * base TypeConverter. The standard values come from EnumObject.GetValues and are exclusive, so a
 * property grid offers only that list.
 */
using System;
using System.ComponentModel;
using System.Globalization;

using NationalInstruments.Restricted;

namespace NationalInstruments.NetworkVariable.Converters
{
    /// <summary>
    /// Converts a NetworkVariableBindingType to and from its name, as a page's markup and the property grid give it,
    /// and lists the binding types.
    /// </summary>
    internal class NetworkVariableBindingTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string name = value as string;
            if (name == null)
            {
                return base.ConvertFrom(context, culture, value);
            }
            try
            {
                // The true argument ignores case, so a name in any casing parses to the same
                // value.
                return EnumObject.Parse(typeof(NetworkVariableBindingType), name, true);
            }
            catch (ArgumentException)
            {
                // A name that does not parse surfaces as the converter's usual
                // NotSupportedException instead of the parser's ArgumentException.
                throw GetConvertFromException(value);
            }
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("destinationType");
            }
            // The as-cast gives null for a null value or a value of another type, which then falls
            // through to the base converter instead of failing here.
            NetworkVariableBindingType bindingType = value as NetworkVariableBindingType;
            if (destinationType == typeof(string) && bindingType != null)
            {
                return bindingType.Name;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(EnumObject.GetValues(typeof(NetworkVariableBindingType)));
        }
    }
}
