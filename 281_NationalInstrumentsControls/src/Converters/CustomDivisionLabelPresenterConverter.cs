/*
 * Lets a CustomDivisionLabelPresenter be written as a string. Any string becomes a new presenter
 * built from that text, and a presenter is turned back into text through its ToString. Other
 * source and destination types go to the base TypeConverter.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace NationalInstruments.Controls.Converters
{
    /// <summary>
    /// Converts a <see cref="CustomDivisionLabelPresenter"/> to and from the text of its label.
    /// </summary>
    public class CustomDivisionLabelPresenterConverter : TypeConverter
    {
        /// <inheritdoc />
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        /// <inheritdoc />
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }

        /// <inheritdoc />
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var text = value as string;
            // A null value is not a string here, so it goes to the base converter instead of
            // building a presenter.
            return text != null ? new CustomDivisionLabelPresenter(text) : base.ConvertFrom(context, culture, value);
        }

        /// <inheritdoc />
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is CustomDivisionLabelPresenter presenter)
            {
                // A round trip through text keeps the label only where ToString gives back the
                // text the constructor took.
                return presenter.ToString();
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
