/*
 * Parses text such as "2*", "*", "40" or a unit name into a DataViewerLength, and formats a
 * DataViewerLength back to text through its culture-aware ToString. ConvertFrom trims the input
 * and then tries four forms in order: star syntax, empty text, a plain number, and finally a unit
 * name. Text that none of these accept is passed to the base TypeConverter, which reports it as
 * not convertible.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Converters
{
    /// <summary>
    /// Converter to convert to/from DataViewerLength. This class is hidden from the editor because
    /// it shouldn't be used from XAML without settng the type converter on DataViewerLength.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class DataViewerLengthConverter : TypeConverter
    {
        /// <summary>
        /// Suffix that marks a star (proportional) length. For example, "3*" has the suffix removed
        /// and leaves "3" as the weight.
        /// </summary>
        internal static readonly string StarSuffix = "*";

        /// <summary>
        /// Returns whether the converter can convert from a particular type.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return (sourceType == typeof(string)) || base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Returns whether the converter can convert to a particular type.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return (destinationType == typeof(string)) || base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// Converts from another type to DataViewerLength.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string dataViewerLengthString = value as string;
            if (dataViewerLengthString != null)
            {
                dataViewerLengthString = dataViewerLengthString.Trim();

                double length;
                DataViewerLengthUnitType type;

				// In star form, the number before the suffix is the weight, and a bare "*" means a
				// weight of 1. So "2*" gives Star 2 and "*" gives Star 1. This branch uses
				// Double.Parse, so a non-numeric prefix such as "x*" throws a FormatException
				// instead of falling through to the base converter.
				if (dataViewerLengthString.OrdinalEndsWith(StarSuffix, ignoreCase: true))
                {
                    type = DataViewerLengthUnitType.Star;
                    string lengthString = dataViewerLengthString.Substring(0, dataViewerLengthString.Length - StarSuffix.Length);
                    length = (lengthString.Length == 0) ? 1 : Double.Parse(lengthString, NumberStyles.Any, culture);
                }
                else if (dataViewerLengthString.Length == 0)
                {
                    // Empty or all-blank text becomes a zero-pixel length.
                    length = 0.0;
                    type = DataViewerLengthUnitType.Pixel;
                }
                else if (Double.TryParse(dataViewerLengthString, NumberStyles.Any, culture, out length))
                {
                    // A plain number such as "40" becomes a pixel length. Because NumberStyles.Any
                    // is used, the culture's NaN symbol also parses here and becomes Auto below.
                    type = DataViewerLengthUnitType.Pixel;
                }
                else if (Enum.TryParse<DataViewerLengthUnitType>(dataViewerLengthString, true, out type))
                {
                    // A unit name on its own, matched case-insensitively (for example "auto"),
                    // gets a length of zero.
                    length = 0.0;
                }
                else
                {
                    // Negative infinity marks unrecognized text so that the check below sends it
                    // to the base converter. A number that parsed as infinity is sent there in the
                    // same way.
                    length = Double.NegativeInfinity;
                }

                if (!Double.IsInfinity(length))
                {
                    // NaN maps to the shared Auto value rather than to a NaN-sized length.
                    return Double.IsNaN(length)
                        ? DataViewerLength.Auto
                        : new DataViewerLength(length, type);
                }
            }

            return base.ConvertFrom(context, culture, value);
        }

        /// <summary>
        /// Converts from DataViewerLength to another type.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (value is DataViewerLength)
            {
                DataViewerLength dataViewerLength = (DataViewerLength)value;

                if (destinationType == typeof(string))
                {
                    return dataViewerLength.ToString(culture);
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
