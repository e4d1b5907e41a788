/*
 * Lets a DataSocketSourceView convert to any type that DataSocketData.ValueProxy supports, using
 * the same supported-type check as the DataSocketData converter. Unlike that converter, ConvertTo
 * never reads the value: a supported destination type always yields that type's default instance
 * from the proxy. Any other type is left to the base TypeConverter.
 */
using System;
using System.ComponentModel;
using System.Globalization;

using NationalInstruments.Restricted;

namespace NationalInstruments.Net.Internal
{
    /// <summary>
    /// Converts <see cref="DataSocketSourceView"/> material to our wrapper and vice versa.
    /// </summary>
    internal class DataSocketSourceViewConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("destinationType");
            }
            if (DataSocketData.ValueProxy.IsTypeSupported(destinationType))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object val, Type destinationType)
        {
            if (destinationType == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("destinationType");
            }
            // Repeats the CanConvertTo test directly and does not call it, so the base
            // CanConvertTo answer plays no part here.
            if (DataSocketData.ValueProxy.IsTypeSupported(destinationType))
            {
                // The result is the same for every input, null included.
                return DataSocketData.ValueProxy.GetTypeDefaultInstance(destinationType);
            }
            // Unsupported destination types fall to the standard TypeConverter behaviour, which
            // handles string and throws NotSupportedException otherwise.
            return base.ConvertTo(context, culture, val, destinationType);
        }
    }
}
