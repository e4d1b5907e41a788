using System;
using System.Globalization;
using System.Windows.Data;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Value conversion to provide a two way binding between <see cref="RangeDivisionsMode"/> and <see cref="Int32"/>
    /// </summary>
    public class RangeDivisionsModeToCountConverter : IValueConverter
    {
        /// <summary>
        /// Convert from a <see cref="RangeDivisionsMode"/> to <see cref="Int32"/>.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The conversion parameter.</param>
        /// <param name="culture">The culture.</param>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string rangeDivisionsModeString = ((value as RangeDivisionsMode)).ToString();
            int divisionsCount;
            // Relies on the mode's ToString form: a count mode text holds "Count" and, after ':',
            // a leading character that is dropped before parsing the number.
            if (rangeDivisionsModeString.Contains(LocalizationHelpers.NotLocalized("Count")) &&
                int.TryParse(rangeDivisionsModeString.Split(':')[1].Remove(0, 1), out divisionsCount))
            {
                return divisionsCount;
            }

            // Any mode that is not a count, or text that fails to parse, shows 5 divisions.
            return 5;
        }

        /// <summary>
        /// Convert from a <see cref="Int32"/> to <see cref="RangeDivisionsMode"/>.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The conversion parameter.</param>
        /// <param name="culture">The culture.</param>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The target value must be a boxed int; any other type throws InvalidCastException.
            return RangeDivisionsMode.CreateCountMode((int)value);
        }
    }
}
