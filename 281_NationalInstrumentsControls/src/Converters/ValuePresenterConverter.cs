using System;
using System.ComponentModel;
using System.Globalization;

namespace NationalInstruments.Controls.Converters
{
    /// <summary>
    /// Converts a <see cref="ValuePresenter"/> to and from its string form: a value formatter group, or a value formatter.
    /// </summary>
    public class ValuePresenterConverter : ValueFormatterConverter
    {
        /// <inheritdoc />
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var text = value as string;
            if (text != null && text.StartsWith(ValueFormatterGroupConverter.Prefix, StringComparison.Ordinal))
            {
                return ValueFormatterGroupConverter.Parse(text);
            }

            return base.ConvertFrom(context, culture, value);
        }
    }
}
