using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using NationalInstruments.DataValues;

namespace NationalInstruments.MocCommon.Design
{
    // Written new (in no part; VariantLiteralViewModel.Text uses it): the text a variant constant shows.
    /// <summary>
    /// Converts a variant constant's data, its show-data flag and its show-type flag (in that order) into the text the
    /// constant shows: the inner type's name when the type is shown, then the data when the data is shown, one per line.
    /// </summary>
    public class VariantToStringConverter : IMultiValueConverter
    {
        /// <inheritdoc />
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var variant = values != null && values.Length > 0 ? values[0] as NIVariant : null;
            bool showData = values != null && values.Length > 1 && values[1] is bool data && data;
            bool showType = values != null && values.Length > 2 && values[2] is bool type && type;
            if (variant == null)
            {
                return string.Empty;
            }
            var lines = new List<string>();
            if (showType)
            {
                lines.Add(variant.InnerTypeDisplayString);
            }
            if (showData)
            {
                lines.Add(variant.DataDisplayString);
            }
            return string.Join(Environment.NewLine, lines);
        }

        /// <summary>Not supported: the text is not edited back into a variant.</summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
