using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;
using System.Security;

namespace NationalInstruments.Internal
{
    /// <summary>
    /// Provides a type converter to convert <see cref="PrecisionTimeSpan"/> objects to and from other object types.
    /// </summary>
    internal class PrecisionTimeSpanConverter : TypeConverter
    {
        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter,
        /// using the specified context.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return
                sourceType == typeof(string) ||
                sourceType == typeof(double) ||
                sourceType == typeof(TimeSpan) ||
                base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Converts the given object to the type of this converter, using the specified context and culture information.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // Null and unsupported source types fall through to the base converter, which throws
            // NotSupportedException for them.
            if (value != null && CanConvertFrom(context, value.GetType()))
            {
                string stringValue = value as string;
                if (stringValue != null)
                {
                    return ConvertValueFromString(stringValue, culture);
                }
                if (value is double)
                {
                    double doubleValue = (double)value;
                    return ConvertValueFromDouble(doubleValue);
                }
                if (value is TimeSpan)
                {
                    TimeSpan timeSpanValue = (TimeSpan)value;
                    return ConvertValueFromTimeSpan(timeSpanValue);
                }
            }
            
            return base.ConvertFrom(context, culture, value);
        }

        /// <summary>
        /// Returns whether this converter can convert the object to the specified type, using the specified context.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return
                destinationType == typeof(InstanceDescriptor) ||
                destinationType == typeof(string) ||
                destinationType == typeof(double) ||
                destinationType == typeof(TimeSpan) ||
                base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// Converts the given value object to the specified type, using the specified context and culture information.
        /// </summary>
        [SecuritySafeCritical]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // The value is cast without a type check, so a non-PrecisionTimeSpan value throws
            // InvalidCastException here.
            if (value != null && CanConvertTo(context, destinationType))
            {
                PrecisionTimeSpan precisionTimeSpanValue = (PrecisionTimeSpan)value;
                if (destinationType == typeof(string))
                {
                    return ConvertValueToString(precisionTimeSpanValue, culture);
                }
                if (destinationType == typeof(double))
                {
                    return ConvertValueToDouble(precisionTimeSpanValue);
                }
                if (destinationType == typeof(TimeSpan))
                {
                    return ConvertValueToTimeSpan(precisionTimeSpanValue);
                }
                if (destinationType == typeof(InstanceDescriptor))
                {
                    // if destinationType is an InstanceDescriptor, we need to save the fields to recreate the type.
                    // We save the whole seconds, and the fractional second ticks as follows:
                    // (long)WholeSeconds and (ulong)FractionalSecondTicks
                    return GetInstanceDescriptor(precisionTimeSpanValue);
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        [SecurityCritical]
        private static InstanceDescriptor GetInstanceDescriptor(PrecisionTimeSpan timeSpan)
        {
            Type[] types = new Type[] { typeof(long), typeof(ulong) };
            // FractionalSecondTicks, not FractionalSeconds, is the second constructor argument,
            // matching the (long, ulong) signature looked up below.
            object[] values = new object[] { timeSpan.WholeSeconds, timeSpan.FractionalSecondTicks };
            ConstructorInfo constructor = ReflectionCompatibility.GetConstructor(typeof(PrecisionTimeSpan), types, Accessibility.Public);
            return new InstanceDescriptor(constructor, values, true);
        }

        private static PrecisionTimeSpan ConvertValueFromString(string value, IFormatProvider formatProvider)
        {
            PrecisionTimeSpan result = PrecisionTimeSpan.Parse(value, formatProvider);
            return result;
        }

        private static PrecisionTimeSpan ConvertValueFromDouble(double value)
        {
            PrecisionTimeSpan result = new PrecisionTimeSpan(value);
            return result;
        }

        private static PrecisionTimeSpan ConvertValueFromTimeSpan(TimeSpan value)
        {
            PrecisionTimeSpan result = PrecisionTimeSpan.FromTimeSpan(value);
            return result;
        }

        private static string ConvertValueToString(PrecisionTimeSpan value, IFormatProvider formatProvider)
        {
            // A null format selects the type's default format for the given provider.
            return value.ToString(null, formatProvider);
        }

        private static double ConvertValueToDouble(PrecisionTimeSpan value)
        {
            // Total seconds as a double. For example, a span of 2 whole seconds plus 0.5
            // fractional seconds converts to 2.5.
            return (double)(value.WholeSeconds + value.FractionalSeconds);
        }

        private static TimeSpan ConvertValueToTimeSpan(PrecisionTimeSpan value)
        {
            return value.ToTimeSpan();
        }
    }
}
