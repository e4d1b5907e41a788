using System;
using System.ComponentModel;
using System.Globalization;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls.Converters
{
    /// <summary>
    /// TypeConverter for converting to/from an ArcSweep to a string. The ArcSweep XAML
    /// representation (and to an extent, string representation as well) is a legacy
    /// format, and was possibly used as a crutch to avoid importing WPF 3.5.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ArcSweepConverter : TypeConverter
    {
        /// <inheritdoc/>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Only strings are handled here; every other source type is left to the base
            // TypeConverter.
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        /// <inheritdoc/>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }

        /// <inheritdoc/>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var arcSweepString = value as string;
            ArcSweep arcSweep;

            // A null or unparseable string falls through to the base converter, which raises the
            // standard conversion exception instead of returning null.
            if (arcSweepString != null && ArcSweep.TryParse(arcSweepString, culture, out arcSweep))
            {
                return arcSweep;
            }

            return base.ConvertFrom(context, culture, value);
        }

        /// <inheritdoc/>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            var arcSweep = value as ArcSweep;

            if (arcSweep != null)
            {
                if (destinationType == typeof(string))
                {
                    // "R" is applied to both angles so the text can parse back to the same doubles
                    // through TryParse with the same culture.
                    return arcSweep.ToString("R", culture);
                }

                // Non-string targets are tried through the shared conversion utility before giving
                // up; any result other than Failed is accepted.
                if (ConversionUtility.TryConvertToType(arcSweep, destinationType, out var convertedValue) != DataInfrastructure.Descriptors.ConversionResult.Failed)
                {
                    return convertedValue;
                }
            }

            // Reached for null values, non-ArcSweep values, or conversions the utility rejected.
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
