using System;
using System.Globalization;
using NationalInstruments.Core;

namespace NationalInstruments.CBSCommon.Controls
{
    /// <summary>
    /// Converts boolean to double and vice versa but uses the underlying EnumValueConverter.
    /// Uses only first/last element of the underlying enum to do this, so you should constrain your
    /// enum accordingly.
    /// </summary>
    public class BooleanRepresentedAsDoubleEnumValueConverter : EnumValueConverter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BooleanRepresentedAsDoubleEnumValueConverter"/> class.
        /// </summary>
        /// <param name="commandParameter">The command parameter.</param>
        public BooleanRepresentedAsDoubleEnumValueConverter(IChoiceCommandParameter commandParameter)
            : base(commandParameter)
        {
        }

        /// <summary>
        /// Converts a double value to an Enum value.
        /// Uses only last element of the underlying enum to do this, so you should constrain your
        /// enum accordingly.
        /// </summary>
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a boxed double 0.0 maps to false. Null, other numeric types such as an int 0,
            // and every other value map to true.
            var boolValue = !object.Equals(0.0, value);
            return base.Convert(boolValue, targetType, parameter, culture);
        }

        /// <summary>
        /// Converts a Enum value to a double.
        /// Uses only last element of the underlying enum to do this.
        /// </summary>
        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The base returns the matched choice's Value, or null when nothing matched. The cast
            // below requires the choice values to be bools.
            var convertedValue = base.ConvertBack(value, targetType, parameter, culture);
            if (convertedValue == null)
            {
                return null;
            }
            // True becomes 1.0 and false becomes 0.0.
            return (bool)convertedValue ? 1.0 : 0.0;
        }
    }
}
