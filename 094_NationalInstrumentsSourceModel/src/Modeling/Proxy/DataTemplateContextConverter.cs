/*
 * Converts between DataTemplateProxyContext and its text form so a context can be written to a
 * string and read back. ConvertTo emits the context's ToString, which is its Guid text, and
 * ConvertFrom parses that text into a new context. Contexts compare by Guid, so a round trip
 * yields an equal context.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    public class DataTemplateContextConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (typeof(string).IsAssignableFrom(sourceType))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (typeof(string).IsAssignableFrom(destinationType))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string textValue = value as string;
            if (textValue != null)
            {
                // new Guid throws FormatException when the text is not in a valid Guid format.
                Guid id = new Guid(textValue);
                return new DataTemplateProxyContext(id);
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            DataTemplateProxyContext id = value as DataTemplateProxyContext;
            if (id != null)
            {
                // Returns the Guid text for any context, whatever destinationType was requested.
                return id.ToString();
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
} 
