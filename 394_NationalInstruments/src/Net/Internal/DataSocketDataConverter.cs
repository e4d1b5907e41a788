/*
 * Converts values to destination types that DataSocketData.ValueProxy reports as supported,
 * reading from a DataSocketData's DataProxy or from a new ValueProxy built around any other value.
 * ConvertTo uses CanConvertTo as its gate, so both methods share one list of supported types.
 * InvalidCastException raised while converting is rethrown as a DataSocketData-specific error
 * naming the source and destination types.
 */
using System;
using System.ComponentModel;
using System.Globalization;

using NationalInstruments.Restricted;

namespace NationalInstruments.Net.Internal
{
    /// <summary>
    /// Converts <see cref="DataSocketData"/> material to our wrapper and vice versa.
    /// </summary>
    internal class DataSocketDataConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("destinationType");
            }
            // Supported proxy types are accepted here without looking at the value; a null value
            // is sorted out later in ConvertTo.
            if (DataSocketData.ValueProxy.IsTypeSupported(destinationType))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context,
            CultureInfo culture,
            object val,
            Type destinationType)
        {
            if (destinationType == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("destinationType");
            }

            try
            {
                // A null value or an unsupported type skips the proxy path and goes to the base
                // converter.
                if ((val != null) && CanConvertTo(context, destinationType))
                {
                    // Value may be already assigned to wrapped value.
                    DataSocketData wrapper = val as DataSocketData;
                    if (wrapper != null)
                    {
                        // A DataSocketData already holds its value, so its own proxy does the
                        // conversion and no new proxy is made.
                        return ((IConvertible)wrapper.DataProxy).ToType(destinationType, null);
                    }
                    // If unknown type - will throw an exception.
                    return ((IConvertible)new DataSocketData.ValueProxy(val)).ToType(destinationType, null);
                }
            }
            catch (InvalidCastException invalidCastException)
            {
                // Only reached from inside the guarded block, where val is non-null, so GetType
                // cannot fail here.
                throw ExceptionBuilder.DataSocketDataCanNotConvertType(invalidCastException, val.GetType(), destinationType);
            }
            // Gets null values and types the proxy does not support.
            return base.ConvertTo(context, culture, val, destinationType);
        }
    }
}
