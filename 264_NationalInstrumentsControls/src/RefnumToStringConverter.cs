using System;
using System.Globalization;
using System.Windows.Data;
using NationalInstruments.DataValues;

namespace NationalInstruments.Controls.Converters
{
    // Written new (declared in no part): 362's IO name control model binds the selected resource of a tag refnum typed
    // control through it, and 258's editable literals bind their text to a refnum value with it.

    /// <summary>
    /// Converts a <see cref="TagRefnum"/> to the resource name it holds, and a name back to a tag refnum.
    /// </summary>
    public class RefnumToStringConverter : IValueConverter
    {
        /// <summary>
        /// Gives the name a tag refnum holds; a string is passed on as it is, anything else gives no name.
        /// </summary>
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is TagRefnum refnum)
            {
                return refnum.Value;
            }

            return value as string;
        }

        /// <summary>
        /// Gives a tag refnum holding the name; anything else is passed on as it is.
        /// </summary>
        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is string name ? new TagRefnum(name) : value;
        }
    }
}
