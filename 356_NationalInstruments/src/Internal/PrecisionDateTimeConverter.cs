using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;
using System.Security;

namespace NationalInstruments.Internal
{
    /// <summary>
    /// Provides a type converter to convert <see cref="PrecisionDateTime"/> objects to and from other object types.
    /// </summary>
    internal class PrecisionDateTimeConverter : TypeConverter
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
                sourceType == typeof(DateTime) ||
                base.CanConvertFrom(context, sourceType);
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
                destinationType == typeof(DateTime) ||
                base.CanConvertTo(context, destinationType);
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
                if (value is DateTime)
                {
                    DateTime dateTimeValue = (DateTime)value;
                    return ConvertValueFromDateTime(dateTimeValue);
                }
            }

            return base.ConvertFrom(context, culture, value);
        }

        /// <summary>
        /// Converts the given value object to the specified type, using the specified context and culture information.
        /// </summary>
        [SecuritySafeCritical]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // The value is cast to PrecisionDateTime without a type check, so any other non-null
            // value throws InvalidCastException here rather than reaching the base converter.
            if (value != null && CanConvertTo(context, destinationType))
            {
                PrecisionDateTime precisionDateTimeValue = (PrecisionDateTime)value;
                if (destinationType == typeof(string))
                {
                    return ConvertValueToString(precisionDateTimeValue, culture);
                }
                if (destinationType == typeof(double))
                {
                    return ConvertValueToDouble(precisionDateTimeValue);
                }
                if (destinationType == typeof(DateTime))
                {
                    return ConvertValueToDateTime(precisionDateTimeValue);
                }
                if (destinationType == typeof(InstanceDescriptor))
                {
                    // if destinationType is an InstanceDescriptor, we need to save the fields to recreate the type.
                    // We save the whole seconds, and the fractional seconds as follows:
                    // (long)WholeSeconds and (ulong)FractionalSeconds
                    return GetInstanceDescriptor(precisionDateTimeValue);
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        [SecurityCritical]
        private static InstanceDescriptor GetInstanceDescriptor(PrecisionDateTime DateTime)
        {
            Type[] types = new Type[] { typeof(long), typeof(ulong) };
            object[] values = new object[] { DateTime.WholeSeconds, DateTime.FractionalSeconds };
            // Looks up the public (long, ulong) constructor so designer serialization can rebuild
            // the value from WholeSeconds and FractionalSeconds. The true argument marks the
            // descriptor as complete.
            ConstructorInfo constructor = ReflectionCompatibility.GetConstructor(typeof(PrecisionDateTime), types, Accessibility.Public);
            return new InstanceDescriptor(constructor, values, true);
        }

        private static PrecisionDateTime ConvertValueFromString(string value, CultureInfo culture)
        {
            // just use our Parse method with the "RoundtripKind" setting
            PrecisionDateTime result = PrecisionDateTime.Parse(value, culture, DateTimeStyles.RoundtripKind);
            return result;
        }

        private static PrecisionDateTime ConvertValueFromDouble(double value)
        {
            PrecisionDateTime result = new PrecisionDateTime(value);
            return result;
        }

        private static PrecisionDateTime ConvertValueFromDateTime(DateTime value)
        {
            PrecisionDateTime result = PrecisionDateTime.FromDateTime(value);
            return result;
        }

        private static string ConvertValueToString(PrecisionDateTime value, CultureInfo culture)
        {
            // don't show the time part for UI if it is midnight
            if (value.TimeOfDay == PrecisionTimeSpan.Zero)
            {
                return value.ToString("d", culture);
            }
            else
            {
                return value.ToString(culture);
            }
        }

        private static double ConvertValueToDouble(PrecisionDateTime value)
        {
            // Sums the whole and fractional seconds before converting to double. For large
            // whole-second counts the double cannot hold the full fractional precision.
            return (double)(value.WholeSeconds + value.FractionalSeconds);
        }

        private static DateTime ConvertValueToDateTime(PrecisionDateTime value)
        {
            return value.ToDateTime();
        }
    }
}
